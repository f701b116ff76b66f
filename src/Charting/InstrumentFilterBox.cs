using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using DrasaVo.Core.Models;
using DrasaVo.BLL;
using DrasaVo.Core.Languages;

namespace Charting
{
	/// <summary>
	/// ComboBox of Instruments.
	/// <remarks>
	/// <para>This instrument combobox control is bound to the InstrumentRegistry.InstrumentChanged event
	/// to always receive the latest instrument list.</para>
	/// </remarks>
	/// </summary>
	public class InstrumentFilterBox : InstrumentComboBox
	{
		private bool isDesignMode = false;
		private bool showAllValue = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public InstrumentFilterBox()
		{
			// LicenseManager.UsageMode reports Designtime while the form designer is building the
			// control. In that case the registry is never read and no handler is attached.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				this.isDesignMode = true;
			}
		}
		protected override void OnLoad(EventArgs e)
		{
			if (false == isDesignMode)
			{
				this.TakeInstrumentList(InstrumentRegistry.Instruments);
      
				// On load, handle InstrumentChanged event.
				InstrumentRegistry.InstrumentChanged+=new EventHandler(OnInstrumentRegistry_InstrumentChanged);
				// Setting this flag after subscribing makes a second OnLoad skip the subscription,
				// so the handler is attached only once.
				isDesignMode = true;
			}

			base.OnLoad (e);
		}

		/// <summary>
		/// The static registry event holds a reference to this control, so the finalizer cannot run
		/// while the handler is still attached.
		/// </summary>
		~InstrumentFilterBox() {
			InstrumentRegistry.InstrumentChanged -= new EventHandler(OnInstrumentRegistry_InstrumentChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				InstrumentRegistry.InstrumentChanged -= new EventHandler(OnInstrumentRegistry_InstrumentChanged);
			}
			base.Dispose(disposing);
		}

		#region Public properties
		/// <summary>
		/// gets or sets whether to show the "All" value that represents all instruments.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowAllItem
		{
			get {
				return this.showAllValue;
			}
			set {
				this.showAllValue = value;
			}
		}

		/// <summary>
		/// gets whether nothing is selected, or ShowAllItem is enabled and the "All" string is selected.
		/// </summary>
		public bool IsAllSelected() {
			// With no selection, the box counts as "All" even when ShowAllItem is off.
			if (this.SelectedIndex == -1) return true;
			if (this.showAllValue && this.SelectedIndex == 0) return true;
			return false;
		}
		/// <summary>
		/// gets or sets selected instrument value.
		/// <remarks>
		/// returns null when ShowAllItem is enabled and "All" is selected.
		/// </remarks>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Instrument SelectedInstrument
		{
			get
			{
				// The "All" entry is a string, so it is mapped to null here instead of being cast
				// to Instrument.
				if( this.showAllValue && this.IsAllSelected()) return null;
				return (Instrument)base.SelectedObject;
			}
			set
			{
				base.SelectedObject = value;
			}
		}
		#endregion

		#region Events
		private void OnInstrumentRegistry_InstrumentChanged(object sender, EventArgs e)
		{
			this.TakeInstrumentList( InstrumentRegistry.Instruments );
		}
		#endregion

		#region Methods
		/// <summary>
		/// Selects the instrument using symbol.
		/// </summary>
		/// <param name="strSymbol">The symbol of an instrument you want to show.</param>
		public void SelectBySymbol(string strSymbol) {
			// The loop does not stop at the first match, so if several items share a symbol, the
			// last one stays selected.
			for (int i = 0; i<this.Items.Count; i++) {
				Instrument instrument = this.Items[i] as Instrument;
				if (instrument != null && instrument.Symbol == strSymbol) {
					this.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Resets its contents with ui thread.
		/// </summary>
        void TakeInstrumentList(IEnumerable<Instrument> items)
        {
            // The registry event may be raised on another thread. The rebuild is therefore
            // marshalled to the UI thread, and the caller does not wait for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.TakeInstrumentList(items); });
                return;
            }

            // Clearing the items loses the current text, so it is saved here and restored
            // afterwards, but only when it was not empty.
            string strText = this.Text;

            base.Items.Clear();

            foreach (Instrument instrument in items)
            {
                base.Items.Add(instrument);
            }

            if (this.showAllValue)
            {
                // "All" is inserted at index 0 after the instruments are added. IsAllSelected
                // depends on this position.
                base.Items.Insert(0, LangManager.Current.Term_Instrument_All);
            }

            if (false == string.IsNullOrEmpty(strText)) {
                this.Text = strText;
            }
        }
        #endregion
    }
}
