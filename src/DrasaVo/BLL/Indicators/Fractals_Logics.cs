/*
 * A single Fractals condition, value 0, with a Description attribute.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum Fractals_Logics
    {
        [Description("The Fractal Down value equals to Bar Low value")]
        FuEqualsBarHigh,
    }
}
