/*
 * Turns each price bar into a path of synthetic bid ticks that starts at the bar's open time, with
 * ticks one millisecond apart, and moves in steps of step × TickSize through the bar's extremes to
 * its close. GenerateTicks picks the order of the extremes from the bar's direction and lets
 * AddTicksTowards walk each leg. Time and price are passed by ref, so each leg starts where the
 * last one ended.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core.Models;

namespace DrasaVo.Support
{
    public static class TickGenerator
    {
        /// <summary>
        /// Converts bar series to tick series.
        /// </summary>
        /// <param name="instrument">Instrument</param>
        /// <param name="bars">Bar series</param>
        /// <returns>Tick series</returns>
        public static List<PriceTick> GenerateTicks(Instrument instrument, List<PriceBar> bars, int step = 1)
        {
            List<PriceTick> ticks = new List<PriceTick>();

            double price;
            DateTime time;
            int startCount;
            int addedCount;
            foreach (PriceBar bar in bars)
            {
                startCount = ticks.Count;

                price = instrument.CorrectPrice(bar.Open);
                time = bar.Datetime;

                ticks.Add(new PriceTick() { Datetime = time, Bid = price });
                // Rising bars visit the low first and then the high; a bar whose close equals its
                // open takes the other branch.
                if (bar.Close > bar.Open)
                {
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.Low, false);
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.High, true);
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.Close, false);
                }
                else
                {
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.High, true);
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.Low, false);
                    AddTicksTowards(ticks, instrument, step, ref time, ref price, bar.Close, true);
                }

                addedCount = ticks.Count - startCount;
                // Only the last tick of a bar is given a volume: Volume 10 with 4 ticks gives 7,
                // and more ticks than volume gives a negative value, e.g. Volume 2 with 5 ticks
                // gives -2.
                ticks[ticks.Count - 1].Vol = bar.Volume - addedCount + 1;
            }

            return ticks;
        }

        /// <summary>
        /// Stops at the first price on or past target, so a step above 1 can overshoot. Ignoring
        /// rounding in CorrectPrice, a walk from 1.1000 toward 1.0997 with TickSize 0.0001 and step
        /// 2 emits 1.0998 and 1.0996, and the next leg starts from 1.0996. A target already reached
        /// adds no tick.
        /// </summary>
        private static void AddTicksTowards(List<PriceTick> ticks, Instrument instrument, int step, ref DateTime time, ref double price, double target, bool upward)
        {
            if (upward == false)
            {
                while (price > target)
                {
                    price = instrument.CorrectPrice(price - 1 * step * instrument.TickSize);
                    time = time.AddMilliseconds(1);

                    ticks.Add(new PriceTick() { Datetime = time, Bid = price });
                }
            }
            else
            {
                while (price < target)
                {
                    price = instrument.CorrectPrice(price + 1 * step * instrument.TickSize);
                    time = time.AddMilliseconds(1);

                    ticks.Add(new PriceTick() { Datetime = time, Bid = price });
                }
            }
        }
    }
}
