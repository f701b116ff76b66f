/*
 * Enumerations for backtesting: which bar price to read, currency codes with fixed ids, price data
 * file kinds and chart timeframes.
 */
namespace DrasaVo.Core.Enums
{
    public enum BarPrices
    {
        Open,
        High,
        Low,
        Close,
        Median,
        Typical,
        Weighted
    }

    /// <summary>
    /// Codes start at 1, so a default value of 0 matches no currency.
    /// </summary>
    public enum CurrencyEnums : int
    {
        USD = 1,
        EUR = 2,
        GBP = 3,
        CHF = 4,
        JPY = 5,
        CAD = 6,
        AUD = 7,
        ZAR = 8,
        NZD = 9,
        XAG = 10,
        XAU = 11,
        TRY = 12,
        CZK = 13,
        DKK = 14,
        HKD = 15,
        HUF = 16,
        ILS = 17,
        MXN = 18,
        NOK = 19,
        PLN = 20,
        SEK = 21,
        SGD = 22,
        NDQ = 23,
        SNP = 24,
        OIL = 25,
        WTI = 26
    }

    public enum DataFileTypes
    {
        Ticks,
        M1Bars,
        MT4Hst
    }

    /// <summary>
    /// Each value is the period length in minutes, e.g. H4 = 4 × 60 = 240 and D1 = 24 × 60 = 1440;
    /// MN1 counts 30 days (43200) and YR1 365 days (525600).
    /// </summary>
    public enum TimeFrames
    {
        none = 0,
        M1 = 1,
        M5 = 5,
        M10 = 10,
        M15 = 15,
        M30 = 30,
        H1 = 60,
        H2 = 120,
        H3 = 180,
        H4 = 240,
        H6 = 360,
        H8 = 480,
        H12 = 720,
        D1 = 1440,
        D2 = 2880,
        D3 = 4320,
        W1 = 10080,
        W2 = 20160,
        MN1 = 43200,
        YR1 = 525600
    }
}
