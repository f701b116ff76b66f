/*
 * Four tests on the A/D line, numbered 0 to 3 in declared order, each with its sentence in
 * DescriptionAttribute.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum AD_Logics
    {
        [Description("The A/D line rises")]
        AdRises,
        [Description("The A/D line falls")]
        AdFalls,
        [Description("The A/D line changes its direction upward")]
        AdChangesItsDirectionUpward,
        [Description("The A/D line changes its direction downward")]
        AdChangesItsDirectionDownward,
    }
}
