/*
 * Shows SPGroup records in a fast object list view whose columns are all built in the constructor,
 * each with a localized header and bound either to a named property of the row or to one of the
 * static getters and converters at the end. The symbol, swap and spread columns start hidden, and
 * HideSymbol later toggles the symbol column. OnFormatCell colors profit cells by sign and group
 * kind. SetGroups replaces the whole row set, optionally keeping only loss-making groups, while
 * PrependGroups and AddNewGroups insert rows at the top without clearing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DrasaVo.Core.Models;
using DrasaVo.Core;
using DrasaVo.Core.Languages;
using DrasaVo.Core.MQ4;
using BrightIdeasSoftware;

namespace Charting
{
    /// <summary>
    /// List view of order groups.
    /// </summary>
    public class OrderGroupListView : BrightIdeasSoftware.FastObjectListView
    {
        #region Column Definitions        
        /// <summary>
        /// Each column is kept in a field so that HideSymbol and OnFormatCell can find it again by
        /// reference.
        /// </summary>
        OLVColumn olvc_group;
        OLVColumn olvc_symbol;
        OLVColumn olvc_startDate;
        OLVColumn olvc_endDate;
        OLVColumn olvc_period;
        OLVColumn olvc_type;
        OLVColumn olvc_lot;
        OLVColumn olvc_orderCount;
        OLVColumn olvc_spread;
        OLVColumn olvc_swap;
        OLVColumn olvc_profit;
        OLVColumn olvc_balance;


        /// <summary>
        /// The default of true matches the constructor, which hides the symbol column; the setter
        /// rebuilds the columns so the change shows at once.
        /// </summary>
        [DefaultValue(true)]
        public bool HideSymbol {
            get {
                return !olvc_symbol.IsVisible;
            }
            set {
                olvc_symbol.IsVisible = !value;
                this.RebuildColumns();
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderGroupListView()
        {
            // init-group properties.
            this.HideSelection = false;
            this.FullRowSelect = true;
            this.GridLines = true;
            this.ShowGroups = false;
            this.OwnerDraw = true;
            this.AllowColumnReorder = true;
            this.UseAlternatingBackColors = true;
            this.UseCellFormatEvents = true;
            this.UseHotItem = true;
            this.UseTranslucentHotItem = true;
            this.UseTranslucentSelection = true;

            // add all columns.
            this.olvc_group = new OLVColumn(LangManager.Current.OlvOrderGroups_Group, "GroupID") { Width = 52 };
            base.AllColumns.Add(olvc_group);

            this.olvc_symbol = new OLVColumn(LangManager.Current.ListView_Symbol, "Symbol") { Width = 60, TextAlign = HorizontalAlignment.Center };
            base.AllColumns.Add(olvc_symbol);

            this.olvc_startDate = new OLVColumn(LangManager.Current.OlvOrderGroups_StartDate, "StartDate") { Width = 112 };
            base.AllColumns.Add(olvc_startDate);

            this.olvc_endDate = new OLVColumn(LangManager.Current.OlvOrderGroups_StopDate, "StopDate") { Width = 112 };
            base.AllColumns.Add(olvc_endDate);

            this.olvc_period = new OLVColumn(LangManager.Current.ListView_Duration, "Duration") { AspectToStringConverter = ObjectToStringPeriod, Width = 54 };
            base.AllColumns.Add(olvc_period);

            // The AspectGetter takes precedence over the aspect name, so this column shows the
            // order type text built from the row model.
            this.olvc_type = new OLVColumn(LangManager.Current.ListView_Type, "AdditionalInfo") { AspectGetter = ObjectToTypeString, Width = 50 };
            base.AllColumns.Add(olvc_type);

            this.olvc_lot = new OLVColumn(LangManager.Current.ListView_Lot, "TotalLots") { TextAlign = HorizontalAlignment.Right, Width = 45 };
            base.AllColumns.Add(olvc_lot);

            // There is no aspect name here, so the count comes only from ObjectToOrderCount.
            this.olvc_orderCount = new OLVColumn(LangManager.Current.ListView_Orders, null) { AspectGetter = ObjectToOrderCount, TextAlign = HorizontalAlignment.Right, Width = 25 };
            base.AllColumns.Add(olvc_orderCount);

            this.olvc_spread = new OLVColumn(LangManager.Current.ListView_TotalSpread, "TotalSpread") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 63 };
            base.AllColumns.Add(olvc_spread);

            this.olvc_swap = new OLVColumn(LangManager.Current.ListView_Swap, "TotalSwap") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 63 };
            base.AllColumns.Add(olvc_swap);

            this.olvc_profit = new OLVColumn(LangManager.Current.ListView_Profit, "TotalProfit") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 63 };
            base.AllColumns.Add(olvc_profit);

            this.olvc_balance = new OLVColumn(LangManager.Current.ListView_Balance, "LastBalance") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 66 };
            base.AllColumns.Add(olvc_balance);

            // default column's visibility.
            this.olvc_symbol.IsVisible = false;
            this.olvc_swap.IsVisible = false;
            this.olvc_spread.IsVisible = false;

            // The rebuild is needed so that the visibility set above takes effect on the displayed
            // columns.
            base.RebuildColumns();
        }

        #region CellFormatting event handler,
        /// <summary>
        /// Cell formatter.
        /// </summary>
        protected override void OnFormatCell(FormatCellEventArgs e)
        {
            SPGroup item = e.Model as SPGroup;

            // Only the profit column is recolored; all other cells keep the default look.
            if (e.Column == olvc_profit)
            {
                // Market groups get a green foreground when profit is above zero and red
                // otherwise, so a profit of exactly 0 shows red. Cancelled positions get a pale
                // green or pale red background instead, and other order types are left unchanged.
                if (item.IsMarket)
                {
                    Color color = item.TotalProfit > 0 ? Color.Green : Color.Red;
                    e.SubItem.ForeColor = color;
                }
                else if (item.OrderType == OrderType.CancelledPosition)
                {
                    Color color = item.TotalProfit > 0 ?
                        Color.FromArgb(192, 220, 192) :
                        Color.FromArgb(255, 185, 185);

                    e.SubItem.BackColor = color;
                }
            }
        }
        #endregion

        /// <summary>
        /// get selectedObject as a SPGroup.
        /// </summary>
        public SPGroup GetSelectedGroup()
        {
            return base.SelectedObject as SPGroup;
        }

        public void SetGroups(List<SPGroup> items, bool filterNegativeProfit)
        {
            if (filterNegativeProfit)
            {
                // Only groups with TotalProfit below zero are kept; for profits 5, -2 and 0, only
                // the -2 group is shown.
                List<SPGroup> filtered = items.FindAll(IsNegativeProfit);
                base.SetObjects(filtered);
            }
            else
            {
                base.SetObjects(items);
            }
        }

        public void PrependGroups(List<SPGroup> items)
        {
            base.InsertObjects(0, items);
        }

        /// <summary>
        /// Treats items as the full list whose first entries are already displayed, and inserts
        /// only the extra tail at the top. With 10 rows shown and 13 items, items 10 to 12 are
        /// inserted at index 0; with 13 or fewer items and 13 rows, nothing changes.
        /// </summary>
        public void AddNewGroups(List<SPGroup> items)
        {
            int currrentCount = base.GetItemCount();
            if (items.Count > currrentCount)
            {
                base.InsertObjects(0, items.GetRange(currrentCount, items.Count - currrentCount));
            }
        }

        #region Converter delegate        
        static string ObjectToStringPeriod(object item)
        {
            // Values that are not a TimeSpan, such as null, are shown as the empty-value marker.
            if (item is TimeSpan)
                return LangHelper.Duration((TimeSpan)item, false);
            return LangHelper.EmptyValue;
        }

        static object ObjectToTypeString(object item)
        {
            SPGroup spg = item as SPGroup;
            return MQ4Utils.OrderTypeToString(spg.OrderType);
        }

        static object ObjectToOrderCount(object item)
        {
            SPGroup spg = item as SPGroup;
            return spg.OrderCount;
        }

        /// <summary>
        /// Zero is not counted as negative, so break-even groups are dropped by the filter.
        /// </summary>
        static bool IsNegativeProfit(SPGroup s)
        {
            return s.TotalProfit < 0;
        }
        #endregion
    }
}
