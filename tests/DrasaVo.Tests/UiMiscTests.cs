using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App;
using BrightIdeasSoftware;
using Charting;
using Dialogs;
using Dortavik.Library.WinUI;
using DrasaVo.BLL.Indicators;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using NeoTabControlLibrary;
using Xunit;
using static DrasaVo.Tests.TestUi;
using S = Text.StringTable;

namespace DrasaVo.Tests
{
    /// <summary>
    /// The main window's other commands, behind the gate: Options, About, the calculation
    /// test, the update, the MetaTrader order import and runner. The services' address is a
    /// closed port on this machine; the data folders are TestRoot's.
    /// </summary>
    [Collection("DataRoot")]
    public class UiMiscTests
    {
        static UiMiscTests()
        {
            Assert.NotNull(TestRoot.Dir);
            LangManager.Initialize();
            ColorSchemeSettings.Initialize();
            AppSession.ServerAddress = ClosedPort;
            UpdateServiceGateway.Initialize(ClosedPort);
        }

        /// <summary>
        /// The main window, on a UI thread of its own, with a session open as after the login.
        /// </summary>
        static void WithMainForm(Action<MainForm, MenuStrip> work)
        {
            ScriptRuleStore.ReloadRules();
            OpenSession();
            try
            {
                OnUiThread(() =>
                {
                    using (var form = new MainForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        work(form, form.MainMenuStrip);
                        form.Close();
                    }
                }, 3);
            }
            finally
            {
                // The session ends with the window.
                EndSession();
            }
        }

        static ToolStripMenuItem Item(MenuStrip menu, int top, int index)
        {
            return (ToolStripMenuItem)((ToolStripMenuItem)menu.Items[top]).DropDownItems[index];
        }

        static T Tab<T>(MainForm form) where T : NeoTabPage
        {
            TabWindow tabs = form.Controls.OfType<TabWindow>().Single();
            Assert.IsType<T>(tabs.SelectedTab);
            return (T)tabs.SelectedTab;
        }

        /// <summary>
        /// Settings, Options: an empty server address or a timeout that is no whole number above 0
        /// keeps the dialog open with the field flagged; valid values are kept for the next start,
        /// and the changed colour of the price charts' scheme is saved with the schemes. The
        /// scheme panels' preview shows its sample bars and orders.
        /// </summary>
        [Fact]
        public void Options_SavesAChangedSettingAndColourScheme_AndRefusesAnEmptyOrInvalidField()
        {
            SettingsStore.SetServerAddress(ClosedPort);
            Color canvas = Color.FromArgb(12, 34, 56), secondary = ColorSchemeSettings.GetSecondaryScheme().Canvas;
            try
            {
                WithMainForm((form, menu) => WithDialog<OptionsDialog>(Item(menu, 2, 5).PerformClick, dialog =>
                {
                    HintTextBox[] boxes = AllControls(dialog).OfType<HintTextBox>().ToArray();
                    HintTextBox server = boxes[0], timeout = boxes[2];
                    Assert.Equal(new[] { ClosedPort, "10" }, new[] { server.Text, timeout.Text });
                    Color normal = server.BackColor;

                    server.Text = " ";
                    dialog.AcceptButton.PerformClick();
                    Assert.Equal(new object[] { true, DialogResult.None }, new object[] { dialog.Visible, dialog.DialogResult });
                    Assert.NotEqual(normal, server.BackColor);

                    server.Text = "http://127.0.0.1:2/";
                    foreach (string invalid in new[] { "0", "ten" })
                    {
                        timeout.Text = invalid;
                        dialog.AcceptButton.PerformClick();
                        Assert.Equal(DialogResult.None, dialog.DialogResult);
                        Assert.NotEqual(normal, timeout.BackColor);
                    }

                    ChartColorSchemePanel primary = AllControls(dialog).OfType<ChartColorSchemePanel>().First();
                    ZedGraph.GraphPane preview = AllControls(primary).OfType<OrderChart>().Single().MasterPane.PaneList[0];
                    Assert.Equal(new[] { 22, 2, 2 }, preview.CurveList.Select(c => c.Points.Count).OrderByDescending(n => n));
                    AllControls(primary).OfType<AestheticColorDialogComboBox>().Single(p => p.Name == "_colorPickerCanvas").Color = canvas;
                    timeout.Text = "25";
                    dialog.AcceptButton.PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }));

                Assert.Equal(new object[] { "http://127.0.0.1:2/", 25 }, new object[] { SettingsStore.GetServerAddress(), SettingsStore.GetTimeout() });
                ColorSchemeSettings.Initialize();
                Assert.Equal(canvas.ToArgb(), ColorSchemeSettings.GetPrimaryScheme().Canvas.ToArgb());
                Assert.Equal(secondary.ToArgb(), ColorSchemeSettings.GetSecondaryScheme().Canvas.ToArgb());
            }
            finally
            {
                SettingsStore.SetServerAddress(ClosedPort);
                SettingsStore.SetTimeout(10);
                File.Delete(AppPaths.GetLocalAppDataPath(Localization.StringTable.StringAt96()));
                ColorSchemeSettings.Initialize();
            }
        }

        /// <summary>
        /// Help, About shows the program's version.
        /// </summary>
        [Fact]
        public void About_ShowsTheVersion()
        {
            WithMainForm((form, menu) => WithDialog<AboutDialog>(Item(menu, 6, 3).PerformClick, dialog =>
            {
                Assert.Contains(AllControls(dialog).OfType<Label>(), l => l.Text == Program.AppVersion);
                dialog.CancelButton.PerformClick();
            }));
        }

        /// <summary>
        /// Help, Check for Update leaves the logging setting alone; Update Now's window, which
        /// checks and would download, ends in the program's connection message, as the update
        /// service can't be reached.
        /// </summary>
        [Fact]
        public void Update_EndsInTheProgramsConnectionMessage()
        {
            WithMainForm((form, menu) =>
            {
                SettingsStore.SetEnableLogging(true);
                ToolStripMenuItem check = Item(menu, 6, 1);
                check.Visible = true;
                check.PerformClick();
                Assert.True(check.Checked);
                Assert.True(SettingsStore.GetEnableLogging());

                var updateNow = (ToolStripMenuItem)menu.Items[7];
                updateNow.Visible = true;
                string message = LangManager.Current.Error_WebConnection;
                WithDialog<UpdateProgressForm>(updateNow.PerformClick, window =>
                {
                    for (int i = 0; i < 300 && !AllControls(window).Any(l => l.Text == message); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    Assert.Contains(AllControls(window).OfType<Label>(), l => l.Text == message);
                    window.Close();
                });
            });
        }

        /// <summary>
        /// Help's hidden Test Mode shows the Indicators menu; its Calculation Test opens the tab,
        /// which refuses a broken history file with the program's message, lists the indicators
        /// with the share of the bars their period takes, and computes the chosen one over the
        /// stored bars and again tick by tick: both give the moving average, with no difference
        /// marked.
        /// </summary>
        [Fact]
        public void CalculationTest_ComputesTheChosenIndicatorOverAHistoryFile()
        {
            var bars = Enumerable.Range(0, 30).Select(k =>
            {
                double open = Math.Round(1.3 + 0.002 * Math.Sin(k / 3.0), 5), close = Math.Round(open + 0.0006 * Math.Cos(k), 5);
                return new PriceBar(new DateTime(2012, 3, 7, 1, 0, 0).AddHours(k), open, Math.Max(open, close) + 0.0004, Math.Min(open, close) - 0.0003, close, 40 + k);
            }).ToList();
            double[][] records = bars.Select(b => new[] { (b.Datetime - new DateTime(1970, 1, 1)).TotalSeconds, b.Open, b.Low, b.High, b.Close, b.Volume }).ToArray();
            string broken = TestRoot.WriteHst("broken.hst", 9, records), history = TestRoot.WriteHst("eurusd60.hst", 5, records);

            WithMainForm((form, menu) =>
            {
                ToolStripMenuItem testMode = Item(menu, 6, 4), indicators = (ToolStripMenuItem)menu.Items[4];
                Assert.False(indicators.Visible);
                testMode.Visible = true;
                testMode.PerformClick();
                Assert.True(indicators.Visible);
                indicators.DropDownItems[0].PerformClick();
                AboutTab tab = Tab<AboutTab>(form);

                tab.LoadHistory(broken);
                Assert.Contains(AllControls(tab).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>(), i => i.Text == LangManager.Current.Error_Bar_Corrupted);
                tab.LoadHistory(history);
                var list = AllControls(tab).OfType<OlvColumnListView>().Single();
                OLVListItem ma = list.Items.Cast<OLVListItem>().Single(i => ((IndicatorUse)i.RowObject).Indicator is MA);
                Assert.Equal(new[] { "SMA", string.Format("{0:P}", 14 / 30.0) }, new[] { ma.SubItems[0].Text, ma.SubItems[1].Text });
                ma.Selected = true;
                Application.DoEvents();

                var values = AllControls(tab).OfType<IndicatorListView>().Single();
                Assert.Equal(new[] { 30, 9 }, new[] { values.Items.Count, values.Columns.Count });
                ListViewItem last = values.Items[29];
                double average = bars.Skip(16).Average(b => b.Close);
                Assert.Equal(average, double.Parse(last.SubItems[7].Text), 10);
                Assert.Equal(average, double.Parse(last.SubItems[8].Text), 10);
                Assert.DoesNotContain(values.Items.Cast<ListViewItem>(), row => row.SubItems[8].BackColor == Color.Red);
            });
        }

        /// <summary>
        /// Indicators, Calculation Test opens its tab again once View, Close All has closed it.
        /// </summary>
        [Fact]
        public void CalculationTest_OpensAgainAfterItsTabWasClosed()
        {
            WithMainForm((form, menu) =>
            {
                ToolStripItem calculationTest = ((ToolStripMenuItem)menu.Items[4]).DropDownItems[0];
                calculationTest.PerformClick();
                Tab<AboutTab>(form);
                var view = (ToolStripMenuItem)menu.Items[1];
                view.ShowDropDown();
                view.DropDownItems[view.DropDownItems.Count - 1].PerformClick();
                view.HideDropDown();
                Assert.IsType<PriceChartTab>(form.Controls.OfType<TabWindow>().Single().SelectedTab);
                calculationTest.PerformClick();
                Tab<AboutTab>(form);
            });
        }

        /// <summary>
        /// An order export: a buy of EURUSD, a sell of GBPUSD and a deposit.
        /// </summary>
        static string WriteOrders(string name, string extraLine = null)
        {
            string path = Path.Combine(TestRoot.Dir, name);
            File.WriteAllLines(path, new[]
            {
                "11,2012-03-07 10:00:00,0,0.5,EURUSD,1.3,0,0,2012-03-07 12:00:00,1.302,0,-0.5,100,first",
                "12;2012-03-07 11:00:00;1;1;GBPUSD;1.58;0;0;2012-03-07 13:00:00;1.57;0;0;100;second",
                "13,2012-03-06 09:00:00,6,0,,0,0,0,2012-03-06 09:00:00,0,0,0,5000,deposit",
            }.Concat(extraLine == null ? new string[0] : new[] { extraLine }));
            return path;
        }

        /// <summary>
        /// Import, MetaTrader Orders: an empty file field is flagged, a file with a line that is
        /// no order keeps the dialog open with the line in the message; a good file's orders of
        /// the symbol asked for, deposits left out, go to the runner's tab.
        /// </summary>
        [Fact]
        public void MtOrderImport_ReadsTheFileAndHandsItsOrdersToTheRunner()
        {
            string bad = WriteOrders("bad-orders.csv", "14,yesterday,0,1,EURUSD"), good = WriteOrders("orders.csv");
            WithMainForm((form, menu) =>
            {
                WithDialog<ImportMtOrdersDialog>(Item(menu, 3, 1).PerformClick, dialog =>
                {
                    HintTextBox[] boxes = AllControls(dialog).OfType<HintTextBox>().ToArray();
                    Color normal = boxes[0].BackColor;
                    dialog.AcceptButton.PerformClick();
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    Assert.NotEqual(normal, boxes[0].BackColor);

                    boxes[0].Text = bad;
                    dialog.AcceptButton.PerformClick();
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    Assert.Contains(AllControls(dialog).OfType<Label>(), l => l.Text.Contains("14,yesterday"));

                    boxes[0].Text = good;
                    boxes[1].Text = "EURUSD";
                    dialog.AcceptButton.PerformClick();
                });

                ListView orders = AllControls(Tab<MT4RunnerTab>(form)).OfType<ListView>().Single();
                Assert.Equal(new[] { "11", "Buy", "EURUSD", "0.5", "100", "first" }, orders.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
            });
        }

        /// <summary>
        /// Tools, Launch MT4 Runner joins the MetaTrader terminal (the stand-in) through the bridge:
        /// the terminal starts the expert advisor, which writes its comment on the chart, and the
        /// runner shows the chart and account as the expert reads them, again on the terminal's
        /// timer after a tick; deinit comes when the expert leaves.
        /// </summary>
        [Fact]
        public void Runner_RunsTheExpertAdvisorThroughTheBridgeAgainstTheTerminal()
        {
            MetaTrader.Terminal terminal = MetaTrader.Terminal.Current;
            terminal.Symbol = "EURUSD";
            terminal.Period = DrasaVo.BLL.MQLConstants.TIME_FRAMES.PERIOD_H1;
            terminal.Digits = 5;
            terminal.Bid = 1.3;
            terminal.Ask = 1.3002;
            terminal.Time = new DateTime(2012, 3, 7, 10, 0, 0);
            terminal.Balance = 10000;
            terminal.Equity = 10050;
            try
            {
                WithMainForm((form, menu) =>
                {
                    Item(menu, 5, 0).PerformClick();
                    Label state = AllControls(Tab<MT4RunnerTab>(form)).OfType<Label>().Single();
                    DateTime start = terminal.Time, tick = start.AddSeconds(5);
                    Func<double, DateTime, string> expected = (bid, time) => string.Format("EURUSD PERIOD_H1   {0} / {1}   {2}   10000 / 10050", bid, 1.3002, time);
                    Assert.Equal(expected(1.3, start), state.Text);
                    Assert.Equal(new AccountServices.MqlExpertAdvisor().Name + S.GetString395(), terminal.Comment);

                    terminal.Tick(tick, 1.3001, 1.3002);
                    Assert.Equal(expected(1.3, start), state.Text);
                    terminal.Timer();
                    Assert.Equal(expected(1.3001, tick), state.Text);
                    terminal.Detach();
                    terminal.Tick(tick.AddSeconds(1), 1.3005, 1.3007);
                    terminal.Timer();
                    Assert.Equal(expected(1.3001, tick), state.Text);
                });
            }
            finally
            {
                terminal.Detach();
            }
        }
    }
}
