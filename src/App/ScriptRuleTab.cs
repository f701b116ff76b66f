using System;
using System.Windows.Forms;
using App.Security;
using Charting;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Core.Trading;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The main window's tab of one rule's play on a data source, named by the rule's number: the
    /// play's summary on top, its balance charts, and below them its orders over the source's
    /// prices and its groups. A play loaded from the store gets its orders and groups read when
    /// the tab is first shown; a new play of the rule on the source is shown when it ends.
    /// </summary>
    public class ScriptRuleTab : ChartTabPage
    {
        private readonly ScriptRule rule;
        private readonly DataSource dataSource;
        private readonly PriceChartSummary summary = new PriceChartSummary() { Dock = DockStyle.Top };
        private readonly ScriptRuleChartControl chartBalance = new ScriptRuleChartControl() { Dock = DockStyle.Fill };
        private readonly Panel pnlOrders = new Panel() { Dock = DockStyle.Bottom, Height = 260 };
        private readonly OrderChart chartOrders = new OrderChart() { Dock = DockStyle.Fill };
        private readonly OrderGroupListView lvGroups = new OrderGroupListView() { Dock = DockStyle.Right, Width = 520 };

        public ScriptRuleTab(ScriptRule rule, DataSource dataSource)
        {
            this.rule = rule;
            this.dataSource = dataSource;
            this.Text = rule.Rank.ToString();

            this.pnlOrders.Controls.Add(this.chartOrders);
            this.pnlOrders.Controls.Add(this.lvGroups);
            this.Controls.Add(this.chartBalance);
            this.Controls.Add(new Splitter() { Dock = DockStyle.Bottom });
            this.Controls.Add(this.pnlOrders);
            this.Controls.Add(this.summary);
            ScriptPlayer.StateChanged += this.ScriptPlayer_StateChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ScriptPlayer.StateChanged -= this.ScriptPlayer_StateChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// A play of this rule on this tab's source that ends well is shown in place of the one
        /// shown; the player reports from its own thread.
        /// </summary>
        private void ScriptPlayer_StateChanged(object sender, ScriptRuleEventArgs e)
        {
            // The rule's last play is another source's once the data-sources tab shows that one.
            ScriptRule played = e.GetRule();
            ScriptPlay play = played.LastScriptPlay;
            if (played.ScriptRuleID != this.rule.ScriptRuleID || played.IsQueued || played.IsPlaying || played.PlayError != null
                || play == null || this.dataSource == null || play.DataSourceID != this.dataSource.DataSourceID || !this.IsHandleCreated)
                return;
            this.BeginInvoke((MethodInvoker)delegate
            {
                this.rule.LastDataSource = this.dataSource;
                this.rule.LastScriptPlay = play;
                this.ShowPlay();
            });
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.ShowPlay();
        }

        private void ShowPlay()
        {
            ScriptPlay play = this.rule.LastScriptPlay;
            if (play != null && play.OrderList == null)
                ScriptPlayStore.LoadOrders(play);

            this.summary.ShowScriptRule(this.rule);
            this.chartBalance.LoadScriptRules(new[] { this.rule });
            if (play == null)
                return;

            this.lvGroups.SetGroups(play.GroupList, false);
            this.chartOrders.ResetCurves();
            if (this.dataSource != null)
            {
                DateTime end = this.dataSource.DataEndDate ?? play.DataCurrentDate;
                this.chartOrders.LoadBars(DrasaVo.Support.PriceDataStore.LoadBars(this.dataSource.IsImported, this.dataSource.Folder, this.dataSource.Symbol, TimeFrames.H1, 0, this.dataSource.DataStartDate, end), 0, int.MaxValue);
            }
            this.chartOrders.LoadOrders(play.OrderList);
            this.chartOrders.Refresh();
        }
    }
}
