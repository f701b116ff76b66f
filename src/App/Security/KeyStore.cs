#region using

using System;
using DrasaVo.Core.Account;
using Text;

#endregion

namespace App.Security
{
    /// <summary>
    /// key name utilities.
    /// </summary>
    public static class KeyStore
    {
        #region Properties and Indexers
        /// <summary>current key.</summary>
        private static string _Key;

        /// <summary>current key, the default key when none was set.</summary>
        public static string Key
        {
            // Falls back to the string table value whenever the stored key is null or empty, and
            // keeps it, so later reads return the same value.
            get
            {
                // An empty string set through the setter is treated like no key and replaced by
                // the default.
                if (String.IsNullOrEmpty(_Key))
                { _Key = StringTable.GetString249(); }
                return _Key;
            }
            set { _Key = value; }
        }
        #endregion

        #region Methods

        /// <summary>find the known key contained in the given code.</summary>
        /// <param name="lpSymbol">origin code.</param>
        /// <returns>known key, or null.</returns>
        public static string FindKnownKey(string lpSymbol)
        {
            // The order of the checks decides which key wins when the code contains more than one:
            // the current key first, then the fixed keys in table order.
            if (lpSymbol.Contains(Key))
            { return Key; }
            else if (lpSymbol.Contains(StringTable.GetString249()))
            { return StringTable.GetString249(); }
            else if (lpSymbol.Contains(StringTable.GetString250()))
            { return StringTable.GetString250(); }
            else if (lpSymbol.Contains(StringTable.GetString251()))
            { return StringTable.GetString251(); }
            else
            { return null; }
        }
        /// <summary>split the first six characters into two parts of three.</summary>
        /// <param name="lpSymbol">origin code.</param>
        public static string[] SplitInTwo(string lpSymbol)
        {
            // The code must have at least six characters, or Substring throws; anything after the
            // sixth character is ignored.
            string _Base = lpSymbol.Substring(0, 3);
            string _Quote = lpSymbol.Substring(3, 3);
            return new string[] { _Base, _Quote };
        }
        /// <summary>translate a known code.</summary>
        /// <param name="lpSymbol">origin code.</param>
        /// <returns>translated code, or null.</returns>
        public static string TranslateCode(string lpSymbol)
        {
            // Only exact, case-sensitive matches translate; a code that merely contains a known
            // key returns null.
            if (lpSymbol == StringTable.GetString249())
            { return StringTable.GetString252(); }
            else if (lpSymbol == StringTable.GetString250())
            { return StringTable.GetString253(); }
            else if (lpSymbol == StringTable.GetString251())
            { return StringTable.GetString254(); }
            else if (lpSymbol == StringTable.GetString255())
            { return StringTable.GetString256(); }
            else
            { return null; }
        }
        #endregion
    }

    /// <summary>session data.</summary>
    public class Session
    {
        /// <summary>session id.</summary>
        public Guid Id;
        /// <summary>session info.</summary>
        public FTAccount Info;
        /// <summary>session code.</summary>
        public string Code;
        /// <summary>creation time.</summary>
        public DateTime Created;
    }
}
