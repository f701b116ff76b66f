using System.Collections.Generic;
using System.IO;
using Dortavik.Library.Utils;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Text;

namespace App.Security
{
    /// <summary>
    /// A folder and symbol whose price data was refreshed, and whether it is from the cached
    /// (optional) list.
    /// </summary>
    public class Entry
    {
        public bool IsOptional;
        public string Folder;
        public string Symbol;
    }

    public static class EntryListExtensions
    {
        public static void AddUnique(this List<Entry> list, bool isOptional, string folder, string symbol)
        {
            if (!list.Exists(e => e.IsOptional == isOptional && e.Folder == folder && e.Symbol == symbol))
                list.Add(new Entry { IsOptional = isOptional, Folder = folder, Symbol = symbol });
        }
    }

    public static class PriceDataUtils
    {
        /// <summary>
        /// Rebuilds the bar files of the month from its tick file, for every timeframe that
        /// HasMissingTimeFrameFile checks, and sets the count and the first and last dates.
        /// </summary>
        public static void RefillDetailsPriceData(PriceDataFile file)
        {
            PriceTick[] ticks = PriceDataStore.ReadTicks(file);
            foreach (TimeFrames tf in TimeFramesHelper.GetEnumForDb())
            {
                if (tf == TimeFrames.W1 || tf == TimeFrames.MN1)
                    continue;

                List<PriceBar> bars = new List<PriceBar>();
                PriceBar bar = null;
                foreach (PriceTick tick in ticks)
                {
                    if (bar == null || tick.Datetime >= bar.EndTime)
                    {
                        bar = PriceBar.CreateFromNewValue(tick.Bid);
                        bar.AcceptDateRange(tf.ToDateRange(tick.Datetime));
                        bars.Add(bar);
                    }
                    else
                        bar.AcceptNewValue(tick.Bid);
                }
                PriceDataStore.WriteBars(file, tf, bars);
            }

            file.DataCount = ticks.Length;
            if (ticks.Length > 0)
            {
                file.FirstDate = ticks[0].Datetime;
                file.LastDate = ticks[ticks.Length - 1].Datetime;
            }
        }

        /// <summary>
        /// Replaces the saved list of the folders and symbols refreshed last.
        /// </summary>
        public static void SaveFolderPriorities(List<Entry> entries)
        {
            File.WriteAllText(AppPaths.GetRootFilePath(StringTable.GetString582()), SerializeUtils.XmlSerialize(entries));
        }
    }
}
