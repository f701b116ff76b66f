using DrasaVo.Core.MQ4;

namespace DrasaVo.Core.Models
{
    /// <summary>
    /// Order type values as the order and group lists compare them, over EnmOrderType's numbers.
    /// </summary>
    public static class OrderType
    {
        public const int Buy = (int)EnmOrderType.OP_BUY;
        /// <summary>A group of safe pending orders, cancelled without being opened.</summary>
        public const int CancelledPosition = MQ4Addons.OP_SAFE;
    }
}
