/*
 * The CCI conditions as an enum numbered 0 to 7 in declaration order, each with a Description
 * string that reflection can read at runtime.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum CCI_Logics
    {
        [Description("The CCI line rises")]
        CciRises,
        [Description("The CCI line falls")]
        CciFalls,
        [Description("The CCI line is higher than the Level line")]
        CciIsHigherThanLevel,
        [Description("The CCI line is lower than the Level line")]
        CciIsLowerThanLevel,
        /// <summary>
        /// Crossing members follow the plain comparisons, so inserting any member here shifts the
        /// numbers of every member after it.
        /// </summary>
        [Description("The CCI line crosses the Level line upward")]
        CciCrossesLevelUpward,
        [Description("The CCI line crosses the Level line downward")]
        CciCrossesLevelDownward,
        [Description("The CCI line changes its direction upward")]
        CciChangesItsDirectionUpward,
        [Description("The CCI line changes its direction downward")]
        CciChangesItsDirectionDownward,
    }
}
