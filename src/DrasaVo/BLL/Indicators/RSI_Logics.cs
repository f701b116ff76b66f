/*
 * RSI conditions numbered 0 to 7 by declaration order, each tagged with a Description attribute
 * holding its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum RSI_Logics
    {
        [Description("The RSI line rises")]
        RsiRises,
        [Description("The RSI line falls")]
        RsiFalls,
        [Description("The RSI line is higher than the Level line")]
        RsiIsHigherThanLevel,
        [Description("The RSI line is lower than the Level line")]
        RsiIsLowerThanLevel,
        /// <summary>
        /// The upward crossing precedes the downward one, at 4 and 5, so swapping them would
        /// exchange their numeric values.
        /// </summary>
        [Description("The RSI line crosses the Level line upward")]
        RsiCrossesLevelUpward,
        [Description("The RSI line crosses the Level line downward")]
        RsiCrossesLevelDownward,
        [Description("The RSI line changes its direction upward")]
        RsiChangesItsDirectionUpward,
        [Description("The RSI line changes its direction downward")]
        RsiChangesItsDirectionDownward,
    }
}
