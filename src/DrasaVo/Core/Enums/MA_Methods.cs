/*
 * Names the moving average kinds: simple, exponential, smoothed and linear weighted.
 */
namespace DrasaVo.Core.Enums
{
    public enum MA_Methods
    {
        Simple,
        Exponential,
        Smoothed,
        LinearWeighted
    }
}
