using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App;
using Charting;
using Dialogs;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Core.Windows;
using DrasaVo.Support;
using Xunit;
using static DrasaVo.Tests.TestUi;
using Store = App.Security.PriceDataStore;

namespace DrasaVo.Tests
{
    /// <summary>
    /// The data commands of the main window, behind the gate: Data Center, the price data
    /// import, Instruments and Broker Refunds, each opened as its menu opens it. The services'
    /// address is a closed port on this machine; the data folders are TestRoot's.
    /// </summary>
    [Collection("DataRoot")]
    public class UiDataTests
    {
        readonly string Root = TestRoot.Dir;

        public UiDataTests()
        {
            LangManager.Initialize();
            AppSession.ServerAddress = ClosedPort;
            AppSession.Initialize();
        }

        /// <summary>
        /// On a UI thread of its own: opens the modal window as its menu does, and once it shows,
        /// runs the steps on it and closes it, unless the steps did.
        /// </summary>
        static void RunModal<T>(Action open, Action<T> steps) where T : Form
        {
            OnUiThread(() =>
            {
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                WithDialog<T>(open, form =>
                {
                    steps(form);
                    if (!form.IsDisposed && form.Visible)
                        form.Close();
                });
            });
        }

        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        static string[] Row(ListView list, int row)
        {
            return list.Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        static List<PriceTick> Ticks(int month)
        {
            return new[] { 1.2, 1.4, 1.1 }.Select((bid, i) => new PriceTick { Datetime = new DateTime(2012, month, 7, 10, i, 0), Bid = bid }).ToList();
        }

        string WriteCsv(string folder, string name, params string[] lines)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Root, "csv", folder)).FullName, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Import, Price Data: a made tick CSV lands among the imported files with its ticks and
        /// bars, and marks the price data changed; a line that can't be read stores nothing.
        /// </summary>
        [Fact]
        public void ImportPriceData_StoresATickCsvAsAnImportedMonth()
        {
            PriceDataStore.LoadFiles(false);
            ChangeTracker.ImportPriceData(WriteCsv("Norm", "eurusd_ticks.csv", "2012-06-04,10:00:00,1.25", "", "2012-06-04,10:00:30,1.27", "2012-06-04,10:01:00,1.24"));

            PriceDataFile file = PriceDataStore.FindFile(true, "Norm", "EURUSD");
            Assert.Equal(new object[] { 2012, 6, 3, true }, new object[] { file.YearIndex, file.MonthIndex, file.DataCount, file.HasTick });
            Assert.Equal(new[] { 1.25, 1.27, 1.24 }, Store.ReadTicks(file).Select(t => t.Bid));
            PriceBar hour = Store.ReadBars(file, TimeFrames.H1).Single();
            Assert.Equal(new[] { 1.25, 1.27, 1.24, 1.24 }, new[] { hour.Open, hour.High, hour.Low, hour.Close });
            Assert.Contains(Store.LoadCachedPriceDataFiles(), f => f.PriceDataFileID == file.PriceDataFileID);
            Assert.True(ChangeTracker.HasChanges());

            string bad = WriteCsv("Bad", "gbpusd.csv", "2012-06-04,10:00:00,1.5", "2012-06-04,10:00:30,n/a");
            Assert.Contains("10:00:30,n/a", Assert.Throws<Exception>(() => ChangeTracker.ImportPriceData(bad)).Message);
            Assert.Null(PriceDataStore.FindFile(true, "Bad", "GBPUSD"));
        }

        /// <summary>
        /// Data Center: the user's files on the service and the months installed here, and the
        /// imported ones; the service can't be reached, so the connection label shows the
        /// program's message, also for Go to Store. Rebuild Bars builds a checked symbol's bars
        /// from its ticks, Delete File removes the selected import with its files, and the import
        /// wizard, with the price data changed, closes it with true.
        /// </summary>
        [Fact]
        public void DataCenter_ListsInstalledAndImportedFiles_RebuildsBarsAndDeletesAFile()
        {
            PriceDataFile installed = TestRoot.File("Service", 3);
            Store.WriteTicks(installed, Ticks(3));
            Store.SavePriceDataFiles(new List<PriceDataFile> { installed });
            Store.SaveCachedPriceDataFiles(new List<PriceDataFile>());
            PriceDataStore.LoadFiles(false);
            ChangeTracker.ImportPriceData(WriteCsv("Imported", "GBPUSD.csv", "2012-04-02,09:00:00,1.6"));
            PriceDataFile imported = PriceDataStore.GetSecondaryFiles().Single();
            var own = new UserPriceDataFile { PriceDataFileID = installed.PriceDataFileID, Folder = "Service", Symbol = "EURUSD", YearIndex = 2012, MonthIndex = 3, DownloadState = DownloadStates.Installed };
            OpenSession(own);
            bool result = false;

            try
            {
                RunModal<DataCenterDialog>(() => result = ScriptRuleSelection.IsEnabled(), dialog =>
                {
                    string message = LangManager.Current.Error_WebConnection;
                    Label connection = Field<Label>(dialog, "lblConnectionInfo");
                    Until(() => connection.Text == message);

                    var user = Field<PriceDataViewGrid>(dialog, "dtaUserInstrumentList");
                    Assert.Equal(new[] { "Service", "EURUSD" }, Row(user, 0).Take(2));
                    Assert.Contains("2012/03 - installed", Row(user, 0));
                    Assert.Equal(new[] { "EURUSD", "2012 / " + LangHelper.MonthName(3), "", "EURUSD 2012/03 - installed" }, Row(Field<Dialogs.PriceDataFileListView>(dialog, "lvUserFiles"), 0));
                    Assert.Equal(new[] { "Service", "EURUSD", "Ok" }, Row(Field<MonthGridListView>(dialog, "gridInstalled"), 0));
                    var grid = Field<App.PriceDataFileListView>(dialog, "gridDataImported");
                    Assert.Equal(new[] { "Imported", "GBPUSD" }, Row(grid, 0).Take(2));
                    Assert.Single(grid.Items);
                    Assert.Contains("Imported", Field<ComboBox>(dialog, "cmbImpFltrFolder").Items.Cast<object>());

                    Assert.True(Store.HasMissingTimeFrameFile(installed));
                    user.Items[0].Checked = true;
                    Field<ToolStripMenuItem>(dialog, "rebuildBarsToolStripMenuItem").PerformClick();
                    // The worker's own events come back to the test run's first UI thread, so its saved
                    // list is waited for.
                    Until(() => Store.LoadPriceDataFiles().Single().DataCount == 3);
                    Assert.False(Store.HasMissingTimeFrameFile(installed));

                    grid.Items[0].Selected = true;
                    Field<ToolStripMenuItem>(dialog, "deleteSelectedToolStripMenuItem").PerformClick();
                    Assert.Empty(grid.Items);
                    Assert.Empty(PriceDataStore.GetSecondaryFiles());
                    Assert.Empty(Store.LoadCachedPriceDataFiles());
                    Assert.False(File.Exists(Store.GetTickFilePath(imported, false)));

                    connection.Text = "";
                    Field<Button>(dialog, "btnGoToStore").PerformClick();
                    Assert.Equal(message, connection.Text);
                    Field<Button>(dialog, "btnImportWizard").PerformClick();
                });
            }
            finally
            {
                // The session ends with the test.
                EndSession();
            }
            Assert.True(result);
        }

        /// <summary>
        /// Instruments: a pair with every value is saved, and kept for the next time; the pair
        /// shown again takes the changed values; a missing value saves nothing; the reload ends in
        /// the program's message; a checked instrument is deleted.
        /// </summary>
        [Fact]
        public void Instruments_SavesEditsReloadsAndDeletes()
        {
            File.Delete(AppPaths.GetRootFilePath("instruments.xml"));
            InstrumentRegistry.Load();

            RunModal<InstrumentsDialog>(InstrumentsDialog.Show, dialog =>
            {
                var values = new[] { "txtDigits", "txtLotSize", "txtLotMin", "txtLotStep", "txtLotMax", "txtStopLevel", "txtSpread", "txtSwapLong", "txtSwapShort" }
                    .Select(name => Field<HintTextBox>(dialog, name)).ToArray();
                Field<ComboBox>(dialog, "cmbSymbolBase").SelectedItem = "EUR";
                Field<ComboBox>(dialog, "cmbSymbolCounter").SelectedItem = "USD";
                string[] texts = { "5", "100000", "0.01", "0.01", "50", "3", "2", "-0.5", "0.25" };
                for (int i = 0; i < values.Length - 1; i++)
                    values[i].Text = texts[i];
                Button save = Field<Button>(dialog, "btnSave");
                save.PerformClick();
                Assert.Empty(InstrumentRegistry.Instruments);
                Assert.NotEqual(values[0].BackColor, values[8].BackColor);

                values[8].Text = texts[8];
                save.PerformClick();
                Instrument saved = InstrumentRegistry.Instruments.Single();
                Assert.Equal(new object[] { "EURUSD", 5, 100000d, 2, 0.25, true }, new object[] { saved.Symbol, saved.Digits, saved.LotSize, saved.Spread, saved.SwapShort, saved.IsEdited });
                var list = Field<InstrumentListView>(dialog, "fDxDataGridView");
                list.Items[0].Selected = true;
                Assert.Equal("-0.5", values[7].Text);
                values[6].Text = "4";
                save.PerformClick();
                Assert.Equal(4, InstrumentRegistry.Instruments.Single().Spread);

                Field<Button>(dialog, "btnReloadFromServer").PerformClick();
                Assert.Contains(dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == LangManager.Current.Error_WebConnection);
            });

            InstrumentRegistry.Load();
            RunModal<InstrumentsDialog>(InstrumentsDialog.Show, dialog =>
            {
                var list = Field<InstrumentListView>(dialog, "fDxDataGridView");
                Assert.Equal(new[] { "EURUSD", "100,000" }, Row(list, 0).Take(2));
                Assert.Equal("4", Row(list, 0)[5]);
                list.Items[0].Checked = true;
                Field<ToolStripMenuItem>(dialog, "smiDelete").PerformClick();
                Assert.Empty(list.Items);
            });
            InstrumentRegistry.Load();
            Assert.Empty(InstrumentRegistry.Instruments);
        }

        /// <summary>
        /// Broker Refunds: a rule is added from its fields and then updated; an empty name, or a
        /// level's lot without its money, adds nothing.
        /// </summary>
        [Fact]
        public void BrokerRefunds_AddsAndUpdatesARule()
        {
            RefundRuleCache.Load();
            string name = "Broker " + Guid.NewGuid().ToString("N");
            RunModal<RefundRulesForm>(() => new RefundRulesForm().ShowDialog(), form =>
            {
                Func<string, CaptionTextBox> box = field => Field<CaptionTextBox>(form, field);
                int count = RefundRuleCache.GetRules().Count;
                Button add = Field<Button>(form, "btnAdd");
                box("txtVerMinLot1").Text = "10";
                box("txtVerMoneyPerLot1").Text = "5";
                add.PerformClick();
                box("txtRuleName").Text = name;
                box("txtVerMinLot2").Text = "2";
                add.PerformClick();
                Assert.Equal(count, RefundRuleCache.GetRules().Count);

                box("txtVerMoneyPerlot2").Text = "1.5";
                add.PerformClick();
                RefundRule rule = RefundRuleCache.FindByName(name);
                Assert.Equal(new object[] { true, 10d, 5d, 2d, 1.5, 0d }, new object[] { rule.IsMonthly, rule.V1_MinLot, rule.V1_MoneyPerLot, rule.V2_MinLot, rule.V2_MoneyPerLot, rule.V3_MinLot });

                var list = Field<RefundRuleListView>(form, "lvRefundRules");
                list.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
                Assert.Equal("5", box("txtVerMoneyPerLot1").Text);
                box("txtVerMoneyPerLot1").Text = "6";
                Field<Button>(form, "btnUpdate").PerformClick();
                Assert.Equal("6", Row(list, list.Items.Cast<ListViewItem>().Single(i => i.Text == name).Index)[3]);
            });

            RefundRuleCache.Load();
            Assert.Equal(6, RefundRuleCache.FindByName(name).V1_MoneyPerLot);
            Assert.Equal(1, RefundRuleCache.GetRules().Count(r => r.Name == name));
        }
    }
}
