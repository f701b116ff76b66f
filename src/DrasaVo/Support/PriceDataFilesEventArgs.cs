/*
 * Event data that hands a list of price data files to handlers; the getter returns the same list
 * reference given to the constructor, so changes made on either side are shared.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core.DbObjects;

namespace DrasaVo.Support
{
    public class PriceDataFilesEventArgs : EventArgs
    {
        private readonly List<PriceDataFile> priceDataFiles;
        public PriceDataFilesEventArgs(List<PriceDataFile> files)
        {
            priceDataFiles = files;
        }

        public List<PriceDataFile> GetPriceDataFiles()
        {
            return priceDataFiles;
        }
    }
}
