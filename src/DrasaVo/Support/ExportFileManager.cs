/*
 * Resolves an export folder through AppPaths once in InitializeDirectory, which must run before
 * BuildExportPath. Each BuildExportPath call creates the folder if it is absent and deletes any
 * file already at the formatted path, so the returned path is ready for a new file.
 */
using System.IO;
using Text;

namespace DrasaVo.Support
{
    public static class ExportFileManager
    {
        private static string exportFolder;
        public static void InitializeDirectory()
        {
            exportFolder = AppPaths.GetRootFilePath(StringTable.GetString547());
        }
        public static string BuildExportPath(string fileName)
        {
            if (!Directory.Exists(ExportFileManager.exportFolder))
                Directory.CreateDirectory(ExportFileManager.exportFolder);
            string path = string.Format(StringTable.GetString548(), ExportFileManager.exportFolder, fileName);
            if (File.Exists(path))
                File.Delete(path);
            return path;
        }
    }
}
