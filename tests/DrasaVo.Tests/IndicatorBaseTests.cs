/*
 * Tests of the indicator base layer: setup validation, cloning and XML round trips of every known
 * indicator type, the collection editor and list text, buffer plotting, signal answers and their
 * combination, and replaying stored bars as ticks through a bar feed. Most tests build indicators,
 * run them over bars with IndicatorTests.Play, and compare signal answers or buffer values. Shifts
 * count back from the newest bar, which is shift 0. No test shares state with another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.Indicators;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Dortavik.Library.Utils;
using Xunit;

namespace DrasaVo.Tests
{
    public class IndicatorBaseTests
    {
        /// <summary>
        /// Each row pairs an indicator with one setting that cannot run and the exact message it
        /// must raise. The null row's MA fails only on its PERIOD_CURRENT time frame, so only the
        /// exception type is checked. The safe-area MA's message ends with a newline.
        /// </summary>
        public static IEnumerable<object[]> Refused()
        {
            return new[]
            {
                new object[] { new MA { TimeFrame = TIME_FRAMES.PERIOD_CURRENT }, null },
                new object[] { new ATR { Minimum = 5, Maximum = 1 }, "Maximum must be bigger than minimum." },
                new object[] { new TTR { Minimum = -1 }, "Minimum must be bigger than zero." },
                new object[] { new Envelopes { MA_Period = 1 }, "MA Period must be bigger than 2." },
                new object[] { new MA { Logic = MA_Logics.PriceIsInSafeArea }, "Vertical shift must be greater than zero!" + Environment.NewLine },
                new object[] { new MACD { Logic = MACD_Logics.SignalIsLowerThanLevel, LevelLineForLong = 5 }, "To use Level lines you must set 'Results as pip' true." },
                new object[] { new MaxMinBands { Logic = MaxMinBands_Logics.PriceCrossesSafeMaxUpward }, "Safe Pip or Safe Percentage must be set!" },
            };
        }

        [Theory, MemberData(nameof(Refused))]
        public void ValidateSetup_RefusesATimeFrameOrSettingsThatCannotRun(Indicator indicator, string message)
        {
            // Rows that carry a message get PERIOD_H1, so their time frame is valid and the
            // exception must come from the bad setting.
            if (message != null)
                indicator.TimeFrame = TIME_FRAMES.PERIOD_H1;
            // Assert.Throws passes only for exactly ValidationException, not for a type derived
            // from it.
            var error = Assert.Throws<ValidationException>(() => indicator.ValidateSetup());
            if (message != null)
                Assert.Equal(message, error.Message);
        }

        [Fact]
        public void ValidateSetup_PassesRunnableSettings_AndASafeAreaBecomesSafeOrEmpty()
        {
            var bands = new MaxMinBands { Logic = MaxMinBands_Logics.PriceIsInSafeArea, SafePip = 5, TimeFrame = TIME_FRAMES.PERIOD_H1 };
            // A safe-area logic with a SafePip of 5 passes, and validation switches SignalType to
            // DirOrSafe.
            bands.ValidateSetup();
            Assert.Equal(IndicatorSignalTypes.DirOrSafe, bands.SignalType);
            // The same level-line MACD that is refused in the data above passes once ResultsAsPip
            // is true.
            new MACD { Logic = MACD_Logics.MacdCrossesLevelUpward, LevelLineForLong = 5, ResultsAsPip = true, TimeFrame = TIME_FRAMES.PERIOD_H1 }.ValidateSetup();
        }

        /// <summary>
        /// Every known indicator, with its last logic and a changed time frame, survives a clone
        /// and the XML of an indicator list; ReloadDefaults brings back its [DefaultValue]s.
        /// </summary>
        [Fact]
        public void Indicators_CloneAndRoundTripThroughXml()
        {
            // One instance of each known type, made through its parameterless constructor.
            var list = SerializationTypes.GetKnownTypes().Select(type => (Indicator)Activator.CreateInstance(type)).ToList();
            foreach (var indicator in list)
            {
                indicator.TimeFrame = TIME_FRAMES.PERIOD_H4;
                var logic = indicator.GetType().GetProperty("Logic");
                // Logic is found by reflection and set to its last enum value, so a non-default
                // value has to survive serialization and cloning.
                if (logic != null)
                    logic.SetValue(indicator, Enum.GetValues(logic.PropertyType).Cast<object>().Last());
            }
            // The known types are passed to the serializer so it can write and read the derived
            // types held in a List<Indicator>.
            var xml = SerializeUtils.XmlSerialize(list, SerializationTypes.GetKnownTypes());
            var read = SerializeUtils.XmlDeserialize<List<Indicator>>(xml, SerializationTypes.GetKnownTypes());
            Assert.Equal(list.Select(i => i.GetType()), read.Select(i => i.GetType()));
            Assert.Equal(list.Select(i => i.ToString()), read.Select(i => i.ToString()));
            Assert.Equal(list.Select(i => i.ToString()), list.Select(i => i.Clone().ToString()));

            var ma = new MA { MA_Period = 3, ApplyTo = APPLY_PRICES.PRICE_HIGH };
            var copy = (MA)ma.Clone();
            copy.MA_Period = 30;
            // ReloadDefaults resets the original to a period of 14 and close prices, while the
            // clone keeps its 30, so the clone does not share state with its source.
            ma.ReloadDefaults();
            Assert.Equal(new[] { 14, 30 }, new[] { ma.MA_Period, copy.MA_Period });
            Assert.Equal(APPLY_PRICES.PRICE_CLOSE, ma.ApplyTo);
        }

        /// <summary>
        /// The list editor offers every known indicator by category and name, and the list's
        /// text shows each entry.
        /// </summary>
        [Fact]
        public void IndicatorLists_AreEditedFromTheKnownTypesAndShownAsText()
        {
            var editor = new IndicatorCollectionEditor(typeof(List<Indicator>));
            // CreateNewItemTypes is not public, so it is invoked through reflection.
            var offered = (Type[])typeof(IndicatorCollectionEditor).GetMethod("CreateNewItemTypes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(editor, null);
            var items = offered.Select(type => (Indicator)Activator.CreateInstance(type)).ToList();
            Assert.Equal(SerializationTypes.GetKnownTypes().OrderBy(t => t.Name), offered.OrderBy(t => t.Name));
            // The offered types are ordered by Category and then by LongName, not by type name.
            Assert.Equal(items.OrderBy(i => i.Category).ThenBy(i => i.LongName).Select(i => i.GetType()), offered);

            // The text lists entries in list order: it starts with the RSI's text and ends with
            // the MA's. An empty list gives LangHelper.EmptyValue.
            var text = (string)new ListTypeConverter().ConvertTo(null, null, new List<Indicator> { new RSI(), new MA() }, typeof(string));
            Assert.StartsWith(new RSI().ToString(), text);
            Assert.EndsWith(new MA().ToString(), text);
            Assert.Equal(DrasaVo.Core.Languages.LangHelper.EmptyValue, new ListTypeConverter().ConvertTo(null, null, new List<Indicator>(), typeof(string)));
        }

        /// <summary>
        /// Only visible buffers are plotted, styled from the buffer settings the first time and
        /// from the saved plots after; each coloured histogram bar shows in one colour only.
        /// </summary>
        [Fact]
        public void IndicatorBuffers_PlotTheVisibleBuffersWithTheirSavedStyles()
        {
            var gator = new Gator();
            IndicatorTests.Play(gator);
            var plots = gator.GetIndicatorBuffers();
            // Four visible plots, alternately red and green, each holding 80 values.
            Assert.Equal(4, plots.Count);
            Assert.Equal(new[] { Color.Red, Color.Green, Color.Red, Color.Green }, plots.Select(p => p.Color));
            Assert.All(plots, p => Assert.True(p.Visible && p.Values.Count == 80));
            for (int i = 0; i < 30; i++)
            {
                // Over the newest 30 shifts, buffer 0 equals buffer 1 plus buffer 2 and their
                // product is zero. So at each bar one colour buffer holds the whole value and the
                // other holds 0.
                Assert.Equal(gator.GetBufferValue(0, i), gator.GetBufferValue(1, i) + gator.GetBufferValue(2, i), 12);
                Assert.Equal(0, gator.GetBufferValue(1, i) * gator.GetBufferValue(2, i));
            }

            // A saved plot overrides the buffer settings; once the saved plots are cleared, the
            // width falls back to 1.
            gator.SavedPlots[1].Width = 4;
            Assert.Equal(4, gator.GetIndicatorBuffers()[1].Width);
            gator.ClearSavedPlots();
            Assert.Equal(1, gator.GetIndicatorBuffers()[1].Width);

            // A moving average with a vertical shift also draws its bands, and keeps them up.
            var ma = new MA { ShiftVer = 1 };
            var runtime = IndicatorTests.Play(ma);
            var bands = ma.GetIndicatorBuffers();
            // After the MA line come bands labelled Upper and Lower.
            Assert.Equal(new[] { "Upper", "Lower" }, bands.Skip(1).Select(p => p.Label));
            runtime.ProcessTick(new PriceTick { Datetime = new DateTime(2012, 3, 7, 11, 30, 0), Bid = 1.31, Ask = 1.3102 });
            // The plot list fetched before the tick already shows the tick's value. The upper band
            // is the MA times 1.01, so ShiftVer 1 acts as one percent: an MA of 1.3 gives an upper
            // band of 1.313.
            Assert.Equal(ma.GetBufferValue(0, 0) * 1.01, bands[1].Values.Last(), 12);
        }

        /// <summary>
        /// Too few bars give NoSignal; no direction is answered by SignalType, and a SignalType that
        /// is no answer throws. Unconverted, an MA asks the runtime's iMA and answers as the
        /// converted one; indicators with no terminal function refuse that path.
        /// </summary>
        [Fact]
        public void Signals_OnTooFewBarsWithNoDirectionAndOnTheBridgePath()
        {
            var rsi = new RSI { RSIPeriod = 100 };
            var gator = new Gator { SignalType = IndicatorSignalTypes.DirOrSafe };
            var ma = new MA();
            var runtime = IndicatorTests.Play(rsi, gator, ma);
            // A 100-bar RSI period over too few bars answers NoSignal.
            Assert.Equal(SignalDirection.NoSignal, rsi.ProcessSignal(SignalDirection.Buy));
            Assert.Equal(SignalDirection.Safe, gator.ProcessSignal(SignalDirection.Buy));
            gator.SignalType = IndicatorSignalTypes.DirOrEmpty;
            Assert.Equal(SignalDirection.NoSignal, gator.ProcessSignal(SignalDirection.Buy));
            gator.SignalType = IndicatorSignalTypes.Buy;
            // With no direction asked, DirOrSafe answers Safe and DirOrEmpty answers NoSignal,
            // while Buy is no answer at all and throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => gator.ProcessSignal(SignalDirection.Buy));

            var bridged = new MA { TimeFrame = TIME_FRAMES.PERIOD_M1 };
            // Passing false leaves the MA unconverted, so it asks the runtime's iMA. Each MA logic
            // must give the same answer as the converted MA.
            bridged.SetMQLExecuter(runtime, false);
            foreach (MA_Logics logic in Enum.GetValues(typeof(MA_Logics)))
            {
                ma.Logic = bridged.Logic = logic;
                Assert.Equal(ma.ProcessSignal(SignalDirection.Buy), bridged.ProcessSignal(SignalDirection.Buy));
            }
            foreach (var indicator in new Indicator[] { new PreviousBarComparer(), new StdDev(), new TTR(), new ZigZag() })
            {
                // These four kinds have no terminal function, so they refuse the unconverted path.
                indicator.SetMQLExecuter(runtime, false);
                Assert.Throws<NotSupportedException>(() => indicator.ProcessSignal(SignalDirection.Buy));
            }
        }

        /// <summary>
        /// Strict agreement skips Safe and gives NoSignal on a veto or a disagreement; a power vote
        /// needs the threshold; CombineAgreeing skips NoSignal; order-safe filters add no power.
        /// </summary>
        [Fact]
        public void SignalCombiner_AgreesVotesAndVetoes()
        {
            var higher = new PreviousBarComparer();
            var higher2 = new PreviousBarComparer();
            var lower = new PreviousBarComparer { Logic = PBC_Logics.BarIsLowerThanPreviousBar };
            var rising = new ATR { Logic = ATR_Logics.SafeIfAtrRises };
            var falling = new ATR { Logic = ATR_Logics.SafeIfAtrFalls };
            IndicatorTests.Play(higher, higher2, lower, rising, falling);
            var h = higher.ProcessSignal(SignalDirection.NoSignal);
            // Exactly which ATR filter answers Safe depends on the played data, so pass is chosen
            // at run time and the other filter becomes the veto.
            var pass = rising.ProcessSignal(SignalDirection.NoSignal) == SignalDirection.Safe ? rising : falling;
            var veto = pass == rising ? falling : rising;
            Assert.NotEqual(SignalDirection.NoSignal, h);
            Assert.Equal(SignalDirection.NoSignal, veto.ProcessSignal(h));

            // The Safe answer of pass is skipped, so the higher bar decides alone.
            Assert.Equal(h, SignalCombiner.CombineWithThreshold(new List<Indicator> { pass, higher }, SignalDirection.NoSignal));
            Assert.Equal(SignalDirection.NoSignal, SignalCombiner.CombineWithThreshold(new List<Indicator> { higher, lower }, SignalDirection.NoSignal));
            Assert.Equal(SignalDirection.NoSignal, SignalCombiner.CombineWithThreshold(new List<Indicator> { higher, veto }, h));
            // With a threshold of 2, the two higher-bar comparers outvote the single lower one;
            // 656 fails because only one indicator supports h.
            Assert.Equal(h, SignalCombiner.CombineWithThreshold(new List<Indicator> { higher, lower, higher2, pass }, h, 2));
            Assert.Equal(SignalDirection.NoSignal, SignalCombiner.CombineWithThreshold(new List<Indicator> { higher, lower }, h, 2));
            // A veto wins even when a threshold of 1 is met twice.
            Assert.Equal(SignalDirection.NoSignal, SignalCombiner.CombineWithThreshold(new List<Indicator> { higher, higher2, veto }, h, 1));
            Assert.Equal(h, SignalCombiner.CombineAgreeing(new List<Indicator> { veto, higher }, SignalDirection.NoSignal));
            Assert.Equal(SignalDirection.NoSignal, SignalCombiner.CombineAgreeing(new List<Indicator> { higher, lower }, h));
            // The three bar comparers count one power each, and the order-safe ATR filter adds
            // none, giving 3.
            Assert.Equal(3, SignalCombiner.SumBlockingPower(new List<Indicator> { higher, lower, higher2, pass }));
        }

        /// <summary>
        /// Stored bars replayed as ticks (a rising bar walks open, low, high, close) rebuild the
        /// same bars in a bar feed, and an indicator on the feed follows them.
        /// </summary>
        [Fact]
        public void StoredBars_ReplayedAsTicksThroughABarFeed_RebuildTheBarsForTheIndicators()
        {
            var instrument = new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.USD, LotSize = 100000, Digits = 5, TickSize = 0.00001 };
            var start = new DateTime(2012, 3, 7, 10, 0, 0);
            Func<double, double> r = x => Math.Round(x, 5);
            // Twelve minute bars, each step 0.0002 higher. The close term k % 3 makes bar 0 rise
            // (1.3000 to 1.3003), bar 1 stay flat (1.3002 to 1.3002) and bar 2 fall (1.3004 to
            // 1.3001). Rounding to 5 digits removes floating-point drift, and volumes are 20 + k.
            var bars = Enumerable.Range(0, 12).Select(k => new PriceBar(start.AddMinutes(k), r(1.3 + 0.0002 * k), r(1.3006 + 0.0002 * k), r(1.2995 + 0.0002 * k), r(1.3003 + 0.0002 * k - 0.0003 * (k % 3)), 20 + k)).ToList();
            var ticks = TickGenerator.GenerateTicks(instrument, bars);
            var first = ticks.TakeWhile(t => t.Datetime < start.AddMinutes(1)).ToList();
            // The first minute's ticks open at the open, reach the low and the high, and end at
            // the close of bar 0.
            Assert.Equal(new[] { 1.3, 1.2995, 1.3006, 1.3003 }, new[] { first[0].Bid, first.Min(t => t.Bid), first.Max(t => t.Bid), first.Last().Bid });
            // Bar 0 rises, so its low comes before its high, as the summary describes.
            Assert.True(first.FindIndex(t => t.Bid == 1.2995) < first.FindIndex(t => t.Bid == 1.3006));

            var feed = new BarSeriesFeed(instrument, new BarArrays(TimeFrames.M1));
            var ma = new MA { MA_Period = 5, TimeFrame = TIME_FRAMES.PERIOD_M1 };
            ma.SetMQLExecuter(feed, true);
            // The MA takes the feed as its executor with conversion on, and InitHandler runs
            // before any tick is fed.
            feed.InitHandler();
            foreach (var tick in ticks)
                feed.OnPriceTick(tick);
            Assert.Equal(bars.Count, feed.Bars());
            for (int i = 0; i < bars.Count; i++)
            {
                // The feed counts back from the newest bar, so feed index i matches stored bar
                // Count - 1 - i. The volumes must be rebuilt as well.
                var bar = bars[bars.Count - 1 - i];
                Assert.Equal(new double[] { bar.Open, bar.High, bar.Low, bar.Close, bar.Volume }, new double[] { feed.OpenAt(i), feed.HighAt(i), feed.LowAt(i), feed.CloseAt(i), feed.VolumeAt(i) });
            }
            // A 5-period MA at shift 0 is the mean of the last five closes: Skip(7) of 12 bars
            // leaves bars 7 to 11.
            Assert.Equal(bars.Skip(7).Average(b => b.Close), ma.GetBufferValue(0, 0), 12);
        }
    }
}
