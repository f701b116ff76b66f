/*
 * Declares the chart's data-source and renderer contracts and a helper that rebuilds a
 * time-ordered bar collection from bar arrays, keeping the arrays' time frame.
 */
using System.Collections.Generic;
using DrasaVo.Core;
using DrasaVo.Core.Models;

namespace Charting
{
    public enum ChartMode
    {
        Primary,
        Secondary,
    }

    public interface IDataSource
    {
        void LoadBars(BarCollection _bSource, int _intGroupIndex, int _intShowNum = 60);

        void Refresh();

        void LoadOrders(List<SPOrder> _lstPOrder);

        void Initialize();

        void LoadArrays(BarArrays _bars);

        void Clear();
    }

    internal static class DataSourceBars
    {
        /// <summary>
        /// The bars of the arrays in time order; the arrays count back from the newest bar.
        /// </summary>
        internal static BarCollection FromArrays(BarArrays bars)
        {
            BarCollection result = new BarCollection(bars.TimeFrame);
            // Walking from the highest index down to zero adds the oldest bar first: with Count 3,
            // the bars at indices 2, 1 and 0 are added in that order.
            for (int i = bars.Count - 1; i >= 0; i--)
                result.Add(new PriceBar(bars.Datetime[i], bars.Open[i], bars.High[i], bars.Low[i], bars.Close[i], bars.Volume[i]));
            return result;
        }
    }

    public interface IChartRenderer
    {
        System.Drawing.Bitmap RenderChart(string _strTitle);
    }
}
