/*
 * Tests the date arithmetic of time frames and bar ranges, and the containers that hold bars. Most
 * cases start from one Wednesday at 10:30. Periods anchor to a begin date and end, exclusively,
 * where the next one begins. Other tests cover the MQ4 period codes, the biggest divider of each
 * stored frame and looking up bars by time. They also check how ticks and values fold into bars.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Models;
using Xunit;

namespace DrasaVo.Tests
{
    public class TimeAndBarTests
    {
        static readonly DateTime Wed1030 = new DateTime(2012, 3, 7, 10, 30, 0);

        [Fact]
        public void TimeFrames_AnchorEachPeriodAndStepToTheNext()
        {
            // H4 periods start at multiples of four hours from midnight, so 10:30 falls in
            // 08:00–12:00.
            var h4 = TimeFrames.H4.ToDateRange(Wed1030);
            Assert.Equal(new DateTime(2012, 3, 7, 8, 0, 0), h4.BeginDate);
            Assert.Equal(new DateTime(2012, 3, 7, 12, 0, 0), h4.EndDate);
            var month = TimeFrames.MN1.ToDateRange(Wed1030);
            Assert.Equal(new DateTime(2012, 3, 1), month.BeginDate);
            // A month ends at the first instant of the next month.
            Assert.Equal(new DateTime(2012, 4, 1), month.EndDate);
            Assert.Equal(new DateTime(2012, 1, 1), TimeFrames.YR1.ToBeginDate(Wed1030));
            // An exact boundary begins its own period.
            Assert.Equal(h4.EndDate, TimeFrames.H4.ToBeginDate(h4.EndDate));
        }

        [Fact]
        public void Weeks_BeginOnTheMondayOnOrBeforeTheDate()
        {
            Assert.Equal(new DateTime(2012, 3, 5), TimeFrames.W1.ToBeginDate(Wed1030));
            // Sunday 23:00 still belongs to the week that began on the Monday before; the
            // following midnight starts a new week.
            Assert.Equal(new DateTime(2012, 3, 5), TimeFrames.W1.ToBeginDate(new DateTime(2012, 3, 11, 23, 0, 0)));
            Assert.Equal(new DateTime(2012, 3, 12), TimeFrames.W1.ToBeginDate(new DateTime(2012, 3, 12)));
            Assert.Equal(new DateTime(2012, 3, 5), BarRanges.Week.ToBeginDate(Wed1030));
        }

        [Fact]
        public void Mq4PeriodCodes_RoundTripAndRejectUnmappedFrames()
        {
            // Each of these nine frames maps to an MQ4 code and back to itself.
            foreach (var tf in new[] { TimeFrames.M1, TimeFrames.M5, TimeFrames.M15, TimeFrames.M30, TimeFrames.H1,
                TimeFrames.H4, TimeFrames.D1, TimeFrames.W1, TimeFrames.MN1 })
                Assert.Equal(tf, TimeFramesHelper.FromMQ4(tf.ToMQ4_int()));
            Assert.Equal("PERIOD_H4", TimeFrames.H4.ToMQ4_string());
            // H2 has no MQ4 code, and 2 is not a code for any frame.
            Assert.Throws<NotSupportedException>(() => TimeFrames.H2.ToMQ4_int());
            Assert.Throws<NotSupportedException>(() => TimeFramesHelper.FromMQ4(2));
        }

        [Fact]
        public void BiggestDivider_DividesEveryDbFrame()
        {
            foreach (var tf in TimeFramesHelper.GetEnumForDb())
            {
                // M1 is skipped, as its biggest divider is none, which has no value to divide by.
                if (tf == TimeFrames.M1)
                    continue;
                // Each frame's length is a whole multiple of its biggest divider's length.
                Assert.Equal(0, tf.ToValue() % tf.ToBiggestDivider().ToValue());
            }
            Assert.Equal(TimeFrames.none, TimeFrames.M1.ToBiggestDivider());
            Assert.Throws<NotSupportedException>(() => TimeFrames.none.ToBiggestDivider());
        }

        [Fact]
        public void BarRanges_StepFixedAndCalendarRanges()
        {
            var hour = BarRanges.Hour.ToDateRange(Wed1030);
            Assert.Equal(new DateTime(2012, 3, 7, 10, 0, 0), hour.BeginDate);
            Assert.Equal(new DateTime(2012, 3, 7, 11, 0, 0), hour.EndDate);
            var year = BarRanges.Year.ToDateRange(Wed1030);
            Assert.Equal(new DateTime(2012, 1, 1), year.BeginDate);
            Assert.Equal(new DateTime(2013, 1, 1), year.EndDate);
            Assert.Equal(TimeSpan.FromDays(1), BarRanges.Day.ToTimeSpan());
            // Years differ in length, so Year has no fixed TimeSpan and ToTimeSpan throws.
            Assert.Throws<NotSupportedException>(() => BarRanges.Year.ToTimeSpan());
            Assert.Equal(TimeFrames.YR1.ToValue(), BarRanges.Year.ToValue());
        }

        [Fact]
        public void BarCollections_KeepOneListPerFrameAndFindBarsByTime()
        {
            var list = new List<BarCollection>();
            var h1 = list.GetOrCreateByPeriod(TimeFrames.H1);
            // A second request for H1 returns the same collection, not a new one.
            Assert.Same(h1, list.GetOrCreateByPeriod(TimeFrames.H1));
            Assert.Null(list.GetByPeriod(TimeFrames.D1));
            h1.Add(new PriceBar(Wed1030, 1, 1, 1, 1, 1));
            h1.Add(new PriceBar(Wed1030.AddHours(1), 1, 1, 1, 1, 1));
            // A minute after the first bar gives index 1. At 12:30, where the second bar's hour
            // ends, the result is -1.
            Assert.Equal(1, h1.GetIndexByDatetime(Wed1030.AddMinutes(1)));
            Assert.Equal(-1, h1.GetIndexByDatetime(Wed1030.AddHours(2)));
            h1.WearPair(new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.JPY });
            // The pair name joins the base and counter currencies.
            Assert.Equal("EURJPY", h1.PairName());
        }

        [Fact]
        public void BarArrays_FoldTicksIntoBarsWithTheNewestAtIndexZero()
        {
            var bars = new BarArrays(TimeFrames.M5);
            var t = new DateTime(2012, 3, 7, 10, 1, 0);
            // True means the tick began a new bar. The ticks at 10:02 and 10:03 fall into the
            // 10:00–10:05 bar, and 10:05 starts the next one.
            Assert.True(bars.AcceptNewTick(1.10, t));
            Assert.False(bars.AcceptNewTick(1.12, t.AddMinutes(1)));
            Assert.False(bars.AcceptNewTick(1.09, t.AddMinutes(2), 3));
            Assert.True(bars.AcceptNewTick(1.11, t.AddMinutes(4)));
            Assert.Equal(2, bars.Count);
            Assert.Equal(new DateTime(2012, 3, 7, 10, 5, 0), bars.Datetime[0]);
            Assert.Equal(1.11, bars.Open[0]);
            // The first bar: open 1.10, high 1.12, low 1.09, last close 1.09. Its volume is 1 + 1
            // + 3 = 5, as ticks without a volume count as 1.
            Assert.Equal(new[] { 1.10, 1.12, 1.09, 1.09, 5d },
                new[] { bars.Open[1], bars.High[1], bars.Low[1], bars.Close[1], bars.Volume[1] });
            Assert.Equal(new DateTime(2012, 3, 7, 10, 5, 0), bars.EndTime[1]);
            // The inner list keeps the bars oldest first, while the indexer counts from the
            // newest.
            Assert.Equal(new[] { 1.10, 1.11 }, bars.Open.InnerList);
            // An index past the oldest bar reads 0 instead of throwing.
            Assert.Equal(0d, bars.Close[2]);
        }

        [Fact]
        public void PriceBar_FoldsValuesAndReadsBothPriceNumberings()
        {
            var bar = PriceBar.CreateFromNewValue(3);
            bar.AcceptNewValue(4);
            bar.AcceptNewValue(2);
            bar.AcceptNewValue(3);
            // Volume counts the values taken, 4 here; high and low follow the extremes.
            Assert.Equal(new[] { 3d, 4, 2, 3, 4 }, new[] { bar.Open, bar.High, bar.Low, bar.Close, bar.Volume });
            bar.Open = 1;
            // Numeric indexes differ from field order: 0 reads the close and 1 the open.
            Assert.Equal(3, bar.GetValue(0));
            Assert.Equal(1, bar.GetValue(1));
            Assert.Equal(1, bar.GetValue(BarPrices.Open));
            Assert.Equal(3, bar.GetValue(BarPrices.Close));
            Assert.Equal(3, bar.GetValue(6));
            // 6 still reads a value, while 7 is outside the numbering.
            Assert.Throws<NotSupportedException>(() => bar.GetValue(7));
        }
    }
}
