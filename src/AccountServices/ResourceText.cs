/*
 * Exposes eight string-table entries through named static accessors, each returning one fixed
 * entry in table order, from GetString385 for the first label to GetString392 for the eighth.
 */
using Text;

namespace AccountServices
{
    public static class ResourceText
    {
        /// <summary>
        /// Each call asks StringTable again; nothing is cached here, so whatever StringTable
        /// returns shows up on the next call.
        /// </summary>
        public static string GetFirstLabel()
        {
            return StringTable.GetString385();
        }

        public static string GetSecondLabel()
        {
            return StringTable.GetString386();
        }

        public static string GetThirdLabel()
        {
            return StringTable.GetString387();
        }

        public static string GetFourthLabel()
        {
            return StringTable.GetString388();
        }

        public static string GetFifthLabel()
        {
            return StringTable.GetString389();
        }

        public static string GetSixthLabel()
        {
            return StringTable.GetString390();
        }

        public static string GetSeventhLabel()
        {
            return StringTable.GetString391();
        }

        public static string GetEighthLabel()
        {
            return StringTable.GetString392();
        }
    }
}
