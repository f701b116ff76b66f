/*
 * Stores price bars as seven parallel series: open, high, low, close, volume, start time and end
 * time. Every add path appends to all seven together, so each series has the same length and Count
 * can read just one of them. Bars arrive whole through AddNewBar and AddNewBars, or tick by tick
 * through AcceptNewTick, which treats index 0 as the bar being built. The extension methods keep a
 * list holding one BarArrays per time frame, looked up through the TimeFrame property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Models;
using DrasaVo.Core.Enums;

namespace DrasaVo.Core
{
    [DebuggerStepThrough]
    public class BarArrays
    {
        public Series<double> Open;
        public Series<double> High;
        public Series<double> Low;
        public Series<double> Close;
        public Series<int> Volume;
        public Series<DateTime> Datetime;
        public Series<DateTime> EndTime;

        public BarArrays()
        {
            Open = new Series<double>();
            High = new Series<double>();
            Low = new Series<double>();
            Close = new Series<double>();
            Volume = new Series<int>();
            Datetime = new Series<DateTime>();
            EndTime = new Series<DateTime>();
        }

        /// <summary>
        /// Sets the time frame that AcceptNewTick uses to compute each new bar's start and end; the
        /// parameterless constructor leaves it at the enum's default value.
        /// </summary>
        public BarArrays(TimeFrames timeframe)
            : this()
        {
            this.TimeFrame = timeframe;
        }

        public TimeFrames TimeFrame { get; set; }

        public int Count
        {
            get { return Open.Count; }
        }

        /// <summary>
        /// Maps a numeric mode to a series: 0 to Open, 1 to Low, 2 to High and 3 to Close; every
        /// other mode, including 5, throws NotSupportedException.
        /// </summary>
        [Obsolete]
        public Series<double> GetSeriesByMQ4Mode(int mq4Mode)
        {
            switch (mq4Mode)
            {
                case 0: return Open;
                case 1: return Low;
                case 2: return High;
                case 3: return Close;
                case 5:
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only the four raw prices have a stored series; Median, Typical, Weighted and any other
        /// value throw NotSupportedException.
        /// </summary>
        [Obsolete]
        public Series<double> GetSeriesByBarPrice(BarPrices barPrice)
        {
            switch (barPrice)
            {
                case BarPrices.Open: return Open;
                case BarPrices.High: return High;
                case BarPrices.Low: return Low;
                case BarPrices.Close: return Close;
                case BarPrices.Weighted:
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Derived prices are computed for the one bar. With High 12, Low 6 and Close 10 this gives
        /// Median 9, Typical 28/3 ≈ 9.33 and Weighted (12+6+10+10)/4 = 9.5, because Weighted counts
        /// Close twice.
        /// </summary>
        [Obsolete]
        public double GetValueByBarPrice(int index, BarPrices barPrice)
        {
            switch (barPrice)
            {
                case BarPrices.Open: return Open[index];
                case BarPrices.High: return High[index];
                case BarPrices.Low: return Low[index];
                case BarPrices.Close: return Close[index];
                case BarPrices.Median: return (High[index] + Low[index]) / 2d;
                case BarPrices.Typical: return (High[index] + Low[index] + Close[index]) / 3d;
                case BarPrices.Weighted: return (High[index] + Low[index] + Close[index] + Close[index]) / 4d;
                default:
                    throw new NotSupportedException();
            }
        }

        public void AddNewBars(IEnumerable<PriceBar> bars)
        {
            foreach (PriceBar item in bars)
            {
                AddNewBar(item);
            }
        }

        public void AddNewBar(PriceBar bar)
        {
            Open.Add(bar.Open);
            High.Add(bar.High);
            Low.Add(bar.Low);
            Close.Add(bar.Close);
            Volume.Add(bar.Volume);
            Datetime.Add(bar.Datetime);
            EndTime.Add(bar.EndTime);
        }

        /// <summary>
        /// Opens a new bar when there is none yet or when the tick's time has reached the current
        /// bar's EndTime; otherwise it folds the tick into the bar at index 0. Returns true only
        /// when a bar was opened.
        /// </summary>
        public bool AcceptNewTick(double val, DateTime datetime, int vol = 1)
        {
            if (Count == 0 || datetime >= EndTime[0])
            {
                // The new bar's Datetime and EndTime come from the time-frame range that contains
                // the tick, not from the tick time itself.
                var range = TimeFramesHelper.ToDateRange(TimeFrame, datetime);

                Open.Add(val);
                High.Add(val);
                Low.Add(val);
                Close.Add(val);
                Volume.Add(vol);
                Datetime.Add(range.BeginDate);
                EndTime.Add(range.EndDate);

                return true;
            }
            else
            {
                // Any tick earlier than EndTime[0] lands here. High can only rise, Low can only
                // fall, Close takes the last price, and Volume adds each tick's volume, which
                // defaults to 1.
                High[0] = Math.Max(High[0], val);
                Low[0] = Math.Min(Low[0], val);
                Close[0] = val;
                Volume[0] += vol;

                return false;
            }
        }

        public override string ToString()
        {
            return Open.ToString();
        }
    }

    public static class BarArraysExtensions
    {
        /// <summary>
        /// Returns the first entry with the given time frame, or appends a new empty one and
        /// returns it so later calls find it.
        /// </summary>
        public static BarArrays GetOrCreateByPeriod(this List<BarArrays> collection, TimeFrames timeframe)
        {
            var result = collection.GetByPeriod(timeframe);

            if (result == null)
            {
                result = new BarArrays();
                result.TimeFrame = timeframe;
                collection.Add(result);
            }

            return result;
        }

        public static BarArrays GetByPeriod(this List<BarArrays> collection, TimeFrames timeframe)
        {
            return collection.Find(x => x.TimeFrame == timeframe);
        }
    }
}
