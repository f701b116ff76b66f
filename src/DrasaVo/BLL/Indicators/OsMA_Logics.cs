/*
 * OsMA conditions numbered 0 to 7 in declaration order, each with a Description attribute giving
 * its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum OsMA_Logics
    {
        [Description("The OsMA line rises")]
        ORises,
        [Description("The OsMA line falls")]
        OFalls,
        [Description("The OsMA line is higher than the Level line")]
        OIsHigherThanLevel,
        [Description("The OsMA line is lower than the Level line")]
        OIsLowerThanLevel,
        /// <summary>
        /// Crossings sit at 4 and 5 between the level comparisons and the direction changes, so
        /// adding a member above them shifts their values.
        /// </summary>
        [Description("The OsMA line crosses the Level line upward")]
        OCrossesLevelUpward,
        [Description("The OsMA line crosses the Level line downward")]
        OCrossesLevelDownward,
        [Description("The OsMA line changes its direction upward")]
        OChangesItsDirectionUpward,
        [Description("The OsMA line changes its direction downward")]
        OChangesItsDirectionDownward,
    }        
}
