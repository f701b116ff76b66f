/*
 * Tests that drive the charting controls, the colour-scheme store and two list controls through
 * their public members and, where needed, through reflection. Each test checks the result by
 * counting curves, points or list items, or by scanning a rendered bitmap for the colours of the
 * active scheme. The static field runs Init once, before the first test: it sets up languages and
 * colour schemes and keeps the path of the scheme file, which one test overwrites and then
 * deletes. The class is in the "DataRoot" xUnit collection, so it does not run in parallel with
 * other classes in that collection; this matters because the scheme settings are static and are
 * read back from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Charting;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using DrasaVo.UI.Graph;
using Xunit;
using PriceChart = Charting.PriceChart;
using Timer = System.Windows.Forms.Timer;

namespace DrasaVo.Tests
{
    /// <summary>
    /// The charts, colour schemes and lists of 003. The schemes live in the local application
    /// data folder, which TestRoot points into the temp folder.
    /// </summary>
    [Collection("DataRoot")]
    public class ChartingTests
    {
        /// <summary>
        /// Filled by Init when the type is first used, so the language and scheme setup is done
        /// before any test body runs.
        /// </summary>
        static readonly string SchemeFile = Init();

        static string Init()
        {
            // TestRoot.Dir is read before anything loads schemes, so that its redirect of the data
            // folder is already in place when ColorSchemeSettings.Initialize reads from it.
            Assert.NotNull(TestRoot.Dir);
            LangManager.Initialize();
            ColorSchemeSettings.Initialize();
            return AppPaths.GetLocalAppDataPath(Localization.StringTable.StringAt96());
        }

        /// <summary>
        /// Builds hourly bars whose opens cycle through five levels, 1.300 to 1.308 in steps of
        /// 0.002. Even bars close 0.004 above the open and odd bars 0.004 below it, so bull and
        /// bear candles alternate. The high and low sit 0.001 beyond the body. For example, i = 1
        /// gives open 1.302, close 1.298, high 1.303 and low 1.297.
        /// </summary>
        static BarCollection Bars(int count)
        {
            var bars = new BarCollection(TimeFrames.H1);
            for (int i = 0; i < count; i++)
            {
                double open = 1.30 + (i % 5) * 0.002;
                double close = i % 2 == 0 ? open + 0.004 : open - 0.004;
                bars.Add(new PriceBar(new DateTime(2012, 3, 7).AddHours(i), open, Math.Max(open, close) + 0.001, Math.Min(open, close) - 0.001, close, 10));
            }
            return bars;
        }

        /// <summary>
        /// Compares ARGB integers rather than Color values, because Color equality also compares
        /// names, and a pixel read from a bitmap is never a named colour. Returns on the first
        /// match, so a miss visits every pixel.
        /// </summary>
        static bool HasColor(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void OrderChart_DrawsCandlesWithTradeLinesInFrontAndTakesTheTradesOffAgain()
        {
            using (var chart = new OrderChart { Size = new Size(600, 400) })
            {
                BarCollection bars = Bars(40);
                // Loads indices 0 through 29, so the end index is inclusive here: the 30 candle
                // points asserted below. Bars 30 to 39 stay out of the chart.
                chart.LoadBars(bars, 0, 29);
                // Two closed buys, one with a profit of 40 and one with a loss of 50, plus a
                // pending buy-limit order that is never closed. The limit order's type is cast
                // from the MQ4 enum.
                var orders = new List<SPOrder>
                {
                    new SPOrder { OrderType = OrderType.Buy, OpenedDatetime = bars[3].Datetime, OpenedPrice = 1.302, IsClosed = true, ClosedDatetime = bars[12].Datetime, ClosedPrice = 1.306, ProfitAmount = 40 },
                    new SPOrder { OrderType = OrderType.Buy, OpenedDatetime = bars[15].Datetime, OpenedPrice = 1.306, IsClosed = true, ClosedDatetime = bars[25].Datetime, ClosedPrice = 1.301, ProfitAmount = -50 },
                    new SPOrder { OrderType = (int)DrasaVo.Core.MQ4.EnmOrderType.OP_BUYLIMIT, OpenedDatetime = bars[5].Datetime, OpenedPrice = 1.3 },
                };
                chart.LoadOrders(orders);
                chart.Refresh();

                ZedGraph.CurveList curves = chart.MasterPane.PaneList[0].CurveList;
                // Three curves in all, with the candles last and the losing second trade first.
                // ZedGraph draws its curve list from the end to the start, so the curves before
                // the candles appear in front of them.
                Assert.Equal(3, curves.Count);
                Assert.Equal(30, curves[2].NPts);
                Assert.Same(orders[1], curves[0].Tag);
                ChartColorScheme scheme = chart.ColorScheme;
                // The rendered pane must contain the scheme's profit and loss line colours and the
                // bear candle colour; a trade line drawn in the wrong colour fails here.
                using (Bitmap image = chart.MasterPane.GetImage())
                {
                    Assert.True(HasColor(image, scheme.ProfitOrder));
                    Assert.True(HasColor(image, scheme.LossOrder));
                    Assert.True(HasColor(image, scheme.BearCandle));
                }

                // curves was taken before this call and now holds only the candles. So Initialize
                // empties the same pane's curve list of trade lines rather than swapping in a new
                // list.
                chart.Initialize();
                Assert.IsType<ZedGraph.JapaneseCandleStickItem>(curves.Single());
            }
        }

        [Fact]
        public void BalanceChart_DrawsBalanceBarsUnderItsTimeFrameTitle()
        {
            using (var chart = new BalanceChart { Size = new Size(500, 300) })
            {
                chart.SetTimeFrame(TimeFrames.W1);
                // Opens are 1000, 1100, 1200 and 1300, with i = 1 as the special case, and closes
                // are 1000, 1200, 900 and 1500. Bar 0 is flat, bars 1 and 3 rise, and bar 2 falls,
                // so both the bull and the bear colours must be drawn.
                chart.SetBalanceBars(new[] { 1000.0, 1200, 900, 1500 }.Select((close, i) => new BalanceBar
                {
                    Datetime = new DateTime(2012, 1, 2).AddDays(7 * i), Open = i == 1 ? 1100 : 1000 + 100 * i, High = 1600, Low = 800, Close = close, Volume = 3
                }));
                chart.Refresh();

                // The title comes from the weekly time frame set above, formatted into the balance
                // title.
                Assert.Equal(string.Format(LangManager.Current.Graph_Title_BalanceTimed, LangManager.Current.TimeFrame_Weekly), chart.GraphPane.Title.Text);
                Assert.Equal(4, chart.GraphPane.CurveList[0].NPts);
                using (Bitmap image = chart.MasterPane.GetImage())
                {
                    Assert.True(HasColor(image, chart.ColorScheme.BullCandle));
                    Assert.True(HasColor(image, chart.ColorScheme.BearCandle));
                }
            }
        }

        [Fact]
        public void PriceChart_DrawsTheBarsOfTheGivenRangeAsCandles()
        {
            using (var chart = new PriceChart { Size = new Size(600, 400) })
            {
                // Asks for indices 2 to 20 of only 12 bars. The end is clipped to the last bar,
                // leaving indices 2 to 11, which gives 10 points.
                chart.LoadBars(Bars(12), 2, 20);
                Assert.Equal(10, chart.Series["SeriesHistory"].Points.Count);
                using (var image = new Bitmap(600, 400))
                {
                    chart.DrawToBitmap(image, new Rectangle(0, 0, 600, 400));
                    Assert.True(HasColor(image, Color.Red));
                }

                // The wheel starts from the nine hours shown: a notch up widens the view by a day,
                // and notches down narrow it again, but not once a day or less is shown.
                var view = chart.ChartAreas[0].AxisX.ScaleView;
                // The ten points span nine hours, or 0.375 of a day. One notch up gives 1.375. The
                // first notch down returns to 0.375, and the second leaves it there, because 0.375
                // is under a day.
                foreach (int delta in new[] { 120, -120, -120 })
                {
                    // OnMouseWheel is protected, so it is reached through reflection. A delta of
                    // 120 is one standard wheel notch, and the point (300, 200) is the centre of
                    // the 600 by 400 chart.
                    typeof(PriceChart).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, 300, 200, delta) });
                    if (delta > 0)
                        Assert.Equal(1.375, view.Size, 6);
                }
                Assert.Equal(0.375, view.Size, 6);

                chart.Clear();
                // Loading empty arrays after Clear must leave the history series with no points.
                chart.LoadArrays(new BarArrays());
                Assert.Empty(chart.Series["SeriesHistory"].Points);
            }
        }

        [Fact]
        public void ColorSchemeSettings_SavesAChangedSchemeAndReadsItBack()
        {
            // Every property differs from a default, so any property the save or load drops makes
            // the comparison below fail.
            var changed = new ChartColorScheme
            {
                Name = "Night", Canvas = Color.FromArgb(10, 20, 30), Background = Color.Black, Foreground = Color.White, Grid = Color.SlateGray,
                BarUp = Color.Lime, BarDown = Color.Yellow, BullCandle = Color.FromArgb(1, 2, 3), BearCandle = Color.White, LineGraph = Color.Lime,
                ProfitOrder = Color.Green, LossOrder = Color.Maroon
            };
            try
            {
                ColorSchemeSettings.SetSecondaryScheme(changed);
                ColorSchemeSettings.Initialize();
                ChartColorScheme read = ColorSchemeSettings.GetScheme(ChartMode.Secondary);
                // After Initialize reloads from the file, the secondary scheme is a new object, so
                // equal values prove a round trip through storage rather than a kept reference.
                Assert.NotSame(changed, read);
                foreach (var property in typeof(ChartColorScheme).GetProperties())
                    Assert.Equal(property.GetValue(changed, null), property.GetValue(read, null));
                Assert.Equal(ColorSchemeSettings.GetAllSchemes()[0].Name, ColorSchemeSettings.GetPrimaryScheme().Name);

                // An unreadable file falls back to the first two presets.
                File.WriteAllText(SchemeFile, "<not a list");
                ColorSchemeSettings.Initialize();
                // Same, not equal: the fallback is the preset object itself at index 1 of the
                // scheme list.
                Assert.Same(ColorSchemeSettings.GetAllSchemes()[1], ColorSchemeSettings.GetSecondaryScheme());
            }
            finally
            {
                // Deletes the file and reloads, so later tests in the collection start from the
                // presets again.
                File.Delete(SchemeFile);
                ColorSchemeSettings.Initialize();
            }
        }

        [Fact]
        public void IndicatorListPanel_AddsCopiesPastesAndDeletesIndicatorsThroughItsMenus()
        {
            using (var panel = new IndicatorListPanel())
            {
                int changes = 0;
                // Counts list changes. The final count of 4 traces as add, paste, the tile's
                // delete and delete all; the copy adds none.
                panel.AddListChanged((sender, e) => changes++);
                // The test reaches menu items by index: 0 is Add, 2 and 5 copy and paste, and 4 is
                // Delete All.
                ToolStripItemCollection menu = panel.Controls.OfType<FlowLayoutPanel>().Single().ContextMenuStrip.Items;

                // Add opens the editor: the test picks a kind and a time frame and confirms.
                Type kind = null;
                // Add opens the editor as a dialog, and PerformClick below returns only once that
                // dialog closes. A WinForms timer still ticks inside the dialog's message loop, so
                // the timer drives the form every 50 ms.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    IndicatorEditForm form = Application.OpenForms.OfType<IndicatorEditForm>().SingleOrDefault();
                    // Ticks that arrive before the editor is open do nothing.
                    if (form == null)
                        return;
                    // Stopping first keeps a later tick from clicking OK a second time.
                    timer.Stop();
                    form.TypeBox.SelectedIndex = 1;
                    // Read after the selection, because picking index 1 in TypeBox replaces
                    // form.Indicator with an instance of the chosen kind.
                    kind = form.Indicator.GetType();
                    form.Indicator.TimeFrame = TIME_FRAMES.PERIOD_H1;
                    form.OkButton.PerformClick();
                };
                timer.Start();
                menu[0].PerformClick();
                timer.Dispose();

                Indicator added = panel.GetIndicators().Single();
                Assert.IsType(kind, added);
                Assert.Equal(TIME_FRAMES.PERIOD_H1, added.TimeFrame);

                menu[2].PerformClick();
                menu[5].PerformClick();
                List<Indicator> both = panel.GetIndicators();
                Assert.Equal(2, both.Count);
                // The pasted entry is a separate object of the same kind and time frame.
                Assert.NotSame(added, both[1]);
                Assert.IsType(kind, both[1]);
                Assert.Equal(TIME_FRAMES.PERIOD_H1, both[1].TimeFrame);

                // The first tile's own Delete, then Delete All.
                Control tile = panel.Controls.OfType<FlowLayoutPanel>().Single().Controls[0];
                // Item 3 of a tile's own menu deletes that tile's indicator: the first one, added
                // through Add, leaving the pasted copy.
                tile.ContextMenuStrip.Items[3].PerformClick();
                Assert.Same(both[1], panel.GetIndicators().Single());
                menu[4].PerformClick();
                Assert.Equal(0, panel.GetIndicatorCount());
                Assert.Equal(4, changes);
            }
        }

        [Fact]
        public void OrderGroupListView_ShowsEachGroupsAspectsAndColoursTheProfit()
        {
            var won = new SPGroup { GroupID = 7, Symbol = "EURUSD", StartDate = new DateTime(2012, 3, 7, 10, 0, 0), StopDate = new DateTime(2012, 3, 7, 12, 0, 0), OrderType = OrderType.Buy, OrderCount = 3, TotalLots = 0.3, TotalProfit = 25.5, LastBalance = 1234.5 };
            // The lost group starts where the won group stops; it has no symbol, and a loss of 4.
            var lost = new SPGroup { GroupID = 8, StartDate = won.StopDate, StopDate = won.StopDate.AddHours(1), OrderType = OrderType.Buy, OrderCount = 1, TotalProfit = -4, LastBalance = 1230.5 };
            using (var list = new OrderGroupListView { Size = new Size(800, 200) })
            {
                // Passing false lists both groups; the call at 251 passes true, and then only the
                // lost group remains.
                list.SetGroups(new List<SPGroup> { won, lost }, false);

                var row = list.Items[0].SubItems;
                string[] headers = list.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
                // Looks a cell up by its header text, so the assertions do not depend on column
                // order.
                Func<string, string> cell = header => row[Array.IndexOf(headers, header)].Text;
                Assert.Equal("7", cell(LangManager.Current.OlvOrderGroups_Group));
                Assert.Equal(won.StartDate.ToString(), cell(LangManager.Current.OlvOrderGroups_StartDate));
                Assert.Equal(won.StopDate.ToString(), cell(LangManager.Current.OlvOrderGroups_StopDate));
                // The duration is StopDate minus StartDate, two hours for the won group, formatted
                // by LangHelper.
                Assert.Equal(LangHelper.Duration(TimeSpan.FromHours(2)), cell(LangManager.Current.ListView_Duration));
                Assert.Equal("Buy", cell(LangManager.Current.ListView_Type));
                Assert.Equal("3", cell(LangManager.Current.ListView_Orders));
                Assert.Equal(string.Format(CurrencyUtils.MoneyFormatForOLV, 1234.5), cell(LangManager.Current.ListView_Balance));
                // No symbol column is built, even though the won group has a symbol.
                Assert.DoesNotContain(LangManager.Current.ListView_Symbol, headers);
                // A positive profit is drawn green and a negative one red.
                Assert.Equal(Color.Green, row[Array.IndexOf(headers, LangManager.Current.ListView_Profit)].ForeColor);
                Assert.Equal(Color.Red, list.Items[1].SubItems[Array.IndexOf(headers, LangManager.Current.ListView_Profit)].ForeColor);

                list.SetGroups(new List<SPGroup> { won, lost }, true);
                Assert.Same(lost, list.Items.Cast<BrightIdeasSoftware.OLVListItem>().Single().RowObject);
            }
        }
    }
}
