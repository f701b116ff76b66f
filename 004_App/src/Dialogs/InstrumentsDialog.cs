using System;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using DrasaVo.BLL;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Core.Languages;
using App;

namespace Dialogs
{
    public partial class InstrumentsDialog : DialogBase
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitLang()
        {
            this.Text = LangManager.Current.FormInstruments_frmText;
            this.SetDescription(LangManager.Current.FormInstruments_frmText);
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnClose);

            this.gpbProperties.Text = LangManager.Current.FormInstruments_grpProperties;
            this.btnSave.Text = LangManager.Current.FormInstruments_btnSave;
            this.btnReloadFromServer.Text = LangManager.Current.FormInstruments_btnReloadFromServer;

            this.txtDigits.SetHint(LangManager.Current.FormInstruments_txtDigits);
            this.txtLotSize.SetHint(LangManager.Current.FormInstruments_txtLotSize);
            this.txtLotMin.SetHint(LangManager.Current.FormInstruments_txtLotMin);
            this.txtLotStep.SetHint(LangManager.Current.FormInstruments_txtLotStep);
            this.txtLotMax.SetHint(LangManager.Current.FormInstruments_txtLotMax);
            this.txtStopLevel.SetHint(LangManager.Current.FormInstruments_txtStopLevel);
            this.txtSpread.SetHint(LangManager.Current.FormInstruments_txtSpread);
            this.txtSwapLong.SetHint(LangManager.Current.FormInstruments_txtSwapLong);
            this.txtSwapShort.SetHint(LangManager.Current.FormInstruments_txtSwapShort);
            
            this.smiDelete.Text = LangManager.Current.FormInstruments_smiDelete;
        }

        /// <summary>
        /// Index -1 clears both currency combos so nothing is selected when no row is chosen.
        /// </summary>
        private void ResetProperties()
        {
            this.cmbSymbolBase.SelectedIndex = -1;
            this.cmbSymbolCounter.SelectedIndex = -1;
            this.txtDigits.Reset();
            this.txtLotSize.Reset();
            this.txtLotMin.Reset();
            this.txtLotStep.Reset();
            this.txtLotMax.Reset();
            this.txtStopLevel.Reset();
            this.txtSpread.Reset();
            this.txtSwapLong.Reset();
            this.txtSwapShort.Reset();
        }

        private void ShowProperties(Instrument instrument)
        {
            // The combos are filled through their Text, so the value written must match an item's
            // text for the selection to hold.
            this.cmbSymbolBase.Text = instrument.SymbolBase.ToString();
            this.cmbSymbolCounter.Text = instrument.SymbolCounter.ToString();
            this.txtDigits.Show(instrument.Digits);
            this.txtLotSize.Show(instrument.LotSize);
            this.txtLotMin.Show(instrument.LotMin);
            this.txtLotStep.Show(instrument.LotStep);
            this.txtLotMax.Show(instrument.LotMax);
            this.txtStopLevel.Show(instrument.StopLevel);
            this.txtSpread.Show(instrument.Spread);
            this.txtSwapLong.Show(instrument.SwapLong);
            this.txtSwapShort.Show(instrument.SwapShort);
        }

        private void SaveProperties(Instrument instrument)
        {
            // 1000 puts user-added instruments after the built-in ones when the list is sorted by
            // ListOrder.
            instrument.ListOrder = 1000; // instruments added by user, put them in the end of list
            // ToEnum parses the combo text into CurrencyEnums; how it handles an empty or unknown
            // selection depends on that helper.
            instrument.SymbolBase = this.cmbSymbolBase.ToEnum<CurrencyEnums>();
            instrument.SymbolCounter = this.cmbSymbolCounter.ToEnum<CurrencyEnums>();
            instrument.Digits = this.txtDigits.ToInt();
            instrument.LotSize = this.txtLotSize.ToDecimal();
            instrument.LotMin = this.txtLotMin.ToDecimal();
            instrument.LotStep = this.txtLotStep.ToDecimal();
            instrument.LotMax = this.txtLotMax.ToDecimal();
            instrument.StopLevel = this.txtStopLevel.ToInt();
            instrument.Spread = this.txtSpread.ToInt();
            instrument.SwapLong = this.txtSwapLong.ToDecimal();
            instrument.SwapShort = this.txtSwapShort.ToDecimal();
            // Marks the instrument as changed by the user, apart from data loaded from the server.
            instrument.IsEdited = true;
        }

        /// <summary>
        /// The properties panel always follows the first selected row; an empty selection clears it
        /// so old values are not left showing.
        /// </summary>
        private void fDxDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            var instrument = this.fDxDataGridView.SelectedInstrument;

            if (instrument != null)
            {
                this.ShowProperties(instrument);
            }
            else
            {
                this.ResetProperties();
            }
        }

        private void cmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Delete is enabled only when rows are checked, and this is worked out again each time
            // the context menu opens.
            this.smiDelete.Enabled = this.fDxDataGridView.HasCheckedRows();
        }

        /// <summary>
        /// Hides the inherited Show so the dialog always opens as modal with a new instance.
        /// </summary>
        public static new void Show()
        {
            InstrumentsDialog form = new InstrumentsDialog();
            form.ShowDialog();
        }
    }
}
