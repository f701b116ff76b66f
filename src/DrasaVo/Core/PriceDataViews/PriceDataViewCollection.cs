/*
 * Keeps one PriceDataViewSymbol per folder-and-symbol pair, found by linear search with
 * case-sensitive string equality, and passes download-state changes for a data file to the
 * matching entry. Enumerating the collection walks SymbolList directly.
 */
using System.Collections.Generic;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Account;

namespace DrasaVo.Core.PriceDataViews
{
   public class PriceDataViewCollection : IEnumerable<PriceDataViewSymbol>
   {
      public int FirstYearIndex;
      public int LastYearIndex;
      public List<PriceDataViewSymbol> SymbolList;

      public PriceDataViewCollection()
      {
         // The year bounds start at the extremes, so the first real year compared with < or >
         // replaces each of them.
         FirstYearIndex = int.MaxValue;
         LastYearIndex = int.MinValue;
         SymbolList = new List<PriceDataViewSymbol>();
      }

      public PriceDataViewSymbol GetOrCreateSymbol(string folder, string symbol)
      {
         // An entry matches only when both folder and symbol are equal, so the same symbol under
         // two folders gives two entries.
         for (int i = 0; i < SymbolList.Count; i++)
         {
            if (SymbolList[i].Folder == folder)
            {
               if (SymbolList[i].Symbol == symbol)
               {
                  return SymbolList[i];
               }
            }
         }
         //if not exists create
         PriceDataViewSymbol item = new PriceDataViewSymbol(folder, symbol);
         SymbolList.Add(item);
         return item;
      }

      public bool UpdateState(IPriceDataFile dataFile, DownloadStates state)
      {
         // Returns false and changes nothing when no entry matches, for example when
         // GetOrCreateSymbol was never called for that folder and symbol.
         for (int i = 0; i < SymbolList.Count; i++)
         {
            if (SymbolList[i].Folder == dataFile.Folder)
            {
               if (SymbolList[i].Symbol == dataFile.Symbol)
               {
                  SymbolList[i].UpdateState(dataFile.YearIndex, dataFile.MonthIndex, state);
                  return true;
               }
            }
         }
         return false;
      }

      public IEnumerator<PriceDataViewSymbol> GetEnumerator()
      {
         return SymbolList.GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         // Non-generic enumerator required by IEnumerable; it walks the same list.
         return SymbolList.GetEnumerator();
      }
   }
}
