/*
 * Builds a machine key by concatenating WMI property values from six groups of reads and reducing
 * the text to an eight-character key. Each property is read through QueryWmiValue, which yields
 * the first readable value among a class's instances, or the default table string when none can be
 * read. Because the reduction weights characters by position, the key depends on every value read
 * and on the order they are joined.
 */
using System.Management;
using Text;

namespace DrasaVo.Support
{
    public static class MachineFingerprint
    {
        public static string ComputeFingerprint()
        {
            return ShortenToKey(GetProcessorId() + GetBaseBoardId() + GetBiosId() + GetDiskDriveId() + GetNetworkId() + GetSystemUuid());
        }
        /// <summary>
        /// Considers only instances whose filter property text equals a fixed table string, and
        /// takes the property of the first such instance whose read does not throw. Failed reads
        /// are ignored and the search moves on; with no match the default table string is returned.
        /// </summary>
        private static string QueryWmiValue(string wmiClass, string wmiProperty, string filterProperty)
        {
            string result = StringTable.GetString7();
            ManagementClass managementClass = new ManagementClass(wmiClass);
            ManagementObjectCollection instances = managementClass.GetInstances();
            foreach (ManagementObject managementObject in instances)
                if (managementObject[filterProperty].ToString() == StringTable.GetString549() && result == StringTable.GetString7())
                {
                    try
                    {
                        result = managementObject[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            return result;
        }
        /// <summary>
        /// Same as the filtered overload but without a filter: the first instance whose property
        /// reads without an exception wins.
        /// </summary>
        private static string QueryWmiValue(string wmiClass, string wmiProperty)
        {
            string result = StringTable.GetString7();
            ManagementClass managementClass = new ManagementClass(wmiClass);
            ManagementObjectCollection instances = managementClass.GetInstances();
            foreach (ManagementObject managementObject in instances)
                if (result == StringTable.GetString7())
                {
                    try
                    {
                        result = managementObject[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            return result;
        }
        /// <summary>
        /// Tries up to three properties of one class in order, stopping at the first that gives
        /// something other than the default. Only when the first property fails is a fourth
        /// property appended to the result.
        /// </summary>
        public static string GetProcessorId()
        {
            string result = StringTable.GetString7();
            if (result == StringTable.GetString7())
            {
                result = QueryWmiValue(StringTable.GetString550(), StringTable.GetString551());
                if (result == StringTable.GetString7())
                {
                    result = QueryWmiValue(StringTable.GetString550(), StringTable.GetString552());
                    if (result == StringTable.GetString7())
                    {
                        result = QueryWmiValue(StringTable.GetString550(), StringTable.GetString553());
                    }
                    result += QueryWmiValue(StringTable.GetString550(), StringTable.GetString554());
                }
            }
            return result;
        }
        /// <summary>
        /// Concatenates six properties of one class; each unreadable property contributes the
        /// default table string in its place.
        /// </summary>
        public static string GetBaseBoardId()
        {
            return QueryWmiValue(StringTable.GetString555(), StringTable.GetString553()) + QueryWmiValue(StringTable.GetString555(), StringTable.GetString556()) + QueryWmiValue(StringTable.GetString555(), StringTable.GetString557()) + QueryWmiValue(StringTable.GetString555(), StringTable.GetString558()) + QueryWmiValue(StringTable.GetString555(), StringTable.GetString559()) + QueryWmiValue(StringTable.GetString555(), StringTable.GetString264());
        }
        public static string GetBiosId()
        {
            return QueryWmiValue(StringTable.GetString560(), StringTable.GetString561()) + QueryWmiValue(StringTable.GetString560(), StringTable.GetString553()) + QueryWmiValue(StringTable.GetString560(), StringTable.GetString562()) + QueryWmiValue(StringTable.GetString560(), StringTable.GetString563());
        }
        public static string GetDiskDriveId()
        {
            return QueryWmiValue(StringTable.GetString564(), StringTable.GetString561()) + QueryWmiValue(StringTable.GetString564(), StringTable.GetString553()) + QueryWmiValue(StringTable.GetString564(), StringTable.GetString552()) + QueryWmiValue(StringTable.GetString564(), StringTable.GetString558());
        }
        public static string GetNetworkId()
        {
            return QueryWmiValue(StringTable.GetString565(), StringTable.GetString566()) + QueryWmiValue(StringTable.GetString565(), StringTable.GetString552());
        }
        public static string GetSystemUuid()
        {
            return QueryWmiValue(StringTable.GetString567(), StringTable.GetString568(), StringTable.GetString569());
        }
        /// <summary>
        /// Sums each character code times its 1-based position, so "AB" gives 65*1 + 66*2 = 197.
        /// The decimal digits of the sum, followed by a table string, are cut to eight characters;
        /// that table string must make the text at least eight long, or Substring throws.
        /// </summary>
        private static string ShortenToKey(string source)
        {
            string result;
            int num = 0;
            int num2 = 0;
            string text = source;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                num2++;
                num += (int)c * num2;
            }
            result = num.ToString() + StringTable.GetString10();
            return result.Substring(0, 8);
        }
    }
}
