/*
 * Volume conditions numbered 0 to 3 with Description text, where, as in OBV_Logics, no member
 * compares the line with a level.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum Volumes_Logics
    {
        [Description("The Volume line rises")]
        VRises,
        [Description("The Volume line falls")]
        VFalls,
        [Description("The Volume line changes its direction upward")]
        VChangesItsDirectionUpward,
        [Description("The Volume line changes its direction downward")]
        VChangesItsDirectionDownward,
    }        
}
