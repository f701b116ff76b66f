/*
 * Momentum conditions numbered 0 to 7 by position, each tagged with a Description attribute
 * holding its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum Momentum_Logics
    {
        [Description("The Momentum line rises")]
        MRises,
        [Description("The Momentum line falls")]
        MFalls,
        /// <summary>
        /// Level tests take 2 to 5 and direction changes 6 and 7, the same layout as the CCI and
        /// RSI enums, though the types stay distinct and need a cast.
        /// </summary>
        [Description("The Momentum line is higher than the Level line")]
        MIsHigherThanLevel,
        [Description("The Momentum line is lower than the Level line")]
        MIsLowerThanLevel,
        [Description("The Momentum line crosses the Level line upward")]
        MCrossesLevelUpward,
        [Description("The Momentum line crosses the Level line downward")]
        MCrossesLevelDownward,
        [Description("The Momentum line changes its direction upward")]
        MChangesItsDirectionUpward,
        [Description("The Momentum line changes its direction downward")]
        MChangesItsDirectionDownward,
    }
}
