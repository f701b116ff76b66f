using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Security;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using Trading.DataParsing;
using PriceDataStore = DrasaVo.Support.PriceDataStore;

namespace App
{
    /// <summary>
    /// The program's own import of price data and whether it changed the price data, and the
    /// rounded outline its tiles and tabs are drawn with.
    /// </summary>
    public static class ChangeTracker
    {
        private static bool changed;

        /// <summary>
        /// Import, Price Data (Norm. Tick CSV): imports the files chosen; a file that can't be read
        /// ends the import with the program's message.
        /// </summary>
        public static void ImportPriceData()
        {
            using (OpenFileDialog dialog = new OpenFileDialog() { Multiselect = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    foreach (string path in dialog.FileNames)
                        ImportPriceData(path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(LangHelper.ExceptionMsg(ex), ProductInfo.GetProductVersion(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Imports a normalised tick CSV, a tick a line as date, time and bid, into the imported
        /// files: the folder is the file's folder and the symbol the first six letters of its name,
        /// as the store names its own tick files; each month of the ticks becomes a file with its
        /// bars built. A line that can't be read stops the import before anything is stored.
        /// </summary>
        internal static void ImportPriceData(string path)
        {
            string folder = Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(path)));
            string symbol = Path.GetFileName(path).Substring(0, 6).ToUpper();
            List<PriceTick> ticks = new List<PriceTick>();
            foreach (string line in File.ReadAllLines(path))
            {
                PriceTick tick = string.IsNullOrWhiteSpace(line) ? null : PriceRecordParser.ParseTick(line, ",", 0, 1, 2);
                if (tick != null)
                    ticks.Add(tick);
            }

            foreach (var month in ticks.GroupBy(t => new DateTime(t.Datetime.Year, t.Datetime.Month, 1)))
            {
                PriceDataFile file = PriceDataStore.FindFileByPeriod(true, folder, symbol, month.Key.Year, month.Key.Month)
                    ?? new PriceDataFile() { PriceDataFileID = Guid.NewGuid(), Folder = folder, Symbol = symbol, YearIndex = month.Key.Year, MonthIndex = month.Key.Month, HasTick = true, CreatedDate = DateTime.Now, Enabled = true };
                App.Security.PriceDataStore.WriteTicks(file, month.OrderBy(t => t.Datetime).ToList());
                PriceDataUtils.RefillDetailsPriceData(file);
                PriceDataStore.UpsertFile(true, file);
            }
            PriceDataStore.SaveList(true);
            changed = true;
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
