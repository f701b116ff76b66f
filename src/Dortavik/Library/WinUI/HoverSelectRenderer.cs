/*
 * Paints one list cell in three layers. First the cell's back colour covers the whole bounds, then
 * a brush chosen by state fills the area inside a margin, then the text is drawn on one line,
 * trimmed with an ellipsis and aligned as its column says. Brushes are read on each call, so a
 * changed property shows on the next repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;

namespace Dortavik.Library.WinUI
{
    /// <summary>
    /// Draws a cell (or a whole tile) as a box inset by Spacing, filled and lettered by its state:
    /// selected, under the mouse, or plain. A brush left null takes the list's own colours.
    /// </summary>
    public class HoverSelectRenderer : BaseRenderer
    {
        private static readonly Brush DefaultHotFillBrush = new SolidBrush(Color.FromArgb(48, SystemColors.Highlight));

        public Brush FillBrush { get; set; }
        public Brush TextBrush { get; set; }
        public Brush HotFillBrush { get; set; }
        public Brush HotTextBrush { get; set; }
        public Brush SelectedFillBrush { get; set; }
        public Brush SelectedTextBrush { get; set; }
        public int Spacing { get; set; }

        protected override bool Render(Graphics g, Rectangle bounds, OLVListItem item, int columnIndex)
        {
            var olv = (ObjectListView)item.ListView;
            // A column index past the list's columns leaves column null, and the text then falls
            // back to left and vertical-centre alignment.
            var column = columnIndex < olv.Columns.Count ? olv.Columns[columnIndex] as OLVColumn : null;
            // Clamped to the last subitem, so an item with fewer subitems than columns draws its
            // last cell instead of throwing.
            ListViewItem.ListViewSubItem cell = item.SubItems[Math.Min(columnIndex, item.SubItems.Count - 1)];
            bool hot = olv.UseHotItem && item == olv.HotItem;

            // Selection wins over hover. A null HotFillBrush falls back to a faint Highlight tint
            // (alpha 48 of 255), while a null FillBrush leaves the inner box unfilled.
            Brush fill = item.Selected ? this.SelectedFillBrush ?? SystemBrushes.Highlight
                : hot ? this.HotFillBrush ?? DefaultHotFillBrush : this.FillBrush;
            Brush text = item.Selected ? this.SelectedTextBrush ?? SystemBrushes.HighlightText
                : hot ? this.HotTextBrush ?? this.TextBrush : this.TextBrush;

            using (var back = new SolidBrush(cell.BackColor))
            {
                g.FillRectangle(back, bounds);
            }
            bounds.Inflate(-this.Spacing, -this.Spacing);
            if (fill != null) g.FillRectangle(fill, bounds);
            // Narrows the text area a further Spacing+2 on the left and right only; with Spacing
            // 3, a cell 100 wide gives a 94-wide box and 84 for the text.
            bounds.Inflate(-this.Spacing - 2, 0);

            using (var format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
            using (var fore = new SolidBrush(cell.ForeColor))
            {
                HorizontalAlignment align = column != null ? column.TextAlign : HorizontalAlignment.Left;
                format.Alignment = align == HorizontalAlignment.Right ? StringAlignment.Far
                    : align == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = column != null ? column.CellVerticalAlignment : StringAlignment.Center;
                g.TextRenderingHint = ObjectListView.TextRenderingHint;
                // When no text brush is set, the cell's own fore colour is used.
                g.DrawString(cell.Text, cell.Font ?? olv.Font, text ?? fore, bounds, format);
            }
            return true;
        }
    }
}
