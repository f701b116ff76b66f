/*
 * Draws balance bars as a Japanese candlestick chart: SetTimeFrame puts the time frame into the
 * pane title, and SetBalanceBars turns bars into stock points and adds them as one candle curve on
 * the Y2 axis.
 */
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using System.Collections.Generic;
using ZedGraph;

namespace Charting
{
    public class BalanceChart : ChartControlBase
    {
        private TimeFrames timeFrame;

        public BalanceChart() //引导体BalanceChart的构造函数（首次启动）
        {
            this.SetupBalanceChart();
        }

        public void SetTimeFrame(TimeFrames tf)
        {
            timeFrame = tf;
            GraphPane.Title.Text = string.Format(LangManager.Current.Graph_Title_BalanceTimed, LangHelper.TimeFrameForCharting(timeFrame));
        }

        public void SetBalanceBars(IEnumerable<BalanceBar> balanceBars)
        {
            StockPointList spl = new StockPointList();

            foreach (BalanceBar bar in balanceBars)
            {
                // ZedGraph wants the date as an XLDate double, and the values in high, low, open,
                // close, volume order.
                spl.Add(XDate.DateTimeToXLDate(bar.Datetime), bar.High, bar.Low, bar.Open, bar.Close, bar.Volume);
            }

            // This method clears no earlier curves, so each call adds another one.
            var jCurve = this.GraphPane.AddJapaneseCandleStick(null, spl);

            jCurve.IsY2Axis = true;
            StyleCandles(jCurve);
        }
    }
}
