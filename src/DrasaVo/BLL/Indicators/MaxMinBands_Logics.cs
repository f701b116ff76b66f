/*
 * Price conditions against the Max, Min, SafeMin and SafeMax lines, numbered 0 to 8 in declaration
 * order, each with a Description attribute holding its readable text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum MaxMinBands_Logics
    {
        [Description("The Price touches Max line")]
        PriceTouchesMax,
        [Description("The Price touches Min line")]
        PriceTouchesMin,
        [Description("The Price is lower than the SafeMin line")]
        PriceIsLowerThanSafeMin,
        [Description("The Price is higher than the SafeMax line")]
        PriceIsHigherThanSafeMax,
        [Description("Safe if the Price is in the area")]
        PriceIsInSafeArea,
        /// <summary>
        /// Values 5 to 8 are crossings of the safe lines only, while the Max and Min lines have
        /// touch tests but no crossing members.
        /// </summary>
        [Description("The Price crosses the SafeMin line upward")]
        PriceCrossesSafeMinUpward,
        [Description("The Price crosses the SafeMin line downward")]
        PriceCrossesSafeMinDownward,
        [Description("The Price crosses the SafeMax line upward")]
        PriceCrossesSafeMaxUpward,
        [Description("The Price crosses the SafeMax line downward")]
        PriceCrossesSafeMaxDownward,
    }
}
