using System;
using System.IO;
using System.Diagnostics;
using Text;

namespace DrasaVo.Support
{
    /// <summary>
    /// Static class representses all paths in the system
    /// </summary>
    [DebuggerStepThrough]
    static public class AppPaths
    {
        /// <summary>
        /// Root of the price data; it is null until SetRootFolder is called, and the path methods
        /// below need it to be set first.
        /// </summary>
        static string dataDirPath;

        static string localAppDataDirPath;

        static string tempDirPath;

        public static void SetRootFolder(string rootFolder)
        {
            dataDirPath = rootFolder;
        }

        /// <summary>
        /// Gets the temporary existing data dir --> path.
        /// </summary>
        /// <returns></returns>
        public static string GetTempFolder()
        {
            if (tempDirPath == null)
            {
                tempDirPath = Path.Combine(System.IO.Path.GetTempPath(), StringTable.GetString410());
                if (!Directory.Exists(tempDirPath))
                    Directory.CreateDirectory(tempDirPath);
            }
            return tempDirPath;
        }

        /// <summary>
        /// A null or empty name returns the root folder itself.
        /// </summary>
        public static string GetRootFilePath(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return dataDirPath;
            }
            else
            {
                return Path.Combine(dataDirPath, fileName);
            }
        }

        /// <summary>
        /// Layout under the root is symbol, then timeframe, for example root\EURUSD\H1.
        /// </summary>
        public static string GetRootSubPath(string symbol, string tf)
        {
            return Path.Combine(dataDirPath, symbol, tf);
        }

        /// <summary>
        /// Gets the user app directory for temporary files. Creates the directory if not exist.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static string GetLocalAppDataPath(string fileName)
        {
            if (localAppDataDirPath == null)
            {
                localAppDataDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringTable.GetString410());
                if (!Directory.Exists(localAppDataDirPath))
                    Directory.CreateDirectory(localAppDataDirPath);
            }
            return Path.Combine(localAppDataDirPath, fileName);
        }

        /// <summary>
        /// If not exist, creates the program's directory in the System temp directory.
        /// Gets the qualivied path of the temp file
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public static string GetTempFilePath(string fileName)
        {
            if (tempDirPath == null)
            {
                tempDirPath = Path.Combine(System.IO.Path.GetTempPath(), StringTable.GetString410());
                if (!Directory.Exists(tempDirPath))
                    Directory.CreateDirectory(tempDirPath);
            }
            return Path.Combine(tempDirPath, fileName);
        }
    }
}
