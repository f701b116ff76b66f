/*
 * Keeps monthly price data on disk in two trees: tick files under one root folder, and one bar
 * file per time frame under another. Each tree is split into subfolders, and two XML lists of
 * PriceDataFile entries describe the files. LoadFolderPaths must run first, because every path
 * method combines its result with the folder fields it sets. Callers scan or load an entry list,
 * prune entries whose files are gone, then save it. Only the tick XML list is read and written
 * under PriceFilesLogSync; the second list is not locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using Dortavik.Library.Utils;
using Dortavik.Library.DbEntity;
using Ionic.Zip;
using DrasaVo.Support;
using Text;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Interfaces;
using FileHelpers;

namespace App.Security
{
	public static class PriceDataStore
	{
		#region Private Fields
		/// <summary>
		/// These stay null until LoadFolderPaths runs, and Path.Combine and DirectoryInfo throw on
		/// null, so path building fails until then.
		/// </summary>
		private static string TICKS_DATA_FOLDER;
		private static string MINUTE_DATA_FOLDER;
		private static string TICKS_XML_FILE;
		private static string MINTS_XML_FILE;
		/// <summary>
		/// FileHelpers parsers are built on first use by the read and write methods and then reused
		/// by every later call.
		/// </summary>
		private static FileHelperEngine TICK_ENGINE;
		private static FileHelperEngine MINT_ENGINE;

		/// <summary>
		/// Within this process, it keeps a load of the tick XML list from overlapping
		/// SavePriceDataFiles.
		/// </summary>
		private static object PriceFilesLogSync = new object();
		/// <summary>
		/// A static initializer sets this, unlike the folder fields, so names can be built before
		/// LoadFolderPaths.
		/// </summary>
		private static string FILE_EXTENSION = StringTable.GetString79();

		#endregion


		#region Constructors ---------------------------------------------------------

		/// <summary>
		/// Resolves all four locations through AppPaths. Call it once before any member that builds
		/// a path.
		/// </summary>
		public static void LoadFolderPaths()
		{
			TICKS_DATA_FOLDER = AppPaths.GetRootFilePath(StringTable.GetString73());
			MINUTE_DATA_FOLDER = AppPaths.GetRootFilePath(StringTable.GetString74());
			TICKS_XML_FILE = AppPaths.GetRootFilePath(StringTable.GetString75());
			MINTS_XML_FILE = AppPaths.GetRootFilePath(StringTable.GetString76());
		}

		#endregion


		#region Properties -----------------------------------------------------------

		public static string GetFileExtension()
		{
			return FILE_EXTENSION;
		}

		/// <summary>
		/// The folder that holds the tick files, one subfolder a price data folder.
		/// </summary>
		public static string GetTicksFolder()
		{
			return TICKS_DATA_FOLDER;
		}

		#endregion


		#region Methods to get Tick PriceDataFiles -----------------------------------

		/// <summary>
		/// Builds a fresh entry for each file exactly one folder below the tick root. Files in the
		/// root itself or deeper down are not looked at. Symbol, year and month come from the file
		/// name, so a short name or non-digits at the year or month positions throw. Each entry
		/// gets a new Guid, DataCount -1 and HasTick true; neither XML list is consulted.
		/// </summary>
		public static List<PriceDataFile> ScanPriceDataFiles()
		{
			List<PriceDataFile> priceFiles = new List<PriceDataFile>();
			DirectoryInfo dir = new DirectoryInfo(TICKS_DATA_FOLDER);

			foreach (DirectoryInfo dirD in dir.GetDirectories())
			{
				foreach (FileInfo fileD in dirD.GetFiles())
				{
					PriceDataFile pdf = new PriceDataFile();
					pdf.PriceDataFileID = Guid.NewGuid();
					pdf.Folder = dirD.Name;
					pdf.Symbol = GetFileSymbol(fileD.Name);
					pdf.YearIndex = GetFileYear(fileD.Name);
					pdf.MonthIndex = GetFileMonth(fileD.Name);
					pdf.DataCount = -1;
					pdf.HasTick = true;
					pdf.CreatedDate = DateTime.Now;
					pdf.Enabled = true;
					priceFiles.Add(pdf);
				}
			}

			return priceFiles;
		}

		/// <summary>
		/// Returns an empty list when the XML file does not exist yet, so first use needs no setup.
		/// </summary>
		public static List<PriceDataFile> LoadPriceDataFiles()
		{
			List<PriceDataFile> priceFiles;

			bool lockTaken = false;
			try
			{
				Monitor.Enter(PriceFilesLogSync, ref lockTaken);

				priceFiles = null;
				if (File.Exists(TICKS_XML_FILE))
				{
					priceFiles = SerializeUtils.XmlDeserialize<List<PriceDataFile>>(File.ReadAllText(TICKS_XML_FILE));
				}
				else
				{
					priceFiles = new List<PriceDataFile>();
				}

				return priceFiles;
			}
			finally
			{
				//Ensure that the lock is released.
				if (lockTaken)
					Monitor.Exit(PriceFilesLogSync);
			}

		}

		/// <summary>
		/// Same as LoadPriceDataFiles for the second XML file, but taken without the lock.
		/// </summary>
		public static List<PriceDataFile> LoadCachedPriceDataFiles()
		{
			List<PriceDataFile> q = null;

			if (File.Exists(MINTS_XML_FILE))
			{
				q = SerializeUtils.XmlDeserialize<List<PriceDataFile>>(File.ReadAllText(MINTS_XML_FILE));
			}
			else
			{
				q = new List<PriceDataFile>();
			}

			return q;
		}

		#endregion


		#region Methods to update PriceDataFiles from/to Disk ------------------------

		/// <summary>
		/// Sorts the caller's list in place before writing, so the caller sees the new order. The
		/// XML file is replaced whole each time.
		/// </summary>
		public static void SavePriceDataFiles(List<PriceDataFile> priceFiles)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(PriceFilesLogSync, ref lockTaken);

				priceFiles.Sort(PriceDataFileComparer.Instance);
				File.WriteAllText(TICKS_XML_FILE, SerializeUtils.XmlSerialize(priceFiles));
			}
			finally
			{
				//Ensure that the lock is released.
				if (lockTaken)
					Monitor.Exit(PriceFilesLogSync);
			}
		}

		/// <summary>
		/// Unlocked counterpart of SavePriceDataFiles; it also reorders the caller's list.
		/// </summary>
		public static void SaveCachedPriceDataFiles(List<PriceDataFile> priceFiles)
		{
			priceFiles.Sort(PriceDataFileComparer.Instance);
			File.WriteAllText(MINTS_XML_FILE, SerializeUtils.XmlSerialize(priceFiles));
		}

		/// <summary>
		/// This removes, in place, every entry whose file is missing from disk. Entries that have
		/// ticks are checked against the tick file, and the others against the M1 bar file. It
		/// returns true if anything was removed.
		/// </summary>
		public static bool RemoveMissingFiles(List<PriceDataFile> priceFiles)
		{
			int c = priceFiles.Count;

			int i = 0;
			// The index only advances when an entry is kept, because RemoveAt shifts the next
			// entry into slot i. With [a, b, c] and b missing, b is removed at i = 1, c moves to
			// slot 1, and c is checked on the next pass.
			while (priceFiles.Count > i)
			{
				PriceDataFile file = priceFiles[i];
				if (file.HasTick)
				{
					string filepath = GetTickFilePath(file, false);
					if (!File.Exists(filepath))
					{
						priceFiles.RemoveAt(i);
						continue;
					}
				}
				else
				{
					string filepath = GetMinuteFilePath(file, TimeFrames.M1, false);
					if (!File.Exists(filepath))
					{
						priceFiles.RemoveAt(i);
						continue;
					}
				}

				i++;
			}

			return (priceFiles.Count != c);
		}

		#endregion


		#region Methods to associate PriceDataFiels with Ticks or PriceBars ----------

		/// <summary>
		/// Skips W1 and MN1 and returns true at the first missing bar file. The tick file is never
		/// checked.
		/// </summary>
		public static bool HasMissingTimeFrameFile(IPriceDataFile file)
		{
			foreach (TimeFrames tf in TimeFramesHelper.GetEnumForDb())
			{
				if (tf == TimeFrames.W1)
					continue;

				if (tf == TimeFrames.MN1)
					continue;

				string filename = GetMinuteFilePath(file, tf, false);
				if (!File.Exists(filename))
					return true;
			}
			return false;
		}

		#endregion


		#region Methods to get data count of selected PriceDataFile ------------------

		/// <summary>
		/// The whole month's tick file is parsed before counting, so the cost follows file size,
		/// not the width of dr.
		/// </summary>
		public static int CountTicksInRange(IPriceDataFile file, DateRange dr)
		{
			if (TICK_ENGINE == null)
				TICK_ENGINE = new FileHelperEngine(typeof(PriceTick));

			string filePath = GetTickFilePath(file, false);
			PriceTick[] ticks = TICK_ENGINE.ReadFile(filePath) as PriceTick[];

			int i = 0;
			for (int j = 0; j < ticks.Length; j++)
			{
				// Only ticks whose time lies in dr are counted.
				if (dr.Contains(ticks[j].Datetime))
					i++;
			}

			return i;
		}

		#endregion


		#region Methods to get Ticks of selected PriceDataFile -----------------------

		public static PriceTick[] ReadTicks(IPriceDataFile file)
		{
			if (TICK_ENGINE == null)
				TICK_ENGINE = new FileHelperEngine(typeof(PriceTick));

			string filePath = GetTickFilePath(file, false);
			PriceTick[] ticks = TICK_ENGINE.ReadFile(filePath) as PriceTick[];

			return ticks;
		}

		/// <summary>
		/// Same parse as ReadTicks, then keeps the ticks inside dr in their file order.
		/// </summary>
		public static PriceTick[] ReadTicksInRange(IPriceDataFile file, DateRange dr)
		{
			if (TICK_ENGINE == null)
				TICK_ENGINE = new FileHelperEngine(typeof(PriceTick));

			string filePath = GetTickFilePath(file, false);
			PriceTick[] ticks = TICK_ENGINE.ReadFile(filePath) as PriceTick[];

			List<PriceTick> list = new List<PriceTick>();
			for (int k = 0; k < ticks.Length; k++)
			{
				if (dr.Contains(ticks[k].Datetime))
					list.Add(ticks[k]);
			}

			ticks = list.ToArray();
			list = null;

			return ticks;
		}

		/// <summary>
		/// forWrite true creates the subfolder if needed, and any existing file at the path is
		/// overwritten.
		/// </summary>
		public static void WriteTicks(IPriceDataFile file, List<PriceTick> ticks)
		{
			if (TICK_ENGINE == null)
				TICK_ENGINE = new FileHelperEngine(typeof(PriceTick));

			TICK_ENGINE.WriteFile(GetTickFilePath(file, true), ticks);
		}

		#endregion


		#region Methods to get full filepaths -----------------------------------------

		public static string GetTickFilePath(IPriceDataFile file, bool forWrite)
		{
			return Path.Combine(GetFolderPath(file, forWrite), GetTickFileName(file.Symbol, file.YearIndex, file.MonthIndex));
		}

		/// <summary>
		/// Only writers create the folder; readers get the path even when it does not exist.
		/// </summary>
		public static string GetFolderPath(IPriceDataFile file, bool forWrite)
		{
			string folder = Path.Combine(TICKS_DATA_FOLDER, file.Folder);
			if (forWrite && !Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			return folder;
		}

		#endregion


		#region Methods to get Minutes of selected PriceDataFile ---------------------

		/// <summary>
		/// A missing file and a record that fails to convert both surface as ClientSideException
		/// with Bar_Corrupted, wrapping the original. Other exceptions pass through unchanged.
		/// </summary>
		public static List<PriceBar> ReadBars(IPriceDataFile file, TimeFrames tf)
		{
			try
			{
				if (MINT_ENGINE == null)
					MINT_ENGINE = new FileHelperEngine(typeof(PriceBar));

				string filepath = GetMinuteFilePath(file, tf, false);
				PriceBar[] pbs = MINT_ENGINE.ReadFile(filepath) as PriceBar[];
				return new List<PriceBar>(pbs);
			}
			catch (FileNotFoundException ex)
			{
				throw new ClientSideException(ClientSideTypes.Bar_Corrupted, ex);
			}
			catch (ConvertException ex)
			{
				throw new ClientSideException(ClientSideTypes.Bar_Corrupted, ex);
			}
		}

		/// <summary>
		/// Same error mapping as ReadBars; the full file is parsed, then filtered to the bars whose
		/// Datetime lies in dr.
		/// </summary>
		public static List<PriceBar> ReadBarsInRange(IPriceDataFile file, TimeFrames tf, DateRange dr)
		{
			try
			{
				if (MINT_ENGINE == null)
					MINT_ENGINE = new FileHelperEngine(typeof(PriceBar));

				string filepath = GetMinuteFilePath(file, tf, false);

				PriceBar[] pbs = MINT_ENGINE.ReadFile(filepath) as PriceBar[];

				List<PriceBar> pbList = new List<PriceBar>();
				for (int i = 0; i < pbs.Length; i++)
				{
					if (dr.Contains(pbs[i].Datetime))
						pbList.Add(pbs[i]);
				}

				pbs = pbList.ToArray();
				pbList = null;

				return new List<PriceBar>(pbs);
			}
			catch (FileNotFoundException ex)
			{
				throw new ClientSideException(ClientSideTypes.Bar_Corrupted, ex);
			}
			catch (ConvertException ex)
			{
				throw new ClientSideException(ClientSideTypes.Bar_Corrupted, ex);
			}
		}

		public static void WriteBars(IPriceDataFile file, TimeFrames tf, List<PriceBar> pbs)
		{
			if (MINT_ENGINE == null)
				MINT_ENGINE = new FileHelperEngine(typeof(PriceBar));

			MINT_ENGINE.WriteFile(GetMinuteFilePath(file, tf, true), pbs);
		}


		/// <summary>
		/// Deletes the month's tick file and its bar files; those not there are passed over.
		/// </summary>
		public static void DeleteFiles(IPriceDataFile file)
		{
			// Unlike HasMissingTimeFrameFile, this list includes W1 and MN1, so files for all of
			// GetEnumForDb's time frames are removed.
			List<string> paths = new List<string>() { GetTickFilePath(file, false) };
			foreach (TimeFrames tf in TimeFramesHelper.GetEnumForDb())
				paths.Add(GetMinuteFilePath(file, tf, false));
			foreach (string path in paths)
				if (File.Exists(path))
					File.Delete(path);
		}

		private static string GetMinuteFilePath(IPriceDataFile file, TimeFrames tf, bool forWrite)
		{
			string folder = Path.Combine(MINUTE_DATA_FOLDER, file.Folder);
			if (forWrite && !Directory.Exists(folder))
				Directory.CreateDirectory(folder);

			return Path.Combine(folder, GetMinuteFileName(file.Symbol, file.YearIndex, file.MonthIndex, tf));
		}

		#endregion


		#region File Naming Helpers --------------------------------------------------

		/// <summary>
		/// These parsers assume this layout: characters 0 to 5 are the symbol, 7 to 10 the year and
		/// 12 to 13 the month; the characters at 6 and 11 are not read.
		/// </summary>
		private static string GetFileSymbol(string filename)
		{
			return filename.Substring(0, 6).ToUpper();
		}

		private static int GetFileYear(string filename)
		{
			return Int32.Parse(filename.Substring(7, 4));
		}

		private static int GetFileMonth(string filename)
		{
			return Int32.Parse(filename.Substring(12, 2));
		}

		/// <summary>
		/// The name formats come from StringTable. The tick name takes symbol, year, month and
		/// extension as arguments 0 to 3, and the bar name puts the time frame name before the
		/// extension.
		/// </summary>
		private static string GetTickFileName(string symbol, int yearIndex, int monthIndex)
		{
			return string.Format(StringTable.GetString77(), symbol, yearIndex, monthIndex, FILE_EXTENSION);
		}

		private static string GetMinuteFileName(string symbol, int yearIndex, int monthIndex, TimeFrames tf)
		{
			return string.Format(StringTable.GetString78(), symbol, yearIndex, monthIndex, tf.ToString(), FILE_EXTENSION);
		}

		#endregion

	}
}
