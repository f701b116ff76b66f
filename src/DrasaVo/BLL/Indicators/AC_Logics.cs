/*
 * Lists the eight conditions the AC indicator offers, each paired through DescriptionAttribute
 * with the English sentence that a reader of that attribute gets for the member.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Members take values 0 to 7 in declared order, as in CCI_Logics.
    /// </summary>
    public enum AC_Logics
    {
        [Description("The AC line rises")]
        AcRises,
        [Description("The AC line falls")]
        AcFalls,
        [Description("The AC line is higher than the Level line")]
        AcIsHigherThanLevel,
        [Description("The AC line is lower than the Level line")]
        AcIsLowerThanLevel,
        /// <summary>
        /// Adding a member anywhere but the end shifts the number of every later one, so
        /// AcCrossesLevelUpward would stop being 4.
        /// </summary>
        [Description("The AC line crosses the Level line upward")]
        AcCrossesLevelUpward,
        [Description("The AC line crosses the Level line downward")]
        AcCrossesLevelDownward,
        [Description("The AC line changes its direction upward")]
        AcChangesItsDirectionUpward,
        [Description("The AC line changes its direction downward")]
        AcChangesItsDirectionDownward,
    }
}
