using System;
using System.Windows.Forms;

namespace Dortavik.Library.CoreEx.WinUI
{
    /// <summary>
    /// A group box whose title is a check box: unchecked, the controls inside are disabled;
    /// checked again, they are all enabled, and CheckedChanged lets the owner restore the ones its
    /// other settings keep off.
    /// </summary>
    public class CheckGroupBox : GroupBox
    {
        private readonly CheckBox _check = new CheckBox() { AutoSize = true, Checked = true, Left = 7, Top = 0 };

        public event EventHandler CheckedChanged;

        public CheckGroupBox()
        {
            _check.CheckedChanged += delegate(object sender, EventArgs e)
            {
                foreach (Control control in this.Controls)
                {
                    if (control != _check) control.Enabled = _check.Checked;
                }
                if (this.CheckedChanged != null) this.CheckedChanged(this, e);
            };
            this.Controls.Add(_check);
        }

        /// <summary>
        /// The title, shown by the check box.
        /// </summary>
        public override string Text
        {
            get { return _check.Text; }
            set { _check.Text = value; }
        }

        public bool Checked
        {
            get { return _check.Checked; }
            set { _check.Checked = value; }
        }

        public bool CheckedState()
        {
            return _check.Checked;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control != _check) e.Control.Enabled = _check.Checked;
            base.OnControlAdded(e);
        }
    }
}
