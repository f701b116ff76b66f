/*
 * Shows which months of price data exist for each folder and symbol, as a grid. Both loaders pass
 * each file's folder, symbol and month to AddDateTime, building a list of SymbolMonths rows. They
 * sort each row's DateTimes and take the overall earliest and latest dates to span the columns.
 * LoadMonthlyGrid adds one column per month and marks "Ok" where a row has that month.
 * LoadYearlyGrid adds one column per year and lists the month numbers present in each year,
 * separated by commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Languages;
using DrasaVo.Core;
using Dortavik.Library.DbEntity;

namespace Dialogs
{
    public class MonthGridListView : ListViewBase
    {
        protected override void SetColumes()
        {
            Columns.Add(LangManager.Current.Term_Folder, 85);
            Columns.Add(LangManager.Current.ListView_Symbol, 66, System.Windows.Forms.HorizontalAlignment.Center);
        }

        public void LoadMonthlyGrid(IEnumerable<IPriceDataFile> list)
        {
            BeginUpdate();
            // Two is the count of fixed folder and symbol columns from SetColumes; month or year
            // columns follow them.
            SetColumnCount(2);
            Items.Clear();

            var PriceDataFileGroups = new List<SymbolMonths>();
            foreach (var f in list)
            {
                // Each file becomes day 1 of its month, which is the value checked against each
                // range's BeginDate below.
                PriceDataFileGroups.AddDateTime(f.Folder, f.Symbol, new DateTime(f.YearIndex, f.MonthIndex, 1));
            }
            PriceDataFileGroups.SortDateTimes();

            DateTime minDate = PriceDataFileGroups.GetMinDate();
            DateTime maxDate = PriceDataFileGroups.GetMaxDate();

            // Month columns are added only while building the first row, since every row walks the
            // same earliest-to-latest range; with no data, no month columns are added.
            bool first = true;

            foreach (var pFile in PriceDataFileGroups)
            {
                var item = new ListViewItem(pFile.Folder);
                item.Tag = pFile;
                item.SubItems.Add(pFile.Symbol);

                foreach (var dateRange in minDate.GetEnumeratorMonthly(maxDate))
                {
                    if (first)
                    {
                        Columns.Add(string.Format("{0} / {1}",
                            dateRange.BeginDate.Year,
                            LangHelper.MonthName(dateRange.BeginDate.Month)),
                            80);
                    }

                    // Each month gets exactly one cell, "Ok" or the empty marker, so cells stay
                    // aligned with the month columns.
                    if (pFile.DateTimes.Contains(dateRange.BeginDate))
                    {
                        item.SubItems.Add("Ok");
                    }
                    else
                    {
                        item.SubItems.Add(LangHelper.EmptyValue);
                    }
                }
                Items.Add(item);
                first = false;
            }

            EndUpdate();
        }

        public void LoadYearlyGrid(IEnumerable<IPriceDataFile> list)
        {
            BeginUpdate();
            SetColumnCount(2);

            Items.Clear();

            var PriceDataFileGroups = new List<SymbolMonths>();
            foreach (var f in list)
            {
                PriceDataFileGroups.AddDateTime(f.Folder, f.Symbol, new DateTime(f.YearIndex, f.MonthIndex, 1));
            }
            PriceDataFileGroups.SortDateTimes();

            int startYear;

            DateTime minDate = PriceDataFileGroups.GetMinDate();
            DateTime maxDate = PriceDataFileGroups.GetMaxDate();

            // One column per year from the earliest to the latest year across all rows.
            foreach (var dateRange in minDate.GetEnumeratorYearly(maxDate))
            {
                Columns.Add(dateRange.BeginDate.Year.ToString(), 210, System.Windows.Forms.HorizontalAlignment.Center);
            }

            foreach (var pFile in PriceDataFileGroups)
            {
                // startYear is the year whose cell is being filled, starting at the overall
                // earliest year so each row's cells line up with the year columns.
                startYear = minDate.Year;
                var strb = new StringBuilder(); 
                var listItem = new ListViewItem(pFile.Folder);
                listItem.SubItems.Add(pFile.Symbol);

                foreach (var dt in pFile.DateTimes)
                {
                    // On reaching a later year, the months gathered so far become the cell for
                    // startYear and each year with no data gets the empty text. With earliest year
                    // Y and months 3 and 5 of Y and 1 of Y+2, the cells read "3,5,", empty, then
                    // "1,". A row starting after Y first writes a blank cell for Y.
                    if (dt.Year != startYear)
                    {
                        listItem.SubItems.Add(strb.ToString().Trim());
                        strb.Clear();

                        startYear++;
                        for (; startYear < dt.Year; startYear++)
                        {
                            listItem.SubItems.Add(LangManager.Current.ListView_Empty);
                        }
                    }
                    strb.Append(dt.Month.ToString("#0") + ",");
                }

                // Writes the last year's months after the loop; years after a row's last date get
                // no cell.
                if (strb.Length > 0)
                {
                    listItem.SubItems.Add(strb.ToString().Trim());
                }

                Items.Add(listItem);
            }

            EndUpdate();
        }
    }
}
