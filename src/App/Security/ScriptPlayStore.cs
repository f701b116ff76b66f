using System;
using System.Collections.Generic;
using DrasaVo.Core.Models;

namespace App.Security
{
    /// <summary>
    /// The saved script runs, loaded once from ScriptPlayStorage at start-up.
    /// </summary>
    public static class ScriptPlayStore
    {
        private static List<ScriptPlay> plays;

        public static void Load()
        {
            ScriptPlayStorage.InitializePath();
            plays = ScriptPlayStorage.LoadScriptPlays();
        }

        /// <summary>
        /// The run saved last for the rule on the data source, or null.
        /// </summary>
        public static ScriptPlay FindLast(Guid scriptRuleId, Guid dataSourceId)
        {
            return plays.FindLast(p => p.ScriptRuleID == scriptRuleId && p.DataSourceID == dataSourceId);
        }

        /// <summary>
        /// Keeps a new run after the earlier ones and saves the whole list.
        /// </summary>
        public static void Add(ScriptPlay play)
        {
            lock (plays)
            {
                plays.Add(play);
                ScriptPlayStorage.SaveScriptPlays(plays);
            }
        }

        /// <summary>
        /// Reads the run's orders from their file and builds its groups: a loaded run has
        /// neither (they are not in its XML).
        /// </summary>
        public static void LoadOrders(ScriptPlay play)
        {
            play.OrderList = OrderFileStore.LoadOrders(play.ScriptPlayID);
            play.GroupList = play.OrderList.ToGroups();
        }

        /// <summary>
        /// Empties the run's order and group lists.
        /// </summary>
        public static void ClearOrders(ScriptPlay play)
        {
            play.OrderList = new List<SPOrder>();
            play.GroupList = new List<SPGroup>();
        }
    }
}
