/*
 * Three TTR conditions numbered 0 to 2, each with a Description attribute, and every one phrased
 * as a safety test.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum TTR_Logics
    {
        [Description("Safe if the TTR line is in the Level lines")]
        SafeIfTtrIsInLevels,
        [Description("Safe if the TTR line rises")]
        SafeIfTtrRises,
        [Description("Safe if the TTR line falls")]
        SafeIfTtrFalls,
    }        
}
