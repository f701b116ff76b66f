/*
 * Price-versus-band conditions for Envelopes, numbered 0 to 5 in order, each with a Description
 * attribute holding its readable text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum Envelopes_Logics
    {
        [Description("The Price is higher than the Upper Band")]
        PriceIsHigherThanUpperBand,
        [Description("The Price is lower than the Lower Band")]
        PriceIsLowerThanLowerBand,
        /// <summary>
        /// Values 2 to 5 are crossings, upper band first, and no member compares the price with a
        /// middle line.
        /// </summary>
        [Description("The Price crosses the Upper Band upward")]
        PriceCrossesUpperBandUpward,
        [Description("The Price crosses the Upper Band downward")]
        PriceCrossesUpperBandDownward,
        [Description("The Price crosses the Lower Band upward")]
        PriceCrossesLowerBandUpward,
        [Description("The Price crosses the Lower Band downward")]
        PriceCrossesLowerBandDownward,
    }
}
