/*
 * MACD conditions numbered 0 to 13 in declaration order, each carrying a Description attribute
 * with its readable sentence, and the blank lines split them into three groups by which lines they
 * compare.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum MACD_Logics
    {
        [Description("The MACD line rises")]
        MacdRises,
        [Description("The MACD line falls")]
        MacdFalls,
        [Description("The MACD line is higher than the Level line")]
        MacdIsHigherThanLevel,
        [Description("The MACD line is lower than the Level line")]
        MacdIsLowerThanLevel,
        [Description("The MACD line crosses the Level line upward")]
        MacdCrossesLevelUpward,
        [Description("The MACD line crosses the Level line downward")]
        MacdCrossesLevelDownward,
        [Description("The MACD line changes its direction upward")]
        MacdChangesItsDirectionUpward,
        [Description("The MACD line changes its direction downward")]
        MacdChangesItsDirectionDownward,

        /// <summary>
        /// Values 8 to 11 measure the MACD line against the Signal line instead of a level.
        /// </summary>
        [Description("The MACD line is higher than the Signal line")]
        MacdIsHigherThanSignal,
        [Description("The MACD line is lower than the Signal line")]
        MacdIsLowerThanSignal,
        [Description("The MACD line crosses the Signal line upward")]
        MacdCrossesSignalUpward,
        [Description("The MACD line crosses the Signal line downward")]
        MacdCrossesSignalDownward,

        /// <summary>
        /// Values 12 and 13 test the Signal line against the level, and the MACD line is the only
        /// one with rise, fall and direction tests.
        /// </summary>
        [Description("The Signal line is higher than the Level line")]
        SignalIsHigherThanLevel,
        [Description("The Signal line is lower than the Level line")]
        SignalIsLowerThanLevel,
    }
}
