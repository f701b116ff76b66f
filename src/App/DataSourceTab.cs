using System;
using System.Windows.Forms;
using Charting;
using Dialogs;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Core.Trading;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The main window's data-sources tab: the data sources on the left, the rules beside them,
    /// each with its last play on the chosen source. Choosing a source shows the rules' plays on
    /// it; activating a rule opens its tab. The lists' menus add and edit sources and rules,
    /// rename a rule's category and play the selected rules on the source.
    /// </summary>
    public class DataSourceTab : ChartTabPage
    {
        private readonly DataSourceListView lvDataSources = new DataSourceListView() { Dock = DockStyle.Left, Width = 320 };
        private readonly ScriptRuleListView lvRules = new ScriptRuleListView() { Dock = DockStyle.Fill };
        private DataSource dataSource;

        /// <summary>
        /// The main window's chart tab, which shows the chosen source's prices.
        /// </summary>
        public PriceChartTab ChartTab { get; set; }

        public DataSourceTab()
        {
            this.Controls.Add(this.lvRules);
            this.Controls.Add(new Splitter() { Dock = DockStyle.Left });
            this.Controls.Add(this.lvDataSources);

            this.lvDataSources.ContextMenuStrip = new ContextMenuStrip();
            this.lvDataSources.ContextMenuStrip.Items.Add(LangManager.Current.General_Add, null, delegate { this.NewDataSource(); });
            this.lvDataSources.ContextMenuStrip.Items.Add(LangManager.Current.General_Edit, null, delegate { this.EditDataSource(); });
            this.lvDataSources.SelectedIndexChanged += delegate
            {
                DataSource selected = this.lvDataSources.GetSelectedDataSource();
                if (selected != null && selected != this.dataSource)
                    this.ShowDataSource(selected);
            };
            this.lvDataSources.ItemActivate += delegate { this.EditDataSource(); };
            this.lvDataSources.SetObjects(DataSourceStore.GetDataSources());

            this.lvRules.ContextMenuStrip = new ContextMenuStrip();
            this.lvRules.ContextMenuStrip.Items.Add(LangManager.Current.General_Add, null, delegate { this.NewRule(); });
            this.lvRules.ContextMenuStrip.Items.Add(LangManager.Current.General_Edit, null, delegate { this.EditRule(); });
            this.lvRules.ContextMenuStrip.Items.Add(LangManager.Current.FormScriptCatRename_frmText, null, delegate { this.RenameCategory(); });
            this.lvRules.ContextMenuStrip.Items.Add(LangManager.Current.OlvScriptRules_Play, null, delegate { this.PlayRules(); });
            this.lvRules.ItemActivate += delegate
            {
                ScriptRule rule = this.lvRules.SelectedRule();
                if (rule != null)
                    ScriptRuleSelection.CurrentPreset.OpenScriptRuleTab(rule, this.dataSource);
            };
            ScriptPlayer.StateChanged += this.ScriptPlayer_StateChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ScriptPlayer.StateChanged -= this.ScriptPlayer_StateChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// The selected rules are queued to play on the data source shown.
        /// </summary>
        private void PlayRules()
        {
            if (this.dataSource == null)
                return;
            foreach (ScriptRule rule in this.lvRules.EnumerateRules())
                ScriptPlayer.Enqueue(rule, this.dataSource);
        }

        /// <summary>
        /// A rule's row shows it queued, playing and played; the player reports from its own thread.
        /// </summary>
        private void ScriptPlayer_StateChanged(object sender, ScriptRuleEventArgs e)
        {
            if (this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)delegate { this.lvRules.ReplaceRule(e.GetRule()); });
        }

        /// <summary>
        /// Shows the rules with their plays on the given source, which the source list selects,
        /// and the source's prices on the chart tab; null shows them without plays.
        /// </summary>
        public void ShowDataSource(DataSource dataSource)
        {
            this.dataSource = dataSource;
            ScriptRuleStore.AttachDataSource(dataSource);
            this.lvRules.SetRules(ScriptRuleStore.GetRules());
            if (this.ChartTab != null)
                this.ChartTab.ShowDataSource(dataSource);
            if (dataSource != null && this.lvDataSources.GetSelectedDataSource() != dataSource)
                this.lvDataSources.SelectDataSource(dataSource);
        }

        /// <summary>
        /// A new source, made by the current user, is stored and shown once the dialog confirms
        /// it.
        /// </summary>
        private void NewDataSource()
        {
            DataSource source = DataSource.CreateNew(AppSession.GetUserInformations().FullName);
            if (DataSourceDialog.EditDataSource(ref source))
                this.SaveDataSource(source);
        }

        private void EditDataSource()
        {
            DataSource source = this.lvDataSources.GetSelectedDataSource();
            if (source != null && DataSourceDialog.EditDataSource(ref source))
                this.SaveDataSource(source);
        }

        private void SaveDataSource(DataSource source)
        {
            DataSourceStore.Save(source);
            this.lvDataSources.SetObjects(DataSourceStore.GetDataSources());
            this.ShowDataSource(source);
        }

        /// <summary>
        /// A new rule starts from an account of 10000 with a leverage of 100 and the advisor's
        /// defaults; it is stored and listed once the dialog confirms it.
        /// </summary>
        private void NewRule()
        {
            ScriptRule rule = new ScriptRule() { Deposit = 10000, Leverage = 100 };
            if (!ScriptRuleDialog.EditScriptRule(ref rule))
                return;
            ScriptRuleStore.Save(rule);
            ScriptRuleStore.RebuildCategories();
            this.lvRules.AddRule(rule);
        }

        private void EditRule()
        {
            ScriptRule rule = this.lvRules.SelectedRule();
            if (rule == null || !ScriptRuleDialog.EditScriptRule(ref rule))
                return;
            ScriptRuleStore.Save(rule);
            ScriptRuleStore.RebuildCategories();
            this.lvRules.ReplaceRule(rule);
        }

        /// <summary>
        /// Gives every rule of the selected rule's category the new name the dialog confirms.
        /// </summary>
        private void RenameCategory()
        {
            ScriptRule selected = this.lvRules.SelectedRule();
            if (selected == null)
                return;
            using (CategoryRenameDialog dialog = new CategoryRenameDialog())
            {
                dialog.SetCategory(selected.Category);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                foreach (ScriptRule rule in ScriptRuleStore.FindByCategory(selected.Category))
                {
                    rule.Category = dialog.GetCategory();
                    ScriptRuleStore.Save(rule);
                }
            }
            ScriptRuleStore.RebuildCategories();
            this.lvRules.RefreshRules(ScriptRuleStore.GetRules());
        }
    }
}
