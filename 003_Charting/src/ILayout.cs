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
        /// <summary>
        /// Omitting the last argument gives 60 only when calling through this interface;
        /// implementations may declare another default.
        /// </summary>
        void LoadBars(BarCollection _bSource, int _intGroupIndex, int _intShowNum = 60);

        void Refresh();

        void LoadOrders(List<SPOrder> _lstPOrder);

        void Initialize();

        void LoadArrays(BarArrays _bars);

        void Clear();
    }

    public interface IChartRenderer
    {
        System.Drawing.Bitmap RenderChart(string _strTitle);
    }
}
