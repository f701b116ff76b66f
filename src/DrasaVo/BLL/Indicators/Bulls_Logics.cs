/*
 * Lists the eight tests the Bulls Power line supports, pairing each member through
 * DescriptionAttribute with the English sentence read for it.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Members take values 0 to 7 in declared order, as in CCI_Logics.
    /// </summary>
    public enum Bulls_Logics
    {
        [Description("The Bulls Power line rises")]
        BpRises,
        [Description("The Bulls Power line falls")]
        BpFalls,
        [Description("The Bulls Power line is higher than the Level line")]
        BpIsHigherThanLevel,
        [Description("The Bulls Power line is lower than the Level line")]
        BpIsLowerThanLevel,
        /// <summary>
        /// The Level-line crossings are 4 upward and 5 downward; a member inserted above them would
        /// renumber both and every member after them.
        /// </summary>
        [Description("The Bulls Power line crosses the Level line upward")]
        BpCrossesLevelUpward,
        [Description("The Bulls Power line crosses the Level line downward")]
        BpCrossesLevelDownward,
        [Description("The Bulls Power line changes its direction upward")]
        BpChangesItsDirectionUpward,
        [Description("The Bulls Power line changes its direction downward")]
        BpChangesItsDirectionDownward,
    }
}
