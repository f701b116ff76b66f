/*
 * Conditions on the Slow %D and %K lines, numbered 0 to 11 in declaration order, each with a
 * Description attribute holding its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum STO_Logics
    {
        [Description("The Slow %D rises")]
        SlowDRises,
        [Description("The Slow %D falls")]
        SlowDFalls,
        [Description("The Slow %D is higher than the Level line")]
        SlowDIsHigherThanLevel,
        [Description("The Slow %D is lower than the Level line")]
        SlowDIsLowerThanLevel,
        [Description("The Slow %D crosses the Level line upward")]
        SlowDCrossesLevelUpward,
        [Description("The Slow %D crosses the Level line downward")]
        SlowDCrossesLevelDownward,
        [Description("The Slow %D changes its direction upward")]
        SlowDChangesItsDirectionUpward,
        [Description("The Slow %D changes its direction downward")]
        SlowDChangesItsDirectionDownward,
        
        /// <summary>
        /// Values 8 to 11 compare %K with Slow %D, and only Slow %D has rise, fall, level and
        /// direction tests of its own, while %K has none.
        /// </summary>
        [Description("The %K is higher than the Slow %D")]
        KIsHigherThanSlowD,
        [Description("The %K is lower than the Slow %D")]
        KIsLowerThanSlowD,
        [Description("The %K crosses the Slow %D upward")]
        KCrossesSlowDUpward,
        [Description("The %K crosses the Slow %D downward")]
        KCrossesSlowDDownward,        
    }
}
