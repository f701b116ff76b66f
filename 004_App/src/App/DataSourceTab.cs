using System.Windows.Forms;
using Charting;
using Dialogs;
using DrasaVo.Core.Models;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The main window's data-sources tab: the rules, each with its last play on the data source
    /// shown. Activating a rule opens its tab.
    /// </summary>
    public class DataSourceTab : ChartTabPage
    {
        private readonly ScriptRuleListView lvRules = new ScriptRuleListView() { Dock = DockStyle.Fill };
        private DataSource dataSource;

        public DataSourceTab()
        {
            this.Controls.Add(this.lvRules);
            this.lvRules.ItemActivate += delegate
            {
                ScriptRule rule = this.lvRules.SelectedRule();
                if (rule != null)
                    ScriptRuleSelection.CurrentPreset.OpenScriptRuleTab(rule, this.dataSource);
            };
        }

        /// <summary>
        /// Shows the rules with their plays on the given source; null shows them without plays.
        /// </summary>
        public void ShowDataSource(DataSource dataSource)
        {
            this.dataSource = dataSource;
            ScriptRuleStore.AttachDataSource(dataSource);
            this.lvRules.SetRules(ScriptRuleStore.GetRules());
        }
    }
}
