using Charting;
using DrasaVo.Core.Models;

namespace App
{
    /// <summary>
    /// The main window's tab of one rule's play on a data source, named by the rule's number.
    /// It opens empty: its charts and lists are not in the build yet.
    /// </summary>
    public class ScriptRuleTab : ChartTabPage
    {
        private readonly ScriptRule rule;
        private readonly DataSource dataSource;

        public ScriptRuleTab(ScriptRule rule, DataSource dataSource)
        {
            this.rule = rule;
            this.dataSource = dataSource;
            this.Text = rule.Rank.ToString();
        }
    }
}
