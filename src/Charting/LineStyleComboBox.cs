using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Charting
{
    /// <summary>
    /// Picks a plot's line style from a list that draws a sample line for each style.
    /// </summary>
    public class LineStyleComboBox : ComboBox
    {
        private object context;

        public LineStyleComboBox()
        {
            // A drop-down list lets no text be typed, so SelectedItem is always null or one of the
            // listed styles.
            DropDownStyle = ComboBoxStyle.DropDownList;
            // Fixed owner draw makes OnDrawItem paint every entry, so items show as sample lines
            // rather than enum names.
            DrawMode = DrawMode.OwnerDrawFixed;
            Items.AddRange(new object[] { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot });
        }

        /// <summary>The object whose style is edited, if any.</summary>
        public void SetContext(object context)
        {
            this.context = context;
        }

        public void SetReadOnly(bool readOnly)
        {
            Enabled = !readOnly;
        }

        public void AddValueChanged(EventHandler handler)
        {
            SelectedIndexChanged += handler;
        }

        public void SetLineStyle(DashStyle style)
        {
            SelectedItem = style;
        }

        public DashStyle GetLineStyle()
        {
            // Returns Solid when nothing is selected.
            return SelectedItem is DashStyle ? (DashStyle)SelectedItem : DashStyle.Solid;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when nothing is selected; only the background and focus are drawn then.
            if (e.Index >= 0)
            {
                using (var pen = new Pen(e.ForeColor, 2) { DashStyle = (DashStyle)Items[e.Index] })
                {
                    int y = e.Bounds.Top + e.Bounds.Height / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
