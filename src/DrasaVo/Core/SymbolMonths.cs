using System;
using System.Collections.Generic;

namespace DrasaVo.Core
{
    /// <summary>
    /// A folder and symbol with the months it has price data for, each as the first day of the
    /// month.
    /// </summary>
    public class SymbolMonths
    {
        public string Folder { get; set; }
        public string Symbol { get; set; }
        public List<DateTime> DateTimes { get; } = new List<DateTime>();
    }

    public static class SymbolMonthsExtensions
    {
        /// <summary>
        /// Adds the month to the folder and symbol's entry, which is made on first use; a month
        /// already there is not added again.
        /// </summary>
        public static void AddDateTime(this List<SymbolMonths> list, string folder, string symbol, DateTime month)
        {
            SymbolMonths entry = list.Find(s => s.Folder == folder && s.Symbol == symbol);
            if (entry == null)
            {
                entry = new SymbolMonths { Folder = folder, Symbol = symbol };
                list.Add(entry);
            }
            if (!entry.DateTimes.Contains(month))
                entry.DateTimes.Add(month);
        }

        public static void SortDateTimes(this List<SymbolMonths> list)
        {
            foreach (SymbolMonths entry in list)
                entry.DateTimes.Sort();
        }

        /// <summary>
        /// The earliest month of all entries; DateTime.MaxValue when there is none.
        /// </summary>
        public static DateTime GetMinDate(this List<SymbolMonths> list)
        {
            DateTime min = DateTime.MaxValue;
            foreach (SymbolMonths entry in list)
                foreach (DateTime month in entry.DateTimes)
                    if (month < min) min = month;
            return min;
        }

        /// <summary>
        /// The latest month of all entries; DateTime.MinValue when there is none.
        /// </summary>
        public static DateTime GetMaxDate(this List<SymbolMonths> list)
        {
            DateTime max = DateTime.MinValue;
            foreach (SymbolMonths entry in list)
                foreach (DateTime month in entry.DateTimes)
                    if (month > max) max = month;
            return max;
        }
    }
}
