/*
 * Extension methods that name, compare and copy a currency pair using only its base and counter
 * symbols. WearPair overwrites both symbols on the target, either from another pair or by
 * splitting a symbol string through SymbolUtils.
 */
using DrasaVo.Core.Enums;


namespace DrasaVo.Core.Interfaces
{
   public static class ICurrencyPairExtensions
   {
      public static string PairName(this ICurrencyPair item)
      {
         return CurrencyUtils.PairName(item.SymbolBase, item.SymbolCounter);
      }

      public static bool CurrencyPairEquals(this ICurrencyPair item, ICurrencyPair other)
      {
         return item.SymbolBase == other.SymbolBase && item.SymbolCounter == other.SymbolCounter;
      }

      public static bool CurrencyPairEquals(this ICurrencyPair item, CurrencyEnums symbolBase, CurrencyEnums symbolCounter)
      {
         return item.SymbolBase == symbolBase && item.SymbolCounter == symbolCounter;
      }

      /// <summary>
      /// Base is set before counter. On SPOrder both setters throw unless OrderType is a buy or
      /// sell type, so OrderType must be set first.
      /// </summary>
      public static void WearPair(this ICurrencyPair item, ICurrencyPair source)
      {
         item.SymbolBase = source.SymbolBase;
         item.SymbolCounter = source.SymbolCounter;
      }

      public static void WearPair(this ICurrencyPair item, string symbol)
      {
         item.SymbolBase = SymbolUtils.GetSymbolBase(symbol);
         item.SymbolCounter = SymbolUtils.GetSymbolCounter(symbol);
      }
   }
}
