using DrasaVo.Core.Models;

namespace DrasaVo.Core
{
    /// <summary>
    /// A bar of balance values over one period, with the lots traded and the orders' profit in it.
    /// </summary>
    public class BalanceBar : PriceBar
    {
        public double Lots;
        public double OrderPLs;

        /// <summary>
        /// Opens a bar from its first value, with all four prices equal and one value counted.
        /// </summary>
        public static new BalanceBar CreateFromNewValue(double val)
        {
            return new BalanceBar()
            {
                Open = val,
                High = val,
                Low = val,
                Close = val,
                Volume = 1
            };
        }
    }
}
