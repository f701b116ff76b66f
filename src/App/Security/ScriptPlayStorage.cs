/*
 * Loads and saves the list of ScriptPlay records as one XML file under the application root. A
 * shared lock keeps a load and a save in this process from overlapping. InitializePath must run
 * first to set the file path.
 */
namespace App.Security
{
    using DrasaVo.Support;
    using DrasaVo.Core.Models;
    using Dortavik.Library.Utils;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using Text;

    internal static class ScriptPlayStorage
    {
        private static string m_EAVarsFilename;
        private static object MUTEX = new object();

        public static void InitializePath()
        {
            m_EAVarsFilename = AppPaths.GetRootFilePath(StringTable.GetString107());
        }

        public static List<ScriptPlay> LoadScriptPlays()
        {
            object _mutexA = MUTEX;
            bool _lockTakenA = false;
            try
            {
                Monitor.Enter(_mutexA, ref _lockTakenA);
                // A missing file yields an empty list, so first use needs no file; before
                // InitializePath the path is null and File.Exists returns false, which gives the
                // same empty list.
                if (File.Exists(m_EAVarsFilename))
                {
                    return SerializeUtils.XmlDeserialize<List<ScriptPlay>>(File.ReadAllText(m_EAVarsFilename));
                }
                else
                {
                    return new List<ScriptPlay>();
                }
            }
            finally
            { if (_lockTakenA) Monitor.Exit(_mutexA); }
        }

        public static void SaveScriptPlays(List<ScriptPlay> EAVars)
        {
            bool _lockTaken = false;
            object _mutex = default(object);
            try
            {
                Monitor.Enter(_mutex = MUTEX, ref _lockTaken);
                // Rewrites the whole file with the given list each time.
                File.WriteAllText(m_EAVarsFilename, SerializeUtils.XmlSerialize(EAVars));
            }
            finally
            {
                if (_lockTaken)
                {
                    Monitor.Exit(_mutex);
                }
            }
        }
    }
}
