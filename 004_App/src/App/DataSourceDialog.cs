using System;
using System.Windows.Forms;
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
            
            // An empty DataSourceID marks a new source, so the fields keep their designer
            // defaults.
            if (_model.DataSourceID != Guid.Empty)
            {
                // Load model data
                cmbSymbol.Text = _model.Symbol;
                cmbSymbol.UpdateIfAny();
                txtSpread.SetDoubleThorough(_model.SpreadPip);
                cmbFolder.Text = _model.Folder;
                dtpStartTime.SetDateTime(_model.DataStartDate);
                chkHasEnd.Checked = _model.DataEndDate.HasValue;
                // The end date is passed even when absent, and the checkbox above decides whether
                // the picker is enabled.
                dtpEndTime.SetDateTime(_model.DataEndDate);
                cmbCurrency.Text = _model.Currency;
                txtPipCorrection.SetDoubleThorough(_model.PipCorrection);
                txtComment.Text = _model.Comment;
            }
            
            // Don't make short-cut, get a new one
            _model = DataSource.CreateNew(_model.CreatedBy);
        }       
        #endregion

        #region Events
        void chkHasEnd_CheckedChanged(object sender, EventArgs e)
        {
            // The end picker is usable only while an end date is wanted.
            dtpEndTime.Enabled = chkHasEnd.Checked;           
        }
        #endregion

        #region Static Members
        /// <summary>
        /// The caller's reference is overwritten only on OK; on any other result it is left as
        /// passed in and false is returned.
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
