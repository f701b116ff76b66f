using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace B
{
    /// <summary>
    /// Whether the price data changed by the program's own import, and the rounded outline its
    /// tiles and tabs are drawn with.
    /// </summary>
    public static class ChangeTracker
    {
        private static bool changed;

        /// <summary>
        /// The import of a normalised tick CSV (Import, Price Data): not in the build yet, so it
        /// changes nothing.
        /// </summary>
        public static void ImportPriceData()
        {
        }

        public static bool HasChanges()
        {
            return changed;
        }

        // Köşeleri yuvarlatılmış yolu oluştur
        public static GraphicsPath RoundedRectangle(RectangleF rect, float radius)
        {
            var gp = new GraphicsPath();

            var X = rect.X;
            var Y = rect.Y;
            var Width = rect.Width;
            var Height = rect.Height;

            if (radius > 0)
            {
                // Keep the radius below half the height and width so opposite corner arcs cannot
                // overlap. With height 20 and radius 8 it stays 8; with height 10 it becomes 4.
                radius = Math.Min(radius, Height / 2 - 1);
                radius = Math.Min(radius, Width / 2 - 1);

                gp.AddLine(X + radius, Y, X + Width - radius * 2, Y);
                gp.AddArc(X + Width - radius * 2, Y, radius * 2, radius * 2, 270, 90);
                gp.AddLine(X + Width, Y + radius, X + Width, Y + Height - radius * 2);
                gp.AddArc(X + Width - radius * 2, Y + Height - radius * 2, radius * 2, radius * 2, 0, 90);
                gp.AddLine(X + Width - radius * 2, Y + Height, X + radius, Y + Height);
                gp.AddArc(X, Y + Height - radius * 2, radius * 2, radius * 2, 90, 90);
                gp.AddLine(X, Y + Height - radius * 2, X, Y + radius);
                gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            }
            else
            {
                gp.AddRectangle(rect);
            }

            // Closing joins the last corner arc back to the start of the top edge, so the outline
            // has no gap.
            gp.CloseFigure();
            return gp;
        }
    }
}
