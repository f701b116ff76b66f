/*
 * Lists imported price data files as plain ListView rows, one per PriceDataFile, keeping the file
 * object in each item's Tag so selection and removal can reach it. LoadFiles replaces the whole
 * list, and its subitem order must match the column order set in BuildColumns.
 */
namespace App
{
    using Dialogs;
    using DrasaVo.Core.DbObjects;
    using DrasaVo.Core.Languages;

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class PriceDataFileListView : ListViewBase
    {
        #region سازنده

        public PriceDataFileListView()
        {

        }

        #endregion

        #region متدها/تابع‌های لیست نمایش

        protected override void BuildColumns()
        {
            this.Columns.Add(LangManager.Current.Term_Folder, 85);
            this.Columns.Add(LangManager.Current.ListView_Symbol, 66);
            this.Columns.Add(LangManager.Current.LvImportedPriceDataFiles_YearMonth, 95);
            this.Columns.Add(LangManager.Current.LvImportedPriceDataFiles_Content, 55, HorizontalAlignment.Center);
            this.Columns.Add(LangManager.Current.LvImportedPriceDataFiles_DataCount, 88, HorizontalAlignment.Right);
            this.Columns.Add(LangManager.Current.LvImportedPriceDataFiles_ImportedDate, 115);
        }

        public PriceDataFile GetSelectedFile()
        {
            // Needs a selected item: with none, SelectedItems[0] throws.
            return this.SelectedItems[0].Tag as PriceDataFile;
        }

        public void LoadFiles(IEnumerable<PriceDataFile> priceDataFiles)
        {
            // BeginUpdate and EndUpdate bracket the refill so the control does not repaint for
            // each added row.
            this.BeginUpdate();

            this.Items.Clear();
            ListViewItem item;
            foreach (var priceDataFile in priceDataFiles)
            {
                item = new ListViewItem(priceDataFile.Folder);
                item.Tag = priceDataFile;
                item.SubItems.Add(priceDataFile.Symbol);
                // Year index, a space, then the localized month name for MonthIndex.
                item.SubItems.Add(string.Format("{0} {1}", priceDataFile.YearIndex, LangHelper.MonthName(priceDataFile.MonthIndex)));
                item.SubItems.Add(priceDataFile.HasTick ? LangManager.Current.Term_Ticks : LangManager.Current.Term_Bars);
                // Groups thousands: 1234567 shows as 1,234,567, using the current culture's
                // separator.
                item.SubItems.Add(priceDataFile.DataCount.ToString("#,##0"));
                item.SubItems.Add(priceDataFile.CreatedDate.ToString());
                this.Items.Add(item);
            }

            this.EndUpdate();
        }
        
        /// <summary>
        /// حذف آیتم مورد نظر
        /// </summary>
        /// <param name="priceDataFileID">آیدی پرایس دیتا فایلی که باید حذف شود</param>
        public void RemoveFile(Guid priceDataFileID)
        {
            // Compares IDs, removes only the first match, then stops. An ID that is not in the
            // list leaves the items unchanged.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if ((this.Items[i].Tag as PriceDataFile).PriceDataFileID == priceDataFileID)
                {
                    this.Items.RemoveAt(i);
                    return;
                }
            }
        }

        #endregion
    }
}
