/*
 * Dialog that edits a data source's symbol, spread, folder, date range, currency, pip correction
 * and comment. OnLoad copies an existing source's values into the controls and then swaps the
 * model for a fresh object that keeps the original ID and creation date. OnConfirm validates the
 * fields and writes them into that fresh object, never into the caller's. EditDataSource hands the
 * object back through its ref parameter only when the dialog closes with OK.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using DrasaVo.Support;
using DrasaVo.Core.DbObjects;
using DrasaVo.UI;
using DrasaVo.Core.Languages;
using Dortavik.Library.CoreEx;
using DrasaVo.Core.Models;

namespace App
{
    public partial class DataSourceDialog : DialogBase
    {
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Applies the current language's texts; most inputs receive their captions through
        /// CorrectWidth.
        /// </summary>
        void CorrectTexts()
        {
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnCancel);
            cmbSymbol.CorrectWidth(LangManager.Current.Combo_Instrument);                        
            txtSpread.CorrectWidth(LangManager.Current.FormDataSourceEdit_txtSpreadPip);
            cmbFolder.CorrectWidth(LangManager.Current.Combo_Folder);
            gbFileInformations.Text = LangManager.Current.FormDataSourceEdit_txtStartDate;
            chkHasEnd.Text = LangManager.Current.FormDataSourceEdit_txtFinishDate;
            cmbCurrency.CorrectWidth(LangManager.Current.Combo_Currency);
            txtPipCorrection.CorrectWidth(LangManager.Current.FormDataSourceEdit_txtPipCorrection);
            txtComment.CorrectWidth(LangManager.Current.ListView_Comment);
        }
        #endregion

        #region Base Members
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // An empty ID marks a new source, and its controls keep whatever values they start
            // with.
            if (_model.DataSourceID != Guid.Empty)
            {
                // Load model data
                cmbSymbol.Text = _model.Symbol;
                cmbSymbol.UpdateIfAny();
                txtSpread.SetDoubleThorough(_model.SpreadPip);
                cmbFolder.Text = _model.Folder;
                dtpStartTime.SetDateTime(_model.DataStartDate);
                chkHasEnd.Checked = _model.DataEndDate.HasValue;
                // SetDateTime takes the nullable end date directly; the checkbox above records
                // whether there is one.
                dtpEndTime.SetDateTime(_model.DataEndDate);
                cmbCurrency.Text = _model.Currency;
                txtPipCorrection.SetDoubleThorough(_model.PipCorrection);
                txtComment.Text = _model.Comment;
            }
            
            // A new object, so the caller's source stays as it was unless OK; it keeps the
            // source's ID and creation date, so an edit replaces the source.
            DataSource source = _model;
            // CreatedBy goes to CreateNew; the ID and the creation date are then copied over
            // whatever CreateNew set.
            _model = DataSource.CreateNew(source.CreatedBy);
            _model.DataSourceID = source.DataSourceID;
            _model.CreatedDate = source.CreatedDate;
        }

        /// <summary>
        /// Needs a symbol, whole numbers for the spread and the pip correction, and an end after
        /// the start; otherwise the field is flagged and the dialog stays open. A folder of the
        /// imported price data makes the source an imported one.
        /// </summary>
        protected override void OnConfirm()
        {
            if (string.IsNullOrWhiteSpace(cmbSymbol.Text))
            {
                cmbSymbol.Focus();
                return;
            }
            // Both boxes must parse as whole numbers in the current culture. Text such as 2.5
            // fails, and only the first failing box is flagged.
            foreach (HintTextBox box in new[] { txtSpread, txtPipCorrection })
            {
                int value;
                if (!int.TryParse(box.Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                {
                    box.ShowHintWarning();
                    return;
                }
            }
            // Only the dates are compared, so an end on the same day as the start is rejected even
            // if its time is later.
            if (chkHasEnd.Checked && dtpEndTime.Value.Date <= dtpStartTime.Value.Date)
            {
                dtpEndTime.Focus();
                return;
            }

            _model.Symbol = cmbSymbol.Text;
            _model.Folder = cmbFolder.Text;
            // Recomputed on every confirm from whether the typed folder is in the list that
            // GetFolders(true) returns.
            _model.IsImported = PriceDataStore.GetFolders(true).Contains(cmbFolder.Text);
            _model.Currency = cmbCurrency.Text;
            _model.SpreadPip = txtSpread.GetIntThorough();
            _model.PipCorrection = txtPipCorrection.GetIntThorough();
            _model.DataStartDate = dtpStartTime.Value.Date;
            // With the checkbox cleared, the end date is stored as null whatever the picker shows.
            _model.DataEndDate = chkHasEnd.Checked ? dtpEndTime.Value.Date : (DateTime?)null;
            _model.Comment = txtComment.Text;
            base.OnConfirm();
        }
        #endregion

        #region Events
        void chkHasEnd_CheckedChanged(object sender, EventArgs e)
        {
            // The end picker is usable only while the source has an end date.
            dtpEndTime.Enabled = chkHasEnd.Checked;           
        }
        #endregion

        #region Static Members
        /// <summary>
        /// On OK the caller's reference is replaced with the dialog's copy and true is returned; on
        /// any other result the reference is left as passed.
        /// </summary>
        public static bool EditDataSource(ref DataSource model)
        {
            DataSourceDialog editForm = new DataSourceDialog(model);

            if (editForm.ShowDialog() == DialogResult.OK)
            {
                model = editForm._model;
                return true;
            }
            else
                return false;
        }
        #endregion       
    }
}
