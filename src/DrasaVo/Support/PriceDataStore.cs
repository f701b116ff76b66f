/*
 * Keeps two in-memory lists of price data file records, a fixed list exposed as primary and an
 * optional list exposed as secondary, and answers lookups on them by folder, symbol, id and
 * period. LoadFiles fills both lists from App.Security.PriceDataStore and must run before any
 * other member, because the other members dereference the lists. Changes made by UpsertFile,
 * RemoveFile and ReplaceFile stay in memory until SaveAll or SaveList writes them back. LoadBars
 * joins the bars of consecutive matching files into one BarCollection and reaches into earlier
 * files for extra bars before the start date.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DrasaVo.Core.Models;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using Dortavik.Library.Extensions;
using Dortavik.Library.DbEntity;
using Dortavik.Library.Utils;
using DrasaVo.Core;
using DrasaVo.Core.Interfaces;

namespace DrasaVo.Support
{
    public static class PriceDataStore
    {
        /// <summary>
        /// Both lists are null until LoadFiles runs. List order matters: FindFile and FindLastFile
        /// return the first and last match, and LoadBars treats earlier entries as earlier data.
        /// </summary>
        static List<PriceDataFile> FixedPriceDataFiles;
        static List<PriceDataFile> OptionalPriceDataFiles;

        /// <summary>
        /// These return the live lists, not copies, so a caller that adds or removes items changes
        /// the store itself.
        /// </summary>
        public static List<PriceDataFile> GetPrimaryFiles() { return PriceDataStore.FixedPriceDataFiles; }
        public static List<PriceDataFile> GetSecondaryFiles() { return PriceDataStore.OptionalPriceDataFiles; }
        public static bool HasSecondaryFiles() { return PriceDataStore.OptionalPriceDataFiles.Count > 0; }

        /// <summary>
        /// Veri dosyalarını belleğe yükler.
        /// </summary>
        /// <param name="refreshFiles">
        /// Dosyalar kontrol edilip klasör öncelikleri güncellenecekse true.
        /// </param>
        public static void LoadFiles(bool refreshFiles)
        {
            // Both lists are replaced on every call, so references taken earlier from
            // GetPrimaryFiles or GetSecondaryFiles keep pointing at the old lists.
            App.Security.PriceDataStore.LoadFolderPaths();
            PriceDataStore.FixedPriceDataFiles = App.Security.PriceDataStore.LoadPriceDataFiles();
            PriceDataStore.OptionalPriceDataFiles = App.Security.PriceDataStore.LoadCachedPriceDataFiles();
            // A refresh drops entries whose files are gone, saving a list only when
            // RemoveMissingFiles returns true. It then refills details for files that lack a
            // timeframe file and records their folder and symbol, flagged false for fixed entries
            // and true for optional ones.
            if (refreshFiles)
            {
                List<App.Security.Entry> folderPriorityCollectionTemp = new List<App.Security.Entry>();

                if (App.Security.PriceDataStore.RemoveMissingFiles(PriceDataStore.FixedPriceDataFiles))
                {
                    App.Security.PriceDataStore.SavePriceDataFiles(PriceDataStore.FixedPriceDataFiles);
                }
                foreach (PriceDataFile pdFile in FixedPriceDataFiles)
                {
                    if (App.Security.PriceDataStore.HasMissingTimeFrameFile(pdFile))
                    {
                        App.Security.PriceDataUtils.RefillDetailsPriceData(pdFile);
                        App.Security.EntryListExtensions.AddUnique(folderPriorityCollectionTemp, false, pdFile.Folder, pdFile.Symbol);
                    }
                }
                if (App.Security.PriceDataStore.RemoveMissingFiles(PriceDataStore.OptionalPriceDataFiles))
                {
                    App.Security.PriceDataStore.SaveCachedPriceDataFiles(PriceDataStore.OptionalPriceDataFiles);
                }
                foreach (PriceDataFile pdFile in OptionalPriceDataFiles)
                {
                    if (App.Security.PriceDataStore.HasMissingTimeFrameFile(pdFile))
                    {
                        App.Security.PriceDataUtils.RefillDetailsPriceData(pdFile);
                        App.Security.EntryListExtensions.AddUnique(folderPriorityCollectionTemp, true, pdFile.Folder, pdFile.Symbol);
                    }
                }
                // The priorities are saved even when no file needed refilling, in which case the
                // collection is empty.
                App.Security.PriceDataUtils.SaveFolderPriorities(folderPriorityCollectionTemp);
            }
        }
        /// <summary>
        /// Keeps only the fixed entries whose id appears in priceFiles and always saves the fixed
        /// list; the optional list is not touched. Example: fixed ids A, B, C with priceFiles
        /// holding A and C leave A and C.
        /// </summary>
        public static void RemoveMissingFiles(IEnumerable<IPriceDataFile> priceFiles)
        {
            // Entries are gathered first because removing from FixedPriceDataFiles inside its own
            // foreach would make the enumerator throw.
            List<PriceDataFile> rdyForRemove = new List<PriceDataFile>();
            foreach (PriceDataFile pdFileRow in PriceDataStore.FixedPriceDataFiles)
            {
                if (!priceFiles.Any(pFile => pFile.PriceDataFileID == pdFileRow.PriceDataFileID))
                {
                    rdyForRemove.Add(pdFileRow);
                }
            }
            PriceDataStore.FixedPriceDataFiles.Remove(rdyForRemove);

            App.Security.PriceDataStore.SavePriceDataFiles(PriceDataStore.FixedPriceDataFiles);
        }
        /// <summary>
        /// Compares only against the folder of the first fixed entry. An empty fixed list gives
        /// false whatever folder is passed.
        /// </summary>
        public static bool IsDifferentFolder(string folder)
        {
            if (PriceDataStore.FixedPriceDataFiles.Count > 0)
            {
                if (folder != PriceDataStore.FixedPriceDataFiles[0].Folder)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Searches both lists with the fixed list first, so folders from fixed entries come first
        /// in the result.
        /// </summary>
        public static List<string> GetFoldersForSymbol(string symbol)
        {
            List<string> output = new List<string>();
            foreach (PriceDataFile pdFile in PriceDataStore.FixedPriceDataFiles)
            {
                if (pdFile.Symbol == symbol)
                {
                    output.AddIfNotExists(pdFile.Folder);
                }
            }
            foreach (PriceDataFile pdFile in PriceDataStore.OptionalPriceDataFiles)
            {
                if (pdFile.Symbol == symbol)
                {
                    output.AddIfNotExists(pdFile.Folder);
                }
            }
            return output;
        }
        /// <summary>
        /// Only the fixed list is searched here, unlike GetFoldersForSymbol.
        /// </summary>
        public static List<string> GetSymbolsForFolder(string folder)
        {
            List<string> output = new List<string>();
            foreach (PriceDataFile pdFile in PriceDataStore.FixedPriceDataFiles)
            {
                if (pdFile.Folder == folder)
                {
                    output.AddIfNotExists(pdFile.Symbol);
                }
            }
            return output;
        }
        public static bool SymbolExists(string symbol)
        {
            if (
                PriceDataStore.FixedPriceDataFiles.Exists(pdFile => pdFile.Symbol == symbol) ||
                PriceDataStore.OptionalPriceDataFiles.Exists(pdFile => pdFile.Symbol == symbol)
            )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// A null or empty folder returns the fixed list itself, the live object rather than a
        /// filtered copy. Any other folder returns a new list of the optional entries in that
        /// folder.
        /// </summary>
        public static List<PriceDataFile> GetSecondaryFilesByFolder(string folder)
        {
            Predicate<PriceDataFile> equalityTest = (PriceDataFile pdFile) => pdFile.Folder == folder;
            if (String.IsNullOrEmpty(folder))
            {
                return PriceDataStore.FixedPriceDataFiles;
            }
            return PriceDataStore.OptionalPriceDataFiles.FindAll(equalityTest);
        }
        /// <summary>
        /// The folder argument also picks the list. Null or empty searches fixed entries by symbol
        /// only, while anything else searches optional entries by both folder and symbol.
        /// </summary>
        public static List<PriceDataFile> FindFiles(string folder, string symbol)
        {
            Predicate<PriceDataFile> symbolEqualityTest = (PriceDataFile pdFile) => pdFile.Symbol == symbol;
            Predicate<PriceDataFile> folderAndSymbolEqualityTest =
                (PriceDataFile pdFile) => pdFile.Folder == folder && pdFile.Symbol == symbol;

            if (String.IsNullOrEmpty(folder))
            {
                return PriceDataStore.FixedPriceDataFiles.FindAll(symbolEqualityTest);
            }
            return PriceDataStore.OptionalPriceDataFiles.FindAll(folderAndSymbolEqualityTest);
        }
        /// <summary>
        /// When several fixed entries share the folder and symbol, this returns the earliest in
        /// list order and FindLastPrimaryFile returns the latest. Both give null when nothing
        /// matches.
        /// </summary>
        public static PriceDataFile FindPrimaryFile(string folder, string symbol)
        {
            for (int i = 0; i < PriceDataStore.FixedPriceDataFiles.Count; i++)
            {
                if (PriceDataStore.FixedPriceDataFiles[i].Folder == folder && PriceDataStore.FixedPriceDataFiles[i].Symbol == symbol)
                {
                    return PriceDataStore.FixedPriceDataFiles[i];
                }
            }
            return null;
        }
        public static PriceDataFile FindLastPrimaryFile(string folder, string symbol)
        {
            for (int i = PriceDataStore.FixedPriceDataFiles.Count - 1; i >= 0; i--)
            {
                if (PriceDataStore.FixedPriceDataFiles[i].Folder == folder && PriceDataStore.FixedPriceDataFiles[i].Symbol == symbol)
                {
                    return PriceDataStore.FixedPriceDataFiles[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Folder names appear in the order they are first met in the chosen list.
        /// </summary>
        public static List<string> GetFolders(bool optionalPriceData)
        {
            List<PriceDataFile> pdFiles = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            List<string> output = new List<string>();
            foreach (PriceDataFile pdFile in pdFiles)
            {
                output.AddIfNotExists(pdFile.Folder);
            }
            return output;
        }
        /// <summary>
        /// A null or empty filter keeps every entry. The result is a new list, so adding or
        /// removing items in it leaves the store unchanged.
        /// </summary>
        public static List<PriceDataFile> GetFilesByFolder(bool optionalPriceData, string filterForFolder)
        {
            List<PriceDataFile> all = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            List<PriceDataFile> output = new List<PriceDataFile>();
            for (int i = 0; i < all.Count; i++)
            {
                if (String.IsNullOrEmpty(filterForFolder) || all[i].Folder == filterForFolder)
                {
                    output.Add(all[i]);
                }
            }
            return output;
        }
        public static List<PriceDataFile> GetFilesByFolderAndSymbol(bool optionalPriceData, string filterForFolder, string filterForSymbol)
        {
            List<PriceDataFile> all = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            List<PriceDataFile> output = new List<PriceDataFile>();
            for (int i = 0; i < all.Count; i++)
            {
                if (String.IsNullOrEmpty(filterForFolder) || all[i].Folder == filterForFolder)
                {
                    if (all[i].Symbol == filterForSymbol)
                    {
                        output.Add(all[i]);
                    }
                }
            }
            return output;
        }
        /// <summary>
        /// A null or empty folder matches any folder, but the symbol must match exactly.
        /// FindLastFile runs the same search from the end of the list.
        /// </summary>
        public static PriceDataFile FindFile(bool optionalPriceData, string filterForFolder, string filterForSymbol)
        {
            List<PriceDataFile> all = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            for (int i = 0; i < all.Count; i++)
            {
                if (String.IsNullOrEmpty(filterForFolder) || all[i].Folder == filterForFolder)
                {
                    if (all[i].Symbol == filterForSymbol)
                    {
                        return all[i];
                    }
                }
            }
            return null;
        }
        public static PriceDataFile FindLastFile(bool optionalPriceData, string filterForFolder, string filterForSymbol)
        {
            List<PriceDataFile> all = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            for (int i = all.Count - 1; i >= 0; i--)
            {
                if (String.IsNullOrEmpty(filterForFolder) || all[i].Folder == filterForFolder)
                {
                    if (all[i].Symbol == filterForSymbol)
                    {
                        return all[i];
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Only the fixed list is searched by id, and ContainsFileId has the same limit.
        /// </summary>
        public static PriceDataFile FindFileById(Guid priceDataFileID)
        {
            for (int i = 0; i < PriceDataStore.FixedPriceDataFiles.Count; i++)
            {
                if (PriceDataStore.FixedPriceDataFiles[i].PriceDataFileID == priceDataFileID)
                {
                    return PriceDataStore.FixedPriceDataFiles[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike the filter methods above, an empty folder here is compared literally and does not
        /// act as a wildcard.
        /// </summary>
        public static PriceDataFile FindFileByPeriod(bool optionalPriceData,
            string folder, string symbol, int yearIndex, int monthIndex)
        {
            List<PriceDataFile> all = optionalPriceData ? OptionalPriceDataFiles : FixedPriceDataFiles;
            for (int i = 0; i < all.Count; i++)
            {
                if (
                    all[i].Folder == folder &&
                    all[i].Symbol == symbol &&
                    all[i].YearIndex == yearIndex &&
                    all[i].MonthIndex == monthIndex
                   )
                {
                    return all[i];
                }
            }
            return null;
        }

        public static bool ContainsFileId(Guid priceDataFileID)
        {
            foreach (PriceDataFile pdFile in PriceDataStore.FixedPriceDataFiles)
            {
                if (pdFile.PriceDataFileID == priceDataFileID)
                {
                    return true;
                }
            }
            return false;
        }
        public static void SaveAll()
        {
            App.Security.PriceDataStore.SavePriceDataFiles(PriceDataStore.FixedPriceDataFiles);
            App.Security.PriceDataStore.SaveCachedPriceDataFiles(PriceDataStore.OptionalPriceDataFiles);
        }
        /// <summary>
        /// true writes the optional list through the cached-save call, and false writes the fixed
        /// list.
        /// </summary>
        public static void SaveList(bool isOpitonalOrNot)
        {
            if (isOpitonalOrNot)
            {
                App.Security.PriceDataStore.SaveCachedPriceDataFiles(PriceDataStore.OptionalPriceDataFiles);
            }
            else
            {
                App.Security.PriceDataStore.SavePriceDataFiles(PriceDataStore.FixedPriceDataFiles);
            }
        }
        /// <summary>
        /// An existing entry with the same id is removed and the new one appended, so a replaced
        /// entry moves to the end of the list. That move changes which entry FindFile and
        /// FindLastFile return. Only the first entry with the id is removed, and the method always
        /// returns true.
        /// </summary>
        public static bool UpsertFile(bool isOptionalOrNot, PriceDataFile pdFile)
        {
            List<PriceDataFile> list = isOptionalOrNot ? OptionalPriceDataFiles : FixedPriceDataFiles;

            PriceDataFile removableOne = list.Find(file => file.PriceDataFileID == pdFile.PriceDataFileID);
            if (removableOne != null)
            {
                list.Remove(removableOne);
            }
            list.Add(pdFile);
            return true;
        }
        /// <summary>
        /// Removes only the first entry with a matching id and reports whether one was found.
        /// </summary>
        public static bool RemoveFile(bool isOptionalOrNot, PriceDataFile pdFile)
        {
            List<PriceDataFile> list = isOptionalOrNot ? OptionalPriceDataFiles : FixedPriceDataFiles;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].PriceDataFileID == pdFile.PriceDataFileID)
                {
                    list.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Because RemoveFile runs before the upsert, up to two entries with the id are taken out.
        /// Example: ids A, B with A replaced give B, A, with the new A last.
        /// </summary>
        public static void ReplaceFile(bool isOptionalOrNot, PriceDataFile pdFile)
        {
            RemoveFile(isOptionalOrNot, pdFile);
            UpsertFile(isOptionalOrNot, pdFile);
        }
        /// <summary>
        /// barCount is how many extra bars before dtStart to include; the parameter is consumed as
        /// a local counter. The result's VisualStartIndex marks the first bar dated at or after
        /// dtStart.
        /// </summary>
        public static BarCollection LoadBars(bool isOptionalOrNot, string folder, string symbol,
            TimeFrames timeFrame, int barCount, DateTime dtStart, DateTime dtEnd)
        {
            BarCollection barCol = new BarCollection(timeFrame);
            DateRange dtRange = new DateRange(dtStart, dtEnd);
            // Files are taken in list order, and the code treats that order as time order when it
            // steps back to earlier files.
            List<PriceDataFile> pdFiles = GetFilesByFolderAndSymbol(isOptionalOrNot, folder, symbol);
            bool firstTime = true;
            for (int i = 0; i < pdFiles.Count; i++)
            {
                PriceDataFile pdFile = pdFiles[i];
                // Files whose DateRange fails the range's Contains are skipped until one has
                // matched. After that, the first failing file ends the loop, so only one run of
                // consecutive matching files is joined.
                if (dtRange.Contains(pdFile.DateRange))
                {
                    List<PriceBar> priceBars;

                    priceBars = App.Security.PriceDataStore.ReadBars(pdFile, timeFrame);
                    int startIndex = 0;
                    if (firstTime)
                    {
                        while (startIndex < priceBars.Count && priceBars[startIndex].Datetime < dtStart) startIndex++;
                        // startIndex now points at the first bar dated at or after dtStart, or at
                        // the end of the file if there is none.
                        barCol.VisualStartIndex = startIndex; // Visable index

                        // iki index değeri karışmasın. Aralarındaki offset hesabı.
                        if (startIndex >= barCount)
                        {
                            // The lookback fits inside this file. Example: startIndex 50 and
                            // barCount 20 give startIndex 30 and VisualStartIndex 50 - 30 = 20, so
                            // 20 lookback bars precede the first visible bar.
                            startIndex -= barCount;
                            barCount = 0;
                            barCol.VisualStartIndex -= startIndex;
                        }
                        else
                        {
                            // This file has too few bars before dtStart, so all of them are taken
                            // and the remainder is sought in earlier files. Example: startIndex 5
                            // and barCount 20 leave 15 bars to find, with VisualStartIndex 5.
                            barCount -= startIndex;
                            startIndex = 0;

                            if (barCount > 0)
                            {
                                // Earlier files are read newest first, and their last bars are
                                // inserted at the front, which keeps the collection in time order.
                                // Continuing the example, a previous file of 10 bars gives all 10
                                // and VisualStartIndex 15, then 5 bars from the file before gives
                                // 20. If the files run out, fewer bars are added.
                                for (int e = i - 1; barCount > 0 && e > -1; e--)
                                {
                                    PriceDataFile pdFilePrev = pdFiles[e];
                                    List<PriceBar> priceBarsPrev;

                                    priceBarsPrev = App.Security.PriceDataStore.ReadBars(pdFilePrev, timeFrame);


                                    int take = Math.Min(barCount, priceBarsPrev.Count);
                                    int insertIndex = priceBarsPrev.Count - take;
                                    barCol.InsertRange(0, priceBarsPrev.GetRange(insertIndex, take));
                                    barCol.VisualStartIndex += take;
                                    barCount -= take;
                                }
                            }
                        }
                        // Later files start at their first bar, since startIndex stays 0 for them.
                        firstTime = false;
                    }
                    // Bars after dtEnd are cut off. The backward scan stops at index 0, so the
                    // first bar of a file is kept even when it is later than dtEnd.
                    int endIndex = priceBars.Count - 1; ;

                    while (endIndex > 0 && priceBars[endIndex].Datetime > dtEnd) endIndex--;

                    int rangeCount = (endIndex + 1) - startIndex;
                    barCol.AddRange(priceBars.GetRange(startIndex, rangeCount));
                }
                else
                {
                    if (!firstTime)
                    {
                        break;
                    }
                }
            }
            return barCol;
        }
    }
}
