using System;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    public abstract partial class Mql4FunctionBase
    {
        /// <summary>
        /// Concatenates the given values into one string.
        /// </summary>
        /// <param name="prmts"></param>
        /// <returns></returns>
        public override string StringConcatenate(params object[] prmts)
        {
            // Null entries become empty text. Other values are converted with ToString.
            return string.Concat(prmts);
        }

        /// <summary>
        /// Returns the position of the searched text, starting at the given position.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <param name="startIdx"></param>
        /// <returns></returns>
        public override int StringFind(string str, string value, int startIdx = 0)
        {
            // Uses the culture-sensitive overload. A start index past the length throws, and a
            // miss returns -1.
            return str.IndexOf(value, startIdx);
        }

        /// <summary>
        /// Gets the reference value of an element of string at the specified position.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        public override int StringGetChar(string str, int pos)
        {
            // Returns the UTF-16 code unit, not a full code point. An index out of range throws.
            return str[pos];
        }

        /// <summary>
        /// The function returns the length of the string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override int StringLen(string str)
        {
            return str.Length;
        }

        /// <summary>
        /// Returns a copy of the string with the character at the given position replaced.
        /// </summary>
        public override string StringSetChar(string str, int pos, int charCode)
        {
            char[] chars = str.ToCharArray();
            chars[pos] = (char)charCode;
            return new string(chars);
        }

        /// <summary>
        /// the function retrieves a substring from the source string beginning with the position 
        /// 'from' and length 'len'. If 'len'=0 (by default), then the function retrieves a string
        /// beginning with the position 'from' until the last character of the source string.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="beginIdx"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public override string StringSubstr(string str, int beginIdx, int length = 0)
        {
            // A length of 0 means "to the end", so an empty slice of a given length cannot be
            // requested this way.
            if (length == 0)
                return str.Substring(beginIdx);
            return str.Substring(beginIdx, length);
        }

        /// <summary>
        /// Deletes spaces from the left of the string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override string StringTrimLeft(string str)
        {
            // TrimStart with no arguments removes all leading white space, not only spaces.
            return str.TrimStart();
        }

        /// <summary>
        /// Deletes spaces from the right of the string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public override string StringTrimRight(string str)
        {
            return str.TrimEnd();
        }
    }
}
