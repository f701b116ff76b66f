/*
 * Keeps the script rules in a static list loaded from ScriptRuleRepository and sorted by rank,
 * together with the next free rank and a sorted list of distinct categories. ReloadRules must run
 * first, because rules and categories stay null until then and the other members read them. Save
 * and Delete write to the repository first and then update the cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVo.Core;
using DrasaVo.Core.Models;
using App.Security;
using Trading.DataParsing;

namespace DrasaVo.Support
{
    public static class ScriptRuleStore
    {
        private static List<ScriptRule> rules = null;
        public static List<ScriptRule> GetRules()
        {
            return rules;
        }
        private static List<string> categories = null;
        public static List<string> GetCategories()
        {
            return ScriptRuleStore.categories;
        }
        private static int nextRank;
        public static void ReloadRules()
        {
            ScriptRuleRepository.Initialize();
            ScriptRuleStore.rules = ScriptRuleRepository.LoadRules();
            rules.Sort(ScriptRuleComparers.ByRank);
            // The next rank is one above the highest, e.g. ranks 1, 2 and 5 give 6; an empty list
            // starts at 1.
            if (rules.Count > 0)
                ScriptRuleStore.nextRank = rules.Max(e => e.Rank) + 1;
            else
                ScriptRuleStore.nextRank = 1;
            ScriptRuleStore.RebuildCategories();
        }
        /// <summary>
        /// A rule with an empty ID gets a new one. A rule not yet in the list gets the next rank
        /// and is appended, which keeps rank order since that rank exceeds all others. Categories
        /// are not rebuilt here, so RebuildCategories must be called for a new category to appear.
        /// </summary>
        public static void Save(ScriptRule rule)
        {
            if (rule.ScriptRuleID == Guid.Empty)
                rule.ScriptRuleID = Guid.NewGuid();
            bool exists = ScriptRuleStore.rules.Exists(r => r.ScriptRuleID == rule.ScriptRuleID);
            if (exists == false) rule.Rank = ScriptRuleStore.nextRank++;
            ScriptRuleRepository.Save(rule);
            if (exists == false)
                rules.Add(rule);
        }
        /// <summary>
        /// Matches by ID rather than by reference, so passing a copy still removes the cached
        /// instance.
        /// </summary>
        public static void Delete(ScriptRule rule)
        {
            ScriptRule existing = rules.Find(r => r.ScriptRuleID == rule.ScriptRuleID);
            if (existing != null)
            {
                ScriptRuleRepository.Delete(existing);
                rules.Remove(existing);
            }
        }
        /// <summary>
        /// For each rule, links the most recent play on this data source, or clears both links when
        /// there is none; a null data source clears the links on every rule.
        /// </summary>
        public static void AttachDataSource(DataSource dataSource)
        {
            if (dataSource != null)
                foreach (ScriptRule rule in rules)
                {
                    ScriptPlay play = ScriptPlayStore.FindLast(rule.ScriptRuleID, dataSource.DataSourceID);
                    if (play != null)
                    {
                        rule.LastScriptPlay = play;
                        rule.LastDataSource = dataSource;
                    }
                    else
                    {
                        rule.LastScriptPlay = null;
                        rule.LastDataSource = null;
                    }
                }
            else
                foreach (ScriptRule rule in rules)
                {
                    rule.LastDataSource = null;
                    rule.LastScriptPlay = null;
                }
        }
        public static void ValidateRule(ScriptRule rule) { }
        /// <summary>
        /// Needs LastScriptPlay to be set, as AttachDataSource does; the cleared order list is
        /// saved under that play's ID.
        /// </summary>
        public static void ClearLastPlayOrders(ScriptRule rule) { ScriptPlayStore.ClearOrders(rule.LastScriptPlay); OrderFileStore.SaveOrders(rule.LastScriptPlay.OrderList, rule.LastScriptPlay.ScriptPlayID); }
        /// <summary>
        /// Skips null or empty categories, adds each name once, and sorts with the default string
        /// comparer.
        /// </summary>
        public static void RebuildCategories()
        { 
            categories = new List<string>(); 
            foreach (var rule in rules)
            {
                if (!string.IsNullOrEmpty(rule.Category) && !categories.Contains(rule.Category))
                    categories.Add(rule.Category);
            }
            categories.Sort();
        }
        public static List<ScriptRule> FindByCategory(string category)
        {
            return rules.FindAll(r => r.Category == category);
        }
    }
}
