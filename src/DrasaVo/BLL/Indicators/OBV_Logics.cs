/*
 * OBV conditions numbered 0 to 3 with Description text, where no member tests a level, only the
 * line's own movement.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum OBV_Logics
    {
        [Description("The OBV line rises")]
        ObvRises,
        [Description("The OBV line falls")]
        ObvFalls,
        [Description("The OBV line changes its direction upward")]
        ObvChangesItsDirectionUpward,
        [Description("The OBV line changes its direction downward")]
        ObvChangesItsDirectionDownward,
    }
}
