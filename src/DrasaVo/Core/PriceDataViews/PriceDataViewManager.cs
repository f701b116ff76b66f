using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.PriceDataViews;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Account;

namespace DrasaVo.Core.PriceDataViews
{
    /// <summary>
    /// Farkli ekranlarda gosterilmek uzere semboller icin view olusturma 
    /// islemlerini gerceklestiren yardimci sinifdir.
    /// </summary>
    public static class PriceDataViewManager
    {
        /// <summary>
        /// Yardimci siniflar sayesinde, sembollerin UI tarafinda anlamli bir sekilde gosterilmesini saglar.
        /// </summary>       
        public static PriceDataViewCollection CreateViewSymbols(IEnumerable<IPriceDataFile> list)
        {
            PriceDataViewCollection result = new PriceDataViewCollection();

            foreach (IPriceDataFile item in list)
            {
                // FirstYearIndex and LastYearIndex take their starting values from
                // PriceDataViewCollection; this loop only narrows or widens them across the files.
                result.FirstYearIndex = Math.Min(result.FirstYearIndex, item.YearIndex);
                result.LastYearIndex = Math.Max(result.LastYearIndex, item.YearIndex);

                // Files without a user download state count as already installed.
                DownloadStates state = DownloadStates.Installed;

                if (item is UserPriceDataFile)
                {
                    state = (item as UserPriceDataFile).DownloadState;
                }

                PriceDataViewSymbol symbol = result.GetOrCreateSymbol(item.Folder, item.Symbol);
                // The state is stored per symbol for each year and month, so each file marks one
                // month.
                symbol.UpdateState(item.YearIndex, item.MonthIndex, state);
            }

            return result;
        }
    }
}
