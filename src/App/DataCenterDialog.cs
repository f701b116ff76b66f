/*
 * Dialog that shows the user's price data files from the account session and the months stored on
 * this machine, with filters, a bar rebuild and deletion of imported months. On load it fills the
 * folder filter and the installed grid, subscribes to download state changes and starts a
 * background thread that refreshes the session's remote file information. That thread hands
 * results and errors back to the UI thread through BeginInvoke. Rebuilding runs on the
 * downloadProgress worker, which reports two phases for each month and reloads the views when it
 * completes. ShowAndCheckChanges shows the dialog modally and reports whether anything may have
 * changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using AccountServices;
using App.StringTables;
using DrasaVo.BLL;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using DrasaVo.UI;
using DrasaVo.Core.Languages;
using DrasaVo.Core.PriceDataViews;
using DrasaVo.Core.Windows;
using Dortavik.Library.CoreEx;
using Dortavik.Library.CoreEx.WinUI;
using DrasaVo.Core;
using DrasaVo.Core.Interfaces;
using Dialogs;


namespace App
{
    public partial class DataCenterDialog : DialogBase
    {
        #region Members

        /// <summary>
        /// Set only by the import wizard button; ShowAndCheckChanges then counts the close as a
        /// change when the change tracker has changes.
        /// </summary>
        bool _switchToDataView = false;

        #endregion

        #region Dispose
        /// <summary>
        /// Releases the designer's component container together with the form when disposing
        /// explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Applies the current language's strings to the dialog, its groups, buttons and menu
        /// items; the combo boxes get their captions through CorrectWidth rather than Text.
        /// </summary>
        void CorrectTexts()
        {
            this.Text = LangManager.Current.FormDataCenter_frmText;
            this.SetDescription(LangManager.Current.FormDataCenter_frmText);
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnClose);

            // Installed
            grpInstalled.Text = LangManager.Current.FormDataCenter_grpInstalled;
            lblConnectionInfo.Text = LangManager.Current.FormDataCenter_lblConnectionServer;
            btnGoToStore.Text = LangManager.Current.FormDataCenter_btnGoToStore;
            cmbInstrument.CorrectWidth(LangManager.Current.Combo_Instrument);
            rebuildBarsToolStripMenuItem.Text = LangManager.Current.FormDataCenter_smiRebuildBars;

            // Imported
            btnImportWizard.Text = LangManager.Current.FormDataCenter_btnImportWizard;
            grpImported.Text = LangManager.Current.FormDataCenter_grpImported;
            cmbImpFltrInstrument.CorrectWidth(LangManager.Current.Combo_Instrument);
            cmbImpFltrFolder.CorrectWidth(LangManager.Current.Combo_Folder);
            deleteSelectedToolStripMenuItem.Text = LangManager.Current.FormDataCenter_smiDeleteFile;
        }
        #endregion

        #region Internet import
        /// <summary>
        /// Runs on the background thread started by OnLoad: it refreshes the remote file
        /// information, then shows it, or puts the exception's message in the connection label if
        /// either step throws.
        /// </summary>
        void PerformInternetImport()
        {
            try
            {
                AppSession.UpdateRemoteFileInformations();
                this.DisplayInternetImport();
            }
            catch (Exception ex)
            {
                this.DisplayInternetImportError(ex);
            }
        }

        /// <summary>
        /// Shows the user's files, through the instrument filter, on the UI thread.
        /// </summary>
        void DisplayInternetImport()
        {
            // Called from the worker thread, so it reposts itself to the UI thread and returns;
            // the reposted call takes the other branch.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)DisplayInternetImport);
                return;
            }

            // Reuses the instrument filter handler, so the lists reload with the fresh user files
            // under the current filter.
            cmbInstrument_TextChanged(cmbInstrument, EventArgs.Empty);
        }

        void DisplayInternetImportError(Exception ex)
        {
            // Marshals to the UI thread in the same way, capturing the exception in a closure
            // because MethodInvoker takes no arguments.
            if (InvokeRequired)
            {
                MethodInvoker method = delegate()
                {
                    DisplayInternetImportError(ex);
                };
                BeginInvoke(method);
                return;
            }

            lblConnectionInfo.Text = LangHelper.ExceptionMsg(ex);
        }

        void DownloadProgressChanged(object sender, AccountServices.DownloadEventArgs operation)
        {
            // Download state changes may arrive on any thread, so the handler reposts itself
            // before touching any control.
            if (InvokeRequired)
            {
                MethodInvoker method = delegate()
                {
                    DownloadProgressChanged(sender, operation);
                };
                BeginInvoke(method);
                return;
            }

            cmbInstrument.UpdateIfAny();
            // Updates the row for the file's ID if the list has one; when UpdateDownloadState
            // returns false, the file gets a new row instead.
            if (!lvUserFiles.UpdateDownloadState(operation.DataFile().PriceDataFileID, operation.State(), operation.Progress()))
                lvUserFiles.AddDownloadItem(operation.DataFile(), operation.State(), operation.Progress());
        }

        /// <summary>
        /// Runs on the UI thread for the worker's ReportProgress calls; ProgressPercentage is a
        /// phase code here rather than a percentage, and UserState carries the month's file.
        /// </summary>
        void downloadProgress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0) // Download begin
            {
                this.lblDownloadState.Text = LangHelper.PriceDataFileState(e.UserState as IPriceDataFile, DownloadStates.Downloading);
                this.dtaUserInstrumentList.UpdateProgress(e.UserState as IPriceDataFile, DownloadStates.Downloading);
            }
            if (e.ProgressPercentage == 1) // Download end
            {
                this.lblDownloadState.Text = LangHelper.PriceDataFileState(e.UserState as IPriceDataFile, DownloadStates.Installing);
                this.dtaUserInstrumentList.UpdateProgress(e.UserState as IPriceDataFile, DownloadStates.Installing);
            }
        }
        #endregion

        #region Base Members
        /// <summary>
        /// Fills the lists, follows the downloads and asks the service for the user's files on a
        /// worker thread.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Position 0 stands for all folders.
            cmbImpFltrFolder.Items.Add(LangManager.Current.Term_Instrument_All);
            // Folder names follow the All entry, so each folder's position in the combo is its
            // list index plus one.
            cmbImpFltrFolder.Items.AddRange(DrasaVo.Support.PriceDataStore.GetFolders(true).ToArray());
            cmbImpFltrFolder.SelectedIndex = 0;
            // Fills the installed grid right away; the user-file lists load through
            // cmbInstrument_TextChanged only once AppSession.IsReady() returns true.
            this.LoadInstalled();

            // Undone in OnFormClosed.
            DownloadManager.AddDownloadStateChanged(new EventHandler<AccountServices.DownloadEventArgs>(this.DownloadProgressChanged));
            // A background thread, so it does not keep the process alive if the application exits
            // while the service call is still running.
            new Thread(delegate()
            {
                try
                {
                    this.PerformInternetImport();
                }
                catch (InvalidOperationException)
                {
                    // The dialog closed before the service answered.
                }
            }) { IsBackground = true }.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A new delegate for the same method and instance compares equal to the one added in
            // OnLoad, so it names the same subscription.
            DownloadManager.RemoveDownloadStateChanged(new EventHandler<AccountServices.DownloadEventArgs>(this.DownloadProgressChanged));
            base.OnFormClosed(e);
        }

        /// <summary>
        /// The user's files, and the months installed on this machine.
        /// </summary>
        void LoadInstalled()
        {
            gridInstalled.LoadMonthlyGrid(DrasaVo.Support.PriceDataStore.GetPrimaryFiles());
            // Also reloads the user-file lists, so after a rebuild both views are refreshed.
            cmbInstrument_TextChanged(cmbInstrument, EventArgs.Empty);
        }
        #endregion

        #region Event Handlers
        void btnGoToStore_Click(object sender, EventArgs e)
        {
            // The store's page for the user comes from the service.
            try
            {
                // Any exception from the session, the service or Process.Start ends in the
                // connection label rather than a message box.
                Guid redirect = AccountFacade.GetBuyPriceDataRedirect(AppSession.GetSessionId().Value);
                // The redirect GUID is formatted into the store link from the string table and
                // opened by the shell.
                Process.Start(string.Format(StringTable.GetStoreLinkFormat(), redirect));
            }
            catch (Exception ex)
            {
                this.DisplayInternetImportError(ex);
            }
        }

        /// <summary>
        /// Builds the bars again, from their ticks, of the installed months of the checked folders
        /// and symbols, on the worker.
        /// </summary>
        void rebuildBarsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The worker runs one job at a time; calling RunWorkerAsync while it is busy would
            // throw InvalidOperationException.
            if (downloadProgress.IsBusy)
                return;

            List<PriceDataFile> files = new List<PriceDataFile>();
            foreach (ListViewItem item in dtaUserInstrumentList.CheckedItems)
            {
                // Each checked row's Tag holds the folder and symbol it shows; files are collected
                // for every checked pair, so one run can cover several symbols.
                PriceDataViewSymbol symbol = (PriceDataViewSymbol)item.Tag;
                files.AddRange(DrasaVo.Support.PriceDataStore.GetFilesByFolderAndSymbol(false, symbol.Folder, symbol.Symbol));
            }
            // The list reaches DoWork as e.Argument.
            downloadProgress.RunWorkerAsync(files);
        }

        /// <summary>
        /// Reports each month as 0 when its ticks are read and 1 when its bars are written.
        /// </summary>
        void downloadProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (PriceDataFile file in (List<PriceDataFile>)e.Argument)
            {
                downloadProgress.ReportProgress(0, file);
                App.Security.PriceDataUtils.RefillDetailsPriceData(file);
                downloadProgress.ReportProgress(1, file);
            }
            // The list is saved once, after every month has been processed; an exception ends the
            // loop before this line and reaches RunWorkerCompleted as e.Error.
            DrasaVo.Support.PriceDataStore.SaveList(false);
        }

        void downloadProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the state label on success or shows the error message, then reloads the
            // installed grid and the user lists.
            lblDownloadState.Text = e.Error == null ? string.Empty : LangHelper.ExceptionMsg(e.Error);
            this.LoadInstalled();
        }

        /// <summary>
        /// Deletes the selected imported month: its files, and its entry in the store.
        /// </summary>
        void deleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is enabled only while gridDataImported.AnySelected() is true, as set
            // in cmsImported_Opening.
            PriceDataFile file = gridDataImported.GetSelectedFile();
            // Files are deleted first, then the store entry is removed and the list saved; the
            // grid and the view are updated last.
            App.Security.PriceDataStore.DeleteFiles(file);
            DrasaVo.Support.PriceDataStore.RemoveFile(true, file);
            DrasaVo.Support.PriceDataStore.SaveList(true);
            gridDataImported.RemoveFile(file.PriceDataFileID);
            dtaLocalImports.UpdateProgress(file, DownloadStates.undefined);
        }

        void btnImportFromWizard_Click(object sender, EventArgs e)
        {
            // Closes through Cancel with the flag set, so ShowAndCheckChanges can tell this close
            // from a plain one.
            this._switchToDataView = true;
            Cancel();
        }

        void cmbInstrument_TextChanged(object sender, EventArgs e)
        {
            // Nothing loads before the session is ready. With All chosen, every user file is
            // shown; otherwise only files whose Symbol equals the selected instrument's.
            if (AppSession.IsReady())
            {
                if (cmbInstrument.IsAllSelected())
                {
                    dtaUserInstrumentList.LoadView(PriceDataViewManager.CreateViewSymbols(AppSession.GetUserInformations().UserPriceDataFiles));
                    lvUserFiles.LoadUserPriceDataFiles(AppSession.GetUserInformations().UserPriceDataFiles);
                    return;
                }

                // Captured in a local so the FindAll predicate compares against a single
                // instrument.
                var selected = cmbInstrument.SelectedInstrument;
                List<UserPriceDataFile> filtered = AppSession.GetUserInformations().UserPriceDataFiles.FindAll(p => p.Symbol == selected.Symbol);
                dtaUserInstrumentList.LoadView(PriceDataViewManager.CreateViewSymbols(filtered));
                lvUserFiles.LoadUserPriceDataFiles(filtered);
            }
        }

        void cmsInstruments_Opening(object sender, CancelEventArgs e)
        {
            // Rebuild is offered only when at least one row is checked.
            rebuildBarsToolStripMenuItem.Enabled = dtaUserInstrumentList.AnyCheck();
        } 

        void cmbImpFltrFolder_TextChanged(object sender, EventArgs e)
        {
            List<PriceDataFile> filtered = null;
            // Position 0 is the All entry added in OnLoad, so a higher position means a named
            // folder. Folder F and instrument S give the store's files in F whose Symbol is S.
            if (cmbImpFltrFolder.SelectedPosition() > 0)
                filtered = DrasaVo.Support.PriceDataStore.GetFilesByFolder(true, cmbImpFltrFolder.Text);
            else
                filtered = DrasaVo.Support.PriceDataStore.GetSecondaryFiles();

            // The instrument filter narrows whichever list the folder step produced.
            if (!cmbImpFltrInstrument.IsAllSelected())
            {
                var selected = cmbImpFltrInstrument.SelectedInstrument;
                filtered = filtered.FindAll(p => p.Symbol == selected.Symbol);
            }

            dtaLocalImports.LoadView(PriceDataViewManager.CreateViewSymbols(filtered));
            gridDataImported.LoadFiles(filtered);
        }

        void cmsImported_Opening(object sender, CancelEventArgs e)
        {
            deleteSelectedToolStripMenuItem.Enabled = gridDataImported.AnySelected();
        }
        #endregion

        #region Static members
        public static bool ShowAndCheckChanges()
        {
            DataCenterDialog form = new DataCenterDialog();
            // && binds tighter than ||, so the wizard flag matters only when the result is not OK.
            return form.ShowDialog() == DialogResult.OK
                || form._switchToDataView && ChangeTracker.HasChanges();
        }
        #endregion
    }
}
