/*
 * StdDev conditions numbered 0 to 7 by position, each with a Description attribute whose text
 * reads as a sentence about the StdDev line.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum StdDev_Logics
    {
        [Description("The StdDev line rises")]
        StdDevRises,
        [Description("The StdDev line falls")]
        StdDevFalls,
        [Description("The StdDev line is higher than the Level line")]
        StdDevIsHigherThanLevel,
        [Description("The StdDev line is lower than the Level line")]
        StdDevIsLowerThanLevel,
        [Description("The StdDev line crosses the Level line upward")]
        StdDevCrossesLevelUpward,
        [Description("The StdDev line crosses the Level line downward")]
        StdDevCrossesLevelDownward,
        /// <summary>
        /// Direction changes occupy 6 and 7, and a member inserted earlier would move these values.
        /// </summary>
        [Description("The StdDev line changes its direction upward")]
        StdDevChangesItsDirectionUpward,
        [Description("The StdDev line changes its direction downward")]
        StdDevChangesItsDirectionDownward,
    }
    
}
