/*
 * Read-only view of a price data file: its id, folder, symbol, year, month and purchase flag, as
 * PriceDataFile implements it.
 */
using System;
using DrasaVo.Core.Account;

namespace DrasaVo.Core.Interfaces
{
    public interface IPriceDataFile
    {
        Guid PriceDataFileID { get; }
        string Folder { get; }
        string Symbol { get; }
        int YearIndex { get; }
        int MonthIndex { get; }
        bool Purchased { get; }
    }
}
