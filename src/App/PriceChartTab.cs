using System;
using System.Windows.Forms;
using Charting;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;

namespace App
{
    /// <summary>
    /// The main window's chart tab: the hourly bars of the data source chosen on the data-sources
    /// tab, over the source's range. The chart is built when the tab is first shown; with no
    /// source it stays empty.
    /// </summary>
    public class PriceChartTab : ChartTabPage
    {
        private Charting.PriceChart chart;
        private DataSource dataSource;

        /// <summary>
        /// Shows the given source's bars; null empties the chart.
        /// </summary>
        public void ShowDataSource(DataSource dataSource)
        {
            this.dataSource = dataSource;
            this.RequestUpdate();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this.chart = new Charting.PriceChart() { Dock = DockStyle.Fill };
            this.Controls.Add(this.chart);
            this.RequestUpdate();
        }

        protected override void OnDataUpdated(EventArgs e)
        {
            base.OnDataUpdated(e);
            // Before the tab is first shown there is no chart yet; it loads the source then.
            if (this.chart == null)
                return;

            this.chart.Clear();
            if (this.dataSource != null)
                this.chart.LoadBars(DrasaVo.Support.PriceDataStore.LoadBars(this.dataSource.IsImported, this.dataSource.Folder, this.dataSource.Symbol, TimeFrames.H1, 0, this.dataSource.DataStartDate, this.dataSource.DataEndDate ?? DateTime.MaxValue), 0, int.MaxValue);
            this.chart.Refresh();
        }
    }
}
