using System.ComponentModel;
using System.Windows.Forms;

namespace Dortavik.Library.WinUI
{
    /// <summary>
    /// A text box with its caption beside it, mostly for a number; an empty box can be flagged
    /// like a hint text box.
    /// </summary>
    public class CaptionTextBox : UserControl
    {
        private readonly Label _caption = new Label() { Dock = DockStyle.Left, Width = 150, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private readonly HintTextBox _box = new HintTextBox() { Dock = DockStyle.Fill };

        public CaptionTextBox()
        {
            this.Controls.Add(_box);
            this.Controls.Add(_caption);
            this.Height = _box.Height;
        }

        public void SetCaption(string caption)
        {
            _caption.Text = caption;
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Value
        {
            set { _box.Show(value); }
        }

        /// <summary>
        /// The number in the box; 0 when it holds none.
        /// </summary>
        public double ValueAsDouble
        {
            get { return _box.ToDecimal(); }
        }

        public void ResetValues()
        {
            _box.Reset();
        }

        /// <summary>
        /// True when the box is empty: it is then flagged.
        /// </summary>
        public bool CheckEmpty()
        {
            return _box.ValidateHint();
        }
    }
}
