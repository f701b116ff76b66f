using System.ComponentModel;

namespace DrasaVo.BLL.MQLConstants
{
    /// <summary>
    /// Values 0 to 6, in this order, match MQL4's PRICE_* numbers. Example with H 1.2050, L 1.2010,
    /// C 1.2040: median 1.2030, typical 1.20333, weighted 1.2035.
    /// </summary>
    public enum APPLY_PRICES
    {
        /// <summary>
        /// Close
        /// </summary>
        [Description("Close")]
        PRICE_CLOSE,
        /// <summary>
        /// Open
        /// </summary>
        [Description("Open")]
        PRICE_OPEN,
        /// <summary>
        /// High
        /// </summary>
        [Description("High")]
        PRICE_HIGH,
        /// <summary>
        /// Low
        /// </summary>
        [Description("Low")]
        PRICE_LOW,
        /// <summary>
        /// Median (HL/2)
        /// </summary>
        [Description("Median (HL/2)")]
        PRICE_MEDIAN,
        /// <summary>
        /// Typical (HLC/3)
        /// </summary>
        [Description("Typical (HLC/3)")]
        PRICE_TYPICAL,
        /// <summary>
        /// Weighted (HLCC/4)
        /// </summary>
        [Description("Weighted (HLCC/4)")]
        PRICE_WEIGHTED
    }
}
