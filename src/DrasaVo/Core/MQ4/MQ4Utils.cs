namespace DrasaVo.Core.MQ4
{
    /// <summary>
    /// Order type tests on the int values of EnmOrderType.
    /// </summary>
    public static class MQ4Utils
    {
        public static bool DirIsMarket(int dir)
        {
            return dir == (int)EnmOrderType.OP_BUY || dir == (int)EnmOrderType.OP_SELL;
        }

        /// <summary>
        /// True for the four pending types, limit and stop.
        /// </summary>
        public static bool DirIsLimit(int dir)
        {
            return dir >= (int)EnmOrderType.OP_BUYLIMIT && dir <= (int)EnmOrderType.OP_SELLSTOP;
        }

        /// <summary>
        /// Market orders and balance entries, the types that move the balance.
        /// </summary>
        public static bool DirIsBalanced(int dir)
        {
            return DirIsMarket(dir) || DirIsDeposit(dir);
        }

        public static bool DirIsDeposit(int dir)
        {
            return dir == (int)EnmOrderType.OP_BALANCE;
        }

        /// <summary>
        /// Any other value is shown as its number.
        /// </summary>
        public static string OrderTypeToString(int dir)
        {
            switch (dir)
            {
                case (int)EnmOrderType.OP_BUY: return "Buy";
                case (int)EnmOrderType.OP_SELL: return "Sell";
                case (int)EnmOrderType.OP_BUYLIMIT: return "Buy Limit";
                case (int)EnmOrderType.OP_SELLLIMIT: return "Sell Limit";
                case (int)EnmOrderType.OP_BUYSTOP: return "Buy Stop";
                case (int)EnmOrderType.OP_SELLSTOP: return "Sell Stop";
                case (int)EnmOrderType.OP_BALANCE: return "Balance";
            }
            return dir.ToString();
        }
    }
}
