/*
 * Plays a script rule, an expert advisor given as XML, over a month of generated EURUSD ticks and
 * checks the results end to end. The constructor loads the stores from the shared test root,
 * writes one tick per minute for March 2012 into a new folder, indexes it and builds the
 * DataSource the tests play. The tests cover a full play's orders, refund, withdrawals, balances,
 * drawdown, groups and saved copy; an account currency outside the pair; and two window flows, the
 * rule dialog's indicator strip and Play on the data-sources tab. Both window flows open a session
 * and end it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App;
using AccountServices;
using App.Security;
using Charting;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.Indicators;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Models;
using DrasaVo.Core.Trading;
using DrasaVo.Support;
using NeoTabControlLibrary;
using Xunit;
using static DrasaVo.Tests.TestUi;
using Store = App.Security.PriceDataStore;

namespace DrasaVo.Tests
{
    [Collection("DataRoot")]
    public class ScriptPlayerTests
    {
        static readonly DateTime March = new DateTime(2012, 3, 1);

        // A wave of 400 points each way, twelve hours long, one tick a minute.
        static double Bid(int minute)
        {
            // A sine of period 720 minutes around 1.3 with amplitude 0.004: minute 180 gives 1.304
            // and minute 540 gives 1.296, and rounding to 5 digits keeps each price on the tick
            // size.
            return Math.Round(1.3 + 0.004 * Math.Sin(2 * Math.PI * minute / 720), 5);
        }

        /// <summary>
        /// Built fresh for each test, so the JPY change in one test doesn't reach another.
        /// </summary>
        readonly DataSource source;

        public ScriptPlayerTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Reading Dir first makes TestRoot set up the data root before any store loads.
            string root = TestRoot.Dir;
            // Set without the change event: the closed Data Center's instrument boxes of other tests
            // stay subscribed to it and can't take the list on this thread.
            typeof(InstrumentRegistry).GetField("instruments", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                new List<Instrument> { new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.USD, LotSize = 100000, Digits = 5, LotMin = 0.01, LotMax = 100, LotStep = 0.01 } });
            // The store's files are loaded before this month is upserted into them.
            DrasaVo.Support.PriceDataStore.LoadFiles(false);
            ScriptPlayStore.Load();
            OrderFileStore.Initialize();
            RefundRuleCache.Load();

            // A month of ticks in a folder of its own, written and indexed as the program does.
            string folder = "play-" + Guid.NewGuid().ToString("N");
            PriceDataFile file = PriceDataFile.CreateNew();
            file.Folder = folder;
            file.Symbol = "EURUSD";
            file.YearIndex = 2012;
            file.MonthIndex = 3;
            file.HasTick = true;
            // 31 × 1440 = 44,640 ticks, one per minute of March, with IDs from 1.
            Store.WriteTicks(file, Enumerable.Range(0, 31 * 1440).Select(m => new PriceTick { PriceTickID = m + 1, Datetime = March.AddMinutes(m), Bid = Bid(m) }).ToList());
            // The details are refilled from the written ticks before the file goes into the
            // store's index.
            PriceDataUtils.RefillDetailsPriceData(file);
            DrasaVo.Support.PriceDataStore.UpsertFile(false, file);
            // SpreadPip 20 is the 0.0002 added to Bid for buys below; the range ends on 30 March
            // at midnight, 29 × 1440 minutes after the start.
            source = new DataSource { DataSourceID = Guid.NewGuid(), Folder = folder, Symbol = "EURUSD", Currency = "USD", SpreadPip = 20, DataStartDate = March, DataEndDate = March.AddDays(29) };
        }

        static ScriptRule Rule()
        {
            // A new ID per rule keeps each test's saved plays apart; the EA is DortavikEA with
            // start lot 1 and one trade-start indicator, PreviousBarComparer on M1.
            return new ScriptRule
            {
                ScriptRuleID = Guid.NewGuid(), Deposit = 10000, Leverage = 100,
                EAXml = @"<EABase xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""DortavikEA"">
  <TradeStartIndicators><Indicator xsi:type=""PreviousBarComparer""><TimeFrame>PERIOD_M1</TimeFrame></Indicator></TradeStartIndicators>
  <StartLot>1</StartLot>
</EABase>"
            };
        }

        [Fact]
        public void Play_TradesTheMonth_AndSavesOrdersGroupsAndBalances()
        {
            // The refund pays 2 per lot, monthly.
            RefundRuleCache.Add(new RefundRule { RefundRuleID = Guid.NewGuid(), Name = "play-refund", IsMonthly = true, V1_MoneyPerLot = 2, V2_MinLot = 1, V3_MinLot = 1 });
            ScriptRule rule = Rule();
            rule.RefundRuleName = "play-refund";
            // Weekly withdrawals of at most 500 that leave the balance at 10,000 or more, as
            // checked below.
            rule.WithdrawalPeriod = WithdrawalPeriods.Weekly;
            rule.WithdrawalMaxAmount = 500;
            rule.WithdrawalMinBalance = 10000;
            var states = new List<string>();
            // Each state change records whether the rule is playing and whether it has no error;
            // the first record must be "True True" and the last "False True".
            EventHandler<ScriptRuleEventArgs> onState = (s, e) => states.Add(e.GetRule().IsPlaying + " " + (e.GetRule().PlayError == null));
            ScriptPlayer.StateChanged += onState;
            ScriptPlayer.Play(rule, source);
            // The event is static, so the handler is removed to keep later plays out of this list.
            ScriptPlayer.StateChanged -= onState;

            // The checks below expect the play to have ended when Play returns.
            Assert.Null(rule.PlayError);
            Assert.Equal(new[] { "True True", "False True" }, new[] { states.First(), states.Last() });
            ScriptPlay play = rule.LastScriptPlay;
            Assert.Same(source, rule.LastDataSource);
            // One tick a minute through the end date inclusive gives 29 × 1440 + 1 = 41,761
            // executed ticks; the play ends with no open position, at 100 percent.
            Assert.Equal(new object[] { 29 * 1440 + 1, source.DataEndDate.Value, 0, 100d }, new object[] { play.ExecutedDataCount, play.DataCurrentDate, play.OpenedPosCount, rule.ProgressPercentage });

            // The orders: the deposit first, then trades at Bid or Bid plus the spread, closed by the
            // end of the data source's range, and the refund and withdrawals the rule asks for.
            List<SPOrder> orders = play.OrderList;
            Assert.Equal(new object[] { "Deposit", 10000d, 10000d }, new object[] { orders[0].Comment, orders[0].ProfitAmount, orders[0].LastBalance });
            List<SPOrder> trades = orders.Where(o => o.IsMarket).ToList();
            Assert.True(trades.Count > 20);
            Assert.Equal(trades.Count, play.ClosedPosCount);
            Assert.All(trades, o =>
            {
                int minute = (int)(o.OpenedDatetime - March).TotalMinutes;
                // A buy opens at Bid plus the 0.0002 spread, rounded to 5 digits, and a sell at
                // Bid, both at the tick of the opening minute.
                Assert.Equal(o.OrderType == (int)EnmOrderType.OP_BUY ? Math.Round(Bid(minute) + 0.0002, 5) : Bid(minute), o.OpenedPrice);
                // 1 lot × 100,000 × 0.0002 = 20 USD of spread per trade.
                Assert.Equal(20, o.SpreadAmount, 6);
                Assert.True(o.IsClosed && o.ClosedDatetime <= source.DataEndDate.Value);
            });
            SPOrder refund = orders.Single(o => o.Comment == "Refund [play-refund]");
            // The refund is 2 times the total lots traded.
            Assert.Equal(2 * trades.Sum(o => o.Lot), refund.ProfitAmount, 6);
            List<SPOrder> withdrawals = orders.Where(o => o.Comment == "Withdrawal").ToList();
            Assert.NotEmpty(withdrawals);
            // Each withdrawal is at most 500, leaves a balance of 10,000 or more and closes on a
            // Sunday.
            Assert.All(withdrawals, o => Assert.True(o.ProfitAmount >= -500 && o.LastBalance >= 10000 && o.ClosedDatetime.DayOfWeek == DayOfWeek.Sunday));

            // Balance, money box and drawdown are the account's.
            SPOrder last = orders.OrderBy(o => o.ClosedRank).Last();
            // With nothing open, balance and equity equal the last order's balance; the money box
            // is the last order's and equals the sum withdrawn, since the withdrawals' amounts are
            // negative.
            Assert.Equal(new object[] { last.LastBalance, last.LastBalance, last.LastMoneyBox, -withdrawals.Sum(o => o.ProfitAmount) },
                new object[] { play.CurrentBalance, play.CurrentEquity, play.CurrentMoneyBox, play.CurrentMoneyBox });
            // The balance is the sum of all net amounts: the 10,000 deposit, the trades, the
            // refund and the withdrawals.
            Assert.Equal(orders.Sum(o => o.NetProfitAmount), play.CurrentBalance, 6);
            Assert.True(play.EquityDrawdown > 0);
            // The drawdown is at least each trade's worst floating loss, MinProfit being negative
            // at its low.
            Assert.All(trades, o => Assert.True(play.EquityDrawdown >= -o.MinProfit - 1e-6));
            // The deposit is counted once when the balances are run again from the orders.
            BalanceCalculator.ApplyRuleBalances(rule);
            Assert.Equal(play.CurrentBalance, last.LastBalance, 6);

            // Groups: one per trade group number and one per balance entry, in closing order, each
            // ending on the account's balance after its last order.
            List<SPGroup> groups = play.GroupList;
            Assert.Equal(orders.Count, groups.Sum(g => g.OrderCount));
            // A group's orders share its ID and market flag, and its total is the sum of their net
            // amounts.
            Assert.All(groups, g => Assert.True(g.Orders.All(o => o.GroupID == g.GroupID && o.IsMarket == g.IsMarket) && g.TotalProfit == g.Orders.Sum(o => o.NetProfitAmount)));
            Assert.All(groups.Where(g => !g.IsMarket), g => Assert.Single(g.Orders));
            List<int> numbers = groups.Where(g => g.IsMarket).Select(g => g.GroupID).ToList();
            // Trade group numbers are positive, and none repeats.
            Assert.True(numbers.All(n => n > 0) && numbers.Distinct().Count() == numbers.Count);
            // Groups are listed in order of stop date.
            Assert.Equal(groups.Select(g => g.StopDate).OrderBy(d => d), groups.Select(g => g.StopDate));
            Assert.Equal(play.CurrentBalance, groups.Last().LastBalance, 6);
            Assert.Equal(play.CurrentBalance, groups.Sum(g => g.TotalProfit), 6);

            // Saved: the play in the list of plays and its orders in their file, from which the
            // groups are built again.
            ScriptPlayStore.Load();
            // After reloading from disk, the last play of this rule on this source is read back
            // with its figures.
            ScriptPlay saved = ScriptPlayStore.FindLast(rule.ScriptRuleID, source.DataSourceID);
            Assert.Equal(new object[] { play.ScriptPlayID, play.CurrentBalance, play.EquityDrawdown, play.EquityMaximum, play.ClosedPosCount, play.ExecutedDataCount },
                new object[] { saved.ScriptPlayID, saved.CurrentBalance, saved.EquityDrawdown, saved.EquityMaximum, saved.ClosedPosCount, saved.ExecutedDataCount });
            ScriptPlayStore.LoadOrders(saved);
            // LoadOrders rebuilds the groups from the saved order file; name, order count and last
            // balance must match the played groups.
            Assert.Equal(groups.Select(g => g.Name + " " + g.OrderCount + " " + g.LastBalance), saved.GroupList.Select(g => g.Name + " " + g.OrderCount + " " + g.LastBalance));
        }

        [Fact]
        public void Play_OnAnAccountOutsideThePair_EndsInTheAccountsErrorAndSavesNothing()
        {
            ScriptRule rule = Rule();
            // EURUSD can't be played on a JPY account, and Play keeps the WrongSymbolForData error
            // on the rule instead of throwing it.
            source.Currency = "JPY";
            ScriptPlayer.Play(rule, source);

            Assert.Equal(ClientSideTypes.WrongSymbolForData, Assert.IsType<ClientSideException>(rule.PlayError).ExType);
            // The rule is left neither playing nor queued, and no play is saved for it.
            Assert.False(rule.IsPlaying || rule.IsQueued);
            ScriptPlayStore.Load();
            Assert.Null(ScriptPlayStore.FindLast(rule.ScriptRuleID, source.DataSourceID));
        }

        /// <summary>
        /// A trade-start indicator put in the rule dialog's strip (the rule list's Edit) is kept
        /// by OK, by the next Edit's OK and in the store, and the rule's play trades with it.
        /// </summary>
        [Fact]
        public void RuleDialog_KeepsATradeStartIndicator_AndThePlayTradesWithIt()
        {
            // Language, colour scheme and session are set up before any window is built.
            LangManager.Initialize();
            ColorSchemeSettings.Initialize();
            OpenSession();
            try
            {
                ScriptRuleStore.ReloadRules();
                // The EA starts with no indicators, so only the dialog can give it the one checked
                // below.
                var rule = new ScriptRule { Deposit = 10000, Leverage = 100, EAXml = new DortavikEA { StartLot = 1 }.SerializeToXml() };
                ScriptRuleStore.Save(rule);
                DataSourceTab tab;
                using (Form form = UiRulesTests.TabWindow(out tab))
                {
                    var rules = AllControls(tab).OfType<ScriptRuleListView>().Single();
                    UiRulesTests.Select(rules, ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == rule.ScriptRuleID));
                    ToolStripItem edit = rules.ContextMenuStrip.Items[1];
                    WithDialog<ScriptRuleDialog>(edit.PerformClick, dialog =>
                    {
                        // The private field indGo is the trade-start strip; its indicators are
                        // replaced by one PreviousBarComparer on M1 before OK.
                        Field<IndicatorListPanel>(dialog, "indGo").SetIndicators(new List<Indicator> { new PreviousBarComparer { TimeFrame = TIME_FRAMES.PERIOD_M1 } });
                        dialog.AcceptButton.PerformClick();
                    });
                    // The second Edit only presses OK, so the indicator must survive a reopen and
                    // an OK with no change.
                    WithDialog<ScriptRuleDialog>(edit.PerformClick, dialog => dialog.AcceptButton.PerformClick());
                }

                // Reloading from the store makes the check read the saved XML rather than the
                // object in memory.
                ScriptRuleStore.ReloadRules();
                rule = ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == rule.ScriptRuleID);
                Assert.Equal(TIME_FRAMES.PERIOD_M1, Assert.IsType<PreviousBarComparer>(((DortavikEA)EABase.FromXml(rule.EAXml)).TradeStartIndicators.Single()).TimeFrame);
                ScriptPlayer.Play(rule, source);
                Assert.Null(rule.PlayError);
                // The play opens at least one trade with the indicator set.
                Assert.Contains(rule.LastScriptPlay.OrderList, o => o.IsMarket);
            }
            finally
            {
                // The root file named by the string table is deleted and the session ended even
                // when an assertion fails.
                System.IO.File.Delete(AppPaths.GetRootFilePath(Text.StringTable.GetString581()));
                EndSession();
            }
        }

        /// <summary>
        /// The data-sources tab's Play queues the selected rules on the source shown: the list shows
        /// the second queued while the first plays, each playing, then played; the open tab of the
        /// first rule shows its new play.
        /// </summary>
        [Fact]
        public void DataSourcesTab_PlaysTheSelectedRules_ShowingTheirStatesAndTheResult()
        {
            LangManager.Initialize();
            ColorSchemeSettings.Initialize();
            OpenSession();
            ScriptRuleStore.ReloadRules();
            // Two rules with the same settings are saved, and the source is saved so the
            // data-sources tab lists it.
            ScriptRule first = Rule(), second = Rule();
            ScriptRuleStore.Save(first);
            ScriptRuleStore.Save(second);
            DataSourceStore.Load();
            DataSourceStore.Save(source);
            try
            {
                using (var form = new MainForm())
                {
                    form.Show();
                    // The first rule's tab is opened before Play so it can show the new play;
                    // DoEvents lets the form handle pending messages.
                    form.OpenScriptRuleTab(first, source);
                    Application.DoEvents();
                    var ruleTab = (ScriptRuleTab)form.Controls.OfType<TabWindow>().Single().SelectedTab;
                    form.ShowDataSourceTab(source);
                    var tab = Field<DataSourceTab>(form, "tabRefunds");
                    var list = Field<ScriptRuleListView>(tab, "lvRules");
                    // The current date column is hidden: its format (167) is a placeholder letter that is
                    // no date format, so a rule with a play can't be listed with it (README).
                    ScriptRuleListView.CurrentDateColumn.IsVisible = false;
                    list.RebuildColumns();
                    foreach (BrightIdeasSoftware.OLVListItem item in list.Items)
                        item.Selected = item.RowObject == first || item.RowObject == second;
                    // The Play item is found by its text in the current language.
                    list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == LangManager.Current.OlvScriptRules_Play).PerformClick();

                    int status = list.Columns.IndexOf(ScriptRuleListView.StatusColumn);
                    // For each rule, every distinct pair of status text and back colour, in the
                    // order first seen.
                    var seen = new[] { new List<string>(), new List<string>() };
                    ScriptRule[] rules = { first, second };
                    DateTime until = DateTime.Now.AddMinutes(2);
                    // Polls until neither rule is queued or playing, for two minutes at most,
                    // letting the form process the play's updates between checks.
                    while ((first.IsQueued || first.IsPlaying || second.IsQueued || second.IsPlaying) && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        foreach (BrightIdeasSoftware.OLVListItem item in list.Items)
                        {
                            int r = Array.IndexOf(rules, item.RowObject);
                            ListViewItem.ListViewSubItem cell = item.SubItems[status];
                            if (r >= 0 && !seen[r].Contains(cell.Text + " " + cell.BackColor.ToArgb()))
                                seen[r].Add(cell.Text + " " + cell.BackColor.ToArgb());
                        }
                        Thread.Sleep(20);
                    }
                    // A last pause and DoEvents let the final states reach the list.
                    Thread.Sleep(100);
                    Application.DoEvents();

                    string queued = LangManager.Current.OlvScriptRules_OnQueue + " " + HighlightPalette.GetQueuedColor().ToArgb();
                    string playing = " " + HighlightPalette.GetPlayingColor().ToArgb();
                    Assert.Contains(queued, seen[1]);
                    // The second rule shows the queued text and colour before the playing colour.
                    Assert.True(seen[1].IndexOf(queued) < seen[1].FindIndex(t => t.EndsWith(playing)));
                    // The first rule shows the playing colour at some point.
                    Assert.Contains(seen[0], t => t.EndsWith(playing));
                    foreach (BrightIdeasSoftware.OLVListItem item in list.Items)
                    {
                        var rule = (ScriptRule)item.RowObject;
                        // Each played rule ends on the string-table format filled with its play's
                        // finish date and the Played text.
                        if (rule == first || rule == second)
                            Assert.Equal(string.Format(App.StringTables.StringTable.GetString174(), rule.LastScriptPlay.TheaterFinishDate, LangManager.Current.OlvScriptRules_Played), item.SubItems[status].Text);
                    }

                    ScriptPlay play = first.LastScriptPlay;
                    Assert.Null(first.PlayError);
                    // The open rule tab lists one row per group of the new play and shows its
                    // balance as money text.
                    Assert.Equal(play.GroupList.Count, AllControls(ruleTab).OfType<OrderGroupListView>().Single().Items.Count);
                    Assert.Contains(AllControls(ruleTab).OfType<Label>(), l => l.Text == CurrencyUtils.MoneyToString(play.CurrentBalance));
                    form.Close();
                }
            }
            finally
            {
                System.IO.File.Delete(AppPaths.GetRootFilePath(Text.StringTable.GetString581()));
                EndSession();
            }
        }
    }
}
