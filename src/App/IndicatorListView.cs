/*
 * Shows price bars as rows of index, time, open, high, low, close and volume, and can add pairs of
 * indicator columns beside them so two indicators' buffer values can be compared row by row.
 * AddIndicatorPairs appends a D column and an M column for each buffer index and records each
 * buffer's column in ChartIndicator. It also keeps the buffers in _ColoredBuffers in that same D,
 * M order. ShowPriceBars then builds rows with a blank cell for every column.
 * RefreshIndicatorValues writes the buffer values into those cells and paints an M cell red when
 * it differs from its D partner, so it needs the two calls before it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrasaVo.Core;
using DrasaVo.BLL.IndicatorBase;
using App.Security;
using Dialogs;

namespace App
{
    public class IndicatorListView : ListViewBase
    {
        /// <summary>
        /// Buffers in column order, alternating D then M for each buffer index;
        /// RefreshIndicatorValues treats each even entry as the reference for the odd entry after
        /// it.
        /// </summary>
        List<PlotSeries> _ColoredBuffers;
        Color RowColor = System.Drawing.Color.Beige;

        /// <summary>
        /// The seven fixed columns, in the order ShowPriceBars and ShowBarArrays fill them.
        /// </summary>
        protected override void SetColumes()
        {
            Columns.Add("Time", 40);
            Columns.Add("Time Code", 114);
            Columns.Add("Open", 51, HorizontalAlignment.Right);
            Columns.Add("High", 51, HorizontalAlignment.Right);
            Columns.Add("Low", 51, HorizontalAlignment.Right);
            Columns.Add("Close", 51, HorizontalAlignment.Right);
            Columns.Add("Volume", 42, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Ekstra sütünlar ekler
        /// </summary>
        public void AddIndicatorPairs(List<Indicator> _Indicator1, List<Indicator> _Indicator2)
        {
            // The two lists are paired by position, so lists of unequal length are rejected before
            // any column is touched.
            if (_Indicator1.Count != _Indicator2.Count)
            {
                throw new NotSupportedException();
            }

            // Seven matches the fixed columns from SetColumes; indicator columns are added after
            // them.
            SetColumnCount(7);
            _ColoredBuffers = new List<PlotSeries>();
            for (int i = 0; i < _Indicator1.Count; i++)
            {
                Indicator dIndicator = _Indicator1[i];
                Indicator mIndicator = _Indicator2[i];

                List<PlotSeries> dBuffers = dIndicator.GetIndicatorBuffers();
                List<PlotSeries> mBuffers = mIndicator.GetIndicatorBuffers();

                // M buffers are read with the same index j as D buffers, so the second indicator
                // needs at least as many buffers as the first.
                for (int j = 0; j < dBuffers.Count; j++)
                {
                    // Columns.Count before the Add is the index the new column receives; with
                    // seven fixed columns the first D buffer gets 7 and its M partner 8.
                    dBuffers[j].ChartIndicator = Columns.Count;
                    Columns.Add(dIndicator.ShortName + " - " + j.ToString() + " - D", 70, HorizontalAlignment.Left);
                    _ColoredBuffers.Add(dBuffers[j]);

                    mBuffers[j].ChartIndicator = Columns.Count;
                    Columns.Add(mIndicator.ShortName + " - " + j.ToString() + " - M", 70, HorizontalAlignment.Left);
                    _ColoredBuffers.Add(mBuffers[j]);
                }
            }
        }

        /// <summary>
        /// Rebuilds one row per bar for bars 0 to Count-1 and keeps each bar in its row's Tag.
        /// </summary>
        public void ShowPriceBars(BarCollection _Bars, int Count)
        {
            BeginUpdate();
            // The rows of an earlier call go, so RefreshIndicatorValues writes to these.
            Items.Clear();
            for (int i = 0; i < Count; i++)
            {
                ListViewItem item = new ListViewItem(i.ToString());

                item.SubItems.Add(_Bars[i].Datetime.ToString());
                item.SubItems.Add(_Bars[i].Open.ToString());
                item.SubItems.Add(_Bars[i].High.ToString());
                item.SubItems.Add(_Bars[i].Low.ToString());
                item.SubItems.Add(_Bars[i].Close.ToString());
                item.SubItems.Add(_Bars[i].Volume.ToString());

                item.Tag = _Bars[i];
                // Without this the item's own style would cover every cell, and the per-cell
                // colours set here and in RefreshIndicatorValues would not show.
                item.UseItemStyleForSubItems = false;

                // Shades padded cells two at a time, alternating; with four indicator columns,
                // cells 7 and 8 get RowColor and cells 9 and 10 stay plain, so each D/M pair
                // shares one shade.
                bool flag = true;
                int index = 0;
                // Pads the row to a cell per column so SetSubItemText can address every indicator
                // column later.
                while (item.SubItems.Count < Columns.Count)
                {
                    var subitem = item.SubItems.Add(string.Empty);
                    if (flag)
                        subitem.BackColor = RowColor;

                    index++;

                    if (index == 2)
                    {
                        flag = !flag;
                        index = 0;
                    }
                }
                Items.Add(item);
            }

            EndUpdate();
        }

        public void RefreshIndicatorValues()
        {
            BeginUpdate();

            PlotSeries dSeries = null;

            // bold is true for entries 0, 2, 4..., the D buffers, which become dSeries; it is
            // false for the M buffer that follows each one.
            bool bold = false;
            foreach (PlotSeries col in _ColoredBuffers)
            {
                bold = !bold;
                if (bold)
                {
                    dSeries = col;
                }
                
                for (int i = 0; i < Items.Count; i++)
                {
                    // Rows past the end of this buffer's values are left unchanged.
                    if (i >= col.Values.Count)
                        break;

                    SetSubItemText(i, col.ChartIndicator, col.Values[i].ToString(), false);

                    // M cells only: a difference over 0.00001 from the D value in the same row
                    // turns the cell red, e.g. 1.23456 against 1.23458 differs by 0.00002.
                    if (!bold && Math.Abs(col.Values[i] - dSeries.Values[i]) > 0.00001)
                    {
                        SetSubItemBackColor(i, col.ChartIndicator, Color.Red);
                    }
                }
            }

            EndUpdate();
        }

        /// <summary>
        /// Appends rows from column-wise arrays, filling only the seven fixed columns; existing
        /// rows are not cleared and no Tag is set.
        /// </summary>
        public void ShowBarArrays(BarArrays _Bars, int Count)
        {
            BeginUpdate();
            for (int i = 0; i < Count; i++)
            {
                ListViewItem item = new ListViewItem(i.ToString());

                item.SubItems.Add(_Bars.Datetime.InnerList[i].ToString());
                item.SubItems.Add(_Bars.Open.InnerList[i].ToString());
                item.SubItems.Add(_Bars.High.InnerList[i].ToString());
                item.SubItems.Add(_Bars.Low.InnerList[i].ToString());
                item.SubItems.Add(_Bars.Close.InnerList[i].ToString());
                item.SubItems.Add(_Bars.Volume.InnerList[i].ToString());
                Items.Add(item);
            }

            EndUpdate();
        }
    }
}
