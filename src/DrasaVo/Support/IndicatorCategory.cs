namespace DrasaVo.Support
{
    /// <summary>
    /// The group an indicator is listed under; IndicatorComparer sorts by it. The indicators name
    /// one group in several ways (capitals, plurals, short and one-letter names), so those names
    /// share one value.
    /// </summary>
    public enum IndicatorCategory
    {
        Trend,
        TREND = Trend,
        C_TREND = Trend,
        a = Trend,
        Oscillator,
        Oscillators = Oscillator,
        Ossilator = Oscillator,
        Osc = Oscillator,
        B = Oscillator,
        Momentum,
        OscillatorWChart,
        Volume,
        Volumes = Volume,
        b = Volume,
        Volatility,
        VOLATILITY = Volatility,
        Bill,
        Channels,
        Crossing,
        HighLowsTrends,
        FTIndicators,
        Custom
    }
}
