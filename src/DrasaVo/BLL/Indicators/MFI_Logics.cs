/*
 * MFI conditions numbered 0 to 7 in declaration order, each paired with a Description attribute
 * holding its readable sentence.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum MFI_Logics
    {
        [Description("The MFI rises")]
        MfiRises,
        [Description("The MFI falls")]
        MfiFalls,
        [Description("The MFI is higher than the Level line")]
        MfiIsHigherThanLevel,
        /// <summary>
        /// Level comparisons take values 2 and 3 and crossings 4 and 5, so inserting a member
        /// before them renumbers them.
        /// </summary>
        [Description("The MFI is lower than the Level line")]
        MfiIsLowerThanLevel,
        [Description("The MFI crosses the Level line upward")]
        MfiCrossesLevelUpward,
        [Description("The MFI crosses the Level line downward")]
        MfiCrossesLevelDownward,
        [Description("The MFI changes its direction upward")]
        MfiChangesItsDirectionUpward,
        [Description("The MFI changes its direction downward")]
        MfiChangesItsDirectionDownward,
    }
}
