/*
 * Lets the user view, add, edit, delete and reload trading instruments. OnLoad copies the
 * registry's list. ShowInstruments sorts the list in place and loads it into the grid, while grid
 * selection fills the property fields or clears them. Save, delete and reload all go through
 * SetInstruments. SetInstruments redisplays the list, makes it the registry's list and saves the
 * registry, so the dialog's list and the registry share one object after any change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AccountServices;
using Charting;
using Dortavik.Library.WinUI;
using DrasaVo.Core;
using DrasaVo.BLL;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Core.Languages;
using App;

namespace Dialogs
{
    public partial class InstrumentsDialog : DialogBase
    {
        /// <summary>
        /// Starts as a copy of the registry list, and after the first SetInstruments it is the same
        /// object as InstrumentRegistry.Instruments.
        /// </summary>
        private List<Instrument> instruments;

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

        private void ResetProperties()
        {
            // An index of -1 leaves the combos with nothing selected, which btnSave_Click then
            // rejects.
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

        /// <summary>
        /// Writes every field into the given instrument and marks it IsEdited; used both on a fresh
        /// object and on one already in the list.
        /// </summary>
        private void SaveProperties(Instrument instrument)
        {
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
            // Marks the instrument as changed by the user, which both the add path and the edit
            // path set.
            instrument.IsEdited = true;
        }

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
            // Delete acts on checked rows, not on the selected row, so it is enabled only when at
            // least one row is checked.
            this.smiDelete.Enabled = this.fDxDataGridView.HasCheckedRows();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The copy keeps sorting and edits in this dialog off the registry's own list until
            // SetInstruments replaces it.
            this.ShowInstruments(new List<Instrument>(InstrumentRegistry.Instruments));
        }

        /// <summary>
        /// Shows the list in its order, the user's own instruments after the others.
        /// </summary>
        private void ShowInstruments(List<Instrument> list)
        {
            // Sorting happens in place, so the caller's list object is reordered too.
            list.Sort(InstrumentComparer.ByListOrder);
            this.instruments = list;
            this.fDxDataGridView.LoadInstruments(list);
        }

        /// <summary>
        /// Shows the list and keeps it as the program's instruments.
        /// </summary>
        private void SetInstruments(List<Instrument> list)
        {
            this.ShowInstruments(list);
            // The registry now refers to this same list object, so later Add or Remove calls on
            // this.instruments change it as well.
            InstrumentRegistry.Instruments = list;
            InstrumentRegistry.Save();
        }

        /// <summary>
        /// Both currencies and every value are needed. The instrument of the pair shown takes the
        /// values; a pair not in the list is added.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (ComboBox combo in new[] { this.cmbSymbolBase, this.cmbSymbolCounter })
            {
                // SelectedIndex is below zero when nothing is chosen or when typed text matches no
                // item; focus goes to the first such combo.
                if (combo.SelectedIndex < 0)
                {
                    combo.Focus();
                    return;
                }
            }
            foreach (HintTextBox box in new[] { this.txtDigits, this.txtLotSize, this.txtLotMin, this.txtLotStep, this.txtLotMax, this.txtStopLevel, this.txtSpread, this.txtSwapLong, this.txtSwapShort })
            {
                if (box.ValidateHint())
                    return;
            }

            // The new instrument is filled from the fields and then used as a search key, since
            // Equals decides whether the list already holds it.
            Instrument instrument = Instrument.CreateNew();
            this.SaveProperties(instrument);
            Instrument known = this.instruments.Find(i => i.Equals(instrument));
            if (known != null)
                this.SaveProperties(known);
            else
                this.instruments.Add(instrument);
            this.SetInstruments(this.instruments);
        }

        /// <summary>
        /// The server's instruments replace the list; when it can't be reached, its message shows.
        /// </summary>
        private void btnReloadFromServer_Click(object sender, EventArgs e)
        {
            try
            {
                // On success the server's list replaces both the shown list and the registry's
                // list and is saved; on failure nothing changes.
                this.SetInstruments(AccountFacade.GetAllInstruments());
            }
            catch (Exception ex)
            {
                this.SetDescription(LangHelper.ExceptionMsg(ex));
            }
        }

        private void smiDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.fDxDataGridView.CheckedItems)
            {
                // Each row's Tag holds its Instrument, so removal is by that object; a tag not in
                // the list is skipped because List.Remove returns false.
                this.instruments.Remove((Instrument)item.Tag);
            }
            this.SetInstruments(this.instruments);
        }

        /// <summary>
        /// Declared new to hide the base Show; each call opens a fresh modal dialog.
        /// </summary>
        public static new void Show()
        {
            InstrumentsDialog form = new InstrumentsDialog();
            form.ShowDialog();
        }
    }
}
