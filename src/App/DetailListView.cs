/*
 * Builds a five-column list that reads each row object's properties by name: the date as a short
 * date, the open, close and order-profit amounts in the shared money format, and the lots, with
 * every number right-aligned.
 */
namespace App
{
    using System.Windows.Forms;
    using BrightIdeasSoftware;
    using DrasaVo.Core;
    using DrasaVo.Core.Languages;

    /// <summary>
    /// The rule charts' detail list: the balance bars of the chosen period, each with its lots and
    /// order profit.
    /// </summary>
    public class DetailListView : ObjectListViewBase
    {
        public DetailListView()
        {
            this.EnableFullRowSelect(true);
            this.EnableGridLines(true);
            this.AllColumns.Add(new OLVColumn(LangManager.Current.MarketLabel_DateOf, "Datetime") { AspectToStringFormat = "{0:d}", Width = 80 });
            this.AllColumns.Add(new OLVColumn(LangManager.Current.MarketLabel_Open, "Open") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 70 });
            this.AllColumns.Add(new OLVColumn(LangManager.Current.MarketLabel_Close, "Close") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 70 });
            this.AllColumns.Add(new OLVColumn(LangManager.Current.ListView_Lot, "Lots") { TextAlign = HorizontalAlignment.Right, Width = 50 });
            this.AllColumns.Add(new OLVColumn(LangManager.Current.ListView_Profit, "OrderPLs") { AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 70 });
            // The columns were only added to AllColumns; RebuildColumns turns them into the
            // visible column set, and without it the list shows no columns.
            this.RebuildColumns();
        }
    }
}
