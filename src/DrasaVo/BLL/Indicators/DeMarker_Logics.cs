/*
 * The DeMarker conditions, numbered 0 to 7 by position, each tagged with a System.ComponentModel
 * Description holding its readable text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum DeMarker_Logics
    {
        [Description("The DeM line rises")]
        DemRises,
        [Description("The DeM line falls")]
        DemFalls,
        [Description("The DeM line is higher than the Level line")]
        DemIsHigherThanLevel,
        [Description("The DeM line is lower than the Level line")]
        DemIsLowerThanLevel,
        /// <summary>
        /// The two crossing members sit at 4 and 5, so a new member placed above them would
        /// renumber them and everything after.
        /// </summary>
        [Description("The DeM line crosses the Level line upward")]
        DemCrossesLevelUpward,
        [Description("The DeM line crosses the Level line downward")]
        DemCrossesLevelDownward,
        [Description("The DeM line changes its direction upward")]
        DemChangesItsDirectionUpward,
        [Description("The DeM line changes its direction downward")]
        DemChangesItsDirectionDownward,
    }
}
