using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using DrasaVo.Core.Models;
using DrasaVo.Core;
using System.Drawing;
using DrasaVo.Core.Languages;

namespace Charting
{
    /// <summary>
    /// Chart control that represents market history bars.
    /// </summary>
    public partial class PriceChart : Chart, IDataSource
    {
        #region Fields.
        Point? prevPosition = null;
        ToolTip tooltip = new ToolTip();

        #endregion

        #region Constructor.
        /// <summary>
        /// Constructor.
        /// </summary>
        public PriceChart()
        {
            ChartAreas.Add(new ChartArea());
        }
        #endregion

        #region Events.
        /// <summary>
        /// Mouse move event handler.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Mouse wheel event handler.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Only the chart area under the pointer is zoomed. HitTest returns a result whose
            // ChartArea is null outside any area, so the wheel is then ignored.
            ChartArea ca = (HitTest(e.X, e.Y)).ChartArea;
            if (ca != null)
            {
                // Each wheel notch changes the visible X range by one unit either way. Scrolling
                // one way widens the view and the other narrows it, for example from 10 to 11 or
                // 9; a view of one unit or less narrows no further. Before any zoom the size is
                // automatic (NaN), so the first notch starts from the range shown.
                double size = double.IsNaN(ca.AxisX.ScaleView.Size) ? ca.AxisX.ScaleView.ViewMaximum - ca.AxisX.ScaleView.ViewMinimum : ca.AxisX.ScaleView.Size;
                if (e.Delta > 0) ca.AxisX.ScaleView.Size = size + 1;
                else if (size > 1) ca.AxisX.ScaleView.Size = size - 1;
            }
            base.OnMouseWheel(e);
        }
        #endregion

        #region Methods.
        /// <summary>
        /// Sets up a chart area. The main area gets zoom and cursor selection. Any other area hides
        /// the main area's X labels and aligns itself vertically under ChartAreas[0], so
        /// ChartAreas[0] must already exist.
        /// </summary>
        void InitializeChartArea(ChartArea ca,bool isMainArea, BarCollection baseBars)
        {
            // Look.
            ca.BackColor = Color.White;
            ca.BorderColor = Color.MidnightBlue;
            ca.BorderWidth = 2;
            ca.BorderDashStyle = ChartDashStyle.Solid;

            // Axis x.
            ca.AxisX.IsStartedFromZero = false;
            ca.AxisX.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            ca.AxisX.MajorGrid.LineColor = Color.LightSlateGray;
            ca.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            ca.AxisX.InterlacedColor = Color.FromArgb(250, 250, 250);
            ca.AxisX.IsInterlaced = true;
            ca.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            ca.AxisX.IntervalType = DateTimeIntervalType.Hours;
            ca.AxisX.LabelStyle.Format = LangManager.Current.Format_MarketBarChartXLabelDateTime;
            ca.AxisX.LabelStyle.IsEndLabelVisible = false;

            // Axis y.
            ca.AxisY.Enabled = AxisEnabled.False;
            // Prices are drawn on the secondary (right) Y axis, which is why the series sets
            // YAxisType to Secondary.
            ca.AxisY2.Enabled = AxisEnabled.True;
            ca.AxisY2.IsStartedFromZero = false;

            ca.AxisY2.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            ca.AxisY2.MajorGrid.LineColor = Color.LightSlateGray;
            ca.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;

            // Inner plot position.
            ca.InnerPlotPosition.Auto = true;

            // Main properties of charts.
            if (isMainArea)
            {
                ca.AxisX.ScrollBar.Enabled = false;
                ca.AxisX.ScrollBar.Size = 15;
                ca.AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.ResetZoom;
                ca.AxisX.ScrollBar.IsPositionedInside = false;
                ca.AxisX.ScaleView.Zoomable = true;
                ca.CursorX.IsUserEnabled = true;
                ca.CursorX.IsUserSelectionEnabled = true;
                ca.CursorX.SelectionColor = Color.PaleGoldenrod;
            }
            else
            {
                // This branch changes the first area as well as the new one, and the new area's
                // alignment is tied to the first area's name.
                ChartArea maChartArea = (ChartAreas[0]);
                maChartArea.AxisX.LabelStyle.Enabled = false;

                ca.AlignmentOrientation = AreaAlignmentOrientations.Vertical;
                ca.AlignmentStyle = AreaAlignmentStyles.All;
                ca.AlignWithChartArea = maChartArea.Name;
            }
        }
        #endregion
        /// <summary>
        /// Adds a new candlestick series each time it is called and never clears older ones. The
        /// series name "SeriesHistory" is fixed.
        /// </summary>
        public void LoadBars(BarCollection baseBars, int indexMin, int indexMax)
        {
            // Initialize chart area.
            ChartArea ca = (ChartAreas[0]);
            InitializeChartArea(ca, true, baseBars);

            // Initialize series.
            Series series = new Series();
            series.Name = "SeriesHistory";
            series.ChartArea = (ChartAreas[0]).Name;
            series.ChartType = SeriesChartType.Candlestick;
            series.XValueType = ChartValueType.DateTime;
            series.YValuesPerPoint = 4;
            series.IsVisibleInLegend = false;
            series.YValueType = ChartValueType.Double;
            series["OpenCloseStyle"] = "Triangle";
            series["PriceDownColor"] = "Red";
            series.BorderWidth = 1;
            series.Color = Color.Black;
            series.BorderColor = Color.Black;
            series.YAxisType = AxisType.Secondary;

            // AddXY data.
            if (baseBars != null)
            {
                // Loads bars from indexMin to indexMax inclusive, stopping early at the end of the
                // collection. For example, min 5 and max 9 on 8 bars loads indexes 5 to 7.
                for (int i = indexMin; i < baseBars.Count && i <= indexMax; i++)
                {
                    DateTime dt = baseBars[i].Datetime;

                    // Candlestick Y values must be in the order high, low, open, close. The X
                    // value is the date as an OLE Automation double, which fits the DateTime
                    // XValueType.
                    series.Points.Add(new DataPoint(dt.ToOADate(),
                        new double[] { baseBars[i].High, baseBars[i].Low, baseBars[i].Open, baseBars[i].Close}));
                }
            }

            // Add series to chart.
            Series.Add(series);
        }

        public void LoadOrders(List<SPOrder> items)
        {
        }

        public void LoadArrays(BarArrays bars)
        {
            BarCollection barCollection = DataSourceBars.FromArrays(bars);
            LoadBars(barCollection, 0, barCollection.Count - 1);
        }

        /// <summary>
        /// No order series are drawn, so there are none to take off.
        /// </summary>
        public void Initialize()
        {
        }

        public void Clear()
        {
            Series.Clear();
        }

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
