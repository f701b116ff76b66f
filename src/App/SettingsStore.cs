/*
 * Maps each user setting to a SettingsFile entry, whose key, and for many entries a third
 * argument, comes from StringTable. Every getter hands Read a fallback: null for most strings, a
 * StringTable value for the proxy user, 10 for the timeout, true for the proxy flag and 0 for the
 * window size. Session ids are stored as Guid text and indicator lists as XML, and both are parsed
 * back on read. Keys repeat across third arguments, such as GetString141 with GetString142,
 * GetString144 and GetString146.
 */
using System;
using System.Collections.Generic;
using DrasaVo.BLL.IndicatorBase;
using Dortavik.Library.Utils;
using App.StringTables;

namespace App
{
    public static class SettingsStore
    {
        //Public User Saved Settings

        public static void ResetDefaults()
        {
            // Both arguments come from the string table; their meaning is not visible here. The
            // value is written, so the stored one is reset.
            SettingsFile.Write(StringTable.GetString128(), StringTable.GetString129());
        }

        /// <summary>
        /// Only read in this class; no method here writes this key.
        /// </summary>
        public static string GetUserName() { return SettingsFile.Read<string>(StringTable.GetString130(), null); }

        public static string GetUserPassword() { return SettingsFile.Read<string>(StringTable.GetString131(), null); }
        public static void SetUserPassword(string value) { SettingsFile.Write(StringTable.GetString131(), value); }

        public static string GetServerAddress() { return SettingsFile.Read<string>(StringTable.GetString132(), null); }
        public static void SetServerAddress(string value) { SettingsFile.Write(StringTable.GetString132(), value); }

        /// <summary>
        /// Reading as object and casting with as turns any non-string entry into null; text that is
        /// not a Guid makes Guid.Parse throw, and nothing here catches it.
        /// </summary>
        public static Guid? GetSessionId()
        {
            string guidStr = SettingsFile.Read<object>(StringTable.GetString133(), null) as string;
            if (guidStr == null)
                return null;
            else
                return Guid.Parse(guidStr);
        }
        /// <summary>
        /// A null value passes null to Write, and GetSessionId maps any non-string entry back to
        /// null.
        /// </summary>
        public static void SetSessionId(Guid? value)
        {
            // Written in its string form, which GetSessionId reads back.
            SettingsFile.Write(StringTable.GetString133(), value.HasValue ? value.Value.ToString() : null);
        }

        /// <summary>
        /// GetString017 appears only in this getter and its setter, with no third argument.
        /// </summary>
        public static string GetProxyHost() { return SettingsFile.Read<string>(StringTable.GetString017(), null); }
        public static void SetProxyHost(string value) { SettingsFile.Write(StringTable.GetString017(), value); }

        /// <summary>
        /// The only string getter whose fallback is a StringTable value rather than null.
        /// </summary>
        public static string GetProxyUser() { return SettingsFile.Read<string>(StringTable.GetString134(), StringTable.GetString042()); }
        public static void SetProxyUser(string value) { SettingsFile.Write(StringTable.GetString134(), value); }

        /// <summary>
        /// The fallback is true, so the proxy flag reads as on until false is written.
        /// </summary>
        public static Boolean GetUseProxy() { return SettingsFile.Read(StringTable.GetString135(), true); }
        public static void SetUseProxy(Boolean value) { SettingsFile.Write(StringTable.GetString135(), value); }

        /// <summary>
        /// SetTimeout stores any int as given; the fallback is 10, and its unit is not shown.
        /// </summary>
        public static int GetTimeout() { return SettingsFile.Read(StringTable.GetString136(), 10); }
        public static void SetTimeout(int value) { SettingsFile.Write(StringTable.GetString136(), value); }

        public static Boolean GetEnableLogging() { return SettingsFile.Read(StringTable.GetString137(), false); }
        public static void SetEnableLogging(Boolean value) { SettingsFile.Write(StringTable.GetString137(), value); }

        /// <summary>
        /// Width and height share the third argument GetString139 and fall back to 0, so a returned
        /// 0 may be either a stored 0 or the fallback.
        /// </summary>
        public static int GetWindowWidth() { return SettingsFile.Read(StringTable.GetString138(), 0, StringTable.GetString139()); }
        public static void SetWindowWidth(int value) { SettingsFile.Write(StringTable.GetString138(), value, StringTable.GetString139()); }

        public static int GetWindowHeight() { return SettingsFile.Read(StringTable.GetString140(), 0, StringTable.GetString139()); }
        public static void SetWindowHeight(int value) { SettingsFile.Write(StringTable.GetString140(), value, StringTable.GetString139()); }

        /// <summary>
        /// GetString141 is also the key of ChartTemplate and FontName; only the third argument,
        /// GetString142 here, sets them apart.
        /// </summary>
        public static string GetLastFolder() { return SettingsFile.Read<string>(StringTable.GetString141(), null, StringTable.GetString142()); }
        public static void SetLastFolder(string value) { SettingsFile.Write(StringTable.GetString141(), value, StringTable.GetString142()); }

        /// <summary>
        /// GetString008 is shared in the same way with ThemeName and FontFamily.
        /// </summary>
        public static string GetDefaultFolder() { return SettingsFile.Read<string>(StringTable.GetString008(), null, StringTable.GetString142()); }
        public static void SetDefaultFolder(string value) { SettingsFile.Write(StringTable.GetString008(), value, StringTable.GetString142()); }

        /// <summary>
        /// Any exception while reading or deserializing is caught and gives an empty list, as does
        /// a missing or non-string entry.
        /// </summary>
        public static List<Indicator> GetIndicators()
        {
            try
            {
                string str = SettingsFile.Read<object>(StringTable.GetString143(), null, StringTable.GetString142()) as string;
                if (str == null)
                    return new List<Indicator>();
                else
                    return SerializeUtils.XmlDeserialize<List<Indicator>>(str, SerializationTypes.GetKnownTypes());
            }
            catch (Exception) { return new List<Indicator>(); }
        }
        public static void SetIndicators(List<Indicator> value)
        {
            // XmlSerialize uses the same known types as the read path, keeping the round trip
            // symmetric.
            SettingsFile.Write(StringTable.GetString143(), SerializeUtils.XmlSerialize(value, SerializationTypes.GetKnownTypes()), StringTable.GetString142());
        }

        public static string GetChartTemplate() { return SettingsFile.Read<string>(StringTable.GetString141(), null, StringTable.GetString144()); }
        public static void SetChartTemplate(string value) { SettingsFile.Write(StringTable.GetString141(), value, StringTable.GetString144()); }

        public static string GetThemeName() { return SettingsFile.Read<string>(StringTable.GetString008(), null, StringTable.GetString144()); }
        public static void SetThemeName(string value) { SettingsFile.Write(StringTable.GetString008(), value, StringTable.GetString144()); }

        /// <summary>
        /// GetString145 appears only in this pair, under the same third argument as the theme and
        /// template.
        /// </summary>
        public static string GetColorScheme() { return SettingsFile.Read<string>(StringTable.GetString145(), null, StringTable.GetString144()); }
        public static void SetColorScheme(string value) { SettingsFile.Write(StringTable.GetString145(), value, StringTable.GetString144()); }

        /// <summary>
        /// Same key and handling as GetIndicators, but with the third argument GetString144, which
        /// ChartTemplate, ThemeName and ColorScheme also use.
        /// </summary>
        public static List<Indicator> GetActiveIndicators()
        {
            try
            {
                string str = SettingsFile.Read<object>(StringTable.GetString143(), null, StringTable.GetString144()) as string;
                if (str == null)
                    return new List<Indicator>();
                else
                    return SerializeUtils.XmlDeserialize<List<Indicator>>(str, SerializationTypes.GetKnownTypes());
            }
            catch (Exception) { return new List<Indicator>(); }
        }
        /// <summary>
        /// Writes with the same key and third argument that GetActiveIndicators reads, so the list
        /// round-trips.
        /// </summary>
        public static void SetActiveIndicators(List<Indicator> value)
        {
            SettingsFile.Write(StringTable.GetString143(), SerializeUtils.XmlSerialize(value, SerializationTypes.GetKnownTypes()), StringTable.GetString144());
        }

        public static string GetFontName() { return SettingsFile.Read<string>(StringTable.GetString141(), null, StringTable.GetString146()); }
        public static void SetFontName(string value) { SettingsFile.Write(StringTable.GetString141(), value, StringTable.GetString146()); }

        /// <summary>
        /// Reads as object and casts with as, so an entry that is not a string comes back as null;
        /// GetCulture and GetTimeZone do the same.
        /// </summary>
        public static string GetFontFamily() { return SettingsFile.Read<object>(StringTable.GetString008(), null, StringTable.GetString146()) as string; }
        public static void SetFontFamily(string value) { SettingsFile.Write(StringTable.GetString008(), value, StringTable.GetString146()); }

        public static string GetCulture() { return SettingsFile.Read<object>(StringTable.GetString147(), null, StringTable.GetString146()) as string; }
        public static void SetCulture(string value) { SettingsFile.Write(StringTable.GetString147(), value, StringTable.GetString146()); }

        public static string GetTimeZone() { return SettingsFile.Read<object>(StringTable.GetString148(), null, StringTable.GetString146()) as string; }
        public static void SetTimeZone(string value) { SettingsFile.Write(StringTable.GetString148(), value, StringTable.GetString146()); }
    }
}
