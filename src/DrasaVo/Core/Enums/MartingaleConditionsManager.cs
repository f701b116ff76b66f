using System;
using System.Collections.Generic;

namespace DrasaVo.Core.Enums
{
    /// <summary>
    /// MartingaleConditions enum'i icin kullanilacak yardimci fonksiyonlari barindiriyor.
    /// </summary>
    public static class MartingaleConditionsManager
    {
        /// <summary>
        /// Casts without checking, so an integer with no matching member still yields a
        /// MartingaleConditions value.
        /// </summary>
        public static MartingaleConditions ToCode(int value)
        {
            return (MartingaleConditions)value;
        }

        /// <summary>
        /// Converts Enum To Integer.
        /// </summary>
        public static int ToValue(this MartingaleConditions item)
        {
            return (int)item;
        }

        /// <summary>
        /// Tum enum turetmelerinin tamamini geri dondurur.
        /// </summary>
        public static List<MartingaleConditions> GetEnumList()
        {
            List<MartingaleConditions> result = new List<MartingaleConditions>();

            // Returns members in the order Enum.GetValues gives, which is by underlying value.
            foreach (MartingaleConditions item in Enum.GetValues(typeof(MartingaleConditions)))
            {
                result.Add(item);
            }
            return result;
        }
    }
}
