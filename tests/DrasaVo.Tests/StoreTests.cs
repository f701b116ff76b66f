/*
 * Tests the store layer in a shared data folder. It covers reading exported order files and
 * writing report CSVs. It also covers saving refund rules and paying them by tier, and linking
 * script rules to their plays and order files. The remaining tests check licence certificates and
 * a login whose service cannot be reached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AccountServices;
using App.Security;
using DrasaVo.BLL.Security;
using DrasaVo.BLL.Store;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Xunit;

namespace DrasaVo.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so they do not clash over TestRoot.Dir.
    /// </summary>
    [Collection("DataRoot")]
    public class StoreTests
    {
        readonly string Root = TestRoot.Dir;

        /// <summary>
        /// Builds new instances on every call, so saved and loaded orders can be compared with an
        /// untouched copy.
        /// </summary>
        static List<SPOrder> Orders()
        {
            return new List<SPOrder>
            {
                new SPOrder { OrderID = 1, OrderType = 0, Lot = 0.5, OpenedDatetime = new DateTime(2012, 3, 7, 10, 0, 0), OpenedPrice = 1.3, ClosedPrice = 1.31, IsClosed = true, ProfitAmount = 50, Comment = "first" },
                new SPOrder { OrderID = 2, OrderType = 1, Lot = 1, OpenedDatetime = new DateTime(2012, 3, 7, 11, 0, 0), OpenedPrice = 1.31, ClosedPrice = 1.32, IsClosed = true, ProfitAmount = -100, Comment = "second" }
            };
        }

        [Fact]
        public void OrderFileReader_ReadsMetaTraderOrders()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string path = Path.Combine(Root, "orders.csv");
            // One comma-separated EURUSD line, one semicolon-separated GBPUSD line and one type-6
            // line with an empty symbol.
            File.WriteAllLines(path, new[]
            {
                "101,2012-03-07 10:00:00,0,0.5,EURUSD,1.3001,1.29,1.32,2012-03-07 12:00:00,1.3101,-2.5,0.1,50,first",
                "102;2012-03-07 10:05:00;1;1.0;GBPUSD;1.5;0;0;2012-03-07 11:00:00;1.49;0;0;100;other pair",
                "103,2012-03-01 00:00:00,6,0,,0,0,0,2012-03-01 00:00:00,0,0,0,1000,deposit"
            });
            int digits;
            string pair;
            // With the EURUSD filter only order 101 remains; Single fails if the filter lets more
            // through.
            SPOrder buy = OrderFileReader.ReadOrders(path, "EURUSD", false, out digits, out pair).Single();
            // Fields are read by position. The seventh is the stop loss, the tenth the close price
            // and the eleventh the commission.
            Assert.Equal(new object[] { 101, 0.5, 1.29, 1.3101, -2.5, "first", true }, new object[] { buy.OrderID, buy.Lot, buy.StopLossPrice, buy.ClosedPrice, buy.Commission, buy.Comment, buy.IsClosed });
            Assert.Equal(new DateTime(2012, 3, 7, 12, 0, 0), buy.ClosedDatetime);
            Assert.Equal(CurrencyEnums.EUR, buy.BuySymbol);
            Assert.Equal(0, digits);
            Assert.Null(pair);
            // The export is read while another program still holds it open for writing.
            using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                Assert.Equal(new[] { 101, 102, 103 }, OrderFileReader.ReadOrders(path, null, true, out digits, out pair).Select(o => o.OrderID));

            File.AppendAllText(path, "104,yesterday,0,1,EURUSD,1,0,0,2012-03-07,1,0,0,0,x" + Environment.NewLine);
            // A line with an unreadable date makes the whole read fail, and the message quotes the
            // raw line.
            var ex = Assert.Throws<Exception>(() => OrderFileReader.ReadOrders(path, "EURUSD", false, out digits, out pair));
            Assert.Contains("104,yesterday", ex.Message);
        }

        [Fact]
        public void ReportExporter_WritesEachCsvToItsOwnFile()
        {
            List<SPOrder> orders = Orders();
            var groups = new List<SPGroup> { new SPGroup { Name = "G1", Orders = orders, TotalLots = 1.5, LastBalance = 950 } };
            // Each export returns the path of the file it wrote; the summary is overloaded for
            // groups and for plain orders.
            string summary = ReportExporter.ExportGroupsSummary(groups);
            string groupOrders = ReportExporter.ExportGroupOrders(groups);
            string allOrders = ReportExporter.ExportGroupsSummary(orders);

            Assert.Equal(3, new[] { summary, groupOrders, allOrders }.Distinct().Count());
            string[] lines = File.ReadAllLines(summary);
            // A header plus one row per group.
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("G1", lines[1]);
            Assert.EndsWith("950", lines[1]);
            lines = File.ReadAllLines(groupOrders);
            // A header plus one row per order, each starting with its group's name.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("G1", lines[2]);
            Assert.EndsWith("second", lines[2]);
            lines = File.ReadAllLines(allOrders);
            Assert.Equal(3, lines.Length);
            Assert.EndsWith("first", lines[1]);
        }

        [Fact]
        public void RefundRules_SaveLoadAndPayByTier()
        {
            // Loading first puts the stored rules in the cache before the test adds its own.
            RefundRuleCache.Load();
            var rule = new RefundRule { RefundRuleID = Guid.NewGuid(), Name = "broker", IsMonthly = true, V1_MinLot = 10, V1_MoneyPerLot = 5, V2_MinLot = 1, V2_MoneyPerLot = 2, V3_MinLot = 0, V3_MoneyPerLot = 1 };
            RefundRuleCache.Add(rule);
            // The same rule is added twice, yet after reloading only one entry has its ID.
            RefundRuleCache.Add(rule);
            RefundRuleCache.Load();

            RefundRule back = RefundRuleCache.FindByName("broker");
            Assert.Single(RefundRuleCache.GetRules(), r => r.RefundRuleID == rule.RefundRuleID);
            Assert.True(RefundRuleCache.Exists(rule.RefundRuleID));
            // 12 lots reach the first tier: 12 × 5 = 60. At exactly 10 lots the second tier
            // applies (10 × 2 = 20), so the first tier needs more than its minimum. Then 0.5 lots
            // × 1 = 0.5.
            Assert.Equal(60, RefundRuleCache.GetMoneyForLots(back, 12));
            Assert.Equal(20, RefundRuleCache.GetMoneyForLots(back, 10));
            Assert.Equal(0.5, RefundRuleCache.GetMoneyForLots(back, 0.5));
            // A rule that is not monthly is refused.
            Assert.Throws<NotSupportedException>(() => RefundRuleCache.GetMoneyForLots(new RefundRule { IsMonthly = false }, 1));
        }

        [Fact]
        public void ScriptRules_SaveReloadAttachPlaysAndClearOrders()
        {
            ScriptRuleStore.ReloadRules();
            var trend = new ScriptRule { Category = "trend", Deposit = 1000, EAXml = "<ea />" };
            var range = new ScriptRule { Category = "range" };
            ScriptRuleStore.Save(trend);
            ScriptRuleStore.Save(range);
            // Each save ranks the new rule one above the rule saved before it.
            Assert.Equal(trend.Rank + 1, range.Rank);
            // Deletion needs only the ID; the other fields are left empty.
            ScriptRuleStore.Delete(new ScriptRule { ScriptRuleID = range.ScriptRuleID });
            ScriptRuleStore.ReloadRules();
            Assert.Equal(new[] { "trend" }, ScriptRuleStore.GetCategories());
            ScriptRule loaded = ScriptRuleStore.FindByCategory("trend").Single();
            // Deposit and EA XML survive the reload.
            Assert.Equal(new object[] { trend.ScriptRuleID, 1000, "<ea />" }, new object[] { loaded.ScriptRuleID, loaded.Deposit, loaded.EAXml });

            var source = new DataSource { DataSourceID = Guid.NewGuid() };
            Func<ScriptPlay> play = () => new ScriptPlay { ScriptPlayID = Guid.NewGuid(), ScriptRuleID = trend.ScriptRuleID, DataSourceID = source.DataSourceID };
            // Two plays share the rule and source; the later one in the saved list is expected as
            // the rule's last play.
            ScriptPlay older = play(), last = play();
            // The storage path is set up before any plays are saved.
            ScriptPlayStorage.InitializePath();
            ScriptPlayStorage.SaveScriptPlays(new List<ScriptPlay> { older, last });
            ScriptPlayStore.Load();
            // Once the plays are loaded, attaching the source gives the rule that very instance as
            // its last data source.
            ScriptRuleStore.AttachDataSource(source);
            Assert.Equal(last.ScriptPlayID, loaded.LastScriptPlay.ScriptPlayID);
            Assert.Same(source, loaded.LastDataSource);

            OrderFileStore.Initialize();
            OrderFileStore.SaveOrders(Orders(), last.ScriptPlayID);
            List<SPOrder> saved = OrderFileStore.LoadOrders(last.ScriptPlayID);
            // Orders are compared through ToString, since the loaded ones are new instances.
            Assert.Equal(Orders().Select(o => o.ToString()), saved.Select(o => o.ToString()));
            // Clearing the rule's last play removes the orders file that belongs to that play.
            ScriptRuleStore.ClearLastPlayOrders(loaded);
            Assert.Empty(OrderFileStore.LoadOrders(last.ScriptPlayID));
        }

        [Fact]
        public void Licence_RefusesMissingOrTamperedCertificate()
        {
            Guid user = Guid.NewGuid();
            LicenseManager.Initialize();
            // Without a certificate the licence is invalid. Asking for trial days raises a
            // certificate error instead of returning a number.
            Assert.False(LicenseManager.IsValid());
            Assert.Equal(ClientSideTypes.CertificateError, Assert.Throws<ClientSideException>(() => LicenseManager.GetTrialDaysLeft(user)).ExType);

            // The signature was not made by signing, so the certificate cannot verify.
            var cert = new FTCert { UserID = user, FullName = "A B", IsTrial = true, ValidFrom = DateTime.UtcNow, ValidUntil = DateTime.UtcNow.AddDays(30), Version = "1", Signature = new byte[16] };
            LicenseManager.Certificate = cert;
            Assert.Throws<ArgumentNullException>(() => LicenseManager.Sign());
            LicenseManager.SaveCertificate();
            // Saving writes the certificate under the local application data folder, even though
            // it does not verify.
            Assert.True(File.Exists(AppPaths.GetLocalAppDataPath(Text.StringTable.GetString285())));
            // A saved certificate still fails validation.
            Assert.False(LicenseManager.IsValid());
            Assert.Throws<ClientSideException>(() => LicenseManager.GetTrialDaysLeft(user));
        }

        [Fact]
        public void Login_EndsInTheProgramsConnectionError()
        {
            LangManager.InitIfNot();
            // The address is a port that refuses connections, so every service call fails at the
            // network level.
            App.AppSession.ServerAddress = "http://localhost:1/";
            App.AppSession.Initialize();
            var ex = Assert.Throws<SoapableException>(() => App.AppSession.Login("user@example.org", "secret"));
            Assert.Equal(ClientSideTypes.ServerHandler_WebException, ex.ExType);
            // LangHelper maps the web-failure type to the localised connection message.
            Assert.Equal(LangManager.Current.Error_WebConnection, LangHelper.ExceptionMsg(ex));
            // After the failed login no session is ready and no files are reported for download.
            Assert.False(App.AppSession.IsReady());
            Assert.False(App.AppSession.HasFilesToDownload(true));

            ServiceGateways.Initialize();
            // The price data gateway turns the same failure into the same exception type.
            Assert.Equal(ClientSideTypes.ServerHandler_WebException, Assert.Throws<SoapableException>(() => PriceDataServiceGateway.RequestTicket(new DownloadTicket())).ExType);
        }
    }
}
