using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Every member is phrased as a "safe if" filter, as in TTR_Logics.
    /// </summary>
    public enum ATR_Logics
    {
        [Description("Safe if the ATR line is in the Level lines")]
        SafeIfAtrIsInLevels,
        [Description("Safe if the ATR line rises")]
        SafeIfAtrRises,
        [Description("Safe if the ATR line falls")]
        SafeIfAtrFalls,
    }
}
