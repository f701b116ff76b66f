/*
 * Abstract ZedGraph control that sets itself up as either a primary chart or a balance chart, each
 * with its own color scheme, and can later apply a new scheme to every pane, curve and text
 * object. A derived control must first call Initialize or SetupBalanceChart, because those assign
 * chartColors, which StylePane, StyleCandles and the hover code all read. StyleCandles also
 * registers the curve that the hover readout inspects. The shared context menu toggles a
 * mouse-move handler and offers a per-pane zoom reset. While the handler is attached, it finds the
 * point nearest the cursor, shows its values in a label at the top of the chart and draws a
 * vertical arrow to it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.UI.Graph;
using ZedGraph;

namespace Charting
{
    public abstract class ChartControlBase : ZedGraphControl
    {
        /// <summary>
        /// Records which of the two setups ran; GetChartKind returns it.
        /// </summary>
        protected ChartMode chartKind;

        /// <summary>
        /// Active color scheme; null until a setup method or the ColorScheme setter assigns it.
        /// </summary>
        protected ChartColorScheme chartColors;

        /// <summary>
        /// Series that the hover readout inspects; StyleCandles sets it, and the readout does
        /// nothing while it is null or has no points.
        /// </summary>
        protected CurveItem candleSeries;
        /// <summary>
        /// Label and arrow are created together on the first tracked mouse move, so a non-null
        /// valueLabel means pointerArrow is set too.
        /// </summary>
        protected TextObj valueLabel;
        protected ArrowObj pointerArrow;

        /// <summary>
        /// Primary setup styles only the master pane (canvas, title, margins) and leaves each
        /// GraphPane to later StylePane calls. X axes are synchronized across panes, and vertical
        /// pan and zoom are turned off.
        /// </summary>
        protected void Initialize()
        {
            chartKind = ChartMode.Primary;
            chartColors = ColorSchemeSettings.GetPrimaryScheme();
            this.IsAutoScrollRange = true;
            this.IsSynchronizeXAxes = true;
            this.IsEnableVPan = false;
            this.IsEnableVZoom = false;

            MasterPane master = this.MasterPane;
            master.Fill = new Fill(chartColors.Canvas);
            master.Title.IsVisible = true;
            master.Title.Text = LangManager.Current.Graph_Title_ForexInitial;
            master.Title.FontSpec.FontColor = chartColors.Foreground;
            // A zero TitleGap and a zero InnerPaneGap stack the panes directly under the master
            // title with no space between them.
            master.TitleGap = 0;
            master.IsFontsScaled = false;
            master.Margin.All = 5;
            master.Margin.Top = 10;
            master.Margin.Left = 30;
            master.InnerPaneGap = 0;

            // Both setups end by building the menu and clearing curves; ResetCurves is virtual, so
            // a derived override runs here during setup.
            this.InitContextMenu();
            this.ResetCurves();
        }

        /// <summary>
        /// Secondary setup for a single balance pane; it loads the secondary scheme before
        /// StylePane, which reads chartColors.
        /// </summary>
        protected void SetupBalanceChart()
        {
            chartKind = ChartMode.Secondary;
            chartColors = ColorSchemeSettings.GetSecondaryScheme();
            this.IsAutoScrollRange = true;
            this.IsEnableVPan = false;
            this.IsEnableVZoom = false;

            MasterPane master = this.MasterPane;
            master.Fill = new Fill(chartColors.Canvas);
            master.Margin.All = 0;

            GraphPane pane = this.GraphPane;
            // StylePane hides the pane title, turns off font scaling and sets a date-time label
            // format. The lines after it must therefore come later: they show the title again,
            // scale fonts and switch to a short date format.
            StylePane(pane, true);
            pane.Title.IsVisible = true;
            pane.Title.Text = LangManager.Current.Graph_Title_BalanceInitial;
            pane.Title.FontSpec.FontColor = chartColors.Foreground;
            pane.TitleGap = 0;
            pane.IsFontsScaled = true;
            pane.Margin.Top = 10;
            pane.Margin.Right = 5;
            pane.Margin.Bottom = 5;
            pane.Margin.Left = 10;

            pane.XAxis.Scale.Format = LangManager.Current.Graph_DateFormat_ShortDate;
            pane.XAxis.Scale.IsSkipFirstLabel = true;
            pane.XAxis.MinSpace = 30;

            this.InitContextMenu();
            this.ResetCurves();
        }

        public ChartMode GetChartKind()
        {
            return chartKind;
        }

        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing this property into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartColorScheme ColorScheme
        {
            get { return chartColors; }
            set
            {
                // The first assignment, when no scheme exists yet, only stores the value;
                // recoloring runs only when a scheme was already present.
                bool has = (chartColors != null);

                chartColors = value;

                if (has)
                {
                    MasterPane master = this.MasterPane;
                    master.Fill = new Fill(chartColors.Canvas);

                    if (master.Title.IsVisible)
                    {
                        master.Title.FontSpec.FontColor = chartColors.Foreground;
                    }

                    // Recolors each pane with the same properties StylePane sets, plus legend and
                    // text objects, so the two places must be changed together when a new colored
                    // element is added.
                    foreach (GraphPane pane in master.PaneList)
                    {
                        if (pane.Title.IsVisible)
                        {
                            pane.Title.FontSpec.FontColor = chartColors.Foreground;
                        }

                        if (pane.Legend.IsVisible)
                        {
                            pane.Legend.Fill = new Fill(chartColors.Background);
                            pane.Legend.FontSpec.FontColor = chartColors.Foreground;
                            pane.Legend.Border.Color = chartColors.Foreground;
                        }

                        pane.Chart.Fill = new Fill(chartColors.Background);
                        pane.Chart.Border.Color = chartColors.Foreground;

                        pane.XAxis.Color = chartColors.Grid;
                        pane.YAxis.Color = chartColors.Grid;
                        pane.Y2Axis.Color = chartColors.Grid;

                        pane.XAxis.MajorGrid.Color = chartColors.Grid;
                        pane.YAxis.MajorGrid.Color = chartColors.Grid;
                        pane.Y2Axis.MajorGrid.Color = chartColors.Grid;
                        pane.XAxis.MinorGrid.Color = chartColors.Grid;
                        pane.YAxis.MinorGrid.Color = chartColors.Grid;
                        pane.Y2Axis.MinorGrid.Color = chartColors.Grid;

                        pane.XAxis.Scale.FontSpec.FontColor = chartColors.Foreground;
                        pane.YAxis.Scale.FontSpec.FontColor = chartColors.Foreground;
                        pane.Y2Axis.Scale.FontSpec.FontColor = chartColors.Foreground;

                        foreach (CurveItem item in pane.CurveList)
                        {
                            // Candles get the same six colors as in StyleCandles. Curves whose Tag
                            // is an SPOrder are cast to LineItem and colored by the order's
                            // HasPlusProfit flag.
                            if (item is JapaneseCandleStickItem)
                            {
                                JapaneseCandleStickItem candle = item as JapaneseCandleStickItem;
                                candle.Stick.Color = chartColors.BarUp;
                                candle.Stick.RisingBorder.Color = chartColors.BarUp;
                                candle.Stick.RisingFill.Color = chartColors.BullCandle;
                                candle.Stick.FallingColor = chartColors.BarDown;
                                candle.Stick.FallingBorder.Color = chartColors.BarDown;
                                candle.Stick.FallingFill.Color = chartColors.BearCandle;
                            }
                            else if (item.Tag is SPOrder)
                            {
                                Color c = (item.Tag as SPOrder).HasPlusProfit ? chartColors.ProfitOrder :
                                    chartColors.LossOrder;
                                LineItem line = item as LineItem;
                                line.Color = c;
                            }
                        }

                        if (pane.GraphObjList.Count > 0)
                        {
                            foreach (GraphObj obj in pane.GraphObjList)
                            {
                                // The hover label is skipped so it keeps its yellow fill; every
                                // other text object takes the scheme's background and foreground.
                                if (obj is TextObj && obj != valueLabel)
                                {
                                    TextObj tb = obj as TextObj;
                                    tb.FontSpec.Fill = new Fill(chartColors.Background);
                                    tb.FontSpec.FontColor = chartColors.Foreground;
                                }
                            }
                        }

                        // The arrow exists only after the first hover, so it is recolored only
                        // when present.
                        if (pointerArrow != null)
                        {
                            pointerArrow.Line.Color = chartColors.Grid;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes axis ranges from the current data before asking for a repaint, so new points
        /// fall inside the scale.
        /// </summary>
        public override void Refresh()
        {
            this.AxisChange();
            this.Invalidate();
        }

        /// <summary>
        /// Clears curves of this.GraphPane only; graph objects such as the hover label and arrow
        /// stay in its object list.
        /// </summary>
        public virtual void ResetCurves()
        {
            this.GraphPane.CurveList.Clear();
            this.AxisChange();
            this.Invalidate();
        }

        /// <summary>
        /// Applies the scheme to one pane and sets up a date X axis, with values on the right-hand
        /// Y2 axis and the left Y axis hidden; chartColors must already be set.
        /// </summary>
        protected void StylePane(GraphPane pane, bool showXAxisScale)
        {
            pane.Chart.Fill = new Fill(chartColors.Background);
            pane.Chart.Border.Color = chartColors.Foreground;
            pane.Title.IsVisible = false;
            pane.Legend.IsVisible = false;
            pane.Fill.IsVisible = false;
            pane.Border.IsVisible = false;

            pane.IsFontsScaled = false;
            pane.IsBoundedRanges = true;

            pane.XAxis.Color = chartColors.Grid;
            pane.YAxis.Color = chartColors.Grid;
            pane.Y2Axis.Color = chartColors.Grid;

            pane.XAxis.MajorGrid.Color = chartColors.Grid;
            pane.YAxis.MajorGrid.Color = chartColors.Grid;
            pane.Y2Axis.MajorGrid.Color = chartColors.Grid;
            pane.XAxis.MinorGrid.Color = chartColors.Grid;
            pane.YAxis.MinorGrid.Color = chartColors.Grid;
            pane.Y2Axis.MinorGrid.Color = chartColors.Grid;

            pane.XAxis.Scale.FontSpec.FontColor = chartColors.Foreground;
            pane.YAxis.Scale.FontSpec.FontColor = chartColors.Foreground;
            pane.Y2Axis.Scale.FontSpec.FontColor = chartColors.Foreground;

            pane.XAxis.Title.IsVisible = false;
            pane.XAxis.MajorTic.IsOutside = false;
            pane.XAxis.MinorTic.IsOutside = false;
            pane.XAxis.MajorGrid.IsVisible = true;
            pane.XAxis.MinorGrid.IsVisible = true;
            // With a date axis, X values are XDate numbers, which the hover readout turns back
            // into DateTime with XDate.XLDateToDateTime.
            pane.XAxis.Type = AxisType.Date;

            pane.YAxis.IsVisible = false;
            pane.Y2Axis.IsVisible = true;
            pane.Y2Axis.Title.IsVisible = false;
            pane.Y2Axis.MajorGrid.IsVisible = true;
            // First and last Y2 labels are hidden here, and MinSpace reserves at least 65 pixels
            // for the Y2 axis.
            pane.Y2Axis.Scale.IsSkipFirstLabel = true;
            pane.Y2Axis.Scale.IsSkipLastLabel = true;
            pane.Y2Axis.Scale.MinAuto = true;
            pane.Y2Axis.Scale.MaxAuto = true;
            pane.Y2Axis.MinSpace = 65;

            // True shows the date labels and shows the first Y2 label again, overriding the hidden
            // setting above while the last stays hidden. False hides the X labels, and MinSpace 0
            // gives the axis no reserved room.
            if (showXAxisScale)
            {
                pane.XAxis.Scale.IsVisible = true;
                pane.XAxis.Scale.Format = LangManager.Current.Graph_DateFormat_DateTime;
                pane.XAxis.Scale.IsSkipFirstLabel = true;
                pane.XAxis.MinSpace = 40;
                pane.YAxis.Scale.IsSkipFirstLabel = false;
                pane.Y2Axis.Scale.IsSkipFirstLabel = false;
            }
            else
            {
                pane.XAxis.Scale.IsVisible = false;
                pane.XAxis.MinSpace = 0;
            }
        }

        /// <summary>
        /// Registers the curve as candleSeries for the hover readout and colors rising and falling
        /// sticks; it must follow a setup call that set chartColors.
        /// </summary>
        protected void StyleCandles(JapaneseCandleStickItem curve)
        {
            this.candleSeries = curve;
            curve.Stick.IsAutoSize = true;
            curve.Stick.Color = chartColors.BarUp;
            curve.Stick.RisingBorder.Color = chartColors.BarUp;
            curve.Stick.RisingFill.Color = chartColors.BullCandle;
            curve.Stick.FallingColor = chartColors.BarDown;
            curve.Stick.FallingBorder.Color = chartColors.BarDown;
            curve.Stick.FallingFill.Color = chartColors.BearCandle;
        }

        /// <summary>
        /// Mouse-move handler, attached only while the show-values menu item is checked. It
        /// converts the pixel position to scale values and picks the point whose half-interval
        /// contains the cursor's X.
        /// </summary>
        private bool OnMouseMoveHandle(ZedGraphControl sender, MouseEventArgs e)
        {
            if (candleSeries != null && candleSeries.NPts > 0)
            {
                GraphPane pane = this.GraphPane;
                PointF mousePosition = new PointF(e.X, e.Y);
                double mousePositionX, mousePositionY;
                pane.ReverseTransform(mousePosition, out mousePositionX, out mousePositionY);

                int index = 0;
                double beginX = 0;

                // The loop stops at the first midpoint between neighbouring points that lies past
                // the cursor and steps back one. Example: X values 10, 20, 30 with the cursor at
                // 24 give midpoints 5, 15 and 25. Since 25 exceeds 24 at index 2, index becomes 1
                // and the point at 20 is shown.
                for (; index < candleSeries.NPts; index++)
                {
                    double endX = candleSeries.Points[index].X;
                    double curve = (beginX + endX) / 2;
                    if (curve > mousePositionX)
                    {
                        index--;
                        break;
                    }
                    beginX = endX;
                }

                // A cursor past the last midpoint leaves index equal to NPts. With the cursor at
                // 26 above, index is 3 and clamps to 2, the point at 30. A cursor before the first
                // midpoint would give -1, raised to 0.
                index = index < 0 ? 0 : index > candleSeries.NPts - 1 ? candleSeries.NPts - 1 : index;

                if (index > -1)
                {
                    // Lazy creation on the first move: the label sits at the top centre of the
                    // chart area in chart-fraction coordinates, and the arrow is drawn behind the
                    // chart border.
                    if (valueLabel == null)
                    {
                        valueLabel = new TextObj(null, 0.5, 0.0, CoordType.ChartFraction,
                            AlignH.Center, AlignV.Top);
                        valueLabel.FontSpec.Border.IsVisible = false;
                        valueLabel.FontSpec.Fill = new Fill(Color.Yellow);
                        valueLabel.FontSpec.IsAntiAlias = true;
                        valueLabel.ZOrder = ZOrder.A_InFront;
                        pane.GraphObjList.Add(valueLabel);

                        pointerArrow = new ArrowObj();
                        pointerArrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        pointerArrow.Line.Color = chartColors.Grid;
                        pointerArrow.Location.AlignH = AlignH.Center;
                        pointerArrow.Location.AlignV = AlignV.Bottom;
                        pointerArrow.Line.Width = 1;
                        pointerArrow.ZOrder = ZOrder.C_BehindChartBorder;
                        pane.GraphObjList.Add(pointerArrow);
                    }

                    string text;
                    // Line series show time and Y value; otherwise each point is cast to StockPt
                    // to show open, high, low and close through the localized format.
                    if (candleSeries.IsLine)
                    {
                        PointPair point = candleSeries.Points[index];
                        text = string.Format(LangManager.Current.Graph_PointFormat_Tick,
                            XDate.XLDateToDateTime(point.X), point.Y);
                        valueLabel.Text = text;
                    }
                    else
                    {
                        StockPt point = candleSeries.Points[index] as StockPt;
                        text = string.Format(LangManager.Current.Graph_PointFormat_Bar,
                            XDate.XLDateToDateTime(point.X), point.Open, point.High,
                            point.Low, point.Close);
                        valueLabel.Text = text;
                    }

                    // The arrow starts at the Y scale maximum above the point and has zero width,
                    // so it stays vertical. Its negative height of max minus Y brings it down to
                    // the point's value.
                    PointPair xy = candleSeries.Points[index];
                    double max = candleSeries.GetYAxis(pane).Scale.Max;
                    pointerArrow.Location.X1 = xy.X;
                    pointerArrow.Location.Y1 = max;
                    pointerArrow.Location.Width = 0;
                    pointerArrow.Location.Height = -(max - xy.Y);

                    valueLabel.IsVisible = true;
                    pointerArrow.IsVisible = true;

                    this.Invalidate();
                }
                else if (valueLabel != null)
                {
                    valueLabel.IsVisible = false;
                    pointerArrow.IsVisible = false;
                    this.Invalidate();
                }
            }

            // Returning false lets ZedGraph continue its own mouse-move handling.
            return false;
        }

        /// <summary>
        /// Builds no menu at design time.
        /// </summary>
        private void InitContextMenu()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            ContextMenuStrip strip = new ContextMenuStrip();

            ToolStripMenuItem menuViewData = new ToolStripMenuItem(LangManager.Current.Graph_Menu_ShowValues);
            menuViewData.CheckOnClick = true;
            // Subscription follows the check state, so each check adds the handler once and each
            // uncheck removes it. Unchecking also hides the label and arrow that the handler left
            // visible.
            menuViewData.Click += delegate(object sender, EventArgs e)
            {
                if (menuViewData.Checked)
                {
                    this.MouseMoveEvent += this.OnMouseMoveHandle;
                }
                else
                {
                    this.MouseMoveEvent -= this.OnMouseMoveHandle;
                    if (valueLabel != null)
                    {
                        valueLabel.IsVisible = false;
                        pointerArrow.IsVisible = false;
                        this.Invalidate();
                    }
                }
            };

            strip.Items.Add(menuViewData);

            ToolStripMenuItem menuDefaultScale = new ToolStripMenuItem(LangManager.Current.Graph_Menu_DefaultScale);
            menuDefaultScale.Click += delegate(object sender, EventArgs e)
            {
                // Control.MousePosition is in screen coordinates, so it is converted to client
                // coordinates to find the pane under the cursor, and only that pane is zoomed back
                // out.
                Point po = this.PointToClient(Control.MousePosition);
                this.ZoomOutAll(this.MasterPane.FindPane(po));
            };

            strip.Items.Add(menuDefaultScale);

            this.ContextMenuStrip = strip;
        }
    }
}
