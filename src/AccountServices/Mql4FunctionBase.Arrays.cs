using System;
using DrasaVo.Core.MQ4;
using DrasaVo.BLL.MQLConstants;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    public abstract partial class Mql4FunctionBase
    {
        /// <summary>
        /// Copies count elements of the source array, from srcStart, into the destination array
        /// from dstStart.
        /// </summary>
        /// <param name="saDst"></param>
        /// <param name="svaRev"></param>
        /// <param name="dstStart"></param>
        /// <param name="srcStart"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public override int ArrayCopy(double[] saDst, double[] svaRev, int dstStart = 0, int srcStart = 0, int count = 0)
        {
            // A count of 0 copies the rest of the source; the copy stops at the end of the
            // destination.
            if (count <= 0 || count > svaRev.Length - srcStart)
                count = svaRev.Length - srcStart;
            count = Math.Min(count, saDst.Length - dstStart);
            Array.Copy(svaRev, srcStart, saDst, dstStart, count);
            // Returns the number of elements copied.
            return count;
        }

        /// <summary>
        /// Sets every element of the given array to the given value.
        /// </summary>
        /// <param name="saDst"></param>
        /// <param name="intVal"></param>
        /// <returns></returns>
        public override int ArrayInitialize(double[] saDst, double intVal)
        {
            // Overwrites every slot, so an empty array is left as it is and the method returns 0.
            for (int i = 0; i < saDst.Length; i++)
            {
                saDst[i] = intVal;
            }

            return saDst.Length;
        }

        /// <summary>
        /// Sets every element of the given series to the given value.
        /// </summary>
        /// <param name="saDst"></param>
        /// <param name="intVal"></param>
        /// <returns></returns>
        public override int ArrayInitialize(Series<double> saDst, double intVal)
        {
            for (int i = 0; i < saDst.Count; i++)
            {
                // Writes go through InnerList directly, so the series indexer is bypassed. Count
                // bounds the loop.
                saDst.InnerList[i] = intVal;
            }

            return saDst.Count;
        }

        /// <summary>
        /// Searches for maximal Item in the given array.
        /// </summary>
        /// <param name="counted_bars">
        /// Number of items, for which the search is performed.
        /// </param>
        /// <returns>
        /// Returns the index of the maximal element in the given array.
        /// </returns>
        public override int ArrayMaximum(double[] arr, int counted_bars = 0, int start = 0)
        {
            // If no element beats the starting value, the result stays 0. This happens for an
            // empty array or when start is at or past the end.
            int max_idx = 0;
            // Starting at the lowest double means any finite element replaces it. A NaN element
            // never compares greater, so it is never picked.
            double max_val = double.MinValue;

            // Zero means search to the end of the array. Any other count is capped there, so a
            // count that is too large cannot overrun.
            if (counted_bars == 0)
            {
                counted_bars = arr.Length;
            }
            else
            {
                counted_bars = Math.Min(start + counted_bars, arr.Length);
            }

            // counted_bars now holds the end index. For example, start 2 with a count of 3
            // examines indices 2, 3 and 4.
            for (int i = start; i < counted_bars; i++)
            {
                // Strict comparison keeps the first index when several elements tie for the
                // maximum.
                if (arr[i] > max_val)
                {
                    max_val = arr[i];
                    max_idx = i;
                }
            }

            return max_idx;
        }

        /// <summary>
        /// Searches for minimal element in the given array.
        /// </summary>
        /// <param name="counted_bars">
        /// Number of items, for which the search is performed.
        /// </param>
        /// <returns>
        /// Returns the index of the minimal element in the given array.
        /// </returns>
        public override int ArrayMinimum(double[] arr, int counted_bars = 0, int start = 0)
        {
            // Returns 0 when nothing is examined, the same as ArrayMaximum.
            int min_idx = 0;
            double min_val = double.MaxValue;

            // Same rule as ArrayMaximum: zero means to the end, and other counts end at start +
            // count, capped at the length.
            if (counted_bars == 0)
            {
                counted_bars = arr.Length;
            }
            else
            {
                counted_bars = Math.Min(start + counted_bars, arr.Length);
            }

            for (int i = start; i < counted_bars; i++)
            {
                // Strict comparison keeps the earliest of several equal minima. NaN elements are
                // never selected.
                if (arr[i] < min_val)
                {
                    min_val = arr[i];
                    min_idx = i;
                }
            }

            return min_idx;
        }

        /// <summary>
        /// Changes the size of the given array.
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="newSize"></param>
        /// <returns></returns>
        public override int ArrayResize(ref int[] arr, int newSize)
        {
            // Array.Resize allocates a new array and rebinds the reference. It keeps elements up
            // to the smaller size and zero-fills any growth. A negative size throws.
            Array.Resize(ref arr, newSize);
            return arr.Length;
        }

        /// <summary>
        /// Changes the size of the given array.
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="newSize"></param>
        /// <returns></returns>
        public override int ArrayResize(ref double[] arr, int newSize)
        {
            // Same behaviour as the int[] overload. New slots read as 0.0.
            Array.Resize(ref arr, newSize);
            return arr.Length;
        }

        /// <summary>
        /// The function returns the number of elements in the array. And this is the size.
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public override int ArraySize(int[] arr)
        {
            return arr.Length;
        }

        /// <summary>
        /// The function returns the number of elements in the array. And this is the size.
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public override int ArraySize(double[] arr)
        {
            return arr.Length;
        }

        /// <summary>
        /// Calculates a moving average over the given series.
        /// </summary>
        /// <param name="array"></param>
        /// <param name="total"></param>
        /// <param name="period"></param>
        /// <param name="maShift"></param>
        /// <param name="maMethod"></param>
        /// <param name="shift"></param>
        /// <returns></returns>
        public override double iMAOnArray(Series<double> array, int total, int period, int maShift, MA_METHODS maMethod, int shift)
        {
            // Forwards all arguments unchanged to the shared calculator, which holds the averaging
            // logic.
            return IndicatorCalculator.MovingAverageOnArray(array, total, period, maShift, maMethod, shift);
        }
    }
}
