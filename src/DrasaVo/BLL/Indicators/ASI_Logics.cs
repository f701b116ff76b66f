/*
 * Four tests on the ASI line, numbered 0 to 3 in declared order, each with its sentence in
 * DescriptionAttribute.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum ASI_Logics
    {
        [Description("The ASI line rises")]
        AsiRises,
        [Description("The ASI line falls")]
        AsiFalls,
        [Description("The ASI line changes its direction upward")]
        AsiChangesItsDirectionUpward,
        [Description("The ASI line changes its direction downward")]
        AsiChangesItsDirectionDownward,
    }
}
