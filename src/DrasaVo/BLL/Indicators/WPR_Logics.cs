/*
 * %R conditions numbered 0 to 7 in declaration order, each with a Description attribute holding
 * its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum WPR_Logics
    {
        [Description("The %R rises")]
        RRises,
        [Description("The %R falls")]
        RFalls,
        [Description("The %R is higher than the Level line")]
        RIsHigherThanLevel,
        [Description("The %R is lower than the Level line")]
        RIsLowerThanLevel,
        /// <summary>
        /// Crossings of the Level line take 4 and 5, and inserting a member above them changes
        /// their numbers and those after.
        /// </summary>
        [Description("The %R crosses the Level line upward")]
        RCrossesLevelUpward,
        [Description("The %R crosses the Level line downward")]
        RCrossesLevelDownward,
        [Description("The %R changes its direction upward")]
        RChangesItsDirectionUpward,
        [Description("The %R changes its direction downward")]
        RChangesItsDirectionDownward,
    }
}
