namespace DrasaVo.BLL.MQLConstants
{
    /// <summary>
    /// MQL4's PERIOD_* numbers: each value is the bar length in minutes, so TimeFramesHelper.FromMQ4
    /// reads it directly. UserByChart is PERIOD_CURRENT (0), the chart the indicator runs on.
    /// </summary>
    public enum TIME_FRAMES
    {
        UserByChart = 0,
        PERIOD_CURRENT = 0,
        PERIOD_M1 = 1,
        PERIOD_M5 = 5,
        PERIOD_M15 = 15,
        PERIOD_M30 = 30,
        PERIOD_H1 = 60,
        PERIOD_H4 = 240,
        PERIOD_D1 = 1440,
        PERIOD_W1 = 10080,
        PERIOD_MN1 = 43200
    }
}
