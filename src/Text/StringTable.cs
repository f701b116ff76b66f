/*
 * Maps each string number that callers ask for to a fixed slice of one shared byte block, decoding
 * the slice as UTF-8 on the first request and keeping the text in an array slot named by that
 * number. The static constructor fills the block and sizes the array before any getter runs. Every
 * getter hands over to DecodeAndCache while its slot is still null. Offsets follow getter order,
 * not getter number, so the two agree only while the getters keep that order. Callers in
 * DrasaVo.Support reach it as Text.StringTable, which keeps it apart from the
 * Localization.StringTable class of the same name and layout.
 */
namespace Text
{
    using System.Text;

    /// <summary>
    /// String table of this part. Callers use un-padded getters GetString1 … GetString583; only the
    /// numbers they call exist; 580-583 name files that the part's missing classes write (the
    /// all-orders export, the script rules, the folder priorities, the data sources). Each getter is an 8-byte slice
    /// of EncodedBytes, packed back to back in number order, and uses its number as cache index.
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
        /// in the tree and stays hidden: 3968 lowercase ASCII letters from a System.Random with a
        /// fixed seed, so every slice decodes to the same letters on every run.
        /// The last slice ends at 3968; indexes run to 583.
        /// </summary>
        static StringTable()
        {
            // The generator lives only for this constructor; what outlasts it is the block it
            // fills. Because the seed is constant, a longer block draws the same first values
            // again in the same order, so the earlier slices keep their letters when the length
            // grows.
            System.Random random = new System.Random(12345);
            // 3968 is 496 slices of 8 bytes: the last getter reads offset 3960 with length 8 and
            // ends exactly here. Each getter added after it needs this length raised by 8, or its
            // GetString call would run past the block and throw.
            EncodedBytes = new byte[3968];
            // Next(26) returns 0 to 25, so each byte lies between 97 and 122, the codes of 'a' to
            // 'z'. These are single-byte values in UTF-8, which is why an 8-byte slice decodes to
            // exactly 8 characters.
            for (int i = 0; i < EncodedBytes.Length; i++)
                EncodedBytes[i] = (byte)('a' + random.Next(26));
            // 584 slots cover indexes 0 to 583, one past the highest getter number. Slots are
            // indexed by getter number, not by slice position, so numbers with no getter (0, 3 to
            // 6, 41 to 43 and others) stay null for good. A new getter numbered 584 or higher
            // would throw IndexOutOfRangeException on its first cache read unless this size grows
            // with it.
            CachedStrings = new string[584];
        }

        /// <summary>
        /// Decodes one slice of the byte block and stores the result in the cache slot before
        /// returning it. Offset and length count bytes, not characters.
        /// </summary>
        private static string DecodeAndCache(int index, int offset, int length)
        {
            // Encoding.UTF8.GetString throws ArgumentOutOfRangeException when offset or length is
            // negative or when offset plus length passes 3968; the largest call here is 3960 plus
            // 8, which ends exactly at the limit. Only single-byte codes map one byte to one
            // character: a multi-byte sequence in the block would give fewer characters than
            // bytes, and a slice that cut such a sequence would decode its broken ends as
            // replacement characters.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing before returning is what makes later calls cheap: GetString returns a
            // non-null string, so the getter's null test fails from then on and this method is not
            // reached again for that number. Two threads asking for the same number at once can
            // both get here; each decodes the same bytes, and the second store replaces the first
            // with an equal string.
            CachedStrings[index] = value;
            // The returned reference is the one just stored, so apart from such a race every call
            // for a number yields the same string instance.
            return value;
        }

        /// <summary>
        /// The ?? operator evaluates its right side only when the slot is null, so the first call
        /// decodes and every later call is a single array read. Touching this or any other static
        /// member first runs the static constructor, which the runtime does once per application
        /// domain before first access. GetString1 reads the first slice, bytes 0 to 7.
        /// </summary>
        public static string GetString1()
        {
            return (CachedStrings[1] ?? DecodeAndCache(1, 0, 8));
        }

        /// <summary>
        /// Each offset is 8 times the number of getters above it: GetString2 has one getter before
        /// it, so it reads bytes 8 to 15. Its cache slot is 2, its own number, which follows a
        /// different rule from the offset; a renumbered getter must keep both in step.
        /// </summary>
        public static string GetString2()
        {
            return (CachedStrings[2] ?? DecodeAndCache(2, 8, 8));
        }

        /// <summary>
        /// Numbers 3 to 6 have no getter, yet this offset is 16, the slice right after GetString2.
        /// From here to GetString40 the numbers run without gaps, and the offset equals 8 × (n −
        /// 5): n = 7 gives 16, n = 40 gives 280.
        /// </summary>
        public static string GetString7()
        {
            return (CachedStrings[7] ?? DecodeAndCache(7, 16, 8));
        }

        public static string GetString8()
        {
            return (CachedStrings[8] ?? DecodeAndCache(8, 24, 8));
        }

        public static string GetString9()
        {
            return (CachedStrings[9] ?? DecodeAndCache(9, 32, 8));
        }

        public static string GetString10()
        {
            return (CachedStrings[10] ?? DecodeAndCache(10, 40, 8));
        }

        public static string GetString11()
        {
            return (CachedStrings[11] ?? DecodeAndCache(11, 48, 8));
        }

        /// <summary>
        /// A slice carries no terminator or length prefix; the fixed length 8 in each call is its
        /// only boundary, so every string this table returns is exactly as long as its 8-byte slice
        /// decodes. For this getter, 8 × (12 − 5) = 56.
        /// </summary>
        public static string GetString12()
        {
            return (CachedStrings[12] ?? DecodeAndCache(12, 56, 8));
        }

        public static string GetString13()
        {
            return (CachedStrings[13] ?? DecodeAndCache(13, 64, 8));
        }

        public static string GetString14()
        {
            return (CachedStrings[14] ?? DecodeAndCache(14, 72, 8));
        }

        public static string GetString15()
        {
            return (CachedStrings[15] ?? DecodeAndCache(15, 80, 8));
        }

        public static string GetString16()
        {
            return (CachedStrings[16] ?? DecodeAndCache(16, 88, 8));
        }

        public static string GetString17()
        {
            return (CachedStrings[17] ?? DecodeAndCache(17, 96, 8));
        }

        /// <summary>
        /// Within the run, 18 gives 8 × 13 = 104, matching the call below. A getter whose offset
        /// breaks its run's formula would share bytes with a neighbour or leave a slice unread.
        /// </summary>
        public static string GetString18()
        {
            return (CachedStrings[18] ?? DecodeAndCache(18, 104, 8));
        }

        public static string GetString19()
        {
            return (CachedStrings[19] ?? DecodeAndCache(19, 112, 8));
        }

        public static string GetString20()
        {
            return (CachedStrings[20] ?? DecodeAndCache(20, 120, 8));
        }

        public static string GetString21()
        {
            return (CachedStrings[21] ?? DecodeAndCache(21, 128, 8));
        }

        public static string GetString22()
        {
            return (CachedStrings[22] ?? DecodeAndCache(22, 136, 8));
        }

        public static string GetString23()
        {
            return (CachedStrings[23] ?? DecodeAndCache(23, 144, 8));
        }

        public static string GetString24()
        {
            return (CachedStrings[24] ?? DecodeAndCache(24, 152, 8));
        }

        public static string GetString25()
        {
            return (CachedStrings[25] ?? DecodeAndCache(25, 160, 8));
        }

        public static string GetString26()
        {
            return (CachedStrings[26] ?? DecodeAndCache(26, 168, 8));
        }

        public static string GetString27()
        {
            return (CachedStrings[27] ?? DecodeAndCache(27, 176, 8));
        }

        public static string GetString28()
        {
            return (CachedStrings[28] ?? DecodeAndCache(28, 184, 8));
        }

        /// <summary>
        /// Two getters given the same offset would return equal text from different slots; the
        /// cache would not notice, since it is keyed only by number. Here 8 × (29 − 5) = 192.
        /// </summary>
        public static string GetString29()
        {
            return (CachedStrings[29] ?? DecodeAndCache(29, 192, 8));
        }

        public static string GetString30()
        {
            return (CachedStrings[30] ?? DecodeAndCache(30, 200, 8));
        }

        public static string GetString31()
        {
            return (CachedStrings[31] ?? DecodeAndCache(31, 208, 8));
        }

        public static string GetString32()
        {
            return (CachedStrings[32] ?? DecodeAndCache(32, 216, 8));
        }

        public static string GetString33()
        {
            return (CachedStrings[33] ?? DecodeAndCache(33, 224, 8));
        }

        /// <summary>
        /// This class and Localization.StringTable share no state: each has its own EncodedBytes
        /// and CachedStrings, so reading GetString34 never fills a slot of the other table. 34 − 5
        /// = 29, and 29 × 8 = 232.
        /// </summary>
        public static string GetString34()
        {
            return (CachedStrings[34] ?? DecodeAndCache(34, 232, 8));
        }

        public static string GetString35()
        {
            return (CachedStrings[35] ?? DecodeAndCache(35, 240, 8));
        }

        public static string GetString36()
        {
            return (CachedStrings[36] ?? DecodeAndCache(36, 248, 8));
        }

        public static string GetString37()
        {
            return (CachedStrings[37] ?? DecodeAndCache(37, 256, 8));
        }

        public static string GetString38()
        {
            return (CachedStrings[38] ?? DecodeAndCache(38, 264, 8));
        }

        public static string GetString39()
        {
            return (CachedStrings[39] ?? DecodeAndCache(39, 272, 8));
        }

        public static string GetString40()
        {
            return (CachedStrings[40] ?? DecodeAndCache(40, 280, 8));
        }

        /// <summary>
        /// 41 to 43 have no getter, so the subtracted amount rises from 5 to 8: from 44 to 79 the
        /// offset is 8 × (n − 8), giving 288 here and 568 for GetString79. Cache slots 41 to 43
        /// stay null.
        /// </summary>
        public static string GetString44()
        {
            return (CachedStrings[44] ?? DecodeAndCache(44, 288, 8));
        }

        public static string GetString45()
        {
            return (CachedStrings[45] ?? DecodeAndCache(45, 296, 8));
        }

        public static string GetString46()
        {
            return (CachedStrings[46] ?? DecodeAndCache(46, 304, 8));
        }

        public static string GetString47()
        {
            return (CachedStrings[47] ?? DecodeAndCache(47, 312, 8));
        }

        public static string GetString48()
        {
            return (CachedStrings[48] ?? DecodeAndCache(48, 320, 8));
        }

        public static string GetString49()
        {
            return (CachedStrings[49] ?? DecodeAndCache(49, 328, 8));
        }

        public static string GetString50()
        {
            return (CachedStrings[50] ?? DecodeAndCache(50, 336, 8));
        }

        public static string GetString51()
        {
            return (CachedStrings[51] ?? DecodeAndCache(51, 344, 8));
        }

        public static string GetString52()
        {
            return (CachedStrings[52] ?? DecodeAndCache(52, 352, 8));
        }

        public static string GetString53()
        {
            return (CachedStrings[53] ?? DecodeAndCache(53, 360, 8));
        }

        public static string GetString54()
        {
            return (CachedStrings[54] ?? DecodeAndCache(54, 368, 8));
        }

        public static string GetString55()
        {
            return (CachedStrings[55] ?? DecodeAndCache(55, 376, 8));
        }

        /// <summary>
        /// If DecodeAndCache throws, the store never happens and the slot stays null, so the next
        /// call tries the decode again instead of returning a partly set value. For this getter 8 ×
        /// (56 − 8) = 384.
        /// </summary>
        public static string GetString56()
        {
            return (CachedStrings[56] ?? DecodeAndCache(56, 384, 8));
        }

        public static string GetString57()
        {
            return (CachedStrings[57] ?? DecodeAndCache(57, 392, 8));
        }

        public static string GetString58()
        {
            return (CachedStrings[58] ?? DecodeAndCache(58, 400, 8));
        }

        public static string GetString59()
        {
            return (CachedStrings[59] ?? DecodeAndCache(59, 408, 8));
        }

        public static string GetString60()
        {
            return (CachedStrings[60] ?? DecodeAndCache(60, 416, 8));
        }

        public static string GetString61()
        {
            return (CachedStrings[61] ?? DecodeAndCache(61, 424, 8));
        }

        public static string GetString62()
        {
            return (CachedStrings[62] ?? DecodeAndCache(62, 432, 8));
        }

        public static string GetString63()
        {
            return (CachedStrings[63] ?? DecodeAndCache(63, 440, 8));
        }

        /// <summary>
        /// By the same rule 64 gives 8 × 56 = 448. Inserting a getter anywhere above this one
        /// without moving every later offset on by 8 would make two slices overlap, with one getter
        /// reading its neighbour's bytes.
        /// </summary>
        public static string GetString64()
        {
            return (CachedStrings[64] ?? DecodeAndCache(64, 448, 8));
        }

        public static string GetString65()
        {
            return (CachedStrings[65] ?? DecodeAndCache(65, 456, 8));
        }

        public static string GetString66()
        {
            return (CachedStrings[66] ?? DecodeAndCache(66, 464, 8));
        }

        public static string GetString67()
        {
            return (CachedStrings[67] ?? DecodeAndCache(67, 472, 8));
        }

        public static string GetString68()
        {
            return (CachedStrings[68] ?? DecodeAndCache(68, 480, 8));
        }

        public static string GetString69()
        {
            return (CachedStrings[69] ?? DecodeAndCache(69, 488, 8));
        }

        public static string GetString70()
        {
            return (CachedStrings[70] ?? DecodeAndCache(70, 496, 8));
        }

        public static string GetString71()
        {
            return (CachedStrings[71] ?? DecodeAndCache(71, 504, 8));
        }

        public static string GetString72()
        {
            return (CachedStrings[72] ?? DecodeAndCache(72, 512, 8));
        }

        /// <summary>
        /// If the static constructor itself threw, the runtime would raise
        /// TypeInitializationException for this and every later access to the class for the rest of
        /// the process, not only for the first call. Here 73 − 8 = 65 and 65 × 8 = 520.
        /// </summary>
        public static string GetString73()
        {
            return (CachedStrings[73] ?? DecodeAndCache(73, 520, 8));
        }

        public static string GetString74()
        {
            return (CachedStrings[74] ?? DecodeAndCache(74, 528, 8));
        }

        public static string GetString75()
        {
            return (CachedStrings[75] ?? DecodeAndCache(75, 536, 8));
        }

        public static string GetString76()
        {
            return (CachedStrings[76] ?? DecodeAndCache(76, 544, 8));
        }

        public static string GetString77()
        {
            return (CachedStrings[77] ?? DecodeAndCache(77, 552, 8));
        }

        public static string GetString78()
        {
            return (CachedStrings[78] ?? DecodeAndCache(78, 560, 8));
        }

        public static string GetString79()
        {
            return (CachedStrings[79] ?? DecodeAndCache(79, 568, 8));
        }

        /// <summary>
        /// 80 has no getter, so from 81 to 83 the offset is 8 × (n − 9): 81 reads bytes 576 to 583,
        /// straight after GetString79's 568 to 575.
        /// </summary>
        public static string GetString81()
        {
            return (CachedStrings[81] ?? DecodeAndCache(81, 576, 8));
        }

        public static string GetString82()
        {
            return (CachedStrings[82] ?? DecodeAndCache(82, 584, 8));
        }

        public static string GetString83()
        {
            return (CachedStrings[83] ?? DecodeAndCache(83, 592, 8));
        }

        /// <summary>
        /// 84 to 106, twenty-three numbers, have no getter, yet the offset advances by only one
        /// slice, from 592 to 600. 600 / 8 = 75, so 75 slices lie before this one.
        /// </summary>
        public static string GetString107()
        {
            return (CachedStrings[107] ?? DecodeAndCache(107, 600, 8));
        }

        /// <summary>
        /// 108 is skipped; from 109 to 146 the offset is 8 × (n − 33), so 109 reads 608 and 146
        /// reads 904.
        /// </summary>
        public static string GetString109()
        {
            return (CachedStrings[109] ?? DecodeAndCache(109, 608, 8));
        }

        public static string GetString110()
        {
            return (CachedStrings[110] ?? DecodeAndCache(110, 616, 8));
        }

        public static string GetString111()
        {
            return (CachedStrings[111] ?? DecodeAndCache(111, 624, 8));
        }

        public static string GetString112()
        {
            return (CachedStrings[112] ?? DecodeAndCache(112, 632, 8));
        }

        public static string GetString113()
        {
            return (CachedStrings[113] ?? DecodeAndCache(113, 640, 8));
        }

        public static string GetString114()
        {
            return (CachedStrings[114] ?? DecodeAndCache(114, 648, 8));
        }

        public static string GetString115()
        {
            return (CachedStrings[115] ?? DecodeAndCache(115, 656, 8));
        }

        public static string GetString116()
        {
            return (CachedStrings[116] ?? DecodeAndCache(116, 664, 8));
        }

        public static string GetString117()
        {
            return (CachedStrings[117] ?? DecodeAndCache(117, 672, 8));
        }

        public static string GetString118()
        {
            return (CachedStrings[118] ?? DecodeAndCache(118, 680, 8));
        }

        public static string GetString119()
        {
            return (CachedStrings[119] ?? DecodeAndCache(119, 688, 8));
        }

        public static string GetString120()
        {
            return (CachedStrings[120] ?? DecodeAndCache(120, 696, 8));
        }

        public static string GetString121()
        {
            return (CachedStrings[121] ?? DecodeAndCache(121, 704, 8));
        }

        public static string GetString122()
        {
            return (CachedStrings[122] ?? DecodeAndCache(122, 712, 8));
        }

        public static string GetString123()
        {
            return (CachedStrings[123] ?? DecodeAndCache(123, 720, 8));
        }

        public static string GetString124()
        {
            return (CachedStrings[124] ?? DecodeAndCache(124, 728, 8));
        }

        /// <summary>
        /// 125 gives 8 × 92 = 736, the call below. Slots hold no link to each other, so a slot
        /// filled here stays filled whatever other numbers have or have not been read.
        /// </summary>
        public static string GetString125()
        {
            return (CachedStrings[125] ?? DecodeAndCache(125, 736, 8));
        }

        public static string GetString126()
        {
            return (CachedStrings[126] ?? DecodeAndCache(126, 744, 8));
        }

        public static string GetString127()
        {
            return (CachedStrings[127] ?? DecodeAndCache(127, 752, 8));
        }

        public static string GetString128()
        {
            return (CachedStrings[128] ?? DecodeAndCache(128, 760, 8));
        }

        public static string GetString129()
        {
            return (CachedStrings[129] ?? DecodeAndCache(129, 768, 8));
        }

        public static string GetString130()
        {
            return (CachedStrings[130] ?? DecodeAndCache(130, 776, 8));
        }

        public static string GetString131()
        {
            return (CachedStrings[131] ?? DecodeAndCache(131, 784, 8));
        }

        public static string GetString132()
        {
            return (CachedStrings[132] ?? DecodeAndCache(132, 792, 8));
        }

        /// <summary>
        /// To check a changed getter, find its run's subtracted amount and compare: for 109 to 146
        /// it is 33, so 133 must read 8 × 100 = 800, as the call below does.
        /// </summary>
        public static string GetString133()
        {
            return (CachedStrings[133] ?? DecodeAndCache(133, 800, 8));
        }

        public static string GetString134()
        {
            return (CachedStrings[134] ?? DecodeAndCache(134, 808, 8));
        }

        public static string GetString135()
        {
            return (CachedStrings[135] ?? DecodeAndCache(135, 816, 8));
        }

        public static string GetString136()
        {
            return (CachedStrings[136] ?? DecodeAndCache(136, 824, 8));
        }

        public static string GetString137()
        {
            return (CachedStrings[137] ?? DecodeAndCache(137, 832, 8));
        }

        public static string GetString138()
        {
            return (CachedStrings[138] ?? DecodeAndCache(138, 840, 8));
        }

        public static string GetString139()
        {
            return (CachedStrings[139] ?? DecodeAndCache(139, 848, 8));
        }

        public static string GetString140()
        {
            return (CachedStrings[140] ?? DecodeAndCache(140, 856, 8));
        }

        public static string GetString141()
        {
            return (CachedStrings[141] ?? DecodeAndCache(141, 864, 8));
        }

        public static string GetString142()
        {
            return (CachedStrings[142] ?? DecodeAndCache(142, 872, 8));
        }

        public static string GetString143()
        {
            return (CachedStrings[143] ?? DecodeAndCache(143, 880, 8));
        }

        public static string GetString144()
        {
            return (CachedStrings[144] ?? DecodeAndCache(144, 888, 8));
        }

        public static string GetString145()
        {
            return (CachedStrings[145] ?? DecodeAndCache(145, 896, 8));
        }

        public static string GetString146()
        {
            return (CachedStrings[146] ?? DecodeAndCache(146, 904, 8));
        }

        /// <summary>
        /// 147 to 158 have no getter; the offset still moves just one slice, from 904 to 912. 912 /
        /// 8 = 114, so this is slice 115 counting from one.
        /// </summary>
        public static string GetString159()
        {
            return (CachedStrings[159] ?? DecodeAndCache(159, 912, 8));
        }

        /// <summary>
        /// From 159 to 171 only odd numbers have getters. Each step skips one number while the
        /// offset moves one slice, so the subtracted amount grows by one per getter: 161 − 46 = 115
        /// gives 920, and 163 − 47 = 116 gives 928.
        /// </summary>
        public static string GetString161()
        {
            return (CachedStrings[161] ?? DecodeAndCache(161, 920, 8));
        }

        public static string GetString163()
        {
            return (CachedStrings[163] ?? DecodeAndCache(163, 928, 8));
        }

        public static string GetString165()
        {
            return (CachedStrings[165] ?? DecodeAndCache(165, 936, 8));
        }

        public static string GetString167()
        {
            return (CachedStrings[167] ?? DecodeAndCache(167, 944, 8));
        }

        public static string GetString169()
        {
            return (CachedStrings[169] ?? DecodeAndCache(169, 952, 8));
        }

        /// <summary>
        /// 171 starts a run with no gaps: up to 196 the offset is 8 × (n − 51), so 171 reads 960
        /// and 196 reads 1160.
        /// </summary>
        public static string GetString171()
        {
            return (CachedStrings[171] ?? DecodeAndCache(171, 960, 8));
        }

        public static string GetString172()
        {
            return (CachedStrings[172] ?? DecodeAndCache(172, 968, 8));
        }

        public static string GetString173()
        {
            return (CachedStrings[173] ?? DecodeAndCache(173, 976, 8));
        }

        public static string GetString174()
        {
            return (CachedStrings[174] ?? DecodeAndCache(174, 984, 8));
        }

        public static string GetString175()
        {
            return (CachedStrings[175] ?? DecodeAndCache(175, 992, 8));
        }

        public static string GetString176()
        {
            return (CachedStrings[176] ?? DecodeAndCache(176, 1000, 8));
        }

        public static string GetString177()
        {
            return (CachedStrings[177] ?? DecodeAndCache(177, 1008, 8));
        }

        public static string GetString178()
        {
            return (CachedStrings[178] ?? DecodeAndCache(178, 1016, 8));
        }

        public static string GetString179()
        {
            return (CachedStrings[179] ?? DecodeAndCache(179, 1024, 8));
        }

        public static string GetString180()
        {
            return (CachedStrings[180] ?? DecodeAndCache(180, 1032, 8));
        }

        public static string GetString181()
        {
            return (CachedStrings[181] ?? DecodeAndCache(181, 1040, 8));
        }

        public static string GetString182()
        {
            return (CachedStrings[182] ?? DecodeAndCache(182, 1048, 8));
        }

        public static string GetString183()
        {
            return (CachedStrings[183] ?? DecodeAndCache(183, 1056, 8));
        }

        /// <summary>
        /// After the first call each getter costs one bounds-checked array read and one null test;
        /// the decode is paid once per number per process. 184 − 51 = 133, and 133 × 8 = 1064.
        /// </summary>
        public static string GetString184()
        {
            return (CachedStrings[184] ?? DecodeAndCache(184, 1064, 8));
        }

        public static string GetString185()
        {
            return (CachedStrings[185] ?? DecodeAndCache(185, 1072, 8));
        }

        public static string GetString186()
        {
            return (CachedStrings[186] ?? DecodeAndCache(186, 1080, 8));
        }

        public static string GetString187()
        {
            return (CachedStrings[187] ?? DecodeAndCache(187, 1088, 8));
        }

        public static string GetString188()
        {
            return (CachedStrings[188] ?? DecodeAndCache(188, 1096, 8));
        }

        public static string GetString189()
        {
            return (CachedStrings[189] ?? DecodeAndCache(189, 1104, 8));
        }

        public static string GetString190()
        {
            return (CachedStrings[190] ?? DecodeAndCache(190, 1112, 8));
        }

        public static string GetString191()
        {
            return (CachedStrings[191] ?? DecodeAndCache(191, 1120, 8));
        }

        public static string GetString192()
        {
            return (CachedStrings[192] ?? DecodeAndCache(192, 1128, 8));
        }

        public static string GetString193()
        {
            return (CachedStrings[193] ?? DecodeAndCache(193, 1136, 8));
        }

        public static string GetString194()
        {
            return (CachedStrings[194] ?? DecodeAndCache(194, 1144, 8));
        }

        public static string GetString195()
        {
            return (CachedStrings[195] ?? DecodeAndCache(195, 1152, 8));
        }

        public static string GetString196()
        {
            return (CachedStrings[196] ?? DecodeAndCache(196, 1160, 8));
        }

        /// <summary>
        /// 197 is skipped, and the even numbers 198 to 206 follow, each one slice on: 198 reads
        /// 1168 (146 × 8), 200 reads 1176, and so on up to 206 at 1200.
        /// </summary>
        public static string GetString198()
        {
            return (CachedStrings[198] ?? DecodeAndCache(198, 1168, 8));
        }

        public static string GetString200()
        {
            return (CachedStrings[200] ?? DecodeAndCache(200, 1176, 8));
        }

        public static string GetString202()
        {
            return (CachedStrings[202] ?? DecodeAndCache(202, 1184, 8));
        }

        public static string GetString204()
        {
            return (CachedStrings[204] ?? DecodeAndCache(204, 1192, 8));
        }

        public static string GetString206()
        {
            return (CachedStrings[206] ?? DecodeAndCache(206, 1200, 8));
        }

        /// <summary>
        /// From 208 to 227 there are no gaps, and the offset is 8 × (n − 57): 208 gives 1208, 227
        /// gives 1360.
        /// </summary>
        public static string GetString208()
        {
            return (CachedStrings[208] ?? DecodeAndCache(208, 1208, 8));
        }

        public static string GetString209()
        {
            return (CachedStrings[209] ?? DecodeAndCache(209, 1216, 8));
        }

        public static string GetString210()
        {
            return (CachedStrings[210] ?? DecodeAndCache(210, 1224, 8));
        }

        public static string GetString211()
        {
            return (CachedStrings[211] ?? DecodeAndCache(211, 1232, 8));
        }

        public static string GetString212()
        {
            return (CachedStrings[212] ?? DecodeAndCache(212, 1240, 8));
        }

        public static string GetString213()
        {
            return (CachedStrings[213] ?? DecodeAndCache(213, 1248, 8));
        }

        public static string GetString214()
        {
            return (CachedStrings[214] ?? DecodeAndCache(214, 1256, 8));
        }

        public static string GetString215()
        {
            return (CachedStrings[215] ?? DecodeAndCache(215, 1264, 8));
        }

        public static string GetString216()
        {
            return (CachedStrings[216] ?? DecodeAndCache(216, 1272, 8));
        }

        public static string GetString217()
        {
            return (CachedStrings[217] ?? DecodeAndCache(217, 1280, 8));
        }

        public static string GetString218()
        {
            return (CachedStrings[218] ?? DecodeAndCache(218, 1288, 8));
        }

        /// <summary>
        /// Decoded strings stay reachable from the static array, so none is collected while the
        /// class is loaded; memory grows only with the numbers actually read. For this getter 219 −
        /// 57 = 162, and 162 × 8 = 1296.
        /// </summary>
        public static string GetString219()
        {
            return (CachedStrings[219] ?? DecodeAndCache(219, 1296, 8));
        }

        public static string GetString220()
        {
            return (CachedStrings[220] ?? DecodeAndCache(220, 1304, 8));
        }

        public static string GetString221()
        {
            return (CachedStrings[221] ?? DecodeAndCache(221, 1312, 8));
        }

        public static string GetString222()
        {
            return (CachedStrings[222] ?? DecodeAndCache(222, 1320, 8));
        }

        public static string GetString223()
        {
            return (CachedStrings[223] ?? DecodeAndCache(223, 1328, 8));
        }

        public static string GetString224()
        {
            return (CachedStrings[224] ?? DecodeAndCache(224, 1336, 8));
        }

        public static string GetString225()
        {
            return (CachedStrings[225] ?? DecodeAndCache(225, 1344, 8));
        }

        public static string GetString226()
        {
            return (CachedStrings[226] ?? DecodeAndCache(226, 1352, 8));
        }

        public static string GetString227()
        {
            return (CachedStrings[227] ?? DecodeAndCache(227, 1360, 8));
        }

        /// <summary>
        /// 228 to 233 have no getter; from 234 to 285 the offset is 8 × (n − 63), so 234 reads 1368
        /// and 285 reads 1776.
        /// </summary>
        public static string GetString234()
        {
            return (CachedStrings[234] ?? DecodeAndCache(234, 1368, 8));
        }

        public static string GetString235()
        {
            return (CachedStrings[235] ?? DecodeAndCache(235, 1376, 8));
        }

        public static string GetString236()
        {
            return (CachedStrings[236] ?? DecodeAndCache(236, 1384, 8));
        }

        public static string GetString237()
        {
            return (CachedStrings[237] ?? DecodeAndCache(237, 1392, 8));
        }

        public static string GetString238()
        {
            return (CachedStrings[238] ?? DecodeAndCache(238, 1400, 8));
        }

        public static string GetString239()
        {
            return (CachedStrings[239] ?? DecodeAndCache(239, 1408, 8));
        }

        public static string GetString240()
        {
            return (CachedStrings[240] ?? DecodeAndCache(240, 1416, 8));
        }

        public static string GetString241()
        {
            return (CachedStrings[241] ?? DecodeAndCache(241, 1424, 8));
        }

        public static string GetString242()
        {
            return (CachedStrings[242] ?? DecodeAndCache(242, 1432, 8));
        }

        public static string GetString243()
        {
            return (CachedStrings[243] ?? DecodeAndCache(243, 1440, 8));
        }

        public static string GetString244()
        {
            return (CachedStrings[244] ?? DecodeAndCache(244, 1448, 8));
        }

        public static string GetString245()
        {
            return (CachedStrings[245] ?? DecodeAndCache(245, 1456, 8));
        }

        public static string GetString246()
        {
            return (CachedStrings[246] ?? DecodeAndCache(246, 1464, 8));
        }

        public static string GetString247()
        {
            return (CachedStrings[247] ?? DecodeAndCache(247, 1472, 8));
        }

        public static string GetString248()
        {
            return (CachedStrings[248] ?? DecodeAndCache(248, 1480, 8));
        }

        public static string GetString249()
        {
            return (CachedStrings[249] ?? DecodeAndCache(249, 1488, 8));
        }

        public static string GetString250()
        {
            return (CachedStrings[250] ?? DecodeAndCache(250, 1496, 8));
        }

        public static string GetString251()
        {
            return (CachedStrings[251] ?? DecodeAndCache(251, 1504, 8));
        }

        public static string GetString252()
        {
            return (CachedStrings[252] ?? DecodeAndCache(252, 1512, 8));
        }

        public static string GetString253()
        {
            return (CachedStrings[253] ?? DecodeAndCache(253, 1520, 8));
        }

        public static string GetString254()
        {
            return (CachedStrings[254] ?? DecodeAndCache(254, 1528, 8));
        }

        public static string GetString255()
        {
            return (CachedStrings[255] ?? DecodeAndCache(255, 1536, 8));
        }

        /// <summary>
        /// The cache keeps whatever the first decode produced, so a change to EncodedBytes after a
        /// getter has run would not change what that getter returns; the field is internal and
        /// assignable, so only code in this assembly could do that. 256 − 63 = 193, and 193 × 8 =
        /// 1544.
        /// </summary>
        public static string GetString256()
        {
            return (CachedStrings[256] ?? DecodeAndCache(256, 1544, 8));
        }

        public static string GetString257()
        {
            return (CachedStrings[257] ?? DecodeAndCache(257, 1552, 8));
        }

        public static string GetString258()
        {
            return (CachedStrings[258] ?? DecodeAndCache(258, 1560, 8));
        }

        public static string GetString259()
        {
            return (CachedStrings[259] ?? DecodeAndCache(259, 1568, 8));
        }

        public static string GetString260()
        {
            return (CachedStrings[260] ?? DecodeAndCache(260, 1576, 8));
        }

        public static string GetString261()
        {
            return (CachedStrings[261] ?? DecodeAndCache(261, 1584, 8));
        }

        public static string GetString262()
        {
            return (CachedStrings[262] ?? DecodeAndCache(262, 1592, 8));
        }

        public static string GetString263()
        {
            return (CachedStrings[263] ?? DecodeAndCache(263, 1600, 8));
        }

        public static string GetString264()
        {
            return (CachedStrings[264] ?? DecodeAndCache(264, 1608, 8));
        }

        public static string GetString265()
        {
            return (CachedStrings[265] ?? DecodeAndCache(265, 1616, 8));
        }

        public static string GetString266()
        {
            return (CachedStrings[266] ?? DecodeAndCache(266, 1624, 8));
        }

        public static string GetString267()
        {
            return (CachedStrings[267] ?? DecodeAndCache(267, 1632, 8));
        }

        public static string GetString268()
        {
            return (CachedStrings[268] ?? DecodeAndCache(268, 1640, 8));
        }

        public static string GetString269()
        {
            return (CachedStrings[269] ?? DecodeAndCache(269, 1648, 8));
        }

        public static string GetString270()
        {
            return (CachedStrings[270] ?? DecodeAndCache(270, 1656, 8));
        }

        public static string GetString271()
        {
            return (CachedStrings[271] ?? DecodeAndCache(271, 1664, 8));
        }

        /// <summary>
        /// Callers receive the shared cached instance, but .NET strings are immutable, so no caller
        /// can alter the text another caller later gets. 272 − 63 = 209, and 209 × 8 = 1672.
        /// </summary>
        public static string GetString272()
        {
            return (CachedStrings[272] ?? DecodeAndCache(272, 1672, 8));
        }

        public static string GetString273()
        {
            return (CachedStrings[273] ?? DecodeAndCache(273, 1680, 8));
        }

        public static string GetString274()
        {
            return (CachedStrings[274] ?? DecodeAndCache(274, 1688, 8));
        }

        public static string GetString275()
        {
            return (CachedStrings[275] ?? DecodeAndCache(275, 1696, 8));
        }

        public static string GetString276()
        {
            return (CachedStrings[276] ?? DecodeAndCache(276, 1704, 8));
        }

        public static string GetString277()
        {
            return (CachedStrings[277] ?? DecodeAndCache(277, 1712, 8));
        }

        public static string GetString278()
        {
            return (CachedStrings[278] ?? DecodeAndCache(278, 1720, 8));
        }

        public static string GetString279()
        {
            return (CachedStrings[279] ?? DecodeAndCache(279, 1728, 8));
        }

        public static string GetString280()
        {
            return (CachedStrings[280] ?? DecodeAndCache(280, 1736, 8));
        }

        public static string GetString281()
        {
            return (CachedStrings[281] ?? DecodeAndCache(281, 1744, 8));
        }

        public static string GetString282()
        {
            return (CachedStrings[282] ?? DecodeAndCache(282, 1752, 8));
        }

        public static string GetString283()
        {
            return (CachedStrings[283] ?? DecodeAndCache(283, 1760, 8));
        }

        public static string GetString284()
        {
            return (CachedStrings[284] ?? DecodeAndCache(284, 1768, 8));
        }

        public static string GetString285()
        {
            return (CachedStrings[285] ?? DecodeAndCache(285, 1776, 8));
        }

        /// <summary>
        /// 286 to 289 have no getter; from 290 to 395, the longest gap-free run, the offset is 8 ×
        /// (n − 67): 290 reads 1784, 395 reads 2624.
        /// </summary>
        public static string GetString290()
        {
            return (CachedStrings[290] ?? DecodeAndCache(290, 1784, 8));
        }

        public static string GetString291()
        {
            return (CachedStrings[291] ?? DecodeAndCache(291, 1792, 8));
        }

        public static string GetString292()
        {
            return (CachedStrings[292] ?? DecodeAndCache(292, 1800, 8));
        }

        public static string GetString293()
        {
            return (CachedStrings[293] ?? DecodeAndCache(293, 1808, 8));
        }

        public static string GetString294()
        {
            return (CachedStrings[294] ?? DecodeAndCache(294, 1816, 8));
        }

        public static string GetString295()
        {
            return (CachedStrings[295] ?? DecodeAndCache(295, 1824, 8));
        }

        public static string GetString296()
        {
            return (CachedStrings[296] ?? DecodeAndCache(296, 1832, 8));
        }

        public static string GetString297()
        {
            return (CachedStrings[297] ?? DecodeAndCache(297, 1840, 8));
        }

        public static string GetString298()
        {
            return (CachedStrings[298] ?? DecodeAndCache(298, 1848, 8));
        }

        public static string GetString299()
        {
            return (CachedStrings[299] ?? DecodeAndCache(299, 1856, 8));
        }

        public static string GetString300()
        {
            return (CachedStrings[300] ?? DecodeAndCache(300, 1864, 8));
        }

        public static string GetString301()
        {
            return (CachedStrings[301] ?? DecodeAndCache(301, 1872, 8));
        }

        public static string GetString302()
        {
            return (CachedStrings[302] ?? DecodeAndCache(302, 1880, 8));
        }

        public static string GetString303()
        {
            return (CachedStrings[303] ?? DecodeAndCache(303, 1888, 8));
        }

        public static string GetString304()
        {
            return (CachedStrings[304] ?? DecodeAndCache(304, 1896, 8));
        }

        public static string GetString305()
        {
            return (CachedStrings[305] ?? DecodeAndCache(305, 1904, 8));
        }

        public static string GetString306()
        {
            return (CachedStrings[306] ?? DecodeAndCache(306, 1912, 8));
        }

        public static string GetString307()
        {
            return (CachedStrings[307] ?? DecodeAndCache(307, 1920, 8));
        }

        public static string GetString308()
        {
            return (CachedStrings[308] ?? DecodeAndCache(308, 1928, 8));
        }

        public static string GetString309()
        {
            return (CachedStrings[309] ?? DecodeAndCache(309, 1936, 8));
        }

        public static string GetString310()
        {
            return (CachedStrings[310] ?? DecodeAndCache(310, 1944, 8));
        }

        public static string GetString311()
        {
            return (CachedStrings[311] ?? DecodeAndCache(311, 1952, 8));
        }

        public static string GetString312()
        {
            return (CachedStrings[312] ?? DecodeAndCache(312, 1960, 8));
        }

        public static string GetString313()
        {
            return (CachedStrings[313] ?? DecodeAndCache(313, 1968, 8));
        }

        public static string GetString314()
        {
            return (CachedStrings[314] ?? DecodeAndCache(314, 1976, 8));
        }

        public static string GetString315()
        {
            return (CachedStrings[315] ?? DecodeAndCache(315, 1984, 8));
        }

        public static string GetString316()
        {
            return (CachedStrings[316] ?? DecodeAndCache(316, 1992, 8));
        }

        public static string GetString317()
        {
            return (CachedStrings[317] ?? DecodeAndCache(317, 2000, 8));
        }

        public static string GetString318()
        {
            return (CachedStrings[318] ?? DecodeAndCache(318, 2008, 8));
        }

        public static string GetString319()
        {
            return (CachedStrings[319] ?? DecodeAndCache(319, 2016, 8));
        }

        /// <summary>
        /// CachedStrings is internal and writable too: a slot set back to null elsewhere in the
        /// assembly would make its getter decode again, and a slot set to another string would be
        /// returned as it stands. 320 − 67 = 253, and 253 × 8 = 2024.
        /// </summary>
        public static string GetString320()
        {
            return (CachedStrings[320] ?? DecodeAndCache(320, 2024, 8));
        }

        public static string GetString321()
        {
            return (CachedStrings[321] ?? DecodeAndCache(321, 2032, 8));
        }

        public static string GetString322()
        {
            return (CachedStrings[322] ?? DecodeAndCache(322, 2040, 8));
        }

        public static string GetString323()
        {
            return (CachedStrings[323] ?? DecodeAndCache(323, 2048, 8));
        }

        public static string GetString324()
        {
            return (CachedStrings[324] ?? DecodeAndCache(324, 2056, 8));
        }

        public static string GetString325()
        {
            return (CachedStrings[325] ?? DecodeAndCache(325, 2064, 8));
        }

        public static string GetString326()
        {
            return (CachedStrings[326] ?? DecodeAndCache(326, 2072, 8));
        }

        public static string GetString327()
        {
            return (CachedStrings[327] ?? DecodeAndCache(327, 2080, 8));
        }

        public static string GetString328()
        {
            return (CachedStrings[328] ?? DecodeAndCache(328, 2088, 8));
        }

        public static string GetString329()
        {
            return (CachedStrings[329] ?? DecodeAndCache(329, 2096, 8));
        }

        public static string GetString330()
        {
            return (CachedStrings[330] ?? DecodeAndCache(330, 2104, 8));
        }

        public static string GetString331()
        {
            return (CachedStrings[331] ?? DecodeAndCache(331, 2112, 8));
        }

        public static string GetString332()
        {
            return (CachedStrings[332] ?? DecodeAndCache(332, 2120, 8));
        }

        public static string GetString333()
        {
            return (CachedStrings[333] ?? DecodeAndCache(333, 2128, 8));
        }

        public static string GetString334()
        {
            return (CachedStrings[334] ?? DecodeAndCache(334, 2136, 8));
        }

        public static string GetString335()
        {
            return (CachedStrings[335] ?? DecodeAndCache(335, 2144, 8));
        }

        public static string GetString336()
        {
            return (CachedStrings[336] ?? DecodeAndCache(336, 2152, 8));
        }

        public static string GetString337()
        {
            return (CachedStrings[337] ?? DecodeAndCache(337, 2160, 8));
        }

        public static string GetString338()
        {
            return (CachedStrings[338] ?? DecodeAndCache(338, 2168, 8));
        }

        public static string GetString339()
        {
            return (CachedStrings[339] ?? DecodeAndCache(339, 2176, 8));
        }

        public static string GetString340()
        {
            return (CachedStrings[340] ?? DecodeAndCache(340, 2184, 8));
        }

        public static string GetString341()
        {
            return (CachedStrings[341] ?? DecodeAndCache(341, 2192, 8));
        }

        public static string GetString342()
        {
            return (CachedStrings[342] ?? DecodeAndCache(342, 2200, 8));
        }

        public static string GetString343()
        {
            return (CachedStrings[343] ?? DecodeAndCache(343, 2208, 8));
        }

        public static string GetString344()
        {
            return (CachedStrings[344] ?? DecodeAndCache(344, 2216, 8));
        }

        public static string GetString345()
        {
            return (CachedStrings[345] ?? DecodeAndCache(345, 2224, 8));
        }

        public static string GetString346()
        {
            return (CachedStrings[346] ?? DecodeAndCache(346, 2232, 8));
        }

        public static string GetString347()
        {
            return (CachedStrings[347] ?? DecodeAndCache(347, 2240, 8));
        }

        public static string GetString348()
        {
            return (CachedStrings[348] ?? DecodeAndCache(348, 2248, 8));
        }

        public static string GetString349()
        {
            return (CachedStrings[349] ?? DecodeAndCache(349, 2256, 8));
        }

        /// <summary>
        /// No getter checks its numbers before use; the offset, length and slot in each call are
        /// the whole contract, so a wrong value shows only when that getter first runs. 350 − 67 =
        /// 283, and 283 × 8 = 2264.
        /// </summary>
        public static string GetString350()
        {
            return (CachedStrings[350] ?? DecodeAndCache(350, 2264, 8));
        }

        public static string GetString351()
        {
            return (CachedStrings[351] ?? DecodeAndCache(351, 2272, 8));
        }

        public static string GetString352()
        {
            return (CachedStrings[352] ?? DecodeAndCache(352, 2280, 8));
        }

        public static string GetString353()
        {
            return (CachedStrings[353] ?? DecodeAndCache(353, 2288, 8));
        }

        public static string GetString354()
        {
            return (CachedStrings[354] ?? DecodeAndCache(354, 2296, 8));
        }

        public static string GetString355()
        {
            return (CachedStrings[355] ?? DecodeAndCache(355, 2304, 8));
        }

        public static string GetString356()
        {
            return (CachedStrings[356] ?? DecodeAndCache(356, 2312, 8));
        }

        public static string GetString357()
        {
            return (CachedStrings[357] ?? DecodeAndCache(357, 2320, 8));
        }

        public static string GetString358()
        {
            return (CachedStrings[358] ?? DecodeAndCache(358, 2328, 8));
        }

        public static string GetString359()
        {
            return (CachedStrings[359] ?? DecodeAndCache(359, 2336, 8));
        }

        public static string GetString360()
        {
            return (CachedStrings[360] ?? DecodeAndCache(360, 2344, 8));
        }

        public static string GetString361()
        {
            return (CachedStrings[361] ?? DecodeAndCache(361, 2352, 8));
        }

        public static string GetString362()
        {
            return (CachedStrings[362] ?? DecodeAndCache(362, 2360, 8));
        }

        public static string GetString363()
        {
            return (CachedStrings[363] ?? DecodeAndCache(363, 2368, 8));
        }

        public static string GetString364()
        {
            return (CachedStrings[364] ?? DecodeAndCache(364, 2376, 8));
        }

        public static string GetString365()
        {
            return (CachedStrings[365] ?? DecodeAndCache(365, 2384, 8));
        }

        public static string GetString366()
        {
            return (CachedStrings[366] ?? DecodeAndCache(366, 2392, 8));
        }

        public static string GetString367()
        {
            return (CachedStrings[367] ?? DecodeAndCache(367, 2400, 8));
        }

        public static string GetString368()
        {
            return (CachedStrings[368] ?? DecodeAndCache(368, 2408, 8));
        }

        public static string GetString369()
        {
            return (CachedStrings[369] ?? DecodeAndCache(369, 2416, 8));
        }

        public static string GetString370()
        {
            return (CachedStrings[370] ?? DecodeAndCache(370, 2424, 8));
        }

        public static string GetString371()
        {
            return (CachedStrings[371] ?? DecodeAndCache(371, 2432, 8));
        }

        public static string GetString372()
        {
            return (CachedStrings[372] ?? DecodeAndCache(372, 2440, 8));
        }

        public static string GetString373()
        {
            return (CachedStrings[373] ?? DecodeAndCache(373, 2448, 8));
        }

        public static string GetString374()
        {
            return (CachedStrings[374] ?? DecodeAndCache(374, 2456, 8));
        }

        public static string GetString375()
        {
            return (CachedStrings[375] ?? DecodeAndCache(375, 2464, 8));
        }

        public static string GetString376()
        {
            return (CachedStrings[376] ?? DecodeAndCache(376, 2472, 8));
        }

        public static string GetString377()
        {
            return (CachedStrings[377] ?? DecodeAndCache(377, 2480, 8));
        }

        public static string GetString378()
        {
            return (CachedStrings[378] ?? DecodeAndCache(378, 2488, 8));
        }

        public static string GetString379()
        {
            return (CachedStrings[379] ?? DecodeAndCache(379, 2496, 8));
        }

        /// <summary>
        /// No public member takes a number: each string is reached only through its own
        /// parameterless getter, so callers cannot look one up by computed index. 380 − 67 = 313,
        /// and 313 × 8 = 2504.
        /// </summary>
        public static string GetString380()
        {
            return (CachedStrings[380] ?? DecodeAndCache(380, 2504, 8));
        }

        public static string GetString381()
        {
            return (CachedStrings[381] ?? DecodeAndCache(381, 2512, 8));
        }

        public static string GetString382()
        {
            return (CachedStrings[382] ?? DecodeAndCache(382, 2520, 8));
        }

        public static string GetString383()
        {
            return (CachedStrings[383] ?? DecodeAndCache(383, 2528, 8));
        }

        public static string GetString384()
        {
            return (CachedStrings[384] ?? DecodeAndCache(384, 2536, 8));
        }

        public static string GetString385()
        {
            return (CachedStrings[385] ?? DecodeAndCache(385, 2544, 8));
        }

        public static string GetString386()
        {
            return (CachedStrings[386] ?? DecodeAndCache(386, 2552, 8));
        }

        public static string GetString387()
        {
            return (CachedStrings[387] ?? DecodeAndCache(387, 2560, 8));
        }

        public static string GetString388()
        {
            return (CachedStrings[388] ?? DecodeAndCache(388, 2568, 8));
        }

        public static string GetString389()
        {
            return (CachedStrings[389] ?? DecodeAndCache(389, 2576, 8));
        }

        public static string GetString390()
        {
            return (CachedStrings[390] ?? DecodeAndCache(390, 2584, 8));
        }

        public static string GetString391()
        {
            return (CachedStrings[391] ?? DecodeAndCache(391, 2592, 8));
        }

        public static string GetString392()
        {
            return (CachedStrings[392] ?? DecodeAndCache(392, 2600, 8));
        }

        public static string GetString393()
        {
            return (CachedStrings[393] ?? DecodeAndCache(393, 2608, 8));
        }

        public static string GetString394()
        {
            return (CachedStrings[394] ?? DecodeAndCache(394, 2616, 8));
        }

        public static string GetString395()
        {
            return (CachedStrings[395] ?? DecodeAndCache(395, 2624, 8));
        }

        /// <summary>
        /// 396 to 398 have no getter; from 399 to 413 the offset is 8 × (n − 70), giving 2632 here
        /// and 2744 for 413.
        /// </summary>
        public static string GetString399()
        {
            return (CachedStrings[399] ?? DecodeAndCache(399, 2632, 8));
        }

        public static string GetString400()
        {
            return (CachedStrings[400] ?? DecodeAndCache(400, 2640, 8));
        }

        public static string GetString401()
        {
            return (CachedStrings[401] ?? DecodeAndCache(401, 2648, 8));
        }

        public static string GetString402()
        {
            return (CachedStrings[402] ?? DecodeAndCache(402, 2656, 8));
        }

        public static string GetString403()
        {
            return (CachedStrings[403] ?? DecodeAndCache(403, 2664, 8));
        }

        public static string GetString404()
        {
            return (CachedStrings[404] ?? DecodeAndCache(404, 2672, 8));
        }

        public static string GetString405()
        {
            return (CachedStrings[405] ?? DecodeAndCache(405, 2680, 8));
        }

        public static string GetString406()
        {
            return (CachedStrings[406] ?? DecodeAndCache(406, 2688, 8));
        }

        public static string GetString407()
        {
            return (CachedStrings[407] ?? DecodeAndCache(407, 2696, 8));
        }

        public static string GetString408()
        {
            return (CachedStrings[408] ?? DecodeAndCache(408, 2704, 8));
        }

        public static string GetString409()
        {
            return (CachedStrings[409] ?? DecodeAndCache(409, 2712, 8));
        }

        public static string GetString410()
        {
            return (CachedStrings[410] ?? DecodeAndCache(410, 2720, 8));
        }

        public static string GetString411()
        {
            return (CachedStrings[411] ?? DecodeAndCache(411, 2728, 8));
        }

        public static string GetString412()
        {
            return (CachedStrings[412] ?? DecodeAndCache(412, 2736, 8));
        }

        public static string GetString413()
        {
            return (CachedStrings[413] ?? DecodeAndCache(413, 2744, 8));
        }

        /// <summary>
        /// 414 and 415 are skipped; from 416 to 533 the offset is 8 × (n − 72), so 416 reads 2752
        /// and 533 reads 3688.
        /// </summary>
        public static string GetString416()
        {
            return (CachedStrings[416] ?? DecodeAndCache(416, 2752, 8));
        }

        public static string GetString417()
        {
            return (CachedStrings[417] ?? DecodeAndCache(417, 2760, 8));
        }

        public static string GetString418()
        {
            return (CachedStrings[418] ?? DecodeAndCache(418, 2768, 8));
        }

        public static string GetString419()
        {
            return (CachedStrings[419] ?? DecodeAndCache(419, 2776, 8));
        }

        public static string GetString420()
        {
            return (CachedStrings[420] ?? DecodeAndCache(420, 2784, 8));
        }

        public static string GetString421()
        {
            return (CachedStrings[421] ?? DecodeAndCache(421, 2792, 8));
        }

        public static string GetString422()
        {
            return (CachedStrings[422] ?? DecodeAndCache(422, 2800, 8));
        }

        public static string GetString423()
        {
            return (CachedStrings[423] ?? DecodeAndCache(423, 2808, 8));
        }

        public static string GetString424()
        {
            return (CachedStrings[424] ?? DecodeAndCache(424, 2816, 8));
        }

        public static string GetString425()
        {
            return (CachedStrings[425] ?? DecodeAndCache(425, 2824, 8));
        }

        public static string GetString426()
        {
            return (CachedStrings[426] ?? DecodeAndCache(426, 2832, 8));
        }

        public static string GetString427()
        {
            return (CachedStrings[427] ?? DecodeAndCache(427, 2840, 8));
        }

        public static string GetString428()
        {
            return (CachedStrings[428] ?? DecodeAndCache(428, 2848, 8));
        }

        public static string GetString429()
        {
            return (CachedStrings[429] ?? DecodeAndCache(429, 2856, 8));
        }

        public static string GetString430()
        {
            return (CachedStrings[430] ?? DecodeAndCache(430, 2864, 8));
        }

        public static string GetString431()
        {
            return (CachedStrings[431] ?? DecodeAndCache(431, 2872, 8));
        }

        public static string GetString432()
        {
            return (CachedStrings[432] ?? DecodeAndCache(432, 2880, 8));
        }

        public static string GetString433()
        {
            return (CachedStrings[433] ?? DecodeAndCache(433, 2888, 8));
        }

        public static string GetString434()
        {
            return (CachedStrings[434] ?? DecodeAndCache(434, 2896, 8));
        }

        public static string GetString435()
        {
            return (CachedStrings[435] ?? DecodeAndCache(435, 2904, 8));
        }

        public static string GetString436()
        {
            return (CachedStrings[436] ?? DecodeAndCache(436, 2912, 8));
        }

        public static string GetString437()
        {
            return (CachedStrings[437] ?? DecodeAndCache(437, 2920, 8));
        }

        public static string GetString438()
        {
            return (CachedStrings[438] ?? DecodeAndCache(438, 2928, 8));
        }

        public static string GetString439()
        {
            return (CachedStrings[439] ?? DecodeAndCache(439, 2936, 8));
        }

        public static string GetString440()
        {
            return (CachedStrings[440] ?? DecodeAndCache(440, 2944, 8));
        }

        public static string GetString441()
        {
            return (CachedStrings[441] ?? DecodeAndCache(441, 2952, 8));
        }

        public static string GetString442()
        {
            return (CachedStrings[442] ?? DecodeAndCache(442, 2960, 8));
        }

        public static string GetString443()
        {
            return (CachedStrings[443] ?? DecodeAndCache(443, 2968, 8));
        }

        public static string GetString444()
        {
            return (CachedStrings[444] ?? DecodeAndCache(444, 2976, 8));
        }

        public static string GetString445()
        {
            return (CachedStrings[445] ?? DecodeAndCache(445, 2984, 8));
        }

        public static string GetString446()
        {
            return (CachedStrings[446] ?? DecodeAndCache(446, 2992, 8));
        }

        public static string GetString447()
        {
            return (CachedStrings[447] ?? DecodeAndCache(447, 3000, 8));
        }

        public static string GetString448()
        {
            return (CachedStrings[448] ?? DecodeAndCache(448, 3008, 8));
        }

        public static string GetString449()
        {
            return (CachedStrings[449] ?? DecodeAndCache(449, 3016, 8));
        }

        public static string GetString450()
        {
            return (CachedStrings[450] ?? DecodeAndCache(450, 3024, 8));
        }

        public static string GetString451()
        {
            return (CachedStrings[451] ?? DecodeAndCache(451, 3032, 8));
        }

        /// <summary>
        /// A getter that is never called leaves its slot null and costs no decoding, though the
        /// constructor still writes the bytes of its slice. 452 − 72 = 380, and 380 × 8 = 3040.
        /// </summary>
        public static string GetString452()
        {
            return (CachedStrings[452] ?? DecodeAndCache(452, 3040, 8));
        }

        public static string GetString453()
        {
            return (CachedStrings[453] ?? DecodeAndCache(453, 3048, 8));
        }

        public static string GetString454()
        {
            return (CachedStrings[454] ?? DecodeAndCache(454, 3056, 8));
        }

        public static string GetString455()
        {
            return (CachedStrings[455] ?? DecodeAndCache(455, 3064, 8));
        }

        public static string GetString456()
        {
            return (CachedStrings[456] ?? DecodeAndCache(456, 3072, 8));
        }

        public static string GetString457()
        {
            return (CachedStrings[457] ?? DecodeAndCache(457, 3080, 8));
        }

        public static string GetString458()
        {
            return (CachedStrings[458] ?? DecodeAndCache(458, 3088, 8));
        }

        public static string GetString459()
        {
            return (CachedStrings[459] ?? DecodeAndCache(459, 3096, 8));
        }

        public static string GetString460()
        {
            return (CachedStrings[460] ?? DecodeAndCache(460, 3104, 8));
        }

        public static string GetString461()
        {
            return (CachedStrings[461] ?? DecodeAndCache(461, 3112, 8));
        }

        public static string GetString462()
        {
            return (CachedStrings[462] ?? DecodeAndCache(462, 3120, 8));
        }

        public static string GetString463()
        {
            return (CachedStrings[463] ?? DecodeAndCache(463, 3128, 8));
        }

        public static string GetString464()
        {
            return (CachedStrings[464] ?? DecodeAndCache(464, 3136, 8));
        }

        public static string GetString465()
        {
            return (CachedStrings[465] ?? DecodeAndCache(465, 3144, 8));
        }

        public static string GetString466()
        {
            return (CachedStrings[466] ?? DecodeAndCache(466, 3152, 8));
        }

        public static string GetString467()
        {
            return (CachedStrings[467] ?? DecodeAndCache(467, 3160, 8));
        }

        public static string GetString468()
        {
            return (CachedStrings[468] ?? DecodeAndCache(468, 3168, 8));
        }

        public static string GetString469()
        {
            return (CachedStrings[469] ?? DecodeAndCache(469, 3176, 8));
        }

        public static string GetString470()
        {
            return (CachedStrings[470] ?? DecodeAndCache(470, 3184, 8));
        }

        public static string GetString471()
        {
            return (CachedStrings[471] ?? DecodeAndCache(471, 3192, 8));
        }

        public static string GetString472()
        {
            return (CachedStrings[472] ?? DecodeAndCache(472, 3200, 8));
        }

        public static string GetString473()
        {
            return (CachedStrings[473] ?? DecodeAndCache(473, 3208, 8));
        }

        public static string GetString474()
        {
            return (CachedStrings[474] ?? DecodeAndCache(474, 3216, 8));
        }

        public static string GetString475()
        {
            return (CachedStrings[475] ?? DecodeAndCache(475, 3224, 8));
        }

        public static string GetString476()
        {
            return (CachedStrings[476] ?? DecodeAndCache(476, 3232, 8));
        }

        public static string GetString477()
        {
            return (CachedStrings[477] ?? DecodeAndCache(477, 3240, 8));
        }

        public static string GetString478()
        {
            return (CachedStrings[478] ?? DecodeAndCache(478, 3248, 8));
        }

        public static string GetString479()
        {
            return (CachedStrings[479] ?? DecodeAndCache(479, 3256, 8));
        }

        public static string GetString480()
        {
            return (CachedStrings[480] ?? DecodeAndCache(480, 3264, 8));
        }

        public static string GetString481()
        {
            return (CachedStrings[481] ?? DecodeAndCache(481, 3272, 8));
        }

        public static string GetString482()
        {
            return (CachedStrings[482] ?? DecodeAndCache(482, 3280, 8));
        }

        public static string GetString483()
        {
            return (CachedStrings[483] ?? DecodeAndCache(483, 3288, 8));
        }

        /// <summary>
        /// Callers comparing these strings with == compare text, not references, so two equal
        /// instances stored by a race make no difference to them. 484 − 72 = 412, and 412 × 8 =
        /// 3296.
        /// </summary>
        public static string GetString484()
        {
            return (CachedStrings[484] ?? DecodeAndCache(484, 3296, 8));
        }

        public static string GetString485()
        {
            return (CachedStrings[485] ?? DecodeAndCache(485, 3304, 8));
        }

        public static string GetString486()
        {
            return (CachedStrings[486] ?? DecodeAndCache(486, 3312, 8));
        }

        public static string GetString487()
        {
            return (CachedStrings[487] ?? DecodeAndCache(487, 3320, 8));
        }

        public static string GetString488()
        {
            return (CachedStrings[488] ?? DecodeAndCache(488, 3328, 8));
        }

        public static string GetString489()
        {
            return (CachedStrings[489] ?? DecodeAndCache(489, 3336, 8));
        }

        public static string GetString490()
        {
            return (CachedStrings[490] ?? DecodeAndCache(490, 3344, 8));
        }

        public static string GetString491()
        {
            return (CachedStrings[491] ?? DecodeAndCache(491, 3352, 8));
        }

        public static string GetString492()
        {
            return (CachedStrings[492] ?? DecodeAndCache(492, 3360, 8));
        }

        public static string GetString493()
        {
            return (CachedStrings[493] ?? DecodeAndCache(493, 3368, 8));
        }

        public static string GetString494()
        {
            return (CachedStrings[494] ?? DecodeAndCache(494, 3376, 8));
        }

        public static string GetString495()
        {
            return (CachedStrings[495] ?? DecodeAndCache(495, 3384, 8));
        }

        public static string GetString496()
        {
            return (CachedStrings[496] ?? DecodeAndCache(496, 3392, 8));
        }

        public static string GetString497()
        {
            return (CachedStrings[497] ?? DecodeAndCache(497, 3400, 8));
        }

        public static string GetString498()
        {
            return (CachedStrings[498] ?? DecodeAndCache(498, 3408, 8));
        }

        public static string GetString499()
        {
            return (CachedStrings[499] ?? DecodeAndCache(499, 3416, 8));
        }

        public static string GetString500()
        {
            return (CachedStrings[500] ?? DecodeAndCache(500, 3424, 8));
        }

        public static string GetString501()
        {
            return (CachedStrings[501] ?? DecodeAndCache(501, 3432, 8));
        }

        public static string GetString502()
        {
            return (CachedStrings[502] ?? DecodeAndCache(502, 3440, 8));
        }

        public static string GetString503()
        {
            return (CachedStrings[503] ?? DecodeAndCache(503, 3448, 8));
        }

        public static string GetString504()
        {
            return (CachedStrings[504] ?? DecodeAndCache(504, 3456, 8));
        }

        public static string GetString505()
        {
            return (CachedStrings[505] ?? DecodeAndCache(505, 3464, 8));
        }

        public static string GetString506()
        {
            return (CachedStrings[506] ?? DecodeAndCache(506, 3472, 8));
        }

        public static string GetString507()
        {
            return (CachedStrings[507] ?? DecodeAndCache(507, 3480, 8));
        }

        public static string GetString508()
        {
            return (CachedStrings[508] ?? DecodeAndCache(508, 3488, 8));
        }

        public static string GetString509()
        {
            return (CachedStrings[509] ?? DecodeAndCache(509, 3496, 8));
        }

        public static string GetString510()
        {
            return (CachedStrings[510] ?? DecodeAndCache(510, 3504, 8));
        }

        public static string GetString511()
        {
            return (CachedStrings[511] ?? DecodeAndCache(511, 3512, 8));
        }

        public static string GetString512()
        {
            return (CachedStrings[512] ?? DecodeAndCache(512, 3520, 8));
        }

        public static string GetString513()
        {
            return (CachedStrings[513] ?? DecodeAndCache(513, 3528, 8));
        }

        public static string GetString514()
        {
            return (CachedStrings[514] ?? DecodeAndCache(514, 3536, 8));
        }

        public static string GetString515()
        {
            return (CachedStrings[515] ?? DecodeAndCache(515, 3544, 8));
        }

        public static string GetString516()
        {
            return (CachedStrings[516] ?? DecodeAndCache(516, 3552, 8));
        }

        public static string GetString517()
        {
            return (CachedStrings[517] ?? DecodeAndCache(517, 3560, 8));
        }

        public static string GetString518()
        {
            return (CachedStrings[518] ?? DecodeAndCache(518, 3568, 8));
        }

        public static string GetString519()
        {
            return (CachedStrings[519] ?? DecodeAndCache(519, 3576, 8));
        }

        public static string GetString520()
        {
            return (CachedStrings[520] ?? DecodeAndCache(520, 3584, 8));
        }

        public static string GetString521()
        {
            return (CachedStrings[521] ?? DecodeAndCache(521, 3592, 8));
        }

        public static string GetString522()
        {
            return (CachedStrings[522] ?? DecodeAndCache(522, 3600, 8));
        }

        public static string GetString523()
        {
            return (CachedStrings[523] ?? DecodeAndCache(523, 3608, 8));
        }

        public static string GetString524()
        {
            return (CachedStrings[524] ?? DecodeAndCache(524, 3616, 8));
        }

        public static string GetString525()
        {
            return (CachedStrings[525] ?? DecodeAndCache(525, 3624, 8));
        }

        public static string GetString526()
        {
            return (CachedStrings[526] ?? DecodeAndCache(526, 3632, 8));
        }

        public static string GetString527()
        {
            return (CachedStrings[527] ?? DecodeAndCache(527, 3640, 8));
        }

        public static string GetString528()
        {
            return (CachedStrings[528] ?? DecodeAndCache(528, 3648, 8));
        }

        public static string GetString529()
        {
            return (CachedStrings[529] ?? DecodeAndCache(529, 3656, 8));
        }

        public static string GetString530()
        {
            return (CachedStrings[530] ?? DecodeAndCache(530, 3664, 8));
        }

        public static string GetString531()
        {
            return (CachedStrings[531] ?? DecodeAndCache(531, 3672, 8));
        }

        public static string GetString532()
        {
            return (CachedStrings[532] ?? DecodeAndCache(532, 3680, 8));
        }

        public static string GetString533()
        {
            return (CachedStrings[533] ?? DecodeAndCache(533, 3688, 8));
        }

        /// <summary>
        /// 534 to 546, thirteen numbers, have no getter; from 547 to 571 the offset is 8 × (n −
        /// 85), so 547 reads 3696 and 571 reads 3888.
        /// </summary>
        public static string GetString547()
        {
            return (CachedStrings[547] ?? DecodeAndCache(547, 3696, 8));
        }

        public static string GetString548()
        {
            return (CachedStrings[548] ?? DecodeAndCache(548, 3704, 8));
        }

        public static string GetString549()
        {
            return (CachedStrings[549] ?? DecodeAndCache(549, 3712, 8));
        }

        public static string GetString550()
        {
            return (CachedStrings[550] ?? DecodeAndCache(550, 3720, 8));
        }

        public static string GetString551()
        {
            return (CachedStrings[551] ?? DecodeAndCache(551, 3728, 8));
        }

        public static string GetString552()
        {
            return (CachedStrings[552] ?? DecodeAndCache(552, 3736, 8));
        }

        public static string GetString553()
        {
            return (CachedStrings[553] ?? DecodeAndCache(553, 3744, 8));
        }

        public static string GetString554()
        {
            return (CachedStrings[554] ?? DecodeAndCache(554, 3752, 8));
        }

        public static string GetString555()
        {
            return (CachedStrings[555] ?? DecodeAndCache(555, 3760, 8));
        }

        public static string GetString556()
        {
            return (CachedStrings[556] ?? DecodeAndCache(556, 3768, 8));
        }

        public static string GetString557()
        {
            return (CachedStrings[557] ?? DecodeAndCache(557, 3776, 8));
        }

        public static string GetString558()
        {
            return (CachedStrings[558] ?? DecodeAndCache(558, 3784, 8));
        }

        public static string GetString559()
        {
            return (CachedStrings[559] ?? DecodeAndCache(559, 3792, 8));
        }

        /// <summary>
        /// 560 − 85 = 475, and 475 × 8 = 3800. The class is internal, so only code in this assembly
        /// reaches any getter, DrasaVo.Support among them.
        /// </summary>
        public static string GetString560()
        {
            return (CachedStrings[560] ?? DecodeAndCache(560, 3800, 8));
        }

        public static string GetString561()
        {
            return (CachedStrings[561] ?? DecodeAndCache(561, 3808, 8));
        }

        public static string GetString562()
        {
            return (CachedStrings[562] ?? DecodeAndCache(562, 3816, 8));
        }

        public static string GetString563()
        {
            return (CachedStrings[563] ?? DecodeAndCache(563, 3824, 8));
        }

        public static string GetString564()
        {
            return (CachedStrings[564] ?? DecodeAndCache(564, 3832, 8));
        }

        public static string GetString565()
        {
            return (CachedStrings[565] ?? DecodeAndCache(565, 3840, 8));
        }

        public static string GetString566()
        {
            return (CachedStrings[566] ?? DecodeAndCache(566, 3848, 8));
        }

        public static string GetString567()
        {
            return (CachedStrings[567] ?? DecodeAndCache(567, 3856, 8));
        }

        public static string GetString568()
        {
            return (CachedStrings[568] ?? DecodeAndCache(568, 3864, 8));
        }

        public static string GetString569()
        {
            return (CachedStrings[569] ?? DecodeAndCache(569, 3872, 8));
        }

        public static string GetString570()
        {
            return (CachedStrings[570] ?? DecodeAndCache(570, 3880, 8));
        }

        public static string GetString571()
        {
            return (CachedStrings[571] ?? DecodeAndCache(571, 3888, 8));
        }

        /// <summary>
        /// 572 to 574 are skipped; the last run, 575 to 583, uses 8 × (n − 88), so 575 reads 3896
        /// and 583 reads 3960.
        /// </summary>
        public static string GetString575()
        {
            return (CachedStrings[575] ?? DecodeAndCache(575, 3896, 8));
        }

        public static string GetString576()
        {
            return (CachedStrings[576] ?? DecodeAndCache(576, 3904, 8));
        }

        public static string GetString577()
        {
            return (CachedStrings[577] ?? DecodeAndCache(577, 3912, 8));
        }

        public static string GetString578()
        {
            return (CachedStrings[578] ?? DecodeAndCache(578, 3920, 8));
        }

        public static string GetString579()
        {
            return (CachedStrings[579] ?? DecodeAndCache(579, 3928, 8));
        }

        /// <summary>
        /// 580 − 88 = 492, so this slice covers bytes 3936 to 3943.
        /// </summary>
        public static string GetString580()
        {
            return (CachedStrings[580] ?? DecodeAndCache(580, 3936, 8));
        }

        /// <summary>
        /// ScriptRuleRepository.Initialize passes this text to AppPaths.GetRootFilePath, and
        /// LoadRules, Save and Delete all work on the path that comes back; since the text is
        /// cached, every call in the process yields the same name.
        /// </summary>
        public static string GetString581()
        {
            return (CachedStrings[581] ?? DecodeAndCache(581, 3944, 8));
        }

        /// <summary>
        /// 582 − 88 = 494, and 494 × 8 = 3952, the call below.
        /// </summary>
        public static string GetString582()
        {
            return (CachedStrings[582] ?? DecodeAndCache(582, 3952, 8));
        }

        /// <summary>
        /// DataSourceStore.Load hands this text to AppPaths.GetRootFilePath, and Save writes to the
        /// resulting path. This is the last slice, bytes 3960 to 3967, and slot 583 is the last
        /// index of CachedStrings, so both arrays end exactly here; a getter after it needs both
        /// sizes raised.
        /// </summary>
        public static string GetString583()
        {
            return (CachedStrings[583] ?? DecodeAndCache(583, 3960, 8));
        }
    }
}
