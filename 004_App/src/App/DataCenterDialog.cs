using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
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
using B;
using Dialogs;


namespace App
{
    public partial class DataCenterDialog : DialogBase
    {
        #region Members

        bool _switchToDataView = false;

        #endregion

        #region Dispose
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
        /// Refreshes remote file information and then shows it; any failure is reported in the
        /// connection label instead of being thrown.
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
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)DisplayInternetImport);
                return;
            }

            cmbInstrument_TextChanged(cmbInstrument, EventArgs.Empty);
        }

        void DisplayInternetImportError(Exception ex)
        {
            // Can be reached from a non-UI thread, so it re-posts itself to the UI thread with
            // BeginInvoke and returns without waiting.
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
            // Progress callbacks can arrive off the UI thread; the call is marshalled before
            // touching the combo box.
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
        }

        void downloadProgress_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage is used as a phase marker, not a percentage: 0 means the download
            // began, 1 means it finished and importing starts.
            if (e.ProgressPercentage == 0) // Download begin
            {
                // UserState is cast with "as", so a value that is not an IPriceDataFile arrives as
                // null.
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

        #region Event Handlers
        void btnImportFromWizard_Click(object sender, EventArgs e)
        {
            // Closing this way records that the import wizard should follow.
            this._switchToDataView = true;
            Cancel();
        }

        void cmbInstrument_TextChanged(object sender, EventArgs e)
        {
            // Filtering is skipped until the session is ready, because it reads the user's
            // price-data files.
            if (AppSession.IsReady())
            {
                // The first combo entry stands for all instruments, so the full list is shown
                // unfiltered.
                if (cmbInstrument.IsAllSelected())
                {
                    dtaUserInstrumentList.LoadView(PriceDataViewManager.CreateViewSymbols(AppSession.GetUserInformations().UserPriceDataFiles));
                    return;
                }

                var selected = cmbInstrument.SelectedInstrument;
                List<UserPriceDataFile> filtered = AppSession.GetUserInformations().UserPriceDataFiles.FindAll(p => p.Symbol == selected.Symbol);
                dtaUserInstrumentList.LoadView(PriceDataViewManager.CreateViewSymbols(filtered));
            }
        }

        void cmsInstruments_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilding bars needs at least one checked file.
            rebuildBarsToolStripMenuItem.Enabled = dtaUserInstrumentList.AnyCheck();
        } 

        void cmbImpFltrFolder_TextChanged(object sender, EventArgs e)
        {
            List<PriceDataFile> filtered = null;
            // Position 0 is the "all folders" entry; any later position filters by the folder
            // text.
            if (cmbImpFltrFolder.SelectedPosition() > 0)
                filtered = DrasaVo.Support.PriceDataStore.GetFilesByFolder(true, cmbImpFltrFolder.Text);
            else
                filtered = DrasaVo.Support.PriceDataStore.GetSecondaryFiles();

            // The instrument filter is applied on top of the folder filter, so both narrow the
            // same list.
            if (!cmbImpFltrInstrument.IsAllSelected())
            {
                var selected = cmbImpFltrInstrument.SelectedInstrument;
                filtered = filtered.FindAll(p => p.Symbol == selected.Symbol);
            }

            // The view and the grid are loaded from the same filtered list so they stay in step.
            dtaLocalImports.LoadView(PriceDataViewManager.CreateViewSymbols(filtered));
            gridDataImported.LoadFiles(filtered);
        }

        void cmsImported_Opening(object sender, CancelEventArgs e)
        {
            // Deleting needs at least one selected imported file.
            deleteSelectedToolStripMenuItem.Enabled = ((IFileSelector)gridDataImported).AnySelected();
        }
        #endregion

        #region Static members
        public static bool ShowAndCheckChanges()
        {
            DataCenterDialog form = new DataCenterDialog();
            // True when the dialog closed with OK, or when it was closed to open the import wizard
            // and changes are pending; a plain close without changes returns false.
            return form.ShowDialog() == DialogResult.OK
                || form._switchToDataView && ChangeTracker.HasChanges();
        }
        #endregion
    }
}
