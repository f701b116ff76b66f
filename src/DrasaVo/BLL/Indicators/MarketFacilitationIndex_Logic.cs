/*
 * Four conditions numbered 0 to 3 with Description text. MfiRises and its siblings also exist in
 * MFI_Logics, which is a separate type and needs a cast to convert.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum MarketFacilitationIndex_Logic
    {
        [Description("The MFI line rises")]
        MfiRises,
        [Description("The MFI line falls")]
        MfiFalls,
        [Description("The MFI line changes its direction upward")]
        MfiChangesItsDirectionUpward,
        [Description("The MFI line changes its direction downward")]
        MfiChangesItsDirectionDownward,
    }
}
