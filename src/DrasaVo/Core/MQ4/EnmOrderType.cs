namespace DrasaVo.Core.MQ4
{
    /// <summary>
    /// MQL4 order types. The values are the script constants and are stored as int, so they must
    /// not change.
    /// </summary>
    public enum EnmOrderType
    {
        OP_BUY = 0,
        OP_SELL = 1,
        OP_BUYLIMIT = 2,
        OP_SELLLIMIT = 3,
        OP_BUYSTOP = 4,
        OP_SELLSTOP = 5,
        OP_BALANCE = MQ4Addons.OP_BALANCE
    }
}
