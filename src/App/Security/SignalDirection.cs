namespace App.Security
{
    /// <summary>
    /// An order direction or an indicator's answer. Buy to SellStop are MQL4's OP_* numbers (0 to
    /// 5), so orders cast to and from this enum. NoSignal vetoes a trade; Safe (also named Both, None
    /// and USER_SIGNAL_SHORT) lets it go ahead without a direction, and equals MQ4Addons.OP_SAFE.
    /// </summary>
    public enum SignalDirection
    {
        Buy = 0,
        Sell = 1,
        BuyLimit = 2,
        SellLimit = 3,
        BuyStop = 4,
        SellStop = 5,
        NoSignal = -1,
        Safe = 100,
        Both = Safe,
        None = Safe,
        USER_SIGNAL_SHORT = Safe
    }
}
