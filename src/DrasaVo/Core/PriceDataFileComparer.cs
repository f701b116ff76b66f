using System.Collections.Generic;
using DrasaVo.Core.DbObjects;

namespace DrasaVo.Core
{
    /// <summary>
    /// Orders files by folder and symbol, then by year and month, so each symbol's files follow in
    /// date order.
    /// </summary>
    public class PriceDataFileComparer : IComparer<PriceDataFile>
    {
        public static readonly PriceDataFileComparer Instance = new PriceDataFileComparer();

        public int Compare(PriceDataFile x, PriceDataFile y)
        {
            int result = string.CompareOrdinal(x.Folder, y.Folder);
            if (result == 0)
                result = string.CompareOrdinal(x.Symbol, y.Symbol);
            if (result == 0)
                result = x.YearIndex.CompareTo(y.YearIndex);
            if (result == 0)
                result = x.MonthIndex.CompareTo(y.MonthIndex);
            return result;
        }
    }
}
