using System;
using DrasaVo.Core.Enums;

namespace DrasaVo.Core
{
    public static class SymbolUtils
    {
        /// <summary>
        /// Pair symbols are two three-letter codes, e.g. "EURJPY" splits into EUR and JPY.
        /// </summary>
        private const int SYMBOL_ONE_LENGTH = 3;
        private const int SYMBOL_TWO_LENGTH = 6;

        private const CurrencyEnums COUNTER_SYMBOL_FOR_ONE_NAMED = CurrencyEnums.USD;

        public static string GetTextByCurrencyPairs(CurrencyEnums symbolBase, CurrencyEnums symbolCounter)
        {
            return symbolBase + symbolCounter.ToString();
        }

        /// <summary>
        /// Saven verilen sembollerden "Base" olanini geri dondurur.
        /// </summary>
        public static CurrencyEnums GetSymbolBase(string symbols)
        {
            // Throws if the first three letters are not a CurrencyEnums name or the string is
            // shorter than three.
            return (CurrencyEnums)Enum.Parse(typeof(CurrencyEnums), symbols.Substring(0, SYMBOL_ONE_LENGTH));
        }

        /// <summary>
        /// Saven verilen sembollerden "Counter" olanini geri dondurur.
        /// </summary>
        public static CurrencyEnums GetSymbolCounter(string symbols)
        {
            // A lone three-letter symbol is treated as quoted against USD.
            if (IsOneNamedSymbol(symbols))
            {
                // "XXX" is One Named Symbol !!!
                return COUNTER_SYMBOL_FOR_ONE_NAMED;
            }

            // Only characters 3 to 5 are read, so anything after six characters is ignored.
            return (CurrencyEnums)Enum.Parse(typeof(CurrencyEnums), symbols.Substring(SYMBOL_ONE_LENGTH, SYMBOL_ONE_LENGTH));
        }


        /// <summary>
        /// Eger XXX gibi sadece tek isimli sembol ise, TRUE doner.
        /// </summary>
        private static bool IsOneNamedSymbol(string symbol)
        {
            return symbol.Length == SYMBOL_ONE_LENGTH;
        }
    }
}
