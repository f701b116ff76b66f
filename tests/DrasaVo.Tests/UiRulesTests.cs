/*
 * UI tests that drive the data-sources tab, its data-source, rule and category-rename dialogs, and
 * the main window's rule and chart tabs through their real controls, then check what the stores
 * read back from their files. Every test instance first loads languages, colour scheme, price
 * files, refund rules, order files and plays, and opens a session through the Root field
 * initializer. Dispose deletes a root file and ends the session, so the next test in the
 * collection starts without them. Tests build a window with TabWindow, reach controls with
 * AllControls and private fields with Field, and pick list rows by model with Select. Menu items
 * and buttons are pressed inside WithDialog, which is given the action that opens a dialog and a
 * callback that works on it. Results are checked by comparing XML serialization across round
 * trips, or by reloading stores and comparing field values packed in object arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App;
using App.Security;
using Charting;
using Dialogs;
using Dortavik.Library.CoreEx.WinUI;
using Dortavik.Library.Utils;
using Dortavik.Library.WinUI;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using NeoTabControlLibrary;
using Xunit;
using static DrasaVo.Tests.TestUi;
using PriceChart = App.PriceChart;

namespace DrasaVo.Tests
{
    /// <summary>
    /// The data-sources tab: its data source and rule dialogs, the category rename and a
    /// rule's tab, behind the gate (a session open), on stores in TestRoot's folders.
    /// </summary>
    [Collection("DataRoot")]
    public class UiRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this initializer runs Init before every
        /// test and keeps the test root folder.
        /// </summary>
        readonly string Root = Init();

        /// <summary>
        /// Init is static so the field initializer can call it before the constructor. It loads
        /// each shared store in turn and opens the session last.
        /// </summary>
        static string Init()
        {
            LangManager.Initialize();
            ColorSchemeSettings.Initialize();
            DrasaVo.Support.PriceDataStore.LoadFiles(false);
            RefundRuleCache.Load();
            OrderFileStore.Initialize();
            ScriptPlayStore.Load();
            OpenSession();
            return TestRoot.Dir;
        }

        /// <summary>
        /// The next tests find no rules and no session, as before.
        /// </summary>
        public void Dispose()
        {
            // The file name comes from the string table. This runs after every test because xUnit
            // disposes each instance, and the session is ended only after the file is gone.
            System.IO.File.Delete(AppPaths.GetRootFilePath(Text.StringTable.GetString581()));
            EndSession();
        }

        /// <summary>
        /// The data-sources tab in a window, with the stores read again from their files, as the main
        /// window shows it.
        /// </summary>
        internal static Form TabWindow(out DataSourceTab tab)
        {
            // Rules, sources and plays are read again from their files, so the tab shows what
            // earlier steps saved rather than any state held from a previous test. The caller owns
            // the returned form and disposes it with a using block.
            ScriptRuleStore.ReloadRules();
            DataSourceStore.Load();
            ScriptPlayStore.Load();
            var form = new Form { Size = new Size(900, 500) };
            tab = new DataSourceTab { Dock = DockStyle.Fill };
            form.Controls.Add(tab);
            form.Show();
            // The tab is filled while shown, with no particular data source chosen.
            tab.ShowDataSource(null);
            return form;
        }

        /// <summary>
        /// The row's item is cast to an ObjectListView item to get the bound model object. A list
        /// whose items are not OLVListItem throws InvalidCastException here.
        /// </summary>
        static object Model(ListView list, int row)
        {
            return ((BrightIdeasSoftware.OLVListItem)list.Items[row]).RowObject;
        }

        /// <summary>
        /// Every item is visited, and only the one whose RowObject is the same reference as model
        /// ends up selected. Because == on object compares references, callers pass the store's own
        /// instance, looked up by ID, rather than a copy.
        /// </summary>
        internal static void Select(ListView list, object model)
        {
            foreach (BrightIdeasSoftware.OLVListItem item in list.Items)
                item.Selected = item.RowObject == model;
        }

        /// <summary>
        /// The rule and its EA get many settings with distinct values, and the EA is stored as XML
        /// in EAXml. A dialog that dropped or altered any of them on OK would change the rule's
        /// serialized XML. RefundRuleName "Broker" must match a rule in the refund cache.
        /// </summary>
        static ScriptRule MadeRule(string category)
        {
            var ea = new DortavikEA
            {
                TradeDouble = true, TradeLong = false, OneBuyOneSell = true, SameDirWhenLoss = true, StartLot = 0.25, Risk = 40,
                DoubleLotEnabled = true, DoubleLotMultiplier = 3, FoulsEnabled = true, FoulExecuteCount = 4, FoulCancelRule = FoulCancelRules.HoursAfter,
                FoulCancelEcurieToss = 5, FoulCancelAfterHour = 6, InstantCloseEnabled = true, InstantCloseByStartIndicators = false, InstantCloseWaitHour = 1.5,
                MartingaleEnabled = true, LimitToss = 7, LotMultipliers = new[] { 1.5, 3 }, MultiplierAsLots = true, MartingaleCondition = MartingaleConditions.GainPercToTarget,
                MartingaleAfterToss = 2, MartingaleGainPip = 11, MartingaleGainPerc = 2.5, TakeProfitPip = 60, StopLossPip = 80, TrailingStopPip = 9,
                MaxProfitMoneyForGroup = 12, MaxLossMoneyForGroup = 13, MaxProfitMoneyForDay = 14, MaxLossMoneyForDay = 15, TradingHoursEnabled = true,
                TradingStartHour = 3, TradingStopHour = 20, WeekendProtection = false, MondayStartHour = 4, FridayStopHour = 18,
                OpenFirstLimitInstantly = true, DisableLastSL = true, LeaveToFortune = true,
            };
            return new ScriptRule
            {
                Category = category, Comment = "made", Deposit = 5000, Leverage = 200, EndlessMargin = true, IncStartLot = true, IncMaxLot = 3,
                WithdrawalPeriod = WithdrawalPeriods.Weekly, WithdrawalMaxAmount = 700, WithdrawalMinBalance = 4000,
                RefundRuleName = "Broker", OptimizationParameter = "TakeProfitPip", OptimizationStep = 5, EAXml = ea.SerializeToXml(),
            };
        }

        /// <summary>
        /// The rule list's Edit shows the rule in the dialog and OK gives it back as it was; a
        /// second Edit changes some boxes, and the saved rule takes them, the withdrawal boxes
        /// following the deposit.
        /// </summary>
        [Fact]
        public void RuleDialog_RoundTripsARuleThroughItsControls()
        {
            // The refund rule named by MadeRule is added only when absent, so repeated runs
            // against the same cache add no duplicate.
            if (RefundRuleCache.FindByName("Broker") == null)
                RefundRuleCache.Add(new RefundRule { RefundRuleID = Guid.NewGuid(), Name = "Broker", IsMonthly = true });
            ScriptRuleStore.ReloadRules();
            ScriptRule rule = MadeRule("Trend");
            ScriptRuleStore.Save(rule);
            // This snapshot is taken before the dialog. After Edit and an unchanged OK, the
            // store's rule must serialize to exactly this text.
            string saved = SerializeUtils.XmlSerialize(rule);

            DataSourceTab tab;
            using (Form form = TabWindow(out tab))
            {
                var rules = AllControls(tab).OfType<ScriptRuleListView>().Single();
                // The store's instance is fetched by ID because Select matches by reference. The
                // assertion below checks that same instance, so OK updates it in place.
                rule = ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == rule.ScriptRuleID);
                Select(rules, rule);
                // Context menu items are reached by index: 1 is Edit on the rule list, 2 is Rename
                // Category further down, and 0 and 1 are Add and Edit on the source list.
                // Reordering a menu would break these tests.
                ToolStripItem edit = rules.ContextMenuStrip.Items[1];
                WithDialog<ScriptRuleDialog>(edit.PerformClick, dialog => dialog.AcceptButton.PerformClick());
                Assert.Equal(saved, SerializeUtils.XmlSerialize(rule));

                // The second edit sets deposit 8000, take profit 45, weekend protection on, foul
                // cancel OnTomorrow, the martingale group off and weekly withdrawal off.
                WithDialog<ScriptRuleDialog>(edit.PerformClick, dialog =>
                {
                    Field<HintTextBox>(dialog, "txtDeposit").Text = "8000";
                    Field<HintTextBox>(dialog, "txtTP").Text = "45";
                    Field<CheckBox>(dialog, "chkWeekend").Checked = true;
                    // The radio button array is indexed by the enum value minus one, so the first
                    // enum member that has a button maps to index 0.
                    Field<RadioButton[]>(dialog, "rdoFoulRules")[(int)FoulCancelRules.OnTomorrow - 1].Checked = true;
                    Field<CheckGroupBox>(dialog, "grpMartingale").Checked = false;
                    Field<CheckBox>(dialog, "chkWithdrawWeekly").Checked = false;
                    dialog.AcceptButton.PerformClick();
                });
            }

            // The store is read again from file, so the assertions see what was saved rather than
            // the object the dialog changed.
            ScriptRuleStore.ReloadRules();
            rule = ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == rule.ScriptRuleID);
            var ea = (DortavikEA)EABase.FromXml(rule.EAXml);
            // The withdrawal maximum and minimum balance now equal the deposit: with the deposit
            // moved from 5000 to 8000, the 700 and 4000 both become 8000. Unchecking weekly leaves
            // the period none and withdrawals disabled.
            Assert.Equal(new object[] { 8000, 8000, 8000, WithdrawalPeriods.none, false }, new object[] { rule.Deposit, rule.WithdrawalMaxAmount, rule.WithdrawalMinBalance, rule.WithdrawalPeriod, rule.WithdrawalEnabled });
            // LimitToss is still 7 although martingale is now off, so turning the group off keeps
            // its stored values.
            Assert.Equal(new object[] { 45, true, FoulCancelRules.OnTomorrow, false, 7 }, new object[] { ea.TakeProfitPip, ea.WeekendProtection, ea.FoulCancelRule, ea.MartingaleEnabled, ea.LimitToss });
        }

        /// <summary>
        /// OK is refused while a usable number box is empty or the multipliers are no list of
        /// numbers, with the box flagged; Cancel then leaves the rule as it was.
        /// </summary>
        [Fact]
        public void RuleDialog_RefusesAnEmptyOrInvalidNumber()
        {
            ScriptRuleStore.ReloadRules();
            // This rule is never saved to the store; EditScriptRule works on it through ref.
            // Martingale is enabled so the multipliers box is in use and gets validated.
            var rule = new ScriptRule { Deposit = 10000, Leverage = 100, EAXml = new DortavikEA { MartingaleEnabled = true }.SerializeToXml() };
            string before = SerializeUtils.XmlSerialize(rule);
            bool confirmed = true;
            WithDialog<ScriptRuleDialog>(() => confirmed = ScriptRuleDialog.EditScriptRule(ref rule), dialog =>
            {
                var leverage = Field<HintTextBox>(dialog, "txtLeverage");
                // An empty leverage box keeps the dialog open on OK and turns the box MistyRose.
                leverage.Text = "";
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal(Color.MistyRose, leverage.BackColor);

                // Leverage is fixed first so that the next refusal comes from the multipliers
                // alone. In "1; two" the second entry is not a number.
                leverage.Text = "50";
                var multipliers = Field<HintTextBox>(dialog, "txtMTX");
                multipliers.Text = "1; two";
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal(Color.MistyRose, multipliers.BackColor);
                dialog.CancelButton.PerformClick();
            });
            // After Cancel, EditScriptRule returns false and the rule serializes as it did before
            // the dialog, so no edit leaked into it.
            Assert.False(confirmed);
            Assert.Equal(before, SerializeUtils.XmlSerialize(rule));
        }

        /// <summary>
        /// The source list's Add takes a new source from the dialog, stored for the current user
        /// and listed; its Edit with OK keeps the source as it was, under its ID.
        /// </summary>
        [Fact]
        public void DataSourceDialog_AddsAndRoundTripsADataSource()
        {
            DataSourceTab tab;
            using (Form form = TabWindow(out tab))
            {
                var sources = AllControls(tab).OfType<DataSourceListView>().Single();
                // The count before Add fixes where the new source should appear: last in the store
                // and at row index count in the list.
                int count = DataSourceStore.GetDataSources().Count;
                WithDialog<DataSourceDialog>(sources.ContextMenuStrip.Items[0].PerformClick, dialog =>
                {
                    Field<ComboBox>(dialog, "cmbSymbol").Text = "EURUSD";
                    Field<ComboBox>(dialog, "cmbFolder").Text = "made";
                    Field<ComboBox>(dialog, "cmbCurrency").Text = "EUR";
                    Field<HintTextBox>(dialog, "txtSpread").Text = "2";
                    Field<HintTextBox>(dialog, "txtPipCorrection").Text = "1";
                    Field<DateTimePicker>(dialog, "dtpStartTime").Value = new DateTime(2012, 3, 1);
                    Field<CheckBox>(dialog, "chkHasEnd").Checked = true;
                    Field<DateTimePicker>(dialog, "dtpEndTime").Value = new DateTime(2012, 3, 31);
                    Field<HintTextBox>(dialog, "txtComment").Text = "march";
                    dialog.AcceptButton.PerformClick();
                });

                DataSourceStore.Load();
                DataSource added = DataSourceStore.GetDataSources().Last();
                Assert.Equal(count + 1, DataSourceStore.GetDataSources().Count);
                // CreatedBy must be the name the session was opened with, and a source added by
                // hand is not marked imported.
                Assert.Equal(new object[] { "EURUSD", "made", "EUR", 2, 1, new DateTime(2012, 3, 1), new DateTime(2012, 3, 31), "march", "Ada Lovelace", false },
                    new object[] { added.Symbol, added.Folder, added.Currency, added.SpreadPip, added.PipCorrection, added.DataStartDate, added.DataEndDate, added.Comment, added.CreatedBy, added.IsImported });
                // The dialog gives a new source a non-empty ID.
                Assert.NotEqual(Guid.Empty, added.DataSourceID);
                Assert.Equal(count + 1, sources.Items.Count);

                string saved = SerializeUtils.XmlSerialize(added);
                // The row at index count is the added source, which holds only while the list
                // keeps the store's order.
                Select(sources, Model(sources, count));
                // Edit and OK with nothing changed must leave the count unchanged and the XML
                // identical, so an edit replaces the source under its ID rather than adding one.
                WithDialog<DataSourceDialog>(sources.ContextMenuStrip.Items[1].PerformClick, dialog => dialog.AcceptButton.PerformClick());
                Assert.Equal(count + 1, DataSourceStore.GetDataSources().Count);
                Assert.Equal(saved, SerializeUtils.XmlSerialize(DataSourceStore.GetDataSources().Last()));
            }
        }

        /// <summary>
        /// OK is refused without a symbol, with a spread that is no whole number and with an end
        /// before the start; Cancel then leaves the source as it was.
        /// </summary>
        [Fact]
        public void DataSourceDialog_RefusesAnEmptyOrInvalidField()
        {
            // passed keeps the original reference so that, after Cancel, the test can check the
            // ref argument was not swapped for another object.
            DataSource source = DataSource.CreateNew("Ada Lovelace");
            DataSource passed = source;
            bool confirmed = true;
            WithDialog<DataSourceDialog>(() => confirmed = DataSourceDialog.EditDataSource(ref source), dialog =>
            {
                // The first OK, with no symbol at all, is refused and the dialog stays open.
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);

                Field<ComboBox>(dialog, "cmbSymbol").Text = "EURUSD";
                var spread = Field<HintTextBox>(dialog, "txtSpread");
                // A spread of 2.5 is refused because the spread must be a whole number, and its
                // box is flagged MistyRose.
                spread.Text = "2.5";
                Field<HintTextBox>(dialog, "txtPipCorrection").Text = "0";
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);
                Assert.Equal(Color.MistyRose, spread.BackColor);

                spread.Text = "2";
                Field<DateTimePicker>(dialog, "dtpStartTime").Value = new DateTime(2012, 3, 1);
                Field<CheckBox>(dialog, "chkHasEnd").Checked = true;
                // The end date is set to 1 February, before the 1 March start, so OK is refused
                // even with every box valid.
                Field<DateTimePicker>(dialog, "dtpEndTime").Value = new DateTime(2012, 2, 1);
                dialog.AcceptButton.PerformClick();
                Assert.True(dialog.Visible);
                dialog.CancelButton.PerformClick();
            });
            Assert.False(confirmed);
            // The caller's object is the same one, with Symbol still null, so the refused edits
            // were never written into it.
            Assert.Same(passed, source);
            Assert.Null(source.Symbol);
        }

        /// <summary>
        /// The rule list's Rename Category gives every rule of the selected rule's category the
        /// new name, kept in the store; an empty new name is refused.
        /// </summary>
        [Fact]
        public void CategoryRename_RenamesEveryRuleOfTheCategory()
        {
            ScriptRuleStore.ReloadRules();
            // Two rules share "Scalp" and one is in "Range", so the test can show that the rename
            // reaches every rule of the category and no other.
            var first = new ScriptRule { Category = "Scalp" };
            var second = new ScriptRule { Category = "Scalp" };
            var other = new ScriptRule { Category = "Range" };
            foreach (ScriptRule rule in new[] { first, second, other })
                ScriptRuleStore.Save(rule);

            DataSourceTab tab;
            using (Form form = TabWindow(out tab))
            {
                var rules = AllControls(tab).OfType<ScriptRuleListView>().Single();
                Select(rules, ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == second.ScriptRuleID));
                // The second Scalp rule is selected, and the dialog shows its category as the old
                // name.
                WithDialog<CategoryRenameDialog>(rules.ContextMenuStrip.Items[2].PerformClick, dialog =>
                {
                    Assert.Equal("Scalp", Field<HintTextBox>(dialog, "txtOldCategory").Text);
                    // OK with the new name still empty is refused and the dialog stays open.
                    dialog.AcceptButton.PerformClick();
                    Assert.True(dialog.Visible);
                    Field<HintTextBox>(dialog, "txtNewCategory").Text = "Swing";
                    dialog.AcceptButton.PerformClick();
                });
            }

            ScriptRuleStore.ReloadRules();
            Func<ScriptRule, string> category = made => ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == made.ScriptRuleID).Category;
            // After a reload, both Scalp rules read "Swing" and the Range rule is untouched; the
            // category list gains Swing and loses Scalp.
            Assert.Equal(new[] { "Swing", "Swing", "Range" }, new[] { category(first), category(second), category(other) });
            Assert.Contains("Swing", ScriptRuleStore.GetCategories());
            Assert.DoesNotContain("Scalp", ScriptRuleStore.GetCategories());
        }

        /// <summary>
        /// The main window opens the tab of a rule with a play saved on the data source, as the
        /// data-sources tab does when the rule is activated (its list can't show a played rule
        /// with the placeholder strings, see the README): the tab shows the play's summary,
        /// balance line, orders and groups, and per day its balance bars in the detail list.
        /// </summary>
        [Fact]
        public void RuleTab_ShowsASavedPlaysOrdersGroupsAndBalance()
        {
            ScriptRuleStore.ReloadRules();
            DataSourceStore.Load();
            var rule = new ScriptRule { Category = "Played", Deposit = 1000, Leverage = 100 };
            ScriptRuleStore.Save(rule);
            var source = new DataSource { Symbol = "EURUSD", Folder = "made", DataStartDate = new DateTime(2012, 3, 1), DataEndDate = new DateTime(2012, 3, 31) };
            DataSourceStore.Save(source);

            // order builds closed orders on March days with a fixed lot and fixed prices, carrying
            // the given profit and the balance after it.
            Func<int, int, int, int, double, double, SPOrder> order = (id, group, type, day, profit, balance) => new SPOrder
            {
                OrderID = id, GroupID = group, OrderType = type, BuySymbol = CurrencyEnums.EUR, SellSymbol = CurrencyEnums.USD, Lot = 0.1,
                OpenedDatetime = new DateTime(2012, 3, day, 10, 0, 0), OpenedPrice = 1.3, IsClosed = true, ClosedDatetime = new DateTime(2012, 3, day, 15, 0, 0),
                ClosedPrice = 1.31, ProfitAmount = profit, LastBalance = balance,
            };
            // Group 1 has orders on day 5 with profit 30 and 20, taking the balance 1000 to 1030
            // to 1050. Group 2 has one order on day 6 losing 40, leaving 1010.
            var orders = new List<SPOrder> { order(1, 1, 0, 5, 30, 1030), order(2, 1, 0, 5, 20, 1050), order(3, 2, 1, 6, -40, 1010) };
            var play = new ScriptPlay { ScriptPlayID = Guid.NewGuid(), ScriptRuleID = rule.ScriptRuleID, DataSourceID = source.DataSourceID, CurrentBalance = 1010,
                CurrentEquity = 1010, OpenedPosCount = 3, ClosedPosCount = 3, DataCurrentDate = new DateTime(2012, 3, 31) };
            // Orders are saved under the play's ID and the play is saved next; both stores are
            // then reloaded so the rule can find its play.
            OrderFileStore.SaveOrders(orders, play.ScriptPlayID);
            ScriptPlayStorage.SaveScriptPlays(new List<ScriptPlay> { play });
            ScriptRuleStore.ReloadRules();
            ScriptPlayStore.Load();

            using (var form = new MainForm())
            {
                form.Show();
                TabWindow tabs = form.Controls.OfType<TabWindow>().Single();
                // The source is attached to the rule store before the rule's tab is opened with
                // it.
                ScriptRuleStore.AttachDataSource(source);
                form.OpenScriptRuleTab(ScriptRuleStore.GetRules().Single(r => r.ScriptRuleID == rule.ScriptRuleID), source);
                // Pending window messages are processed so the new tab can finish filling its
                // lists and charts before they are read.
                Application.DoEvents();

                var tab = (ScriptRuleTab)tabs.SelectedTab;
                // The tab's title is the rule's rank.
                Assert.Equal(rule.Rank.ToString(), tab.Text);
                // A label shows the play's current balance, 1010, in money format.
                Assert.Contains(AllControls(tab).OfType<Label>(), l => l.Text == CurrencyUtils.MoneyToString(1010));

                var groups = AllControls(tab).OfType<OrderGroupListView>().Single();
                Assert.Equal(new[] { "1", "2" }, groups.Items.Cast<ListViewItem>().Select(i => i.Text));
                var group = (SPGroup)Model(groups, 0);
                // Group 1 has 2 orders with total profit 30 + 20 = 50, and its last balance is
                // that of order 2, 1050.
                Assert.Equal(new object[] { 2, 50d, 1050d }, new object[] { group.OrderCount, group.TotalProfit, group.LastBalance });
                var orderChart = AllControls(tab).OfType<OrderChart>().Single();
                // The order chart's curves that carry an order as tag, sorted by ID, are orders 1,
                // 2 and 3, so each order is drawn.
                Assert.Equal(orders.Select(o => o.OrderID), orderChart.MasterPane.PaneList[0].CurveList.Select(c => c.Tag).OfType<SPOrder>().Select(o => o.OrderID).OrderBy(i => i));

                var chartControl = AllControls(tab).OfType<ScriptRuleChartControl>().Single();
                ZedGraph.CurveItem line = AllControls(chartControl).OfType<PriceChart>().Single().GraphPane.CurveList.Single();
                // The balance line has two points, 1050 then 1010: the balance at the end of day 5
                // and at the end of day 6.
                Assert.Equal(new[] { 1050d, 1010d }, Enumerable.Range(0, line.NPts).Select(i => line.Points[i].Y));

                ToolStrip toolbar = AllControls(chartControl).OfType<ToolStrip>().Single();
                // Toolbar items 1 and 6 are pressed by index, after which the detail list must be
                // visible.
                toolbar.Items[1].PerformClick();
                toolbar.Items[6].PerformClick();
                var details = AllControls(chartControl).OfType<DetailListView>().Single();
                Assert.True(details.Visible);
                var day = (BalanceBar)Model(details, 0);
                // The detail list has one row, 6 March, with an open of 1050, a close of 1010 and
                // order P/L of -40.
                Assert.Equal(new object[] { 1, new DateTime(2012, 3, 6), 1050d, 1010d, -40d }, new object[] { details.Items.Count, day.Datetime, day.Open, day.Close, day.OrderPLs });
                // The balance chart holds exactly one curve.
                Assert.Single(AllControls(chartControl).OfType<BalanceChart>().Single().GraphPane.CurveList);
                form.Close();
            }
        }

        /// <summary>
        /// Choosing a data source over stored hourly bars on the main window's data-sources tab
        /// shows the bars of the source's range on the Chart tab.
        /// </summary>
        [Fact]
        public void ChartTab_ShowsTheChosenSourcesHourlyBars()
        {
            // The stored file is declared to span 7 March to 23:00 on 9 March.
            var file = TestRoot.File("chart-" + Guid.NewGuid().ToString("N"), 3);
            file.FirstDate = new DateTime(2012, 3, 7);
            file.LastDate = new DateTime(2012, 3, 9, 23, 0, 0);
            // There are three hourly bars on 7 March from 10:00, with highs 1.32, 1.33 and 1.34,
            // and one more bar at 10:00 on 9 March.
            var bars = Enumerable.Range(0, 3).Select(h => new PriceBar(new DateTime(2012, 3, 7, 10 + h, 0, 0), 1.3, 1.32 + h / 100.0, 1.29, 1.31, 5))
                .Concat(new[] { new PriceBar(new DateTime(2012, 3, 9, 10, 0, 0), 1.3, 1.31, 1.29, 1.3, 5) }).ToList();
            // The bars are written as H1 data, and the file is then registered with the price data
            // store so the chart can find them.
            App.Security.PriceDataStore.WriteBars(file, TimeFrames.H1, bars);
            DrasaVo.Support.PriceDataStore.UpsertFile(false, file);
            DataSourceStore.Load();
            // The source ends on 8 March, so only the three bars of 7 March fall in its range and
            // the 9 March bar must not be drawn.
            var source = new DataSource { Symbol = "EURUSD", Folder = file.Folder, DataStartDate = new DateTime(2012, 3, 1), DataEndDate = new DateTime(2012, 3, 8) };
            DataSourceStore.Save(source);
            ScriptRuleStore.ReloadRules();

            using (var form = new MainForm())
            {
                form.Show();
                TabWindow tabs = form.Controls.OfType<TabWindow>().Single();
                // The field named tabRefunds holds the data-sources tab, which is selected so a
                // source can be chosen in its list before the Chart tab opens.
                tabs.SelectTab(Field<DataSourceTab>(form, "tabRefunds"));
                Select(AllControls(tabs.SelectedTab).OfType<DataSourceListView>().Single(), DataSourceStore.GetDataSources().Single(d => d.DataSourceID == source.DataSourceID));
                tabs.SelectTab(Field<NeoTabPage>(form, "tabChartDefault"));
                Application.DoEvents();

                var points = AllControls(tabs.SelectedTab).OfType<Charting.PriceChart>().Single().Series["SeriesHistory"].Points;
                // Each point's X is the bar time as an OLE Automation date and its first Y value
                // is the bar's high, so the chart must show exactly the first three bars in order.
                Assert.Equal(bars.Take(3).Select(b => b.Datetime.ToOADate() + " " + b.High), points.Select(p => p.XValue + " " + p.YValues[0]));
                form.Close();
            }
        }
    }
}
