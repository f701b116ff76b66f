using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// The jaws test is 0; the crossings follow, lips over teeth, lips over jaws and teeth over
    /// jaws, each upward then downward.
    /// </summary>
    public enum Alligator_Logics
    {
        [Description("The Jaws line is below the Teeth and Lips lines")]
        JawsAreBelowOthers,
        [Description("The Lips line crosses the Teeth line upward")]
        LipsCrossesTeethUpward,
        [Description("The Lips line crosses the Teeth line downward")]
        LipsCrossesTeethDownward,
        [Description("The Lips line crosses the Jaws line upward")]
        LipsCrossesJawsUpward,
        [Description("The Lips line crosses the Jaws line downward")]
        LipsCrossesJawsDownward,
        [Description("The Teeth line crosses the Jaws line upward")]
        TeethCrossesJawsUpward,
        [Description("The Teeth line crosses the Jaws line downward")]
        TeethCrossesJawsDownward,
    }
}
