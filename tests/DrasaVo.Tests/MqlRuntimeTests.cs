/*
 * Plays ticks through an MqlRuntime bound to a EURUSD instrument and a 10,000 USD account at
 * 1:100, and checks what MQL code would see: prices, market info, order send, modify, delete and
 * close, account figures, error codes, and moving-average, highest and lowest values on M1 bars.
 * The base class deposits and initializes the runtime, the derived constructor adds and selects M1
 * before any tick, and each test feeds ticks through Feed.
 */
using System;
using System.Collections.Generic;
using AccountServices;
using App.Security;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using Trading.DataParsing;
using Xunit;

namespace DrasaVo.Tests
{
    /// <summary>
    /// A runtime on a EURUSD instrument and an account of 10,000 USD at 1:100, as a back-test
    /// sets them up; the tests of the runtime, the scripts and the expert advisor start from it.
    /// </summary>
    public abstract class RuntimeOnAccount
    {
        protected static readonly DateTime Start = new DateTime(2012, 3, 7, 10, 0, 0);

        /// <summary>
        /// Five digits with a tick size of 0.00001 make Point 0.00001, so a 1.30000/1.30020 quote
        /// has a spread of 20 points.
        /// </summary>
        protected readonly Instrument eurUsd = new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.USD, LotSize = 100000, Digits = 5, TickSize = 0.00001, LotMin = 0.01, LotMax = 100 };
        protected readonly ForexAccount account = new ForexAccount(CurrencyEnums.USD, 100, false);
        protected readonly MqlRuntime runtime = new MqlRuntime();

        protected RuntimeOnAccount()
        {
            account.AddDeposit(10000, Start);
            runtime.Initialize(account, eurUsd);
        }

        // A tick runs through the chain a back-test plays: orders, account, then the runtime.
        protected void Feed(int minute, double bid, double ask)
        {
            var tick = new PriceTick { Datetime = Start.AddMinutes(minute), Bid = bid, Ask = ask };
            OrderManager.ProcessOpenOrders(account, eurUsd, tick);
            account.ExecuteNewTick();
            // The runtime runs last, so its handlers read the account as this tick has already
            // updated it.
            runtime.ProcessTick(tick);
        }
    }

    public class MqlRuntimeTests : RuntimeOnAccount
    {
        public MqlRuntimeTests()
        {
            // The frame is added before it is set; setting a frame that was never added throws, as
            // the H1 case below shows.
            runtime.AddTimeFrame(TIME_FRAMES.PERIOD_M1);
            runtime.SetTimeFrame(TIME_FRAMES.PERIOD_M1);
        }

        [Fact]
        public void Runtime_AnswersPricesAndTradesOnTheAccount()
        {
            MqlContext mql = runtime;
            // The first tick comes before the handlers are attached, so the list records only the
            // second tick.
            Feed(0, 1.30000, 1.30020);
            var calls = new List<string>();
            // Indicators are attached before the expert advisor, so they run first on each tick.
            mql.OnTick += () => { calls.Add("indicator"); return 0; };
            mql.StartHandler += () => { calls.Add("ea"); return 0; };
            Assert.Equal(new object[] { 1.3, 1.3002, 0.00001, 5, "EURUSD" }, new object[] { mql.Bid(), mql.Ask(), mql.Point(), mql.Digits(), mql.Symbol() });
            // MODE_TIME is the tick time in whole seconds, counted from DateTime's year-one
            // origin.
            Assert.Equal(Start.Ticks / TimeSpan.TicksPerSecond, mql.MarketInfo(null, SymbolProperty.MODE_TIME));
            Assert.Equal(20, mql.MarketInfo(null, SymbolProperty.MODE_SPREAD));

            // After the symbol and type come 1 lot at Ask, slippage 3, stop 1.29, target 1.32,
            // comment "first" and magic 7.
            int buy = mql.OrderSend("EURUSD", SignalDirection.Buy, 1, mql.Ask(), 3, 1.29, 1.32, "first", 7);
            int limit = mql.OrderSend("EURUSD", SignalDirection.SellLimit, 1, 1.31, 3, 0, 0);
            Assert.True(mql.OrderSelect(0, OrderStatus.ByPosition, OrderFilter.Trades));
            Assert.Equal(new object[] { buy, SignalDirection.Buy, 1.3002, 1d, 7, "first", "EURUSD", 1.29, 1.32 },
                new object[] { mql.OrderTicket(), mql.OrderType(), mql.OrderOpenPrice(), mql.OrderLots(), mql.OrderMagicNumber(), mql.OrderComment(), mql.OrderSymbol(), mql.OrderStopLoss(), mql.OrderTakeProfit() });
            Assert.Equal(2, mql.OrdersTotal());

            // A pending order moves to the new price; a market order keeps its own.
            Assert.True(mql.OrderModify(limit, 1.305, 0, 0));
            Assert.True(mql.OrderModify(buy, 1.4, 1.295, 1.31));
            Assert.True(mql.OrderSelect(limit, OrderStatus.ByTicket));
            Assert.Equal(1.305, mql.OrderOpenPrice());
            Assert.True(mql.OrderDelete(limit));
            Assert.True(mql.OrderSelect(buy, OrderStatus.ByTicket));
            Assert.Equal(new[] { 1.3002, 1.295, 1.31 }, new[] { mql.OrderOpenPrice(), mql.OrderStopLoss(), mql.OrderTakeProfit() });

            Feed(1, 1.30500, 1.30520);
            Assert.Equal(new[] { "indicator", "ea" }, calls);
            // Profit is (1.305 − 1.3002) × 100,000 × 1 lot = 480 USD at the Bid; the balance stays
            // 10,000 until the close, and equity adds the profit.
            Assert.Equal(new[] { 10000d, 480, 10480 }, new[] { mql.AccountBalance(), mql.AccountProfit(), mql.GetEquity() });
            // Margin is 1 lot × 100,000 × the open price 1.3002 ÷ leverage 100 = 1300.2, so it
            // follows the open price, not the current one.
            Assert.Equal(1300.2, mql.AccountMargin(), 9);
            Assert.Equal(10480 - 1300.2, mql.GetFreeMargin(), 9);
            Assert.True(mql.OrderSelect(buy, OrderStatus.ByTicket));
            Assert.True(mql.OrderClose(buy, mql.OrderLots(), mql.Bid(), 3));
            Assert.Equal(new[] { 10480d, 0, 10480 }, new[] { mql.AccountBalance(), mql.AccountProfit(), mql.GetEquity() });
            // History holds the deleted limit and the closed buy; the buy is at position 1, and
            // position 2 is past the end.
            Assert.Equal(new[] { 0, 2 }, new[] { mql.OrdersTotal(), mql.OrdersHistoryTotal() });
            Assert.True(mql.OrderSelect(1, OrderStatus.ByPosition, OrderFilter.History));
            Assert.Equal(new[] { 480, 1.305 }, new[] { mql.OrderProfit(), mql.OrderClosePrice() });
            Assert.False(mql.OrderSelect(2, OrderStatus.ByPosition, OrderFilter.History));
        }

        [Fact]
        public void Runtime_ReportsFailedTradesThroughGetLastError()
        {
            MqlContext mql = runtime;
            Feed(0, 1.3, 1.3002);
            // 1000 lots can't be covered by 10,000 USD at 1:100, so the send returns -1 and sets
            // 134, MQL4's not-enough-money code.
            Assert.Equal(-1, mql.OrderSend("EURUSD", SignalDirection.Buy, 1000, mql.Ask(), 3, 0, 0));
            Assert.Equal(134, mql.GetLastError());
            // Reading the error clears it to 0.
            Assert.Equal(0, mql.GetLastError());
            Assert.False(mql.OrderClose(99, 1, 1.3, 3));
            // 4108 is MQL4's invalid-ticket code, here for ticket 99, which was never sent.
            Assert.Equal(4108, mql.GetLastError());
            Assert.Throws<ApplicationException>(() => mql.SetTimeFrame(TIME_FRAMES.PERIOD_H1));
        }

        [Fact]
        public void Indicators_ReadTheSelectedBars()
        {
            MqlContext mql = runtime;
            // One tick a minute gives bars whose open, high, low and close are that price; index 0
            // is the newest: 4, 5, 3, 2, 1.
            double[] prices = { 1, 2, 3, 5, 4 };
            for (int i = 0; i < prices.Length; i++)
                Feed(i, prices[i], prices[i]);
            Assert.Equal(5, mql.Bars());
            Func<int, int, MA_METHODS, double> ma = (maShift, shift, method) => mql.iMA(null, TIME_FRAMES.PERIOD_M1, 3, maShift, method, APPLY_PRICES.PRICE_CLOSE, shift);
            // The SMA of bars 0 to 2 is (4 + 5 + 3) ÷ 3 = 4.
            Assert.Equal(4, ma(0, 0, MA_METHODS.MODE_SMA));
            // With maShift 1 and shift 1, the window starts at bar 2: (3 + 2 + 1) ÷ 3 = 2.
            Assert.Equal(2, ma(1, 1, MA_METHODS.MODE_SMA));
            // The EMA uses alpha 2 ÷ (3 + 1) = 0.5 and is seeded from the oldest close: 1, 1.5,
            // 2.25, 3.625, 3.8125.
            Assert.Equal(3.8125, ma(0, 0, MA_METHODS.MODE_EMA));
            // The SMMA starts from the SMA of the three oldest bars, 2, then gives (2 × 2 + 5) ÷ 3
            // = 3 and (3 × 2 + 4) ÷ 3 = 10/3.
            Assert.Equal(10.0 / 3, ma(0, 0, MA_METHODS.MODE_SMMA), 12);
            // The LWMA weights the bars 3, 2, 1 from the newest: (12 + 10 + 3) ÷ 6 = 25/6.
            Assert.Equal(25.0 / 6, ma(0, 0, MA_METHODS.MODE_LWMA), 12);
            // From shift 3 only two bars remain for a period of 3, and the result is 0.
            Assert.Equal(0, ma(0, 3, MA_METHODS.MODE_SMA));

            // Count 3 from index 0 covers highs 4, 5, 3, so the answer is index 1; count 0 from
            // index 2 runs to the end over 3, 2, 1, so the answer is index 2.
            Assert.Equal(1, mql.iHighest(null, TIME_FRAMES.PERIOD_M1, SeriesType.MODE_HIGH, 3, 0));
            Assert.Equal(2, mql.iHighest(null, TIME_FRAMES.PERIOD_M1, SeriesType.High, 0, 2));
            Assert.Equal(0, mql.iLowest(null, TIME_FRAMES.PERIOD_M1, SeriesType.MODE_LOW, 2, 0));
            // Without count and start, the whole series is searched, and the lowest value 1 is at
            // index 4.
            Assert.Equal(4, mql.iLowest(null, TIME_FRAMES.PERIOD_M1, SeriesType.Low));
        }
    }
}
