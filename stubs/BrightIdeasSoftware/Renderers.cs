// Stand-in: part of the small working replacement for the ObjectListView library (BrightIdeasSoftware),
// which NuGet does not serve. Written for DrasaVo from its callers; only the members they use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Draws a whole item (ObjectListView.ItemRenderer, outside Details view) or a cell
    /// (OLVColumn.Renderer, ObjectListView.DefaultRenderer). Returning false leaves the drawing
    /// to the ListView itself.
    /// </summary>
    public abstract class AbstractRenderer
    {
        public virtual bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, object rowObject)
        {
            return false;
        }

        public virtual bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject)
        {
            return false;
        }
    }

    /// <summary>
    /// Draws a cell's text (or, for a whole item, its first cell) in the cell's colours and font,
    /// with the list's selection and hot-row colours, the column's alignment and word wrap.
    /// </summary>
    public class BaseRenderer : AbstractRenderer
    {
        public override bool RenderItem(DrawListViewItemEventArgs e, Graphics g, Rectangle itemBounds, object rowObject)
        {
            return Render(g, itemBounds, (OLVListItem)e.Item, 0);
        }

        public override bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject)
        {
            return Render(g, cellBounds, (OLVListItem)e.Item, e.ColumnIndex);
        }

        protected virtual bool Render(Graphics g, Rectangle bounds, OLVListItem item, int columnIndex)
        {
            var olv = (ObjectListView)item.ListView;
            var column = columnIndex < olv.Columns.Count ? olv.Columns[columnIndex] as OLVColumn : null;
            ListViewItem.ListViewSubItem cell = item.SubItems[Math.Min(columnIndex, item.SubItems.Count - 1)];
            Color back = cell.BackColor, fore = cell.ForeColor;
            if (item.Selected && (olv.FullRowSelect || columnIndex == 0) && (olv.Focused || !olv.HideSelection))
            {
                if (olv.UseCustomSelectionColors)
                {
                    back = olv.Focused ? olv.HighlightBackgroundColor : olv.UnfocusedHighlightBackgroundColor;
                    fore = olv.Focused ? olv.HighlightForegroundColor : olv.UnfocusedHighlightForegroundColor;
                }
                else
                {
                    back = olv.Focused ? SystemColors.Highlight : SystemColors.Control;
                    fore = olv.Focused ? SystemColors.HighlightText : SystemColors.ControlText;
                }
            }
            using (var brush = new SolidBrush(back))
                g.FillRectangle(brush, bounds);
            if (olv.UseHotItem && item == olv.HotItem)
                using (var brush = new SolidBrush(Color.FromArgb(48, SystemColors.Highlight)))
                    g.FillRectangle(brush, bounds);
            using (var format = new StringFormat())
            {
                HorizontalAlignment align = column != null ? column.TextAlign : HorizontalAlignment.Left;
                format.Alignment = align == HorizontalAlignment.Right ? StringAlignment.Far : align == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                format.LineAlignment = column != null ? column.CellVerticalAlignment : StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                if (column == null || !column.WordWrap)
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                bounds.Inflate(-2, 0);
                g.TextRenderingHint = ObjectListView.TextRenderingHint;
                DrawText(g, bounds, cell.Text, cell.Font ?? olv.Font, fore, format);
            }
            return true;
        }

        protected virtual void DrawText(Graphics g, Rectangle bounds, string text, Font font, Color color, StringFormat format)
        {
            using (var brush = new SolidBrush(color))
                g.DrawString(text, font, brush, bounds, format);
        }
    }

    /// <summary>
    /// Draws cells like BaseRenderer, with the texts its filter looks for marked in yellow.
    /// </summary>
    public class HighlightTextRenderer : BaseRenderer
    {
        private readonly TextMatchFilter filter;

        public HighlightTextRenderer(TextMatchFilter filter)
        {
            this.filter = filter;
        }

        protected override void DrawText(Graphics g, Rectangle bounds, string text, Font font, Color color, StringFormat format)
        {
            var ranges = new List<CharacterRange>();
            foreach (string part in filter.Texts.Where(t => !string.IsNullOrEmpty(t)))
                for (int i = text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase); i >= 0 && ranges.Count < 32;
                     i = text.IndexOf(part, i + part.Length, StringComparison.CurrentCultureIgnoreCase))
                    ranges.Add(new CharacterRange(i, part.Length));
            if (ranges.Count > 0)
            {
                format.SetMeasurableCharacterRanges(ranges.ToArray());
                using (var brush = new SolidBrush(Color.FromArgb(160, Color.Yellow)))
                    foreach (Region region in g.MeasureCharacterRanges(text, font, bounds, format))
                        using (region)
                            g.FillRegion(brush, region);
            }
            base.DrawText(g, bounds, text, font, color, format);
        }
    }
}
