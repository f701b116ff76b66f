using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dortavik.Library.WinUI
{
    /// <summary>
    /// A button drawn as a colour combo box: a swatch of the chosen colour and, SplitterWidth wide
    /// at the right, a drop-down arrow. A click opens a ColorDialog on the colour.
    /// </summary>
    public class AestheticColorDialogComboBox : Button
    {
        private Color _color = Color.Black;
        private ColorDialog _dialog;

        /// <summary>
        /// Raised when Color changes, whether chosen in the dialog or set in code.
        /// </summary>
        public event EventHandler ColorChanged;

        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color == value) return;
                _color = value;
                this.Invalidate();
                if (this.ColorChanged != null) this.ColorChanged(this, EventArgs.Empty);
            }
        }

        public int SplitterWidth { get; set; } = 18;

        /// <summary>
        /// True: the dialog is made on each drop-down and let go after. False: one dialog is kept,
        /// with the custom colours the user mixed in it.
        /// </summary>
        public bool OnDemandDropDown { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            ColorDialog dialog = _dialog ?? new ColorDialog() { FullOpen = true };
            dialog.Color = this.Color;
            if (dialog.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                this.Color = dialog.Color;
            }

            if (this.OnDemandDropDown) dialog.Dispose();
            else _dialog = dialog;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int split = this.Width - this.SplitterWidth;
            var swatch = new Rectangle(4, 4, Math.Max(0, split - 8), Math.Max(0, this.Height - 9));
            using (var brush = new SolidBrush(this.Enabled ? this.Color : SystemColors.Control))
            {
                e.Graphics.FillRectangle(brush, swatch);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
            e.Graphics.DrawLine(SystemPens.ControlDark, split, 4, split, this.Height - 5);

            int x = split + this.SplitterWidth / 2, y = this.Height / 2;
            e.Graphics.FillPolygon(this.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dialog != null) _dialog.Dispose();
            base.Dispose(disposing);
        }
    }
}
