/*
 * Sorts Language objects by ascending Language_Order. LangComparerByOrder does the comparison, and
 * LangComparers.Order hands out one shared instance, created the first time it is read; equal
 * orders compare as 0.
 */
using System;
using System.Collections.Generic;

namespace DrasaVo.Core.Languages
{
    public static class LangComparers
    {
        private static LangComparerByOrder sm_order;
        public static LangComparerByOrder Order
        {
            get
            {
                if (sm_order == null)
                    sm_order = new LangComparerByOrder();
                return sm_order;
            }
        }
    }

    public class LangComparerByOrder : IComparer<Language>
    {
        #region IComparer<Language> Members

        public int Compare(Language x, Language y)
        {
            return x.Language_Order.CompareTo(y.Language_Order);
        }

        #endregion
    }
}
