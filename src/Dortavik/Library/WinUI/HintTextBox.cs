using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Dortavik.Library.WinUI
{
    /// <summary>
    /// A text box that shows its hint in grey while it is empty, flags itself when a required value
    /// is missing (the flag goes with the next edit), and shows and reads numbers in the current
    /// culture.
    /// </summary>
    public class HintTextBox : TextBox
    {
        private static readonly Color WarningBackColor = Color.MistyRose;

        private readonly Label _hint = new Label() { ForeColor = SystemColors.GrayText, TextAlign = ContentAlignment.MiddleLeft, UseMnemonic = false, Cursor = Cursors.IBeam };
        private Color _normalBackColor;
        private bool _warning;

        public HintTextBox()
        {
            _hint.Click += delegate { this.Focus(); };
            this.Controls.Add(_hint);
            this.UpdateHint();
        }

        public void SetHint(string hint)
        {
            _hint.Text = hint;
            this.UpdateHint();
        }

        /// <summary>
        /// True when the box is empty (or blank): it is then flagged and takes the focus.
        /// </summary>
        public bool ValidateHint()
        {
            if (!string.IsNullOrWhiteSpace(this.Text)) return false;

            this.ShowHintWarning();
            return true;
        }

        public void ShowHintWarning()
        {
            if (!_warning)
            {
                _normalBackColor = this.BackColor;
                _warning = true;
            }
            this.BackColor = WarningBackColor;
            this.Focus();
            this.SelectAll();
        }

        /// <summary>
        /// Empties the box and drops the warning.
        /// </summary>
        public void Reset()
        {
            this.Text = string.Empty;
            this.ClearWarning();
        }

        public void Show(int value)
        {
            this.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        public void Show(double value)
        {
            this.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The number in the box; 0 when it holds none.
        /// </summary>
        public int ToInt()
        {
            int value;
            return int.TryParse(this.Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value) ? value : 0;
        }

        /// <summary>
        /// The decimal number in the box (as a double, the type of the values it edits); 0 when it
        /// holds none.
        /// </summary>
        public double ToDecimal()
        {
            double value;
            return double.TryParse(this.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value) ? value : 0d;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            this.ClearWarning();
            this.UpdateHint();
            base.OnTextChanged(e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            _hint.BackColor = this.BackColor;
            base.OnBackColorChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateHint();
        }

        private void ClearWarning()
        {
            if (!_warning) return;
            _warning = false;
            this.BackColor = _normalBackColor;
        }

        private void UpdateHint()
        {
            _hint.Bounds = new Rectangle(1, 0, Math.Max(0, this.ClientSize.Width - 2), this.ClientSize.Height);
            _hint.BackColor = this.BackColor;
            _hint.Visible = this.TextLength == 0 && !string.IsNullOrEmpty(_hint.Text);
        }
    }
}
