/*
 * RVI conditions numbered 0 to 13 in declaration order, in the same three groups as MACD_Logics:
 * the RVI line's own tests, its tests against the Signal line, and the Signal line against the
 * level.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum RVI_Logics
    {
        [Description("The RVI line rises")]
        RviRises,
        [Description("The RVI line falls")]
        RviFalls,
        [Description("The RVI line is higher than the Level line")]
        RviIsHigherThanLevel,
        [Description("The RVI line is lower than the Level line")]
        RviIsLowerThanLevel,
        [Description("The RVI line crosses the Level line upward")]
        RviCrossesLevelUpward,
        [Description("The RVI line crosses the Level line downward")]
        RviCrossesLevelDownward,
        [Description("The RVI line changes its direction upward")]
        RviChangesItsDirectionUpward,
        [Description("The RVI line changes its direction downward")]
        RviChangesItsDirectionDownward,

        /// <summary>
        /// Values 8 to 11 compare the RVI line with the Signal line rather than with the level.
        /// </summary>
        [Description("The RVI line is higher than the Signal line")]
        RviIsHigherThanSignal,
        [Description("The RVI line is lower than the Signal line")]
        RviIsLowerThanSignal,
        [Description("The RVI line crosses the Signal line upward")]
        RviCrossesSignalUpward,
        [Description("The RVI line crosses the Signal line downward")]
        RviCrossesSignalDownward,

        /// <summary>
        /// Values 12 and 13 close the enum, so appending after them keeps every earlier value
        /// fixed.
        /// </summary>
        [Description("The Signal line is higher than the Level line")]
        SignalIsHigherThanLevel,
        [Description("The Signal line is lower than the Level line")]
        SignalIsLowerThanLevel,
    }
}
