using System.ComponentModel;

namespace DrasaVo.BLL.MQLConstants
{
    /// <summary>
    /// Values 0 to 3 follow MQL4's numbering from MODE_SMA to MODE_LWMA, and reordering would break
    /// that match.
    /// </summary>
    public enum MA_METHODS
    {
        /// <summary>
        /// Simple (SMA)
        /// </summary>
        [Description("Simple (SMA)")]
        MODE_SMA,
        /// <summary>
        /// Exponential
        /// </summary>
        [Description("Exponential (EMA)")]
        MODE_EMA,
        /// <summary>
        /// Smoothed
        /// </summary>
        [Description("Smoothed (SMMA)")]
        MODE_SMMA,
        /// <summary>
        /// Linear Weighted
        /// </summary>
        [Description("LinearWeighted (LWMA)")]
        MODE_LWMA
    }
}
