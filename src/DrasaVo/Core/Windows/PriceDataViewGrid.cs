using System.Windows.Forms;
using Dialogs;
using DrasaVo.Core.Account;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Languages;
using DrasaVo.Core.PriceDataViews;

namespace DrasaVo.Core.Windows
{
    /// <summary>
    /// Grid of a price data view: a checkable row per folder and symbol, a column per month of the
    /// view's years, and in each cell the month's download state.
    /// </summary>
    public class PriceDataViewGrid : ListViewBase
    {
        private PriceDataViewCollection view;

        public PriceDataViewGrid()
        {
            this.CheckBoxes = true;
        }

        protected override void SetColumes()
        {
            this.Columns.Add(LangManager.Current.Term_Folder, 85);
            this.Columns.Add(LangManager.Current.ListView_Symbol, 66);
        }

        public void LoadView(PriceDataViewCollection view)
        {
            this.view = view;
            this.BeginUpdate();
            this.SetColumnCount(2);
            this.Items.Clear();
            for (int year = view.FirstYearIndex; year <= view.LastYearIndex; year++)
                for (int month = 1; month <= 12; month++)
                    this.Columns.Add(string.Format("{0}/{1:00}", year, month), 120);
            foreach (PriceDataViewSymbol symbol in view)
            {
                ListViewItem item = new ListViewItem(new[] { symbol.Folder, symbol.Symbol }) { Tag = symbol };
                for (int year = view.FirstYearIndex; year <= view.LastYearIndex; year++)
                    for (int month = 1; month <= 12; month++)
                    {
                        DownloadStates state = symbol.GetState(year, month);
                        item.SubItems.Add(state == DownloadStates.undefined ? LangHelper.EmptyValue : string.Format(LangHelper.DownloadState(state), string.Format("{0}/{1:00}", year, month)));
                    }
                this.Items.Add(item);
            }
            this.EndUpdate();
        }

        public bool AnyCheck()
        {
            return this.CheckedItems.Count > 0;
        }

        /// <summary>
        /// Shows the file's new state, when the view holds its folder and symbol.
        /// </summary>
        public void UpdateProgress(IPriceDataFile file, DownloadStates state)
        {
            if (this.view != null && file != null && this.view.UpdateState(file, state))
                this.LoadView(this.view);
        }
    }
}
