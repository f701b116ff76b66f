/*
 * Lists price data files with their symbol, year and month, data count and a localized state, both
 * for a user's files and for downloads. Each row keeps its file in Tag. UpdateDownloadState finds
 * a row by the file's ID and rewrites its state cell, so rows from either add method can follow a
 * download as it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVo.Core;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Account;

namespace Dialogs
{
    public class PriceDataFileListView : ListViewBase
    {
        protected override void SetColumes()
        {
            Columns.Add(LangManager.Current.ListView_Symbol, 85);
            Columns.Add(LangManager.Current.LvImportedPriceDataFiles_YearMonth, 95);
            Columns.Add(LangManager.Current.LvImportedPriceDataFiles_DataCount, 120, HorizontalAlignment.Right);
            Columns.Add(LangManager.Current.LvUserPriceDataFiles_State, 115);
        }

        /// <summary>
        /// Clears the rows first, so each call replaces the whole list.
        /// </summary>
        public void LoadUserPriceDataFiles(IEnumerable<UserPriceDataFile> PriceDataFiles)
        {
            BeginUpdate();
            Items.Clear();
            foreach (var f in PriceDataFiles)
            {
                AddUserPriceDataFile(f);
            }
            EndUpdate();
        }

        public void AddUserPriceDataFile(UserPriceDataFile PriceDataFile)
        {
            var item = new ListViewItem(PriceDataFile.Symbol);
            item.Tag = PriceDataFile;

            item.SubItems.Add(string.Format("{0} / {1}",
                PriceDataFile.YearIndex,
                LangHelper.MonthName(PriceDataFile.MonthIndex)));

            // "#,#" groups thousands, e.g. 1234567 shows as 1,234,567 with the culture's
            // separator, and a count of zero shows as an empty string.
            item.SubItems.Add(PriceDataFile.DataCount.ToString("#,#"));

            item.SubItems.Add(LangHelper.PriceDataFileState(PriceDataFile, PriceDataFile.DownloadState));
            Items.Add(item);
        }

        /// <summary>
        /// The state cell is built from the given DownloadState; while downloading, the localized
        /// progress text with ImportedDataCount is appended.
        /// </summary>
        public void AddDownloadItem(PriceDataFile PriceDataFile, DownloadStates DownloadState, int ImportedDataCount)
        {
            string state = LangHelper.PriceDataFileState(PriceDataFile, DownloadState);
            if (DownloadState == DownloadStates.Downloading)
            {
                // While downloading, the count given is appended to the state text.
                state += string.Format(LangManager.Current.LvDownloadManager_Downloading, ImportedDataCount);
            }

            var item = new ListViewItem(PriceDataFile.Symbol);
            item.Tag = PriceDataFile;

            item.SubItems.Add(string.Format("{0} / {1}",
                PriceDataFile.YearIndex,
                LangHelper.MonthName(PriceDataFile.MonthIndex)));

            item.SubItems.Add(PriceDataFile.DataCount.ToString("#,#"));

            item.SubItems.Add(state);
            Items.Add(item);
        }

        /// <summary>
        /// Scans rows in order and updates only the first whose file has this ID, returning false
        /// and changing nothing when none matches. Every row's Tag is cast to IPriceDataFile, so
        /// each row must hold one.
        /// </summary>
        public bool UpdateDownloadState(Guid PriceDataFileID, DownloadStates DownloadState, int ImportedDataCount)
        {
            foreach (ListViewItem item in Items)
            {
                IPriceDataFile PriceDataFile = (IPriceDataFile)item.Tag;
                if (PriceDataFile.PriceDataFileID == PriceDataFileID)
                {
                    string state = LangHelper.PriceDataFileState(PriceDataFile, DownloadState);
                    if (DownloadState == DownloadStates.Downloading)
                    {
                        state += string.Format(LangManager.Current.LvDownloadManager_Downloading, ImportedDataCount);
                    }

                    // Index 3 is the state column, the fourth in SetColumes.
                    item.SubItems[3].Text = state;
                    return true;
                }
            }
            return false;
        }
    }
}
