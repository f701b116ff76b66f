/*
 * Lazily turns numbered slices of one shared UTF-8 byte buffer into strings and keeps each result
 * in a parallel string cache. Every public getter holds a fixed slot index, a byte offset and a
 * byte length. It returns the cached string if that slot is non-null, and otherwise hands the
 * three numbers to DecodeAndCache. That helper decodes the slice, stores the result in the slot
 * and returns it. The byte ranges lie end to end from offset 0 to byte 5047, so both static arrays
 * must be assigned, with at least 5047 bytes and 375 slots, before the first getter call.
 */
namespace App.StringTables
{
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Holds every string's UTF-8 bytes back to back with no separators or length prefixes.
        /// Only the offset and length constants in the getters mark where one string ends and the
        /// next begins. If any byte count changes, every later offset must move by the same amount.
        /// The last getter reads bytes 5041 to 5046, so the array must be at least 5047 bytes long,
        /// or Encoding.GetString throws ArgumentOutOfRangeException.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per getter, indexed 0 to 374, so it needs at least 375 elements. A null slot
        /// means not yet decoded. Any non-null value found there is returned as is, even if other
        /// code in the assembly wrote it directly. If the array itself is null, the first getter
        /// call throws NullReferenceException when it reads the slot.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Shared slow path for all getters: decodes one slice, fills its cache slot and returns
        /// the same string the caller would get on a later call. It does not check whether the slot
        /// is already filled, so the getters call it only when the slot is null.
        /// </summary>
        private static string DecodeAndCache(int index, int offset, int length)
        {
            // The length is a byte count, and each byte yields at most one UTF-16 char, so the
            // result has at most length chars. A 13-byte slice that holds two-byte sequences gives
            // a shorter string. A range that cuts a multi-byte sequence decodes the stray bytes as
            // replacement characters instead of throwing.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Filling the slot before returning is what makes later calls skip decoding. There is
            // no lock, so two threads making the first call together may each decode and each
            // store an equal string. The later write remains in the slot.
            CachedStrings[index] = value;
            // The returned reference is the one just stored, so the first caller and every later
            // caller that finds the slot filled get the same instance.
            return value;
        }

        /// <summary>
        /// First entry: slot 0 covers bytes 0 to 12. Its 13 bytes end where GetString001's range
        /// starts, at offset 13.
        /// </summary>
        public static string GetString000()
        {
            // The null-coalescing operator evaluates DecodeAndCache only when the slot is null.
            // After the first call this line is a single array read.
            return (CachedStrings[0] ?? DecodeAndCache(0, 0, 13));
        }

        public static string GetString001()
        {
            // Offset 13 is 0 + 13, the end of slot 0. Reading bytes 13 to 25 leaves offset 26 for
            // the next getter.
            return (CachedStrings[1] ?? DecodeAndCache(1, 13, 13));
        }

        public static string GetString002()
        {
            // 26 + 15 = 41, which is where GetString003 starts. Each offset here equals the
            // previous offset plus the previous length.
            return (CachedStrings[2] ?? DecodeAndCache(2, 26, 15));
        }

        public static string GetString003()
        {
            return (CachedStrings[3] ?? DecodeAndCache(3, 41, 15));
        }

        public static string GetString004()
        {
            // A three-byte slice at offset 56 decodes to one to three chars, depending on how many
            // bytes each UTF-8 sequence uses.
            return (CachedStrings[4] ?? DecodeAndCache(4, 56, 3));
        }

        public static string GetString005()
        {
            return (CachedStrings[5] ?? DecodeAndCache(5, 59, 8));
        }

        public static string GetString006()
        {
            return (CachedStrings[6] ?? DecodeAndCache(6, 67, 11));
        }

        public static string GetString007()
        {
            // Slots 7 and 8 both take 6 bytes. Equal lengths do not mean equal text, because their
            // offsets differ (78 versus 84).
            return (CachedStrings[7] ?? DecodeAndCache(7, 78, 6));
        }

        public static string GetString008()
        {
            return (CachedStrings[8] ?? DecodeAndCache(8, 84, 6));
        }

        public static string GetString009()
        {
            return (CachedStrings[9] ?? DecodeAndCache(9, 90, 10));
        }

        public static string GetString010()
        {
            // Bytes 100 to 115 fill slot 10. A change to this length of 16 would shift the offsets
            // of slots 11 to 374.
            return (CachedStrings[10] ?? DecodeAndCache(10, 100, 16));
        }

        public static string GetString011()
        {
            return (CachedStrings[11] ?? DecodeAndCache(11, 116, 13));
        }

        public static string GetString012()
        {
            return (CachedStrings[12] ?? DecodeAndCache(12, 129, 18));
        }

        public static string GetString013()
        {
            return (CachedStrings[13] ?? DecodeAndCache(13, 147, 16));
        }

        public static string GetString014()
        {
            return (CachedStrings[14] ?? DecodeAndCache(14, 163, 21));
        }

        public static string GetString015()
        {
            return (CachedStrings[15] ?? DecodeAndCache(15, 184, 20));
        }

        public static string GetString016()
        {
            return (CachedStrings[16] ?? DecodeAndCache(16, 204, 23));
        }

        public static string GetString017()
        {
            return (CachedStrings[17] ?? DecodeAndCache(17, 227, 8));
        }

        public static string GetString018()
        {
            // Slot 18 reads bytes 235 to 248. The next range starts at 235 + 14 = 249, matching
            // GetString019.
            return (CachedStrings[18] ?? DecodeAndCache(18, 235, 14));
        }

        public static string GetString019()
        {
            return (CachedStrings[19] ?? DecodeAndCache(19, 249, 16));
        }

        public static string GetString020()
        {
            return (CachedStrings[20] ?? DecodeAndCache(20, 265, 13));
        }

        public static string GetString021()
        {
            return (CachedStrings[21] ?? DecodeAndCache(21, 278, 11));
        }

        public static string GetString022()
        {
            return (CachedStrings[22] ?? DecodeAndCache(22, 289, 9));
        }

        public static string GetString023()
        {
            return (CachedStrings[23] ?? DecodeAndCache(23, 298, 7));
        }

        public static string GetString024()
        {
            return (CachedStrings[24] ?? DecodeAndCache(24, 305, 16));
        }

        public static string GetString025()
        {
            // At 81 bytes this is one of the longest slices. It runs from 321 to 401, and 402
            // begins slot 26.
            return (CachedStrings[25] ?? DecodeAndCache(25, 321, 81));
        }

        public static string GetString026()
        {
            return (CachedStrings[26] ?? DecodeAndCache(26, 402, 21));
        }

        public static string GetString027()
        {
            return (CachedStrings[27] ?? DecodeAndCache(27, 423, 13));
        }

        public static string GetString028()
        {
            return (CachedStrings[28] ?? DecodeAndCache(28, 436, 16));
        }

        public static string GetString029()
        {
            return (CachedStrings[29] ?? DecodeAndCache(29, 452, 21));
        }

        public static string GetString030()
        {
            return (CachedStrings[30] ?? DecodeAndCache(30, 473, 18));
        }

        public static string GetString031()
        {
            // The longest slice in the table: 91 bytes from 491 to 581. It is decoded only on
            // first use, like every other slice.
            return (CachedStrings[31] ?? DecodeAndCache(31, 491, 91));
        }

        public static string GetString032()
        {
            return (CachedStrings[32] ?? DecodeAndCache(32, 582, 11));
        }

        public static string GetString033()
        {
            // 50 bytes from offset 593 end at byte 642, so slot 34 starts at 643.
            return (CachedStrings[33] ?? DecodeAndCache(33, 593, 50));
        }

        public static string GetString034()
        {
            return (CachedStrings[34] ?? DecodeAndCache(34, 643, 18));
        }

        public static string GetString035()
        {
            // Slots 34, 35 and 36 each take 18 bytes, at 643, 661 and 679. Each step adds 18 to
            // the offset.
            return (CachedStrings[35] ?? DecodeAndCache(35, 661, 18));
        }

        public static string GetString036()
        {
            return (CachedStrings[36] ?? DecodeAndCache(36, 679, 18));
        }

        public static string GetString037()
        {
            return (CachedStrings[37] ?? DecodeAndCache(37, 697, 20));
        }

        public static string GetString038()
        {
            return (CachedStrings[38] ?? DecodeAndCache(38, 717, 20));
        }

        public static string GetString039()
        {
            return (CachedStrings[39] ?? DecodeAndCache(39, 737, 20));
        }

        public static string GetString040()
        {
            // Slot 40 spans 757 to 767. The following run of five 3-byte slots begins eight bytes
            // later, at 775, after slot 41's 7 bytes.
            return (CachedStrings[40] ?? DecodeAndCache(40, 757, 11));
        }

        public static string GetString041()
        {
            return (CachedStrings[41] ?? DecodeAndCache(41, 768, 7));
        }

        public static string GetString042()
        {
            // Slots 42 to 46 each read 3 bytes, at 775, 778, 781, 784 and 787. The run ends at
            // 790, where slot 47 starts.
            return (CachedStrings[42] ?? DecodeAndCache(42, 775, 3));
        }

        public static string GetString043()
        {
            return (CachedStrings[43] ?? DecodeAndCache(43, 778, 3));
        }

        public static string GetString044()
        {
            return (CachedStrings[44] ?? DecodeAndCache(44, 781, 3));
        }

        public static string GetString045()
        {
            // Slot 45 at 784 sits in the middle of that run. Each slot is cached on its own, so
            // calling this getter leaves slots 42 to 46 untouched.
            return (CachedStrings[45] ?? DecodeAndCache(45, 784, 3));
        }

        public static string GetString046()
        {
            return (CachedStrings[46] ?? DecodeAndCache(46, 787, 3));
        }

        public static string GetString047()
        {
            return (CachedStrings[47] ?? DecodeAndCache(47, 790, 17));
        }

        public static string GetString048()
        {
            return (CachedStrings[48] ?? DecodeAndCache(48, 807, 17));
        }

        public static string GetString049()
        {
            // Slot 49 reads bytes 824 to 833. A null EncodedBytes fails here with
            // ArgumentNullException from GetString, and the cache slot stays null.
            return (CachedStrings[49] ?? DecodeAndCache(49, 824, 10));
        }

        public static string GetString050()
        {
            return (CachedStrings[50] ?? DecodeAndCache(50, 834, 20));
        }

        public static string GetString051()
        {
            return (CachedStrings[51] ?? DecodeAndCache(51, 854, 18));
        }

        public static string GetString052()
        {
            return (CachedStrings[52] ?? DecodeAndCache(52, 872, 11));
        }

        public static string GetString053()
        {
            return (CachedStrings[53] ?? DecodeAndCache(53, 883, 8));
        }

        public static string GetString054()
        {
            return (CachedStrings[54] ?? DecodeAndCache(54, 891, 10));
        }

        public static string GetString055()
        {
            return (CachedStrings[55] ?? DecodeAndCache(55, 901, 11));
        }

        public static string GetString056()
        {
            // Seven bytes at offset 912: 905 was not used, because slot 55 ends at 901 + 11 = 912.
            return (CachedStrings[56] ?? DecodeAndCache(56, 912, 7));
        }

        public static string GetString057()
        {
            return (CachedStrings[57] ?? DecodeAndCache(57, 919, 10));
        }

        public static string GetString058()
        {
            return (CachedStrings[58] ?? DecodeAndCache(58, 929, 19));
        }

        public static string GetString059()
        {
            return (CachedStrings[59] ?? DecodeAndCache(59, 948, 12));
        }

        public static string GetString060()
        {
            return (CachedStrings[60] ?? DecodeAndCache(60, 960, 10));
        }

        public static string GetString061()
        {
            return (CachedStrings[61] ?? DecodeAndCache(61, 970, 12));
        }

        public static string GetString062()
        {
            return (CachedStrings[62] ?? DecodeAndCache(62, 982, 8));
        }

        public static string GetString063()
        {
            return (CachedStrings[63] ?? DecodeAndCache(63, 990, 8));
        }

        public static string GetString064()
        {
            // Four bytes at 998 give at most four chars. The next slice starts at 1002.
            return (CachedStrings[64] ?? DecodeAndCache(64, 998, 4));
        }

        public static string GetString065()
        {
            return (CachedStrings[65] ?? DecodeAndCache(65, 1002, 10));
        }

        public static string GetString066()
        {
            return (CachedStrings[66] ?? DecodeAndCache(66, 1012, 6));
        }

        public static string GetString067()
        {
            return (CachedStrings[67] ?? DecodeAndCache(67, 1018, 13));
        }

        public static string GetString068()
        {
            return (CachedStrings[68] ?? DecodeAndCache(68, 1031, 10));
        }

        public static string GetString069()
        {
            return (CachedStrings[69] ?? DecodeAndCache(69, 1041, 16));
        }

        public static string GetString070()
        {
            return (CachedStrings[70] ?? DecodeAndCache(70, 1057, 14));
        }

        public static string GetString071()
        {
            return (CachedStrings[71] ?? DecodeAndCache(71, 1071, 9));
        }

        public static string GetString072()
        {
            return (CachedStrings[72] ?? DecodeAndCache(72, 1080, 5));
        }

        public static string GetString073()
        {
            // Slots 73, 75 and 77 each take 23 bytes and alternate with 14-byte slots 74, 76 and
            // 78. The offsets step 1085, 1108, 1122, 1145, 1159, 1182.
            return (CachedStrings[73] ?? DecodeAndCache(73, 1085, 23));
        }

        public static string GetString074()
        {
            return (CachedStrings[74] ?? DecodeAndCache(74, 1108, 14));
        }

        public static string GetString075()
        {
            return (CachedStrings[75] ?? DecodeAndCache(75, 1122, 23));
        }

        public static string GetString076()
        {
            return (CachedStrings[76] ?? DecodeAndCache(76, 1145, 14));
        }

        public static string GetString077()
        {
            return (CachedStrings[77] ?? DecodeAndCache(77, 1159, 23));
        }

        public static string GetString078()
        {
            return (CachedStrings[78] ?? DecodeAndCache(78, 1182, 14));
        }

        public static string GetString079()
        {
            // 26 bytes from 1196 end at 1221, so slot 80 starts at 1222.
            return (CachedStrings[79] ?? DecodeAndCache(79, 1196, 26));
        }

        public static string GetString080()
        {
            return (CachedStrings[80] ?? DecodeAndCache(80, 1222, 22));
        }

        public static string GetString081()
        {
            return (CachedStrings[81] ?? DecodeAndCache(81, 1244, 19));
        }

        public static string GetString082()
        {
            return (CachedStrings[82] ?? DecodeAndCache(82, 1263, 8));
        }

        public static string GetString083()
        {
            return (CachedStrings[83] ?? DecodeAndCache(83, 1271, 12));
        }

        public static string GetString084()
        {
            return (CachedStrings[84] ?? DecodeAndCache(84, 1283, 8));
        }

        public static string GetString085()
        {
            return (CachedStrings[85] ?? DecodeAndCache(85, 1291, 4));
        }

        public static string GetString086()
        {
            return (CachedStrings[86] ?? DecodeAndCache(86, 1295, 8));
        }

        public static string GetString087()
        {
            // Slot 87 reads bytes 1303 to 1306. This is one of several 4-byte entries, alongside
            // slots 64 and 85.
            return (CachedStrings[87] ?? DecodeAndCache(87, 1303, 4));
        }

        public static string GetString088()
        {
            return (CachedStrings[88] ?? DecodeAndCache(88, 1307, 10));
        }

        public static string GetString089()
        {
            return (CachedStrings[89] ?? DecodeAndCache(89, 1317, 6));
        }

        public static string GetString090()
        {
            return (CachedStrings[90] ?? DecodeAndCache(90, 1323, 12));
        }

        public static string GetString091()
        {
            return (CachedStrings[91] ?? DecodeAndCache(91, 1335, 8));
        }

        public static string GetString092()
        {
            return (CachedStrings[92] ?? DecodeAndCache(92, 1343, 10));
        }

        public static string GetString093()
        {
            return (CachedStrings[93] ?? DecodeAndCache(93, 1353, 6));
        }

        public static string GetString094()
        {
            // Bytes 1359 to 1361 form slot 94. Its cached string is returned on later calls even
            // if EncodedBytes is replaced afterwards.
            return (CachedStrings[94] ?? DecodeAndCache(94, 1359, 3));
        }

        public static string GetString095()
        {
            return (CachedStrings[95] ?? DecodeAndCache(95, 1362, 17));
        }

        public static string GetString096()
        {
            return (CachedStrings[96] ?? DecodeAndCache(96, 1379, 7));
        }

        public static string GetString097()
        {
            return (CachedStrings[97] ?? DecodeAndCache(97, 1386, 20));
        }

        public static string GetString098()
        {
            return (CachedStrings[98] ?? DecodeAndCache(98, 1406, 9));
        }

        public static string GetString099()
        {
            // 23 bytes at 1415 end at 1437. Slot 100 begins at 1438 with 19 bytes.
            return (CachedStrings[99] ?? DecodeAndCache(99, 1415, 23));
        }

        public static string GetString100()
        {
            return (CachedStrings[100] ?? DecodeAndCache(100, 1438, 19));
        }

        public static string GetString101()
        {
            return (CachedStrings[101] ?? DecodeAndCache(101, 1457, 7));
        }

        public static string GetString102()
        {
            return (CachedStrings[102] ?? DecodeAndCache(102, 1464, 21));
        }

        public static string GetString103()
        {
            return (CachedStrings[103] ?? DecodeAndCache(103, 1485, 7));
        }

        public static string GetString104()
        {
            return (CachedStrings[104] ?? DecodeAndCache(104, 1492, 21));
        }

        public static string GetString105()
        {
            return (CachedStrings[105] ?? DecodeAndCache(105, 1513, 9));
        }

        public static string GetString106()
        {
            // Slot 106 covers 1522 to 1544. The next two slots, 107 and 108, each take 9 bytes, at
            // 1545 and 1554.
            return (CachedStrings[106] ?? DecodeAndCache(106, 1522, 23));
        }

        public static string GetString107()
        {
            return (CachedStrings[107] ?? DecodeAndCache(107, 1545, 9));
        }

        public static string GetString108()
        {
            return (CachedStrings[108] ?? DecodeAndCache(108, 1554, 9));
        }

        public static string GetString109()
        {
            return (CachedStrings[109] ?? DecodeAndCache(109, 1563, 6));
        }

        public static string GetString110()
        {
            return (CachedStrings[110] ?? DecodeAndCache(110, 1569, 11));
        }

        public static string GetString111()
        {
            return (CachedStrings[111] ?? DecodeAndCache(111, 1580, 13));
        }

        public static string GetString112()
        {
            return (CachedStrings[112] ?? DecodeAndCache(112, 1593, 19));
        }

        public static string GetString113()
        {
            return (CachedStrings[113] ?? DecodeAndCache(113, 1612, 11));
        }

        public static string GetString114()
        {
            return (CachedStrings[114] ?? DecodeAndCache(114, 1623, 9));
        }

        public static string GetString115()
        {
            return (CachedStrings[115] ?? DecodeAndCache(115, 1632, 14));
        }

        public static string GetString116()
        {
            return (CachedStrings[116] ?? DecodeAndCache(116, 1646, 12));
        }

        public static string GetString117()
        {
            return (CachedStrings[117] ?? DecodeAndCache(117, 1658, 8));
        }

        public static string GetString118()
        {
            return (CachedStrings[118] ?? DecodeAndCache(118, 1666, 15));
        }

        public static string GetString119()
        {
            return (CachedStrings[119] ?? DecodeAndCache(119, 1681, 21));
        }

        public static string GetString120()
        {
            return (CachedStrings[120] ?? DecodeAndCache(120, 1702, 5));
        }

        public static string GetString121()
        {
            return (CachedStrings[121] ?? DecodeAndCache(121, 1707, 7));
        }

        public static string GetString122()
        {
            // Slots 122, 124 and 125 each read 27 bytes, at 1714, 1748 and 1775. The two later
            // ones sit back to back and end at 1801.
            return (CachedStrings[122] ?? DecodeAndCache(122, 1714, 27));
        }

        public static string GetString123()
        {
            return (CachedStrings[123] ?? DecodeAndCache(123, 1741, 7));
        }

        public static string GetString124()
        {
            return (CachedStrings[124] ?? DecodeAndCache(124, 1748, 27));
        }

        public static string GetString125()
        {
            return (CachedStrings[125] ?? DecodeAndCache(125, 1775, 27));
        }

        public static string GetString126()
        {
            return (CachedStrings[126] ?? DecodeAndCache(126, 1802, 12));
        }

        public static string GetString127()
        {
            return (CachedStrings[127] ?? DecodeAndCache(127, 1814, 8));
        }

        public static string GetString128()
        {
            return (CachedStrings[128] ?? DecodeAndCache(128, 1822, 8));
        }

        public static string GetString129()
        {
            // 1830 + 12 = 1842, the start of slot 130. Slots 131 and 132 then take 13 bytes each.
            return (CachedStrings[129] ?? DecodeAndCache(129, 1830, 12));
        }

        public static string GetString130()
        {
            return (CachedStrings[130] ?? DecodeAndCache(130, 1842, 14));
        }

        public static string GetString131()
        {
            return (CachedStrings[131] ?? DecodeAndCache(131, 1856, 13));
        }

        public static string GetString132()
        {
            return (CachedStrings[132] ?? DecodeAndCache(132, 1869, 13));
        }

        public static string GetString133()
        {
            return (CachedStrings[133] ?? DecodeAndCache(133, 1882, 6));
        }

        public static string GetString134()
        {
            return (CachedStrings[134] ?? DecodeAndCache(134, 1888, 8));
        }

        public static string GetString135()
        {
            return (CachedStrings[135] ?? DecodeAndCache(135, 1896, 20));
        }

        public static string GetString136()
        {
            // Slot 136 covers bytes 1916 to 1932. GetString137 starts at 1933.
            return (CachedStrings[136] ?? DecodeAndCache(136, 1916, 17));
        }

        public static string GetString137()
        {
            return (CachedStrings[137] ?? DecodeAndCache(137, 1933, 18));
        }

        public static string GetString138()
        {
            return (CachedStrings[138] ?? DecodeAndCache(138, 1951, 14));
        }

        public static string GetString139()
        {
            return (CachedStrings[139] ?? DecodeAndCache(139, 1965, 7));
        }

        public static string GetString140()
        {
            return (CachedStrings[140] ?? DecodeAndCache(140, 1972, 8));
        }

        public static string GetString141()
        {
            return (CachedStrings[141] ?? DecodeAndCache(141, 1980, 6));
        }

        public static string GetString142()
        {
            return (CachedStrings[142] ?? DecodeAndCache(142, 1986, 13));
        }

        public static string GetString143()
        {
            return (CachedStrings[143] ?? DecodeAndCache(143, 1999, 10));
        }

        public static string GetString144()
        {
            // 17 bytes at 2009 end at 2025, followed by a 9-byte slot at 2026.
            return (CachedStrings[144] ?? DecodeAndCache(144, 2009, 17));
        }

        public static string GetString145()
        {
            return (CachedStrings[145] ?? DecodeAndCache(145, 2026, 9));
        }

        public static string GetString146()
        {
            return (CachedStrings[146] ?? DecodeAndCache(146, 2035, 8));
        }

        public static string GetString147()
        {
            return (CachedStrings[147] ?? DecodeAndCache(147, 2043, 12));
        }

        public static string GetString148()
        {
            return (CachedStrings[148] ?? DecodeAndCache(148, 2055, 16));
        }

        public static string GetString149()
        {
            return (CachedStrings[149] ?? DecodeAndCache(149, 2071, 16));
        }

        public static string GetString150()
        {
            // Three bytes at 2087. The range ends at 2090, where slot 151 begins.
            return (CachedStrings[150] ?? DecodeAndCache(150, 2087, 3));
        }

        public static string GetString151()
        {
            return (CachedStrings[151] ?? DecodeAndCache(151, 2090, 9));
        }

        public static string GetString152()
        {
            // The third-longest slice: 60 bytes from 2099 to 2158. The following one-byte slot
            // sits at 2159.
            return (CachedStrings[152] ?? DecodeAndCache(152, 2099, 60));
        }

        public static string GetString153()
        {
            // A one-byte slice at 2159 decodes to exactly one char. A byte above 0x7F on its own
            // is not a complete UTF-8 sequence, so it becomes a replacement character.
            return (CachedStrings[153] ?? DecodeAndCache(153, 2159, 1));
        }

        public static string GetString154()
        {
            return (CachedStrings[154] ?? DecodeAndCache(154, 2160, 4));
        }

        public static string GetString155()
        {
            return (CachedStrings[155] ?? DecodeAndCache(155, 2164, 8));
        }

        public static string GetString156()
        {
            return (CachedStrings[156] ?? DecodeAndCache(156, 2172, 7));
        }

        public static string GetString157()
        {
            return (CachedStrings[157] ?? DecodeAndCache(157, 2179, 6));
        }

        public static string GetString158()
        {
            return (CachedStrings[158] ?? DecodeAndCache(158, 2185, 6));
        }

        public static string GetString159()
        {
            return (CachedStrings[159] ?? DecodeAndCache(159, 2191, 12));
        }

        public static string GetString160()
        {
            return (CachedStrings[160] ?? DecodeAndCache(160, 2203, 15));
        }

        public static string GetString161()
        {
            return (CachedStrings[161] ?? DecodeAndCache(161, 2218, 11));
        }

        public static string GetString162()
        {
            return (CachedStrings[162] ?? DecodeAndCache(162, 2229, 15));
        }

        public static string GetString163()
        {
            return (CachedStrings[163] ?? DecodeAndCache(163, 2244, 13));
        }

        public static string GetString164()
        {
            return (CachedStrings[164] ?? DecodeAndCache(164, 2257, 13));
        }

        public static string GetString165()
        {
            return (CachedStrings[165] ?? DecodeAndCache(165, 2270, 12));
        }

        public static string GetString166()
        {
            return (CachedStrings[166] ?? DecodeAndCache(166, 2282, 7));
        }

        public static string GetString167()
        {
            // Another single-byte slot at 2289, between a 7-byte slot ending at 2288 and a 9-byte
            // slot starting at 2290.
            return (CachedStrings[167] ?? DecodeAndCache(167, 2289, 1));
        }

        public static string GetString168()
        {
            return (CachedStrings[168] ?? DecodeAndCache(168, 2290, 9));
        }

        public static string GetString169()
        {
            // Two bytes at 2299 give one char if they form a two-byte sequence, or two chars if
            // they are separate ASCII bytes.
            return (CachedStrings[169] ?? DecodeAndCache(169, 2299, 2));
        }

        public static string GetString170()
        {
            return (CachedStrings[170] ?? DecodeAndCache(170, 2301, 15));
        }

        public static string GetString171()
        {
            return (CachedStrings[171] ?? DecodeAndCache(171, 2316, 13));
        }

        public static string GetString172()
        {
            return (CachedStrings[172] ?? DecodeAndCache(172, 2329, 16));
        }

        public static string GetString173()
        {
            return (CachedStrings[173] ?? DecodeAndCache(173, 2345, 15));
        }

        public static string GetString174()
        {
            return (CachedStrings[174] ?? DecodeAndCache(174, 2360, 7));
        }

        public static string GetString175()
        {
            return (CachedStrings[175] ?? DecodeAndCache(175, 2367, 3));
        }

        public static string GetString176()
        {
            // Slot 176 is the single byte at 2370, immediately after the 3-byte slot at 2367.
            return (CachedStrings[176] ?? DecodeAndCache(176, 2370, 1));
        }

        public static string GetString177()
        {
            return (CachedStrings[177] ?? DecodeAndCache(177, 2371, 10));
        }

        public static string GetString178()
        {
            // 44 bytes from 2381 end at 2424, so the 37-byte slot 179 starts at 2425.
            return (CachedStrings[178] ?? DecodeAndCache(178, 2381, 44));
        }

        public static string GetString179()
        {
            return (CachedStrings[179] ?? DecodeAndCache(179, 2425, 37));
        }

        public static string GetString180()
        {
            return (CachedStrings[180] ?? DecodeAndCache(180, 2462, 8));
        }

        public static string GetString181()
        {
            return (CachedStrings[181] ?? DecodeAndCache(181, 2470, 23));
        }

        public static string GetString182()
        {
            return (CachedStrings[182] ?? DecodeAndCache(182, 2493, 24));
        }

        public static string GetString183()
        {
            return (CachedStrings[183] ?? DecodeAndCache(183, 2517, 22));
        }

        public static string GetString184()
        {
            return (CachedStrings[184] ?? DecodeAndCache(184, 2539, 23));
        }

        public static string GetString185()
        {
            return (CachedStrings[185] ?? DecodeAndCache(185, 2562, 21));
        }

        public static string GetString186()
        {
            return (CachedStrings[186] ?? DecodeAndCache(186, 2583, 22));
        }

        public static string GetString187()
        {
            return (CachedStrings[187] ?? DecodeAndCache(187, 2605, 19));
        }

        public static string GetString188()
        {
            return (CachedStrings[188] ?? DecodeAndCache(188, 2624, 20));
        }

        public static string GetString189()
        {
            return (CachedStrings[189] ?? DecodeAndCache(189, 2644, 21));
        }

        public static string GetString190()
        {
            return (CachedStrings[190] ?? DecodeAndCache(190, 2665, 22));
        }

        public static string GetString191()
        {
            // Slots 191 to 194 are a run of long slices (42, 33, 43 and 41 bytes) from 2687 to
            // 2845.
            return (CachedStrings[191] ?? DecodeAndCache(191, 2687, 42));
        }

        public static string GetString192()
        {
            return (CachedStrings[192] ?? DecodeAndCache(192, 2729, 33));
        }

        public static string GetString193()
        {
            return (CachedStrings[193] ?? DecodeAndCache(193, 2762, 43));
        }

        public static string GetString194()
        {
            return (CachedStrings[194] ?? DecodeAndCache(194, 2805, 41));
        }

        public static string GetString195()
        {
            // After that run, slot 195 reads just 4 bytes at 2846. 2846 is 2805 + 41, the end of
            // slot 194.
            return (CachedStrings[195] ?? DecodeAndCache(195, 2846, 4));
        }

        public static string GetString196()
        {
            return (CachedStrings[196] ?? DecodeAndCache(196, 2850, 11));
        }

        public static string GetString197()
        {
            return (CachedStrings[197] ?? DecodeAndCache(197, 2861, 10));
        }

        public static string GetString198()
        {
            return (CachedStrings[198] ?? DecodeAndCache(198, 2871, 9));
        }

        public static string GetString199()
        {
            return (CachedStrings[199] ?? DecodeAndCache(199, 2880, 23));
        }

        public static string GetString200()
        {
            return (CachedStrings[200] ?? DecodeAndCache(200, 2903, 24));
        }

        public static string GetString201()
        {
            return (CachedStrings[201] ?? DecodeAndCache(201, 2927, 23));
        }

        public static string GetString202()
        {
            return (CachedStrings[202] ?? DecodeAndCache(202, 2950, 11));
        }

        public static string GetString203()
        {
            // 28 bytes at 2961 end at 2988. Slot 204 starts at 2989.
            return (CachedStrings[203] ?? DecodeAndCache(203, 2961, 28));
        }

        public static string GetString204()
        {
            return (CachedStrings[204] ?? DecodeAndCache(204, 2989, 14));
        }

        public static string GetString205()
        {
            return (CachedStrings[205] ?? DecodeAndCache(205, 3003, 22));
        }

        public static string GetString206()
        {
            // Slot 206's 29 bytes (3025 to 3053) and slot 207's 28 bytes (3054 to 3081) sit next
            // to each other.
            return (CachedStrings[206] ?? DecodeAndCache(206, 3025, 29));
        }

        public static string GetString207()
        {
            return (CachedStrings[207] ?? DecodeAndCache(207, 3054, 28));
        }

        public static string GetString208()
        {
            return (CachedStrings[208] ?? DecodeAndCache(208, 3082, 5));
        }

        public static string GetString209()
        {
            return (CachedStrings[209] ?? DecodeAndCache(209, 3087, 10));
        }

        public static string GetString210()
        {
            return (CachedStrings[210] ?? DecodeAndCache(210, 3097, 8));
        }

        public static string GetString211()
        {
            // Slots 208 to 213 alternate 5 and 8 bytes, with offsets 3082, 3087, 3097, 3105, 3110,
            // 3118. Slot 209 breaks the pattern with 10 bytes.
            return (CachedStrings[211] ?? DecodeAndCache(211, 3105, 5));
        }

        public static string GetString212()
        {
            return (CachedStrings[212] ?? DecodeAndCache(212, 3110, 8));
        }

        public static string GetString213()
        {
            return (CachedStrings[213] ?? DecodeAndCache(213, 3118, 5));
        }

        public static string GetString214()
        {
            return (CachedStrings[214] ?? DecodeAndCache(214, 3123, 8));
        }

        public static string GetString215()
        {
            return (CachedStrings[215] ?? DecodeAndCache(215, 3131, 4));
        }

        public static string GetString216()
        {
            return (CachedStrings[216] ?? DecodeAndCache(216, 3135, 12));
        }

        public static string GetString217()
        {
            return (CachedStrings[217] ?? DecodeAndCache(217, 3147, 9));
        }

        public static string GetString218()
        {
            // Slots 216 to 219 alternate 12 and 9 bytes, at 3135, 3147, 3156 and 3168.
            return (CachedStrings[218] ?? DecodeAndCache(218, 3156, 12));
        }

        public static string GetString219()
        {
            return (CachedStrings[219] ?? DecodeAndCache(219, 3168, 9));
        }

        public static string GetString220()
        {
            return (CachedStrings[220] ?? DecodeAndCache(220, 3177, 14));
        }

        public static string GetString221()
        {
            return (CachedStrings[221] ?? DecodeAndCache(221, 3191, 12));
        }

        public static string GetString222()
        {
            return (CachedStrings[222] ?? DecodeAndCache(222, 3203, 15));
        }

        public static string GetString223()
        {
            return (CachedStrings[223] ?? DecodeAndCache(223, 3218, 12));
        }

        public static string GetString224()
        {
            return (CachedStrings[224] ?? DecodeAndCache(224, 3230, 11));
        }

        public static string GetString225()
        {
            return (CachedStrings[225] ?? DecodeAndCache(225, 3241, 16));
        }

        public static string GetString226()
        {
            return (CachedStrings[226] ?? DecodeAndCache(226, 3257, 18));
        }

        public static string GetString227()
        {
            return (CachedStrings[227] ?? DecodeAndCache(227, 3275, 11));
        }

        public static string GetString228()
        {
            return (CachedStrings[228] ?? DecodeAndCache(228, 3286, 8));
        }

        public static string GetString229()
        {
            return (CachedStrings[229] ?? DecodeAndCache(229, 3294, 10));
        }

        public static string GetString230()
        {
            return (CachedStrings[230] ?? DecodeAndCache(230, 3304, 6));
        }

        public static string GetString231()
        {
            return (CachedStrings[231] ?? DecodeAndCache(231, 3310, 19));
        }

        public static string GetString232()
        {
            return (CachedStrings[232] ?? DecodeAndCache(232, 3329, 17));
        }

        public static string GetString233()
        {
            return (CachedStrings[233] ?? DecodeAndCache(233, 3346, 18));
        }

        public static string GetString234()
        {
            return (CachedStrings[234] ?? DecodeAndCache(234, 3364, 24));
        }

        public static string GetString235()
        {
            return (CachedStrings[235] ?? DecodeAndCache(235, 3388, 14));
        }

        public static string GetString236()
        {
            // 29 bytes at 3402 end at 3430, so slot 237 starts at 3431 with 16 bytes.
            return (CachedStrings[236] ?? DecodeAndCache(236, 3402, 29));
        }

        public static string GetString237()
        {
            return (CachedStrings[237] ?? DecodeAndCache(237, 3431, 16));
        }

        public static string GetString238()
        {
            return (CachedStrings[238] ?? DecodeAndCache(238, 3447, 9));
        }

        public static string GetString239()
        {
            return (CachedStrings[239] ?? DecodeAndCache(239, 3456, 5));
        }

        public static string GetString240()
        {
            return (CachedStrings[240] ?? DecodeAndCache(240, 3461, 19));
        }

        public static string GetString241()
        {
            return (CachedStrings[241] ?? DecodeAndCache(241, 3480, 20));
        }

        public static string GetString242()
        {
            return (CachedStrings[242] ?? DecodeAndCache(242, 3500, 9));
        }

        public static string GetString243()
        {
            return (CachedStrings[243] ?? DecodeAndCache(243, 3509, 5));
        }

        public static string GetString244()
        {
            return (CachedStrings[244] ?? DecodeAndCache(244, 3514, 15));
        }

        public static string GetString245()
        {
            return (CachedStrings[245] ?? DecodeAndCache(245, 3529, 16));
        }

        public static string GetString246()
        {
            return (CachedStrings[246] ?? DecodeAndCache(246, 3545, 18));
        }

        public static string GetString247()
        {
            // Slot 247 covers bytes 3563 to 3590. The next offset is 3563 + 28 = 3591.
            return (CachedStrings[247] ?? DecodeAndCache(247, 3563, 28));
        }

        public static string GetString248()
        {
            return (CachedStrings[248] ?? DecodeAndCache(248, 3591, 12));
        }

        public static string GetString249()
        {
            return (CachedStrings[249] ?? DecodeAndCache(249, 3603, 19));
        }

        public static string GetString250()
        {
            return (CachedStrings[250] ?? DecodeAndCache(250, 3622, 15));
        }

        public static string GetString251()
        {
            return (CachedStrings[251] ?? DecodeAndCache(251, 3637, 12));
        }

        public static string GetString252()
        {
            return (CachedStrings[252] ?? DecodeAndCache(252, 3649, 8));
        }

        public static string GetString253()
        {
            return (CachedStrings[253] ?? DecodeAndCache(253, 3657, 13));
        }

        public static string GetString254()
        {
            // 37 bytes from 3670 to 3706. Slot 255 picks up at 3707.
            return (CachedStrings[254] ?? DecodeAndCache(254, 3670, 37));
        }

        public static string GetString255()
        {
            return (CachedStrings[255] ?? DecodeAndCache(255, 3707, 13));
        }

        public static string GetString256()
        {
            return (CachedStrings[256] ?? DecodeAndCache(256, 3720, 15));
        }

        public static string GetString257()
        {
            return (CachedStrings[257] ?? DecodeAndCache(257, 3735, 15));
        }

        public static string GetString258()
        {
            return (CachedStrings[258] ?? DecodeAndCache(258, 3750, 20));
        }

        public static string GetString259()
        {
            return (CachedStrings[259] ?? DecodeAndCache(259, 3770, 15));
        }

        public static string GetString260()
        {
            return (CachedStrings[260] ?? DecodeAndCache(260, 3785, 8));
        }

        public static string GetString261()
        {
            // Single-byte slot at 3793. It decodes to one char, and the next slice starts at 3794.
            return (CachedStrings[261] ?? DecodeAndCache(261, 3793, 1));
        }

        public static string GetString262()
        {
            return (CachedStrings[262] ?? DecodeAndCache(262, 3794, 6));
        }

        public static string GetString263()
        {
            return (CachedStrings[263] ?? DecodeAndCache(263, 3800, 9));
        }

        public static string GetString264()
        {
            return (CachedStrings[264] ?? DecodeAndCache(264, 3809, 12));
        }

        public static string GetString265()
        {
            return (CachedStrings[265] ?? DecodeAndCache(265, 3821, 7));
        }

        public static string GetString266()
        {
            return (CachedStrings[266] ?? DecodeAndCache(266, 3828, 10));
        }

        public static string GetString267()
        {
            return (CachedStrings[267] ?? DecodeAndCache(267, 3838, 6));
        }

        public static string GetString268()
        {
            return (CachedStrings[268] ?? DecodeAndCache(268, 3844, 9));
        }

        public static string GetString269()
        {
            return (CachedStrings[269] ?? DecodeAndCache(269, 3853, 7));
        }

        public static string GetString270()
        {
            return (CachedStrings[270] ?? DecodeAndCache(270, 3860, 8));
        }

        public static string GetString271()
        {
            return (CachedStrings[271] ?? DecodeAndCache(271, 3868, 5));
        }

        public static string GetString272()
        {
            return (CachedStrings[272] ?? DecodeAndCache(272, 3873, 7));
        }

        public static string GetString273()
        {
            // Slot 273 reads 4 bytes at 3880. 3884 is where slot 274's 8 bytes begin.
            return (CachedStrings[273] ?? DecodeAndCache(273, 3880, 4));
        }

        public static string GetString274()
        {
            return (CachedStrings[274] ?? DecodeAndCache(274, 3884, 8));
        }

        public static string GetString275()
        {
            return (CachedStrings[275] ?? DecodeAndCache(275, 3892, 6));
        }

        public static string GetString276()
        {
            return (CachedStrings[276] ?? DecodeAndCache(276, 3898, 14));
        }

        public static string GetString277()
        {
            return (CachedStrings[277] ?? DecodeAndCache(277, 3912, 8));
        }

        public static string GetString278()
        {
            return (CachedStrings[278] ?? DecodeAndCache(278, 3920, 6));
        }

        public static string GetString279()
        {
            return (CachedStrings[279] ?? DecodeAndCache(279, 3926, 15));
        }

        public static string GetString280()
        {
            return (CachedStrings[280] ?? DecodeAndCache(280, 3941, 6));
        }

        public static string GetString281()
        {
            return (CachedStrings[281] ?? DecodeAndCache(281, 3947, 4));
        }

        public static string GetString282()
        {
            return (CachedStrings[282] ?? DecodeAndCache(282, 3951, 8));
        }

        public static string GetString283()
        {
            return (CachedStrings[283] ?? DecodeAndCache(283, 3959, 12));
        }

        public static string GetString284()
        {
            // 20 bytes at 3971 end at 3990. Slot 285 starts at 3991.
            return (CachedStrings[284] ?? DecodeAndCache(284, 3971, 20));
        }

        public static string GetString285()
        {
            return (CachedStrings[285] ?? DecodeAndCache(285, 3991, 6));
        }

        public static string GetString286()
        {
            return (CachedStrings[286] ?? DecodeAndCache(286, 3997, 9));
        }

        public static string GetString287()
        {
            return (CachedStrings[287] ?? DecodeAndCache(287, 4006, 11));
        }

        public static string GetString288()
        {
            return (CachedStrings[288] ?? DecodeAndCache(288, 4017, 13));
        }

        public static string GetString289()
        {
            return (CachedStrings[289] ?? DecodeAndCache(289, 4030, 7));
        }

        public static string GetString290()
        {
            return (CachedStrings[290] ?? DecodeAndCache(290, 4037, 9));
        }

        public static string GetString291()
        {
            return (CachedStrings[291] ?? DecodeAndCache(291, 4046, 14));
        }

        public static string GetString292()
        {
            return (CachedStrings[292] ?? DecodeAndCache(292, 4060, 21));
        }

        public static string GetString293()
        {
            return (CachedStrings[293] ?? DecodeAndCache(293, 4081, 21));
        }

        public static string GetString294()
        {
            // Slots 294 and 295 each take 22 bytes, at 4102 and 4124. The run ends at 4146.
            return (CachedStrings[294] ?? DecodeAndCache(294, 4102, 22));
        }

        public static string GetString295()
        {
            return (CachedStrings[295] ?? DecodeAndCache(295, 4124, 22));
        }

        public static string GetString296()
        {
            return (CachedStrings[296] ?? DecodeAndCache(296, 4146, 15));
        }

        public static string GetString297()
        {
            return (CachedStrings[297] ?? DecodeAndCache(297, 4161, 15));
        }

        public static string GetString298()
        {
            return (CachedStrings[298] ?? DecodeAndCache(298, 4176, 15));
        }

        public static string GetString299()
        {
            return (CachedStrings[299] ?? DecodeAndCache(299, 4191, 14));
        }

        public static string GetString300()
        {
            return (CachedStrings[300] ?? DecodeAndCache(300, 4205, 16));
        }

        public static string GetString301()
        {
            return (CachedStrings[301] ?? DecodeAndCache(301, 4221, 14));
        }

        public static string GetString302()
        {
            return (CachedStrings[302] ?? DecodeAndCache(302, 4235, 4));
        }

        public static string GetString303()
        {
            // Three bytes at 4239. Together with slot 302's 4 bytes at 4235, this short pair ends
            // at 4242.
            return (CachedStrings[303] ?? DecodeAndCache(303, 4239, 3));
        }

        public static string GetString304()
        {
            return (CachedStrings[304] ?? DecodeAndCache(304, 4242, 9));
        }

        public static string GetString305()
        {
            return (CachedStrings[305] ?? DecodeAndCache(305, 4251, 6));
        }

        public static string GetString306()
        {
            return (CachedStrings[306] ?? DecodeAndCache(306, 4257, 16));
        }

        public static string GetString307()
        {
            return (CachedStrings[307] ?? DecodeAndCache(307, 4273, 14));
        }

        public static string GetString308()
        {
            return (CachedStrings[308] ?? DecodeAndCache(308, 4287, 7));
        }

        public static string GetString309()
        {
            return (CachedStrings[309] ?? DecodeAndCache(309, 4294, 11));
        }

        public static string GetString310()
        {
            return (CachedStrings[310] ?? DecodeAndCache(310, 4305, 11));
        }

        public static string GetString311()
        {
            return (CachedStrings[311] ?? DecodeAndCache(311, 4316, 16));
        }

        public static string GetString312()
        {
            return (CachedStrings[312] ?? DecodeAndCache(312, 4332, 16));
        }

        public static string GetString313()
        {
            // Slots 313 to 317 each read 8 bytes, at 4348, 4356, 4364, 4372 and 4380. They end at
            // 4388.
            return (CachedStrings[313] ?? DecodeAndCache(313, 4348, 8));
        }

        public static string GetString314()
        {
            return (CachedStrings[314] ?? DecodeAndCache(314, 4356, 8));
        }

        public static string GetString315()
        {
            return (CachedStrings[315] ?? DecodeAndCache(315, 4364, 8));
        }

        public static string GetString316()
        {
            return (CachedStrings[316] ?? DecodeAndCache(316, 4372, 8));
        }

        public static string GetString317()
        {
            return (CachedStrings[317] ?? DecodeAndCache(317, 4380, 8));
        }

        public static string GetString318()
        {
            return (CachedStrings[318] ?? DecodeAndCache(318, 4388, 16));
        }

        public static string GetString319()
        {
            return (CachedStrings[319] ?? DecodeAndCache(319, 4404, 18));
        }

        public static string GetString320()
        {
            return (CachedStrings[320] ?? DecodeAndCache(320, 4422, 16));
        }

        public static string GetString321()
        {
            return (CachedStrings[321] ?? DecodeAndCache(321, 4438, 15));
        }

        public static string GetString322()
        {
            return (CachedStrings[322] ?? DecodeAndCache(322, 4453, 7));
        }

        public static string GetString323()
        {
            return (CachedStrings[323] ?? DecodeAndCache(323, 4460, 7));
        }

        public static string GetString324()
        {
            return (CachedStrings[324] ?? DecodeAndCache(324, 4467, 14));
        }

        public static string GetString325()
        {
            // A 2-byte slice at 4481 sits between a 14-byte slot ending at 4480 and a 15-byte slot
            // starting at 4483.
            return (CachedStrings[325] ?? DecodeAndCache(325, 4481, 2));
        }

        public static string GetString326()
        {
            return (CachedStrings[326] ?? DecodeAndCache(326, 4483, 15));
        }

        public static string GetString327()
        {
            return (CachedStrings[327] ?? DecodeAndCache(327, 4498, 10));
        }

        public static string GetString328()
        {
            return (CachedStrings[328] ?? DecodeAndCache(328, 4508, 11));
        }

        public static string GetString329()
        {
            return (CachedStrings[329] ?? DecodeAndCache(329, 4519, 8));
        }

        public static string GetString330()
        {
            return (CachedStrings[330] ?? DecodeAndCache(330, 4527, 9));
        }

        public static string GetString331()
        {
            return (CachedStrings[331] ?? DecodeAndCache(331, 4536, 9));
        }

        public static string GetString332()
        {
            return (CachedStrings[332] ?? DecodeAndCache(332, 4545, 16));
        }

        public static string GetString333()
        {
            return (CachedStrings[333] ?? DecodeAndCache(333, 4561, 14));
        }

        public static string GetString334()
        {
            return (CachedStrings[334] ?? DecodeAndCache(334, 4575, 12));
        }

        public static string GetString335()
        {
            return (CachedStrings[335] ?? DecodeAndCache(335, 4587, 7));
        }

        public static string GetString336()
        {
            // Slot 336 covers 4594 to 4603. Slot 337 follows at 4604.
            return (CachedStrings[336] ?? DecodeAndCache(336, 4594, 10));
        }

        public static string GetString337()
        {
            return (CachedStrings[337] ?? DecodeAndCache(337, 4604, 9));
        }

        public static string GetString338()
        {
            return (CachedStrings[338] ?? DecodeAndCache(338, 4613, 10));
        }

        public static string GetString339()
        {
            return (CachedStrings[339] ?? DecodeAndCache(339, 4623, 9));
        }

        public static string GetString340()
        {
            return (CachedStrings[340] ?? DecodeAndCache(340, 4632, 16));
        }

        public static string GetString341()
        {
            return (CachedStrings[341] ?? DecodeAndCache(341, 4648, 15));
        }

        public static string GetString342()
        {
            return (CachedStrings[342] ?? DecodeAndCache(342, 4663, 12));
        }

        public static string GetString343()
        {
            return (CachedStrings[343] ?? DecodeAndCache(343, 4675, 8));
        }

        public static string GetString344()
        {
            return (CachedStrings[344] ?? DecodeAndCache(344, 4683, 8));
        }

        public static string GetString345()
        {
            return (CachedStrings[345] ?? DecodeAndCache(345, 4691, 12));
        }

        public static string GetString346()
        {
            // 15 bytes at 4703 end at 4717. 4718 starts slot 347.
            return (CachedStrings[346] ?? DecodeAndCache(346, 4703, 15));
        }

        public static string GetString347()
        {
            return (CachedStrings[347] ?? DecodeAndCache(347, 4718, 11));
        }

        public static string GetString348()
        {
            return (CachedStrings[348] ?? DecodeAndCache(348, 4729, 14));
        }

        public static string GetString349()
        {
            return (CachedStrings[349] ?? DecodeAndCache(349, 4743, 16));
        }

        public static string GetString350()
        {
            return (CachedStrings[350] ?? DecodeAndCache(350, 4759, 11));
        }

        public static string GetString351()
        {
            return (CachedStrings[351] ?? DecodeAndCache(351, 4770, 9));
        }

        public static string GetString352()
        {
            return (CachedStrings[352] ?? DecodeAndCache(352, 4779, 15));
        }

        public static string GetString353()
        {
            return (CachedStrings[353] ?? DecodeAndCache(353, 4794, 13));
        }

        public static string GetString354()
        {
            return (CachedStrings[354] ?? DecodeAndCache(354, 4807, 8));
        }

        public static string GetString355()
        {
            return (CachedStrings[355] ?? DecodeAndCache(355, 4815, 8));
        }

        public static string GetString356()
        {
            return (CachedStrings[356] ?? DecodeAndCache(356, 4823, 16));
        }

        public static string GetString357()
        {
            // 19 bytes at 4839 end at 4857, and slot 358 begins at 4858.
            return (CachedStrings[357] ?? DecodeAndCache(357, 4839, 19));
        }

        public static string GetString358()
        {
            return (CachedStrings[358] ?? DecodeAndCache(358, 4858, 15));
        }

        public static string GetString359()
        {
            return (CachedStrings[359] ?? DecodeAndCache(359, 4873, 12));
        }

        public static string GetString360()
        {
            return (CachedStrings[360] ?? DecodeAndCache(360, 4885, 12));
        }

        public static string GetString361()
        {
            return (CachedStrings[361] ?? DecodeAndCache(361, 4897, 10));
        }

        public static string GetString362()
        {
            return (CachedStrings[362] ?? DecodeAndCache(362, 4907, 10));
        }

        public static string GetString363()
        {
            return (CachedStrings[363] ?? DecodeAndCache(363, 4917, 7));
        }

        public static string GetString364()
        {
            // Slot 364 reads 8 bytes at 4924. Slot 365 follows at 4932 with 14 bytes.
            return (CachedStrings[364] ?? DecodeAndCache(364, 4924, 8));
        }

        public static string GetString365()
        {
            return (CachedStrings[365] ?? DecodeAndCache(365, 4932, 14));
        }

        public static string GetString366()
        {
            return (CachedStrings[366] ?? DecodeAndCache(366, 4946, 16));
        }

        public static string GetString367()
        {
            return (CachedStrings[367] ?? DecodeAndCache(367, 4962, 12));
        }

        public static string GetString368()
        {
            return (CachedStrings[368] ?? DecodeAndCache(368, 4974, 10));
        }

        public static string GetString369()
        {
            return (CachedStrings[369] ?? DecodeAndCache(369, 4984, 11));
        }

        public static string GetString370()
        {
            return (CachedStrings[370] ?? DecodeAndCache(370, 4995, 10));
        }

        public static string GetString371()
        {
            // Slot 371 covers bytes 5005 to 5016. It is followed by 13 bytes at 5017 and 11 at
            // 5030.
            return (CachedStrings[371] ?? DecodeAndCache(371, 5005, 12));
        }

        public static string GetString372()
        {
            return (CachedStrings[372] ?? DecodeAndCache(372, 5017, 13));
        }

        public static string GetString373()
        {
            return (CachedStrings[373] ?? DecodeAndCache(373, 5030, 11));
        }

        public static string GetString374()
        {
            // Last entry: 6 bytes at 5041 end at byte 5046, the highest index any getter reads. A
            // new string would need slot 375 at offset 5047 and one more cache element.
            return (CachedStrings[374] ?? DecodeAndCache(374, 5041, 6));
        }
    }
}
