using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AccountServices;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.Indicators;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Xunit;
using S = Text.StringTable;

namespace DrasaVo.Tests
{
    public class ExpertAdvisorTests : RuntimeOnAccount
    {
        // A rule's advisor as stored: one "bar higher than the previous bar" indicator on M1.
        const string Xml = @"<?xml version=""1.0"" encoding=""utf-16""?>
<EABase xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""DortavikEA"">
  <TradeStartIndicators>
    <Indicator xsi:type=""PreviousBarComparer""><TimeFrame>PERIOD_M1</TimeFrame></Indicator>
  </TradeStartIndicators>
  <StartLot>1</StartLot>
  {0}
</EABase>";

        public ExpertAdvisorTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        DortavikEA Load(string settings = "")
        {
            var ea = (DortavikEA)EABase.FromXml(string.Format(Xml, settings));
            foreach (Indicator indicator in ea.GetIndicators())
                runtime.AddTimeFrame(indicator.TimeFrame);
            ea.Attach(runtime, true, true);
            runtime.InitHandler.Invoke();
            return ea;
        }

        // One tick a minute with a 20-point spread.
        void Feed(int minute, double bid)
        {
            base.Feed(minute, bid, Math.Round(bid + 0.0002, 5));
        }

        void Feed(int minute, params double[] bids)
        {
            foreach (double bid in bids)
                Feed(minute++, bid);
        }

        [Fact]
        public void DortavikEA_FromXml_OpensAndClosesGroupsOnTicks()
        {
            Load();
            // Three bars are needed before the indicator speaks; a higher bar then opens a buy
            // with 100 points of take profit and 100 points plus the spread of stop loss.
            Feed(0, 1.3, 1.3001);
            Assert.Empty(account.OpenedOrders);
            Feed(2, 1.3002);
            var first = account.OpenedOrders.Single();
            Assert.Equal(new object[] { (int)EnmOrderType.OP_BUY, 1d, 1.3004, 1.3014, 1.2992, 2012071601 },
                new object[] { first.OrderType, first.Lot, first.OpenedPrice, first.TakeProfitPrice, first.StopLossPrice, first.MagicNumber });
            Assert.Equal(LogMessages.FirstTossText + LogMessages.GroupTag + S.GetString235() + "1", first.Comment);

            // Take profit is hit; the bar is higher again, so the next group opens at once.
            Feed(3, 1.3015);
            Assert.True(first.IsClosed);
            var second = account.OpenedOrders.Single();
            Assert.Equal(1.3017, second.OpenedPrice);
            Assert.EndsWith(S.GetString235() + "2", second.Comment);
            // Stop loss is hit, and a lower bar opens a sell.
            Feed(4, 1.2990);
            var third = account.OpenedOrders.Single();
            Assert.Equal(new object[] { (int)EnmOrderType.OP_SELL, 1.2990, 1.2980 }, new object[] { third.OrderType, third.OpenedPrice, third.TakeProfitPrice });
            Assert.Equal(new[] { 10000d, 110, -270 }, account.ClosedOrders.Select(o => o.ProfitAmount));
            Assert.Equal(9840, account.Balance, 6);
        }

        [Fact]
        public void DortavikEA_RefusedFirstOrderIsLoggedAndTriedAgain()
        {
            // 7.6875 lots fit the 10000 of margin at an ask of 1.3004, but the order goes out
            // rounded to 7.69 lots, which do not: the account refuses it, and the advisor logs
            // that and tries again on the next tick, whose ask leaves room for 7.69 lots.
            Load().StartLot = 7.6875;
            Feed(0, 1.3, 1.3001, 1.3002);
            Assert.Empty(account.OpenedOrders);
            Assert.Contains(runtime.GetLogLines(), line => line.EndsWith(LogMessages.OrderOpenFailed));
            base.Feed(3, 1.3003, 1.3003);
            Assert.Equal(7.69, account.OpenedOrders.Single().Lot);
        }

        [Fact]
        public void DortavikEA_TrailingStopClosesTheGroupItself()
        {
            Load("<TrailingStopPip>30</TrailingStopPip>");
            Feed(0, 1.3, 1.3001, 1.3002);
            var order = account.OpenedOrders.Single();
            Assert.Equal(0, order.TakeProfitPrice);
            // The trail starts at 100 points of profit and closes the group 30 points below the
            // peak.
            Feed(3, 1.3014, 1.3020, 1.3019);
            Assert.False(order.IsClosed);
            Feed(6, 1.3017);
            Assert.True(order.IsClosed);
            Assert.Equal(130, order.ProfitAmount, 6);
        }

        [Fact]
        public void DortavikEA_DayProfitLimitStopsNewGroupsUntilTheNextDay()
        {
            Load("<MaxProfitMoneyForDay>100</MaxProfitMoneyForDay>");
            Feed(0, 1.3, 1.3001, 1.3002, 1.3015);
            Assert.Single(account.ClosedOrders, o => o.ProfitAmount == 110);
            Feed(4, 1.3020, 1.3030);
            Assert.Empty(account.OpenedOrders);
            Assert.Equal(LogMessages.DayProfitReached, runtime.GetComment().Split(new[] { S.GetString221() }, StringSplitOptions.None).Last());
            Feed(24 * 60, 1.3040);
            Assert.Single(account.OpenedOrders);
        }

        [Fact]
        public void DortavikEA_SettingsRoundTripThroughXml()
        {
            var ea = new DortavikEA { MartingaleEnabled = true, LimitToss = 3, FoulsEnabled = true, FoulCancelRule = FoulCancelRules.HoursAfter };
            // No executor yet: the description waits for one.
            Assert.Null(ea.Description);
            Assert.DoesNotContain("LotMultipliers", ea.SerializeToXml());
            ea.LotMultipliers = new[] { 1.5, 2 };
            ea.TradeStartIndicators.Add(new MA { TimeFrame = TIME_FRAMES.PERIOD_H1 });
            var read = (DortavikEA)EABase.FromXml(ea.SerializeToXml());
            Assert.Equal(new object[] { true, 3, true, FoulCancelRules.HoursAfter, 1.5 },
                new object[] { read.MartingaleEnabled, read.LimitToss, read.FoulsEnabled, read.FoulCancelRule, read.LotMultipliers[0] });
            Assert.Equal(TIME_FRAMES.PERIOD_H1, read.TradeStartIndicators.Single().TimeFrame);
        }

        [Fact]
        public void DortavikEA_DoubledGroupsMartingaleTossUsesTheLotMultiplier()
        {
            Load(@"<DoubleLotEnabled>true</DoubleLotEnabled><DoubleLotMultiplier>3</DoubleLotMultiplier>
  <DoubleLotIndicators><Indicator xsi:type=""PreviousBarComparer""><TimeFrame>PERIOD_M1</TimeFrame></Indicator></DoubleLotIndicators>
  <MartingaleEnabled>true</MartingaleEnabled><OpenFirstLimitInstantly>true</OpenFirstLimitInstantly>");
            // The double-lot indicator agrees with the buy: the group starts on 3 lots, and the
            // factor-1 toss keeps that lot.
            Feed(0, 1.3, 1.3001, 1.3002);
            Assert.Equal(new[] { 3d, 3d }, account.OpenedOrders.Select(o => o.Lot));
        }

        [Fact]
        public void MqlExpertAdvisor_RaisesTickEventsFromTheTerminal()
        {
            var replies = new Dictionary<string, string>
            {
                { S.GetString527(), "EURUSD" }, { S.GetString528(), "5" }, { S.GetString428(), "5" },
                { S.GetString426(), "1.30020" }, { S.GetString427(), "1.30000" }, { S.GetString461(), "2012-03-07 10:00:00" },
                { S.GetString434(), "10000" }, { S.GetString438(), "10050" },
            };
            var bridge = new MqlBridge { AutoInit = true };
            bridge.mqlBase = request => { string reply; replies.TryGetValue(request.Name, out reply); request.Footer = reply; };
            var ea = new MqlExpertAdvisor();
            ea.SetAccountInfoEnabled(true);
            ea.Attach(bridge, false, false);
            var events = new List<string>();
            ea.AddTickHandler((s, e) => events.Add("tick " + ea.GetSymbol() + " " + ea.GetBidPrice() + " " + ea.GetAccountEquity()));
            ea.AddStopHandler((s, e) => events.Add("stop"));

            // The first timer command runs init once, which takes a snapshot too.
            bridge.RunCommand(S.GetString424(), new List<string>());
            Assert.Equal(new[] { "tick EURUSD 1.3 10050", "tick EURUSD 1.3 10050" }, events);
            Assert.Equal(new object[] { TIME_FRAMES.PERIOD_M5, 5, 1.3002, Start }, new object[] { ea.GetTimeFrame(), ea.GetDigits(), ea.GetAskPrice(), ea.GetCurrentTime() });
            bridge.RunCommand(S.GetString423(), new List<string>());
            Assert.Equal("stop", events.Last());
            Assert.Equal(4, events.Count);
        }

        [Fact]
        public void BalanceCalculator_BuildsBarsPerTimeFrame_WithOrWithoutTheMoneyBox()
        {
            var day = new DateTime(2012, 3, 5);
            Func<int, EnmOrderType, double, double, double, SPGroup> group = (hour, type, lots, profit, moneyBox) => new SPGroup
                { StopDate = day.AddHours(hour), OrderType = (int)type, TotalLots = lots, TotalProfit = profit, LastMoneyBox = moneyBox };
            var play = new ScriptPlay();
            // The deposit, a winning buy, a withdrawal to the money box, and a losing sell the
            // next day.
            play.GroupList = new List<SPGroup>
            {
                group(9, EnmOrderType.OP_BALANCE, 0, 10000, 0), group(12, EnmOrderType.OP_BUY, 1, 100, 0),
                group(14, EnmOrderType.OP_BALANCE, 0, -1000, 1000), group(34, EnmOrderType.OP_SELL, 0.5, -100, 1000),
            };
            BalanceCalculator.ApplyGroupBalances(play.GroupList, 0);
            Func<BalanceBar, object[]> values = b => new object[] { b.Datetime, b.Open, b.High, b.Low, b.Close, b.Lots, b.OrderPLs };

            var days = BalanceCalculator.BuildBalanceBars(play, TimeFrames.D1, false);
            Assert.Equal(new object[] { day, 10000d, 10100d, 9100d, 9100d, 1d, 100d }, values(days[0]));
            Assert.Equal(new object[] { day.AddDays(1), 9100d, 9100d, 9000d, 9000d, 0.5, -100d }, values(days[1]));
            var weeks = BalanceCalculator.BuildBalanceBars(play, TimeFrames.W1, true);
            Assert.Equal(new object[] { day, 10000d, 10100d, 10000d, 10000d, 1.5, 0d }, values(weeks.Single()));
        }
    }
}
