/*
 * Force Index conditions numbered 0 to 7 by declaration order, with a Description attribute giving
 * each its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum ForceIndex_Logics
    {
        [Description("The FI line rises")]
        FiRises,
        [Description("The FI line falls")]
        FiFalls,
        [Description("The FI line is higher than the Level line")]
        FiIsHigherThanLevel,
        [Description("The FI line is lower than the Level line")]
        FiIsLowerThanLevel,
        [Description("The FI line crosses the Level line upward")]
        FiCrossesLevelUpward,
        [Description("The FI line crosses the Level line downward")]
        FiCrossesLevelDownward,
        /// <summary>
        /// The direction-change pair is last, at 6 and 7, so a member appended after it leaves
        /// every existing value unchanged.
        /// </summary>
        [Description("The FI line changes its direction upward")]
        FiChangesItsDirectionUpward,
        [Description("The FI line changes its direction downward")]
        FiChangesItsDirectionDownward,
    }
}
