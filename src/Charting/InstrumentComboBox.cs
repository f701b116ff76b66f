using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Charting
{
    /// <summary>
    /// ComboBox of instruments. OnLoad runs once, when the control is first created, so a derived
    /// box can fill its list there.
    /// </summary>
    public class InstrumentComboBox : ComboBox
    {
        /// <summary>
        /// The selected item, an Instrument or whatever else the box holds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedObject
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnLoad(EventArgs.Empty);
        }

        protected virtual void OnLoad(EventArgs e)
        {
        }
    }
}
