namespace Localization
{
    using System.Text;

    /// <summary>
    /// String table of the charting part. Callers use StringAt4 … StringAt124; only the numbers they
    /// call exist. Each getter is an 8-byte slice of EncodedBytes, packed back to back in number
    /// order, and uses its number as cache index.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// Shared UTF-8 byte block that every getter slices by byte offset and byte length. The
        /// static constructor assigns it.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per getter, indexed by the getter's number. A null slot means "not decoded
        /// yet"; once filled it is returned as-is on every later call.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Fills the byte block with placeholder content and sizes the cache. The real block is not
        /// in the tree and stays hidden: 296 lowercase ASCII letters from a System.Random with a
        /// fixed seed, so every slice decodes to the same letters on every run.
        /// The last slice ends at 296; indexes run to 124.
        /// </summary>
        static StringTable()
        {
            System.Random random = new System.Random(12345);
            EncodedBytes = new byte[296];
            for (int i = 0; i < EncodedBytes.Length; i++)
                EncodedBytes[i] = (byte)('a' + random.Next(26));
            CachedStrings = new string[125];
        }

        /// <summary>
        /// Decodes one slice of the byte block and stores the result in the cache slot before
        /// returning it. Offset and length count bytes, not characters.
        /// </summary>
        private static string DecodeAndCache(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = value;
            return value;
        }

        public static string StringAt4()
        {
            return (CachedStrings[4] ?? DecodeAndCache(4, 0, 8));
        }

        public static string StringAt19()
        {
            return (CachedStrings[19] ?? DecodeAndCache(19, 8, 8));
        }

        public static string StringAt32()
        {
            return (CachedStrings[32] ?? DecodeAndCache(32, 16, 8));
        }

        public static string StringAt44()
        {
            return (CachedStrings[44] ?? DecodeAndCache(44, 24, 8));
        }

        public static string StringAt59()
        {
            return (CachedStrings[59] ?? DecodeAndCache(59, 32, 8));
        }

        public static string StringAt60()
        {
            return (CachedStrings[60] ?? DecodeAndCache(60, 40, 8));
        }

        public static string StringAt61()
        {
            return (CachedStrings[61] ?? DecodeAndCache(61, 48, 8));
        }

        public static string StringAt62()
        {
            return (CachedStrings[62] ?? DecodeAndCache(62, 56, 8));
        }

        public static string StringAt63()
        {
            return (CachedStrings[63] ?? DecodeAndCache(63, 64, 8));
        }

        public static string StringAt96()
        {
            return (CachedStrings[96] ?? DecodeAndCache(96, 72, 8));
        }

        public static string StringAt97()
        {
            return (CachedStrings[97] ?? DecodeAndCache(97, 80, 8));
        }

        public static string StringAt98()
        {
            return (CachedStrings[98] ?? DecodeAndCache(98, 88, 8));
        }

        public static string StringAt99()
        {
            return (CachedStrings[99] ?? DecodeAndCache(99, 96, 8));
        }

        public static string StringAt100()
        {
            return (CachedStrings[100] ?? DecodeAndCache(100, 104, 8));
        }

        public static string StringAt101()
        {
            return (CachedStrings[101] ?? DecodeAndCache(101, 112, 8));
        }

        public static string StringAt102()
        {
            return (CachedStrings[102] ?? DecodeAndCache(102, 120, 8));
        }

        public static string StringAt103()
        {
            return (CachedStrings[103] ?? DecodeAndCache(103, 128, 8));
        }

        public static string StringAt104()
        {
            return (CachedStrings[104] ?? DecodeAndCache(104, 136, 8));
        }

        public static string StringAt105()
        {
            return (CachedStrings[105] ?? DecodeAndCache(105, 144, 8));
        }

        public static string StringAt107()
        {
            return (CachedStrings[107] ?? DecodeAndCache(107, 152, 8));
        }

        public static string StringAt108()
        {
            return (CachedStrings[108] ?? DecodeAndCache(108, 160, 8));
        }

        public static string StringAt109()
        {
            return (CachedStrings[109] ?? DecodeAndCache(109, 168, 8));
        }

        public static string StringAt110()
        {
            return (CachedStrings[110] ?? DecodeAndCache(110, 176, 8));
        }

        public static string StringAt111()
        {
            return (CachedStrings[111] ?? DecodeAndCache(111, 184, 8));
        }

        public static string StringAt112()
        {
            return (CachedStrings[112] ?? DecodeAndCache(112, 192, 8));
        }

        public static string StringAt113()
        {
            return (CachedStrings[113] ?? DecodeAndCache(113, 200, 8));
        }

        public static string StringAt114()
        {
            return (CachedStrings[114] ?? DecodeAndCache(114, 208, 8));
        }

        public static string StringAt115()
        {
            return (CachedStrings[115] ?? DecodeAndCache(115, 216, 8));
        }

        public static string StringAt116()
        {
            return (CachedStrings[116] ?? DecodeAndCache(116, 224, 8));
        }

        public static string StringAt117()
        {
            return (CachedStrings[117] ?? DecodeAndCache(117, 232, 8));
        }

        public static string StringAt118()
        {
            return (CachedStrings[118] ?? DecodeAndCache(118, 240, 8));
        }

        public static string StringAt119()
        {
            return (CachedStrings[119] ?? DecodeAndCache(119, 248, 8));
        }

        public static string StringAt120()
        {
            return (CachedStrings[120] ?? DecodeAndCache(120, 256, 8));
        }

        public static string StringAt121()
        {
            return (CachedStrings[121] ?? DecodeAndCache(121, 264, 8));
        }

        public static string StringAt122()
        {
            return (CachedStrings[122] ?? DecodeAndCache(122, 272, 8));
        }

        public static string StringAt123()
        {
            return (CachedStrings[123] ?? DecodeAndCache(123, 280, 8));
        }

        public static string StringAt124()
        {
            return (CachedStrings[124] ?? DecodeAndCache(124, 288, 8));
        }
    }
}
