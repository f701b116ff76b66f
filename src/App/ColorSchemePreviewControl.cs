using System.Collections.Generic;
using System.Windows.Forms;
using Charting;
using DrasaVo.Core;
using DrasaVo.Core.Models;
using DrasaVo.UI.Graph;

namespace App
{
    /// <summary>
    /// The colour scheme panel's preview: its sample bars and orders on an order chart, drawn in
    /// the scheme being edited.
    /// </summary>
    public class ColorSchemePreviewControl : UserControl
    {
        private readonly OrderChart chart = new OrderChart() { Dock = DockStyle.Fill };
        private BarCollection barCollection;
        private List<SPOrder> orders;

        public ColorSchemePreviewControl()
        {
            this.Controls.Add(this.chart);
        }

        public BarCollection BarCollection
        {
            get { return this.barCollection; }
            set
            {
                this.barCollection = value;
                this.LoadChart();
            }
        }

        public List<SPOrder> Orders
        {
            get { return this.orders; }
            set
            {
                this.orders = value;
                this.LoadChart();
            }
        }

        public void ChangeColor(ChartColorScheme scheme)
        {
            this.chart.ColorScheme = scheme;
        }

        /// <summary>
        /// The chart's curves again: the bars, then the orders over them.
        /// </summary>
        private void LoadChart()
        {
            this.chart.ResetCurves();
            if (this.barCollection != null)
                this.chart.LoadBars(this.barCollection, 0, this.barCollection.Count - 1);
            this.chart.LoadOrders(this.orders);
            this.chart.Refresh();
        }
    }
}
