using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The settings file behind SettingsStore, in the local application data folder. Each value is
    /// kept as a string under its key and section (none, or the one given), and read back as the
    /// type of the default; a value never written gives the default. Every write goes straight to
    /// the file, and every read comes from it.
    /// </summary>
    internal static class SettingsFile
    {
        private const string FileName = "settings.xml";
        private static readonly object sync = new object();

        public static T Read<T>(string key, T defaultValue)
        {
            return Read(key, defaultValue, null);
        }

        public static T Read<T>(string key, T defaultValue, string section)
        {
            XElement value;
            lock (sync)
                value = Find(Load(), key, section);
            if (value == null)
                return defaultValue;
            if (typeof(T) == typeof(object))
                return (T)(object)value.Value;
            return (T)Convert.ChangeType(value.Value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }

        public static void Write(string key, object value)
        {
            Write(key, value, null);
        }

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        public static void Write(string key, object value, string section)
        {
            lock (sync)
            {
                XElement root = Load();
                Find(root, key, section)?.Remove();
                if (value != null)
                    root.Add(new XElement("value", new XAttribute("key", key), new XAttribute("section", section ?? string.Empty), Convert.ToString(value, CultureInfo.InvariantCulture)));
                root.Save(AppPaths.GetLocalAppDataPath(FileName));
            }
        }

        private static XElement Load()
        {
            string path = AppPaths.GetLocalAppDataPath(FileName);
            return File.Exists(path) ? XElement.Load(path) : new XElement("settings");
        }

        private static XElement Find(XElement root, string key, string section)
        {
            return root.Elements("value").FirstOrDefault(e => (string)e.Attribute("key") == key && (string)e.Attribute("section") == (section ?? string.Empty));
        }
    }
}
