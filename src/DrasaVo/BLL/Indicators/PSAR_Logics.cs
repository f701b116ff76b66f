/*
 * One PSAR condition, value 0, with its Description attribute text.
 */
using System.ComponentModel;

namespace DrasaVo.BLL.Indicators
{
    public enum PSAR_Logics
    {
        [Description("The Price is higher than the PSAR value")]
        PriceIsHigherThanPsar,
    }
}
