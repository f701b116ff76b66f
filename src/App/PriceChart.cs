namespace App
{
    using System.Collections.Generic;
    using Charting;
    using DrasaVo.Core.Models;
    using ZedGraph;

    /// <summary>
    /// The rule charts' line view: each rule's balance after each group of its play, one line a
    /// rule, on the balance chart's pane.
    /// </summary>
    public class PriceChart : ChartControlBase
    {
        public PriceChart()
        {
            this.SetupBalanceChart();
        }

        /// <summary>
        /// Adds the rule's line, named by its number: the balance (with the money box, if asked)
        /// at the close of each group.
        /// </summary>
        public void ShowScriptPlay(int rank, List<SPGroup> groups, bool includeMoneyBox)
        {
            PointPairList points = new PointPairList();
            foreach (SPGroup group in groups)
                points.Add(new XDate(group.StopDate), includeMoneyBox ? group.LastBalance + group.LastMoneyBox : group.LastBalance);

            LineItem line = this.GraphPane.AddCurve(rank.ToString(), points, this.ColorScheme.LineGraph, SymbolType.None);
            line.IsY2Axis = true;
        }
    }

    /// <summary>
    /// What the rule charts share beyond their own set-up.
    /// </summary>
    public static class ChartSetup
    {
        /// <summary>
        /// A horizontal scroll bar over the whole time range (the designer lets its range follow
        /// the data), and zoom about the mouse.
        /// </summary>
        public static void InitializeControls(ZedGraphControl chart)
        {
            chart.IsShowHScrollBar = true;
            chart.IsZoomOnMouseCenter = true;
        }
    }
}
