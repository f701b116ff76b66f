/*
 * Creates and extracts zip archives with DotNetZip. CreateZipArchive derives the archive name next
 * to the source file with GetZipPath and writes it through WriteZipArchive. That method compresses
 * at best level and uses the application temp folder for scratch files. Extraction first deletes
 * matching files in the target directory, then overwrites existing files silently.
 */
using System.IO;
using Ionic.Zip;
using Text;

namespace DrasaVo.Support
{
    public static class ZipHelper
    {
        static Ionic.Zlib.CompressionLevel level = Ionic.Zlib.CompressionLevel.BestCompression;
        /// <summary>
        /// Zips the specified sourceFile and returns full qualified path of the zip file
        /// </summary>
        /// <param name="sourceFile">The string file path.</param>
        /// <returns>Full qualivied path of the zipped file</returns>
        public static string CreateZipArchive(string sourceFile)
        {
            var res = GetZipPath(sourceFile);
            WriteZipArchive(sourceFile, res);
            return res;
        }

        public static void WriteZipArchive(string sourceFile, string destZipFileName)
        {
            ZipFile zip = new ZipFile();
            zip.TempFileFolder = AppPaths.GetTempFolder();
            zip.CompressionLevel = level;
            // The second argument is the directory path the file gets inside the archive.
            zip.AddFile(sourceFile, StringTable.GetString7());
            zip.Save(destZipFileName);
        }

        /// <summary>
        /// Extracts next to the archive, into the directory that contains it.
        /// </summary>
        public static void ExtractZipInDirectory(string compressedFilePath)
        {
            var directoryPathInWhichToExtract = Path.GetDirectoryName(compressedFilePath);
            ExtractZipArchive(compressedFilePath, directoryPathInWhichToExtract);
        }

        public static void ExtractZipArchive(string compressedFilePath, string directoryPathInWhichToExtract)
        {
            // Files matching the StringTable pattern are removed first, so none of them remain
            // beside the extracted ones.
            var files = Directory.GetFiles(directoryPathInWhichToExtract, StringTable.GetString408());
            if (files.Length > 0)
            {
                foreach (var file in files)
                {
                    File.Delete(file);
                }
            }
            using (ZipFile zip = ZipFile.Read(compressedFilePath))
            {
                zip.ExtractAll(directoryPathInWhichToExtract, ExtractExistingFileAction.OverwriteSilently);
            }
        }

        public static string GetZipPath(string sourceFile)
        {
            // Keeps the source directory and base name and swaps the extension for the StringTable
            // suffix.
            return Path.Combine(Path.GetDirectoryName(sourceFile), Path.GetFileNameWithoutExtension(sourceFile) + StringTable.GetString409());
        }
    }
}
