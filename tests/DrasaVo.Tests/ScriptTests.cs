/*
 * Tests trading scripts against a simulated account. The constructor gives the runtime a
 * one-minute time frame and feeds a first quote. Each test sends orders through the MQL-style API
 * and feeds a second quote. It then attaches a script and fires the runtime's init or tick
 * handler. The test checks the script's effect on the chart comment or on the account's closed
 * orders.
 */
using System;
using System.Globalization;
using App.Security;
using DrasaVo.BLL.MQLConstants;
using Trading.DataParsing;
using Xunit;
using S = Text.StringTable;

namespace DrasaVo.Tests
{
    public class ScriptTests : RuntimeOnAccount
    {
        /// <summary>
        /// The same runtime object, used through its MqlContext interface, so the tests call the
        /// MQL-style order functions.
        /// </summary>
        readonly MqlContext mql;

        public ScriptTests()
        {
            // Invariant culture makes decimals format with a point, so the report text can contain
            // "1.50" and "146.67" literally.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The frame is registered first and then made the current one.
            runtime.AddTimeFrame(TIME_FRAMES.PERIOD_M1);
            runtime.SetTimeFrame(TIME_FRAMES.PERIOD_M1);
            mql = runtime;
            // The first quote is bid 1.30000 and ask 1.30020; every order sent before the next
            // Feed opens at these prices.
            Feed(0, 1.30000, 1.30020);
        }

        /// <summary>
        /// Selects by ticket and closes the full lots at the current closing price for the order's
        /// side. Each step is asserted, so a failed select stops the test here.
        /// </summary>
        void Close(int ticket)
        {
            Assert.True(mql.OrderSelect(ticket, OrderStatus.ByTicket));
            Assert.True(mql.OrderClose(ticket, mql.OrderLots(), mql.OrderClosePrice(), 3));
        }

        [Fact]
        public void TradeReport_TotalsOwnClosedOrdersAndCountsOpenOnes()
        {
            int won = mql.OrderSend("EURUSD", SignalDirection.Buy, 1, mql.Ask(), 3, 0, 0, "a", 2012071601);
            int lost = mql.OrderSend("EURUSD", SignalDirection.Sell, 0.5, mql.Bid(), 3, 0, 0, "b", 2012071602);
            // Magic 7 differs from the other orders, so the report must leave this order out even
            // though it is closed.
            int foreign = mql.OrderSend("EURUSD", SignalDirection.Buy, 2, mql.Ask(), 3, 0, 0, "c", 7);
            mql.OrderSend("EURUSD", SignalDirection.Buy, 0.1, mql.Ask(), 3, 0, 0, "d", 2012071601);
            // A buy limit at 1.2, below the market, stays pending and is only counted on a tick.
            mql.OrderSend("EURUSD", SignalDirection.BuyLimit, 0.1, 1.2, 3, 0, 0, "e", 2012071602);
            // Bid moves to 1.30500. The 1-lot buy closes at +0.00480 = +480. The 0.5-lot sell
            // closes at ask 1.30520, so -0.00520 × 0.5 = -260.
            Feed(1, 1.30500, 1.30520);
            Close(won);
            Close(lost);
            Close(foreign);

            var report = new TradeReport();
            report.Attach(runtime);
            // Init is invoked directly, so the first report is built before any tick.
            runtime.InitHandler.Invoke();
            // Own magic only: +480 and -260 on 1.5 lots; comments without the group marker make
            // one group. The texts between the numbers come from the hidden table.
            string text = S.GetString36() + S.GetString18() + 1 + S.GetString19() + 2 + S.GetString20() + "1.50" + S.GetString21() + "220.00"
                + S.GetString23() + S.GetString24() + "1.50" + S.GetString25() + "220.00" + S.GetString26() + "146.67" + S.GetString27() + S.GetString27()
                + S.GetString28() + "EURUSD" + S.GetString29() + "1.50" + S.GetString25() + "220.00" + S.GetString26() + "146.67"
                + S.GetString30() + 1 + S.GetString31() + 1 + S.GetString32() + "50.00" + S.GetString33();
            Assert.Equal(text, runtime.GetComment());

            // On a tick the open own orders are counted: one market order on the symbol, one pending.
            runtime.Start();
            Assert.Equal(text + S.GetString34() + 1 + S.GetString35() + 1, runtime.GetComment());
        }

        [Fact]
        public void TradeGuard_ClosesMarketOrdersAndDeletesPendingOnes()
        {
            mql.OrderSend("EURUSD", SignalDirection.Buy, 1, mql.Ask(), 3, 0, 0);
            mql.OrderSend("EURUSD", SignalDirection.Sell, 1, mql.Bid(), 3, 0, 0);
            mql.OrderSend("EURUSD", SignalDirection.SellLimit, 1, 1.4, 3, 0, 0);
            Feed(1, 1.30500, 1.30520);

            new TradeGuard().Attach(runtime);
            runtime.Start();
            Assert.Empty(account.OpenedOrders);
            // The deposit, then the market orders from the last one down, at their last prices.
            Assert.Equal(new[] { 10000d, -520, 480 }, account.ClosedOrders.ConvertAll(o => o.ProfitAmount));
            // 10000 - 520 + 480 = 9960.
            Assert.Equal(9960, account.Balance);
        }
    }
}
