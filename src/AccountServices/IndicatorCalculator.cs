using System;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.MQ4;

namespace AccountServices
{
    /// <summary>
    /// MQL4's iMA, iMAOnArray, iHighest and iLowest over a bar series or a buffer. Index 0 is the
    /// newest bar, as in Series.
    /// </summary>
    public static class IndicatorCalculator
    {
        /// <summary>
        /// iMAOnArray: the average of the buffer at shift; total 0 uses the whole buffer.
        /// </summary>
        public static double MovingAverageOnArray(Series<double> array, int total, int period, int maShift, MA_METHODS maMethod, int shift)
        {
            int count = (total <= 0) ? array.Count : Math.Min(total, array.Count);
            return Average(i => array[i], count, period, maMethod, shift + maShift);
        }

        /// <summary>
        /// iMA: the average of the applied price of the bars at shift.
        /// </summary>
        public static double GetMovingAverage(BarArrays bars, int period, int maShift, MA_METHODS maMethod, APPLY_PRICES appliedPrice, int shift)
        {
            return Average(i => AppliedPrice(bars, i, appliedPrice), bars.Count, period, maMethod, shift + maShift);
        }

        /// <summary>
        /// iHighest: the index of the highest value over count bars from start; count 0 searches to
        /// the oldest bar. -1 when no bar is searched.
        /// </summary>
        public static int GetHighest(BarArrays bars, SeriesType type, int count, int start)
        {
            return Extreme(bars, type, count, start, 1);
        }

        /// <summary>
        /// iLowest, as GetHighest.
        /// </summary>
        public static int GetLowest(BarArrays bars, SeriesType type, int count, int start)
        {
            return Extreme(bars, type, count, start, -1);
        }

        private static int Extreme(BarArrays bars, SeriesType type, int count, int start, int sign)
        {
            int end = (count <= 0) ? bars.Count : Math.Min(bars.Count, start + count);
            int index = -1;
            for (int i = Math.Max(start, 0); i < end; i++)
            {
                // Strict comparison keeps the newest of equal values.
                if (index < 0 || sign * (SeriesValue(bars, type, i) - SeriesValue(bars, type, index)) > 0)
                    index = i;
            }
            return index;
        }

        private static double SeriesValue(BarArrays bars, SeriesType type, int i)
        {
            switch (type)
            {
                case SeriesType.MODE_OPEN: return bars.Open[i];
                case SeriesType.MODE_LOW: return bars.Low[i];
                case SeriesType.MODE_HIGH: return bars.High[i];
                case SeriesType.MODE_CLOSE: return bars.Close[i];
                case SeriesType.MODE_VOLUME: return bars.Volume[i];
                case SeriesType.MODE_TIME: return bars.Datetime[i].Ticks;
                default: throw new NotSupportedException();
            }
        }

        private static double AppliedPrice(BarArrays bars, int i, APPLY_PRICES price)
        {
            switch (price)
            {
                case APPLY_PRICES.PRICE_CLOSE: return bars.Close[i];
                case APPLY_PRICES.PRICE_OPEN: return bars.Open[i];
                case APPLY_PRICES.PRICE_HIGH: return bars.High[i];
                case APPLY_PRICES.PRICE_LOW: return bars.Low[i];
                case APPLY_PRICES.PRICE_MEDIAN: return (bars.High[i] + bars.Low[i]) / 2.0;
                case APPLY_PRICES.PRICE_TYPICAL: return (bars.High[i] + bars.Low[i] + bars.Close[i]) / 3.0;
                case APPLY_PRICES.PRICE_WEIGHTED: return (bars.High[i] + bars.Low[i] + bars.Close[i] + bars.Close[i]) / 4.0;
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The average at shift over the first count values, 0 where there are fewer than period
        /// values from shift. EMA and SMMA run from the oldest value: EMA starts at that value,
        /// SMMA at the simple average of the oldest period values.
        /// </summary>
        private static double Average(Func<int, double> value, int count, int period, MA_METHODS method, int shift)
        {
            if (period <= 0 || shift < 0 || shift + period > count)
                return 0;
            double result = 0;
            switch (method)
            {
                case MA_METHODS.MODE_SMA:
                    for (int i = 0; i < period; i++)
                        result += value(shift + i);
                    return result / period;
                case MA_METHODS.MODE_EMA:
                    double pr = 2.0 / (period + 1);
                    result = value(count - 1);
                    for (int i = count - 2; i >= shift; i--)
                        result = value(i) * pr + result * (1 - pr);
                    return result;
                case MA_METHODS.MODE_SMMA:
                    result = Average(value, count, period, MA_METHODS.MODE_SMA, count - period);
                    for (int i = count - period - 1; i >= shift; i--)
                        result = (result * (period - 1) + value(i)) / period;
                    return result;
                case MA_METHODS.MODE_LWMA:
                    double weights = 0;
                    for (int i = 0; i < period; i++)
                    {
                        result += value(shift + i) * (period - i);
                        weights += period - i;
                    }
                    return result / weights;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
