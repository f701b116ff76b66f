using System;
using System.IO;

namespace App.Security
{
    /// <summary>
    /// Writes Logger's property/value pairs, one tab-separated line each, after the file's earlier lines.
    /// </summary>
    internal static class LogFile
    {
        public static void AppendLine(string path, string property, string value)
        {
            File.AppendAllText(path, property + "\t" + value + Environment.NewLine);
        }
    }
}
