using System.IO;
using DrasaVo.Core.DbObjects;
using DrasaVo.Support;
using Ionic.Zip;

namespace App
{
    /// <summary>
    /// Imports the price data bundled with the program: a zip of month tick files in their folders,
    /// as the price data service sends them. The files go to the tick folder, where files already
    /// there are kept; each month that neither list of the store holds gets its bars built and is
    /// added to the installed files.
    /// </summary>
    public static class StreamImporter
    {
        public static void Import(Stream stream)
        {
            // No stream bundled: nothing to import.
            if (stream == null)
                return;

            using (stream)
            using (ZipFile zip = ZipFile.Read(stream))
                zip.ExtractAll(App.Security.PriceDataStore.GetTicksFolder(), ExtractExistingFileAction.DoNotOverwrite);

            foreach (PriceDataFile file in App.Security.PriceDataStore.ScanPriceDataFiles())
            {
                if (PriceDataStore.FindFileByPeriod(false, file.Folder, file.Symbol, file.YearIndex, file.MonthIndex) != null
                    || PriceDataStore.FindFileByPeriod(true, file.Folder, file.Symbol, file.YearIndex, file.MonthIndex) != null)
                    continue;
                App.Security.PriceDataUtils.RefillDetailsPriceData(file);
                PriceDataStore.UpsertFile(false, file);
            }
            PriceDataStore.SaveList(false);
        }
    }
}
