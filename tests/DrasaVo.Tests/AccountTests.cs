using System;
using System.Globalization;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Models;
using Xunit;

namespace DrasaVo.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// A fixed date is enough here, because the deposit and withdrawal records only need a
        /// time.
        /// </summary>
        static readonly DateTime Day = new DateTime(2012, 3, 7);
        /// <summary>
        /// Bid and Ask of 1.0 keep the margin a plain lot-size division, with no conversion through
        /// a price.
        /// </summary>
        static readonly PriceTick Tick = new PriceTick { Bid = 1.0, Ask = 1.0 };

        static Instrument EurUsd()
        {
            return new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.USD, LotSize = 100000, Digits = 4, TickSize = 0.0001 };
        }

        static SPOrder Market(EnmOrderType type, double margin, double profit = 0)
        {
            return new SPOrder { OrderType = (int)type, Margin = margin, ProfitAmount = profit, ProfitSymbol = CurrencyEnums.USD };
        }

        [Fact]
        public void CurrencyHelpers_RoundFormatAndMeasure()
        {
            // The expected strings use "," for thousands and "." for decimals, so the culture is
            // pinned first.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(1.24, CurrencyUtils.CorrectMoney(1.2351));
            Assert.Equal("---", CurrencyUtils.MoneyToString(0, true));
            Assert.Equal("+1,234.50", CurrencyUtils.MoneyToString(1234.5, true));
            Assert.Equal("-0.50", CurrencyUtils.PercentageToString(-0.5));
            // (1.203 - 1.2) / 1.2 * 100 = 0.25.
            Assert.Equal("+0.25", CurrencyUtils.PercentageToString(CurrencyUtils.CalculateChangePerc(1.2, 1.203)));
            Assert.Equal(220, CurrencyUtils.AddPercToValue(200, 10));
            Assert.Equal("EURUSD", CurrencyUtils.PairName(CurrencyEnums.EUR, CurrencyEnums.USD));
        }

        [Fact]
        public void Symbols_SplitIntoPairsAndFollowTheOrderSide()
        {
            Assert.Equal(CurrencyEnums.JPY, SymbolUtils.GetSymbolCounter("EURJPY"));
            // A three-letter symbol such as XAU takes USD as its counter currency.
            Assert.Equal(CurrencyEnums.USD, SymbolUtils.GetSymbolCounter("XAU"));
            Assert.Throws<ArgumentException>(() => SymbolUtils.GetSymbolBase("ABCUSD"));
            var sell = new SPOrder { OrderType = (int)EnmOrderType.OP_SELL };
            // On a sell the base currency is sold and the counter currency is bought.
            sell.WearPair("EURUSD");
            Assert.Equal(CurrencyEnums.EUR, sell.SellSymbol);
            Assert.Equal(CurrencyEnums.USD, sell.BuySymbol);
            Assert.Throws<NotSupportedException>(() => new SPOrder { OrderType = (int)EnmOrderType.OP_BALANCE }.WearPair("EURUSD"));
        }

        [Fact]
        public void Instrument_ConvertsPricesAndPips()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var eurUsd = EurUsd();
            // 0.0025 apart at a tick size of 0.0001 is 25 pips.
            Assert.Equal(25, eurUsd.PriceToPip(1.3000, 1.3025));
            Assert.Equal(0.0025, eurUsd.PipToPrice(25));
            Assert.Equal("1.3000", eurUsd.ToPriceString(1.3));
            // With the deposit not in the counter currency, the value is divided by the bid:
            // 0.0001 * 100000 / 1.25 = 8, and 8 * 1.25 = 10.
            Assert.Equal(10, eurUsd.TickValue(new PriceTick { Bid = 1.25 }) * 1.25, 6);
            eurUsd.DepositCurrencyIsCounter = true;
            // With the deposit in the counter currency no price is needed, so a null tick still
            // gives 10.
            Assert.Equal(10, eurUsd.TickValue(null), 6);
        }

        [Fact]
        public void ForexAccount_BooksDepositOrderProfitAndCloseAll()
        {
            var account = new ForexAccount(CurrencyEnums.USD, 100, false);
            account.AddDeposit(10000, Day);
            // 1 lot of 100000 at price 1.0 over 100 gives a margin of 1000.
            Assert.Equal(1000, account.CalculateMargin(EurUsd(), Tick, 1));
            var buy = Market(EnmOrderType.OP_BUY, 1000, -50);
            account.AddOrder(buy);
            // Equity is 10000 - 50 = 9950, and free margin is 9950 - 1000 = 8950.
            Assert.Equal(new[] { 9950d, 1000, 8950 }, new[] { account.Equity, account.Margin, account.FreeMargin });
            buy.ProfitAmount = 120;
            // A changed profit only reaches equity on the next tick.
            account.ExecuteNewTick();
            Assert.Equal(10120, account.Equity);
            Assert.Same(buy, Assert.Single(account.CloseAllOrders("end")));
            Assert.Equal(new[] { 10120d, 10120, 0 }, new[] { account.Balance, account.Equity, account.Margin });
            Assert.Empty(account.OpenedOrders);
            // The deposit is kept as a closed balance record ranked first, so the closed buy is
            // ranked second.
            Assert.Equal(new[] { 1, 2 }, account.ClosedOrders.ConvertAll(o => o.ClosedRank));
            Assert.Equal((int)EnmOrderType.OP_BALANCE, account.ClosedOrders[0].OrderType);
            Assert.EndsWith("[end]", buy.Comment);
        }

        [Fact]
        public void ForexAccount_NetsMarginAndChecksFreeMarginPerSide()
        {
            var account = new ForexAccount(CurrencyEnums.USD, 100, false);
            account.AddDeposit(1000, Day);
            account.AddOrder(Market(EnmOrderType.OP_BUY, 600));
            account.AddOrder(Market(EnmOrderType.OP_SELL, 200));
            // Opposite sides net out: 600 - 200 = 400.
            Assert.Equal(400, account.Margin);
            // 0.1 lot is 100 of margin. The buy side becomes 700 against 200, so 1000 - 500 = 500
            // stays free.
            Assert.Equal(500, account.FreeMarginCheck(EurUsd(), Tick, (int)EnmOrderType.OP_BUYLIMIT, 0.1));
            // The sell side becomes 300 against 600, so 1000 - 300 = 700 stays free.
            Assert.Equal(700, account.FreeMarginCheck(EurUsd(), Tick, (int)EnmOrderType.OP_SELL, 0.1));
            Assert.False(account.IsFreeMarginEnoughForNewOrder(EurUsd(), Tick, (int)EnmOrderType.OP_BUYSTOP, 6));
            Assert.False(account.IsFreeMarginEnoughForNewOrder(EurUsd(), Tick, (int)EnmOrderType.OP_SELL, 60));
            // A balance record is no trading side and is rejected.
            var ex = Assert.Throws<ClientSideException>(() => account.FreeMarginCheck(EurUsd(), Tick, (int)EnmOrderType.OP_BALANCE, 1));
            Assert.Equal(ClientSideTypes.WrongSymbolForData, ex.ExType);
            var endless = new ForexAccount(CurrencyEnums.USD, 100, true);
            // With true as the third argument the free margin is unbounded.
            Assert.Equal(double.MaxValue, endless.FreeMargin);
            Assert.True(endless.IsFreeMarginEnoughForNewOrder(EurUsd(), Tick, (int)EnmOrderType.OP_BUY, 1000));
        }

        [Fact]
        public void ForexAccount_WithdrawsBelowBalanceAndRejectsForeignCurrencies()
        {
            var account = new ForexAccount(CurrencyEnums.USD, 100, false);
            account.AddDeposit(1000, Day);
            // Withdrawing the whole balance is refused; only a smaller amount goes through.
            Assert.False(account.WithdrawToMoneyBox(1000, Day));
            Assert.True(account.WithdrawToMoneyBox(300, Day));
            Assert.Equal(new[] { 700d, 300, 1000 }, new[] { account.Balance, account.MoneyBox, account.TotalMoney });
            // The withdrawal is booked as a closed record with a negative profit, after the
            // deposit.
            Assert.Equal(-300, account.ClosedOrders[1].ProfitAmount);
            var eurJpy = new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.JPY, LotSize = 100000 };
            // Neither EUR nor JPY is the USD deposit currency.
            Assert.Throws<ClientSideException>(() => account.CalculateMargin(eurJpy, Tick, 1));
            var foreign = Market(EnmOrderType.OP_BUY, 10);
            foreign.ProfitSymbol = CurrencyEnums.EUR;
            account.AddOrder(foreign);
            // A profit in another currency is accepted by AddOrder and only fails on the tick.
            Assert.Throws<ClientSideException>(() => account.ExecuteNewTick());
        }
    }
}
