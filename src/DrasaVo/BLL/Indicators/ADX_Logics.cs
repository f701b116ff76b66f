/*
 * Names the eight tests the ADX indicator can make on its line, with DescriptionAttribute holding
 * the sentence read for each member.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Members take values 0 to 7 in declared order, as in CCI_Logics.
    /// </summary>
    public enum ADX_Logics
    {
        [Description("The ADX line rises")]
        AdxRises,
        [Description("The ADX line falls")]
        AdxFalls,
        [Description("The ADX line is higher than the Level line")]
        AdxIsHigherThanLevel,
        [Description("The ADX line is lower than the Level line")]
        AdxIsLowerThanLevel,
        /// <summary>
        /// The cross tests are 4 and 5 and the direction-change tests 6 and 7; reordering members
        /// changes these numbers for any code that keeps them as numbers.
        /// </summary>
        [Description("The ADX line crosses the Level line upward")]
        AdxCrossesLevelUpward,
        [Description("The ADX line crosses the Level line downward")]
        AdxCrossesLevelDownward,
        [Description("The ADX line changes its direction upward")]
        AdxChangesItsDirectionUpward,
        [Description("The ADX line changes its direction downward")]
        AdxChangesItsDirectionDownward,
    }
}
