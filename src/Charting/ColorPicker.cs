using System;
using System.Drawing;
using System.Windows.Forms;

namespace Charting
{
    /// <summary>
    /// A button that shows a colour beside its text; a click lets the user pick another one.
    /// </summary>
    public class ColorPicker : Button
    {
        private object context;
        private Color color;
        private EventHandler valueChanged;

        /// <summary>The object whose colour is edited, if any.</summary>
        public void SetContext(object context)
        {
            this.context = context;
        }

        public void SetReadOnly(bool readOnly)
        {
            Enabled = !readOnly;
        }

        /// <summary>Raised when the user picks a colour.</summary>
        public void AddValueChanged(EventHandler handler)
        {
            valueChanged += handler;
        }

        public void SetColor(Color color)
        {
            this.color = color;
            Invalidate();
        }

        public Color GetColor()
        {
            return color;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = color })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetColor(dialog.Color);
                    valueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var swatch = new Rectangle(4, 4, Height - 8, Height - 8);
            using (var brush = new SolidBrush(color))
                e.Graphics.FillRectangle(brush, swatch);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }
}
