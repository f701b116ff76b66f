/*
 * Two bar comparisons, values 0 and 1, each with a Description attribute holding its text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum PBC_Logics
    {
        [Description("The Bar Value is higher than the Previouse Bar Value")]
        BarIsHigherThanPreviousBar,
        [Description("The Bar Value is lower than the Previouse Bar Value")]
        BarIsLowerThanPreviousBar,
    }        
}
