/*
 * Checks how price data is read and written: text tick and bar lines, MetaTrader .hst headers and
 * bars, the store's tick and bar files with range reads, the index lists of files, and the rebuild
 * of missing bar files from ticks at load. TestRoot makes one temp data root on first use, and
 * every class in the DataRoot collection writes under it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dortavik.Library.DbEntity;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Trading.DataParsing;
using Xunit;
using Store = App.Security.PriceDataStore;

// The program keeps its data root, session and forms in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrasaVo.Tests
{
    /// <summary>
    /// One data root in the temp folder for every test that touches the program's files, set
    /// through the program's own setting. The licence file's folder goes there too: Mono takes
    /// the local application data folder from XDG_DATA_HOME.
    /// </summary>
    static class TestRoot
    {
        /// <summary>
        /// The static initializer runs once, on first use of TestRoot, so whichever test reads Dir
        /// first sets up the folders, and every later read gets the same path.
        /// </summary>
        public static readonly string Dir = Init();

        static string Init()
        {
            // A new GUID folder per run keeps files from earlier runs out of the tests' sight.
            string dir = Path.Combine(Path.GetTempPath(), "drasavo-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(dir, "local"));
            AppPaths.SetRootFolder(Path.Combine(dir, "root"));
            AccountServices.RootFolder.Create();
            // The store's folder paths are loaded only after the root is set and created.
            Store.LoadFolderPaths();
            return dir;
        }

        public static PriceDataFile File(string folder, int month)
        {
            return new PriceDataFile { PriceDataFileID = Guid.NewGuid(), Folder = folder, Symbol = "EURUSD", YearIndex = 2012, MonthIndex = month, HasTick = true };
        }

        public static PriceTick Tick(int minute, int second, double bid)
        {
            // The 250 ms in every time lets the round trip of ticks show that milliseconds are
            // kept.
            return new PriceTick { Datetime = new DateTime(2012, 3, 7, 10, minute, second, 250), Bid = bid };
        }

        /// <summary>
        /// A MetaTrader history file in the data root: version, copyright, symbol, period, digits,
        /// two times and 52 bytes unused; then per bar its time, open, low, high, close and volume.
        /// </summary>
        public static string WriteHst(string name, int digits, params double[][] bars)
        {
            string path = Path.Combine(Dir, name);
            using (var w = new BinaryWriter(System.IO.File.Create(path), Encoding.ASCII))
            {
                w.Write(400);
                w.Write(Encoding.ASCII.GetBytes("(C)opyright".PadRight(64, '\0')));
                w.Write(Encoding.ASCII.GetBytes("EURUSD".PadRight(12, '\0')));
                // Period 60 is read back as a one-hour Duration, and digits 0 make the header fail
                // as Bar_Corrupted.
                w.Write(60);
                w.Write(digits);
                w.Write(0);
                w.Write(0);
                w.Write(new byte[52]);
                foreach (double[] b in bars)
                {
                    // The time is written as a 32-bit integer of seconds and the rest as doubles;
                    // the header's digits decide how the prices are rounded when they are read.
                    w.Write((int)b[0]);
                    for (int i = 1; i < 6; i++) w.Write(b[i]);
                }
            }
            return path;
        }
    }

    [Collection("DataRoot")]
    public class PriceDataTests
    {
        readonly string Root = TestRoot.Dir;

        [Fact]
        public void Parser_ReadsTickAndBarLines()
        {
            // The three numbers are the columns of date, time and bid; giving date and time the
            // same column reads both from one field.
            PriceTick tick = PriceRecordParser.ParseTick("2012-03-07,10:15:30,1.30251", ",", 0, 1, 2);
            Assert.Equal(new DateTime(2012, 3, 7, 10, 15, 30), tick.Datetime);
            Assert.Equal(1.30251, tick.Bid);
            Assert.Equal(new DateTime(2012, 3, 7, 10, 15, 30), PriceRecordParser.ParseTick("1.3;2012-03-07 10:15:30", ";", 1, 1, 0).Datetime);

            // TransferState serves as the layout: Path holds the separator, Done and Total the
            // date and time columns, ErrorText and WarningText their formats, and Offset, Size,
            // Flags, Limit and Count the columns of open, high, low, close and volume.
            var layout = new TransferState { Path = ";", Done = 0, Total = 1, ErrorText = "yyyyMMdd", WarningText = "HHmm", Offset = 2, Size = 3, Flags = 4, Limit = 5, Count = 6 };
            PriceBar bar = PriceRecordParser.ParseBarByLayout("20120307;1015;1.30;1.32;1.29;1.31;42", layout);
            Assert.Equal(new DateTime(2012, 3, 7, 10, 15, 0), bar.Datetime);
            Assert.Equal(new[] { 1.30, 1.32, 1.29, 1.31 }, new[] { bar.Open, bar.High, bar.Low, bar.Close });
            Assert.Equal(42, bar.Volume);

            // A bad number throws a plain Exception naming the whole line, with the
            // FormatException as its inner exception.
            var ex = Assert.Throws<Exception>(() => PriceRecordParser.ParseTick("2012-03-07,10:15:30,n/a", ",", 0, 1, 2));
            Assert.Contains("2012-03-07,10:15:30,n/a", ex.Message);
            Assert.IsType<FormatException>(ex.InnerException);
        }

        [Fact]
        public void Parser_ReadsMt4History()
        {
            // time, open, low, high, close, volume as the .hst record stores them.
            string path = TestRoot.WriteHst("history.hst", 4, new[] { 1331114400d, 1.30004, 1.29, 1.32, 1.31, 17 }, new[] { 1331118000d, 1.31, 1.30, 1.33, 1.325, 9 });
            // The record stores low before high; open 1.30004 comes back as 1.3 because the header
            // sets 4 digits.
            App.Security.OrderRecord header = PriceRecordParser.ReadHeader(path);
            Assert.Equal("EURUSD", header.Symbol);
            Assert.Equal(TimeSpan.FromHours(1), header.Duration);
            Assert.Equal(4, header.Digits);

            var bars = PriceRecordParser.ReadBars(path);
            Assert.Equal(2, bars.Count);
            // 1331114400 seconds is 2012-03-07 10:00.
            Assert.Equal(new DateTime(2012, 3, 7, 10, 0, 0), bars[0].Datetime);
            Assert.Equal(new[] { 1.3, 1.32, 1.29, 1.31 }, new[] { bars[0].Open, bars[0].High, bars[0].Low, bars[0].Close });
            Assert.Equal(9, bars[1].Volume);

            // A file with digits 0 and no bars fails as Bar_Corrupted.
            var bad = Assert.Throws<ClientSideException>(() => PriceRecordParser.ReadHeader(TestRoot.WriteHst("no-digits.hst", 0)));
            Assert.Equal(ClientSideTypes.Bar_Corrupted, bad.ExType);
        }

        [Fact]
        public void Store_WritesAndReadsTicksBarsAndIndexLists()
        {
            PriceDataFile file = TestRoot.File("Ticks", 3);
            file.FirstDate = new DateTime(2012, 3, 1);
            file.LastDate = new DateTime(2012, 3, 31);
            var ticks = new List<PriceTick> { TestRoot.Tick(0, 1, 1.3001), TestRoot.Tick(5, 0, 1.3005), TestRoot.Tick(30, 0, 1.2999) };
            Store.WriteTicks(file, ticks);
            Assert.Equal(ticks.Select(t => t.Datetime), Store.ReadTicks(file).Select(t => t.Datetime));
            Assert.Equal(ticks.Select(t => t.Bid), Store.ReadTicks(file).Select(t => t.Bid));
            // Both ends of a range count: the ticks at 10:00:01.250 and 10:05:00.250 give 2, and a
            // range of one instant returns the tick at that instant.
            var firstTen = new DateRange(ticks[0].Datetime, ticks[1].Datetime);
            Assert.Equal(2, Store.CountTicksInRange(file, firstTen));
            Assert.Equal(1.2999, Store.ReadTicksInRange(file, new DateRange(ticks[2].Datetime, ticks[2].Datetime)).Single().Bid);

            var bars = new List<PriceBar> { new PriceBar(new DateTime(2012, 3, 7, 10, 0, 0), 1.3, 1.31, 1.29, 1.305, 12), new PriceBar(new DateTime(2012, 3, 7, 11, 0, 0), 1.305, 1.32, 1.3, 1.31, 5) };
            Store.WriteBars(file, TimeFrames.H1, bars);
            List<PriceBar> back = Store.ReadBarsInRange(file, TimeFrames.H1, new DateRange(bars[1].Datetime, bars[1].Datetime));
            Assert.Equal(bars[1].ToString(), back.Single().ToString());
            PriceDataFile broken = TestRoot.File("Broken", 3);
            Store.WriteBars(broken, TimeFrames.H1, bars);
            // The bar file is found as the one file whose parent folder is named Broken.
            string barFile = Directory.GetFiles(Root, "*", SearchOption.AllDirectories).Single(p => Path.GetFileName(Path.GetDirectoryName(p)) == "Broken");
            File.WriteAllText(barFile, "2012-03-07 10:00\tn/a\t1\t1\t1\t1");
            // A field that is not a number and, after the delete, a missing bar file both end as
            // Bar_Corrupted.
            Assert.Equal(ClientSideTypes.Bar_Corrupted, Assert.Throws<ClientSideException>(() => Store.ReadBars(broken, TimeFrames.H1)).ExType);
            File.Delete(barFile);
            Assert.Equal(ClientSideTypes.Bar_Corrupted, Assert.Throws<ClientSideException>(() => Store.ReadBars(broken, TimeFrames.H1)).ExType);

            PriceDataFile gone = TestRoot.File("Gone", 4);
            var index = new List<PriceDataFile> { gone, file };
            // "Gone" has no files on disk, so it is removed from the list in place, and the call
            // returns true.
            Assert.True(Store.RemoveMissingFiles(index));
            Assert.Equal(new[] { file.PriceDataFileID }, index.Select(f => f.PriceDataFileID));
            Store.SavePriceDataFiles(index);
            // The cached list is saved separately and holds only "Gone".
            Store.SaveCachedPriceDataFiles(new List<PriceDataFile> { gone });
            Assert.Equal(file.PriceDataFileID, Store.LoadPriceDataFiles().Single().PriceDataFileID);
            Assert.Equal(gone.PriceDataFileID, Store.LoadCachedPriceDataFiles().Single().PriceDataFileID);

            PriceDataStore.LoadFiles(false);
            Assert.Same(PriceDataStore.FindFileById(file.PriceDataFileID), PriceDataStore.FindFile(false, "Ticks", "EURUSD"));
            // The cached entry's folder is listed too, so folders come from both lists, in this
            // order.
            Assert.Equal(new[] { "Ticks", "Gone" }, PriceDataStore.GetFoldersForSymbol("EURUSD"));
            Assert.Equal(gone.PriceDataFileID, PriceDataStore.FindFiles("Gone", "EURUSD").Single().PriceDataFileID);

            // The bar before the start comes along for warm-up; the visible range starts after it.
            var loaded = PriceDataStore.LoadBars(false, "Ticks", "EURUSD", TimeFrames.H1, 1, bars[1].Datetime, bars[1].Datetime.AddHours(1));
            Assert.Equal(2, loaded.Count);
            Assert.Equal(1, loaded.VisualStartIndex);
            // A time frame whose bar file holds no bars loads as no bars.
            Store.WriteBars(file, TimeFrames.H4, new List<PriceBar>());
            Assert.Empty(PriceDataStore.LoadBars(false, "Ticks", "EURUSD", TimeFrames.H4, 1, bars[1].Datetime, bars[1].Datetime.AddHours(1)));
        }

        [Fact]
        public void Utils_RebuildTheMonthsBarsFromItsTicks()
        {
            PriceDataFile file = TestRoot.File("Rebuild", 5);
            // Four ticks: 1.2 at 10:00:10, 1.4 at 10:00:50, 1.1 at 10:01:05 and 1.3 at 10:40.
            Store.WriteTicks(file, new List<PriceTick> { TestRoot.Tick(0, 10, 1.2), TestRoot.Tick(0, 50, 1.4), TestRoot.Tick(1, 5, 1.1), TestRoot.Tick(40, 0, 1.3) });
            Store.SavePriceDataFiles(new List<PriceDataFile> { file });
            // Only the tick file exists, so the file counts as missing its time-frame bar files.
            Assert.True(Store.HasMissingTimeFrameFile(file));

            // The start-up's refresh finds the missing bar files and rebuilds them.
            PriceDataStore.LoadFiles(true);
            Assert.False(Store.HasMissingTimeFrameFile(file));
            PriceDataFile refilled = PriceDataStore.FindFileById(file.PriceDataFileID);
            // The refresh also refills the details: four ticks, with the last tick's time as
            // LastDate.
            Assert.Equal(4, refilled.DataCount);
            Assert.Equal(TestRoot.Tick(40, 0, 0).Datetime, refilled.LastDate);
            PriceBar day = Store.ReadBars(file, TimeFrames.D1).Single();
            // One daily bar: the first tick opens it, 1.4 is its high, 1.1 its low, the last tick
            // closes it, and its volume is the tick count.
            Assert.Equal(new[] { 1.2, 1.4, 1.1, 1.3 }, new[] { day.Open, day.High, day.Low, day.Close });
            Assert.Equal(4, day.Volume);
        }
    }
}
