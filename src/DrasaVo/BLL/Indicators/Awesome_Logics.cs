/*
 * Lists the eight tests the AO line supports, each tied through DescriptionAttribute to the
 * English sentence read for that member.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Members take values 0 to 7 in declared order, as in CCI_Logics.
    /// </summary>
    public enum Awesome_Logics
    {
        [Description("The AO line rises")]
        AoRises,
        [Description("The AO line falls")]
        AoFalls,
        [Description("The AO line is higher than the Level line")]
        AoIsHigherThanLevel,
        /// <summary>
        /// AoIsLowerThanLevel is 3; members carry no explicit values, so each number comes only
        /// from its position in the list.
        /// </summary>
        [Description("The AO line is lower than the Level line")]
        AoIsLowerThanLevel,
        [Description("The AO line crosses the Level line upward")]
        AoCrossesLevelUpward,
        [Description("The AO line crosses the Level line downward")]
        AoCrossesLevelDownward,
        [Description("The AO line changes its direction upward")]
        AoChangesItsDirectionUpward,
        [Description("The AO line changes its direction downward")]
        AoChangesItsDirectionDownward,
    }
}
