/*
 * Orders ScriptRule objects by ascending Rank through one shared comparer instance.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core.Models;

namespace DrasaVo.Core
{
    public static class ScriptRuleComparers
    {
        private static ScriptRuleComparerByRank sm_byRank;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ScriptRuleComparerByRank ByRank
        {
            get
            {
                if (sm_byRank == null)
                {
                    sm_byRank = new ScriptRuleComparerByRank();
                }
                return sm_byRank;
            }
        }
    }

    public class ScriptRuleComparerByRank : IComparer<ScriptRule>
    {
        /// <summary>
        /// Negative when x has the lower Rank and zero when the ranks are equal, so sorting puts
        /// the lowest Rank first.
        /// </summary>
        public int Compare(ScriptRule x, ScriptRule y)
        {
            return x.Rank.CompareTo(y.Rank);
        }
    }
}
