/*
 * Shows price bars as candlesticks and market orders as dotted lines in a single ZedGraph pane,
 * with all series plotted on the Y2 axis. ResetCurves rebuilds the master pane with exactly one
 * GraphPane, and LoadBars, LoadOrders and Initialize all index PaneList[0], so ResetCurves or
 * Clear must run before any of them. LoadOrders records every order curve it adds, so Initialize
 * can remove just those while the candles stay. LoadArrays converts raw arrays into a bar
 * collection and loads every bar.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.Extensions;
using ZedGraph;

namespace Charting
{
	/// <summary>
	/// Represents a class that provides a graph.
	/// </summary>
	public class OrderChart : ChartControlBase, IDataSource
	{
		private string _PairSymbol;
		private DrasaVo.Core.Enums.TimeFrames _TheTimeFrame;
		/// <summary>
		/// Order curves added by LoadOrders; the candlestick item is never put here, so Initialize
		/// leaves it in the pane.
		/// </summary>
		private List<CurveItem> _OrderTargetAndStopCurveList = new List<CurveItem>();

		public OrderChart()
		{
			base.Initialize();
		}

		/// <summary>
		/// AxisChange recomputes the axis ranges from the current curves, and Invalidate queues a
		/// repaint, so new data gets a fitted scale.
		/// </summary>
		public override void Refresh()
		{
			this.MasterPane.AxisChange();
			this.AxisChange();
			this.Invalidate();
		}

		public override void ResetCurves()
		{
			MasterPane _MasterPane = this.MasterPane;
			_MasterPane.PaneList.Clear();
			// Set the master pane title
			_MasterPane.Title.Text = DrasaVo.Core.Languages.LangManager.Current.Graph_Title_ForexInitial;

			_MasterPane.Add(new GraphPane());

			GraphPane _GraphPane;
			_GraphPane = _MasterPane.PaneList[0];

			ConfigurePane(_GraphPane, true, false);

			using (Graphics g = this.CreateGraphics()) {
				// SetLayout needs a Graphics to measure the panes; the using block disposes it
				// straight after.
				_MasterPane.SetLayout(g, PaneLayout.ExplicitCol12);
			}
			Refresh();
		}

		/// <summary>
		/// With Y2_ShowDecimalDigits, the first and last Y2 labels are drawn and the top margin
		/// grows to 10 so the top label has room.
		/// </summary>
		protected void ConfigurePane(GraphPane TheGraphPanel, bool Y2_ShowDecimalDigits, bool IsMiniGraph)
		{
			base.StylePane(TheGraphPanel, IsMiniGraph);
			TheGraphPanel.Margin.All = 1.0F;
			if (Y2_ShowDecimalDigits) {
				TheGraphPanel.Y2Axis.Scale.IsSkipFirstLabel = false;
				TheGraphPanel.Y2Axis.Scale.IsSkipLastLabel = false;
				TheGraphPanel.Margin.Top = 10.0F;
			}
		}

		private CurveItem CreateJapaneseCandleStick(GraphPane TheGraphPanel, StockPointList TheStockPointList)
		{
			JapaneseCandleStickItem _Data = TheGraphPanel.AddJapaneseCandleStick(null, TheStockPointList);
			_Data.IsY2Axis = true;
			base.StyleCandles(_Data);
			return _Data;
		}

		public void LoadBars(DrasaVo.Core.BarCollection TheBarCollection, int FirstDateIndex, int LastDateIndex)
		{
			GraphPane _GraphPane = this.MasterPane.PaneList[0];
			StockPointList _StockPointList = new StockPointList();
			if (TheBarCollection != null) {
				// Walks from FirstDateIndex to the end but keeps only indices up to LastDateIndex,
				// so Count 100, First 10, Last 20 yields bars 10 to 20 (11 points), and a
				// LastDateIndex past the end is cut off at Count.
				for (int iIdx = FirstDateIndex; iIdx < TheBarCollection.Count; iIdx++) {
					if (iIdx <= LastDateIndex) {
						DrasaVo.Core.Models.PriceBar _PriceBar = TheBarCollection[iIdx];
						_StockPointList.Add(XDate.DateTimeToXLDate(_PriceBar.Datetime), _PriceBar.High, _PriceBar.Low, _PriceBar.Open, _PriceBar.Close, _PriceBar.Volume);
					}
				}
			}
			// Runs even for a null or empty collection, adding an empty candle item; earlier
			// candle items stay until ResetCurves.
			CreateJapaneseCandleStick(_GraphPane, _StockPointList);
		}

		public void LoadOrders(List<DrasaVo.Core.Models.SPOrder> OrdersSpotList)
		{
			if (OrdersSpotList != null) {
				GraphPane _GraphPane = this.MasterPane.PaneList[0];
				foreach (DrasaVo.Core.Models.SPOrder _Order in OrdersSpotList) {
					// Only market orders are drawn: an open one is a single circle, and a closed
					// one is a two-point dotted line from open to close.
					if (_Order.IsMarket) {
						PointPairList _PointPairList = new PointPairList();
						double x1 = new XDate(_Order.OpenedDatetime);
						_PointPairList.Add(x1, _Order.OpenedPrice);

						if (_Order.IsClosed) {
							double x2 = new XDate(_Order.ClosedDatetime);
							_PointPairList.Add(x2, _Order.ClosedPrice);
						}

						Color _curveLineColor = (_Order.HasPlusProfit) ? ColorScheme.ProfitOrder : ColorScheme.LossOrder;
						LineItem curve = _GraphPane.AddCurve(null, _PointPairList, _curveLineColor, SymbolType.Circle);
						curve.Tag = _Order;
						curve.IsY2Axis = true;
						curve.Line.Width = 1.0F;
						curve.Line.Style = System.Drawing.Drawing2D.DashStyle.Dot;
						curve.Symbol.Size = 9;

						_OrderTargetAndStopCurveList.Add(curve);

						// A shift of -Count puts the curve at index 0, which ZedGraph draws over
						// later entries such as the candles.
						_GraphPane.CurveList.Move(_GraphPane.CurveList.IndexOf(curve), -_GraphPane.CurveList.Count);
					}
				}
			}
		}

		/// <summary>
		/// Removes only the tracked order curves, then empties the list so the next LoadOrders
		/// starts fresh.
		/// </summary>
		public void Initialize()
		{
			GraphPane _GraphPane = this.MasterPane.PaneList[0];
			foreach (CurveItem _CurveItem in _OrderTargetAndStopCurveList) {
				_GraphPane.CurveList.Remove(_CurveItem);
			}

			_OrderTargetAndStopCurveList.Clear();
		}

		public void LoadArrays(DrasaVo.Core.BarArrays TheBarArrays)
		{
			DrasaVo.Core.BarCollection _BarCollection = DataSourceBars.FromArrays(TheBarArrays);
			// An empty conversion gives LastDateIndex -1, so no bars are added.
			LoadBars(_BarCollection, 0, _BarCollection.Count - 1);
		}

		public void Clear()
		{
			ResetCurves();
		}
	}
}
