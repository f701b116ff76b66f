/*
 * Extends the string table with getters that each name one fixed 8-byte slice of EncodedBytes and
 * one cache slot. The static constructor fills both arrays before any getter can run. Every getter
 * follows one pattern: it returns its slot if that is already set, and otherwise hands its index,
 * offset and length to DecodeAndCache. The slices lie back to back, so each offset is the previous
 * one plus 8, while the indexes may jump.
 */
namespace App.StringTables
{
    /// <summary>
    /// Second part of the string table: the placeholder byte block and the getters that callers in
    /// this part use but the first part lacks. Each added getter is an 8-byte slice packed after the
    /// last slice of the first part (5041 + 6 = 5047); numbered getters keep their number as cache
    /// index, named ones take 693 onwards.
    /// </summary>
    internal partial class StringTable
    {
        /// <summary>
        /// Fills the byte block with placeholder content and sizes the cache. The real block is not
        /// in the tree and stays hidden: 5503 lowercase ASCII letters from a System.Random with a
        /// fixed seed, so every slice decodes to the same letters on every run.
        /// The last slice ends at 5503; indexes run to 710.
        /// </summary>
        static StringTable()
        {
            // The seed fixes the sequence Random produces. Changing the seed or the order of the
            // draws would change the bytes of every slice.
            System.Random random = new System.Random(12345);
            // The array must reach the end of the last slice read here, at 5495 + 8. A shorter
            // array would put GetStoreLinkFormat's slice out of range.
            EncodedBytes = new byte[5503];
            for (int i = 0; i < EncodedBytes.Length; i++)
                EncodedBytes[i] = (byte)('a' + random.Next(26));
            // The 711 slots cover indexes 0 to 710, so a getter with index 711 or higher would
            // throw IndexOutOfRangeException. Slots start null, which makes the first call of each
            // getter fall through to DecodeAndCache.
            CachedStrings = new string[711];
        }

        /// <summary>
        /// This part's first slice is index 481 at offset 5047. The index only picks the cache slot
        /// and need not follow the offset: the next getter jumps to index 508 while the offset
        /// moves on by just 8.
        /// </summary>
        public static string GetString481()
        {
            // The slot is only read here and whatever DecodeAndCache returns is passed on. If the
            // slot stays null, the next call reaches DecodeAndCache again.
            return (CachedStrings[481] ?? DecodeAndCache(481, 5047, 8));
        }

        public static string GetString508()
        {
            // Offset 5055 is 5047 + 8. Indexes 508 to 530 then step in line with the offsets, so
            // index i reads offset 5055 + 8 × (i − 508).
            return (CachedStrings[508] ?? DecodeAndCache(508, 5055, 8));
        }

        public static string GetString509()
        {
            return (CachedStrings[509] ?? DecodeAndCache(509, 5063, 8));
        }

        public static string GetString510()
        {
            return (CachedStrings[510] ?? DecodeAndCache(510, 5071, 8));
        }

        public static string GetString511()
        {
            return (CachedStrings[511] ?? DecodeAndCache(511, 5079, 8));
        }

        public static string GetString512()
        {
            return (CachedStrings[512] ?? DecodeAndCache(512, 5087, 8));
        }

        public static string GetString513()
        {
            return (CachedStrings[513] ?? DecodeAndCache(513, 5095, 8));
        }

        public static string GetString514()
        {
            return (CachedStrings[514] ?? DecodeAndCache(514, 5103, 8));
        }

        public static string GetString515()
        {
            return (CachedStrings[515] ?? DecodeAndCache(515, 5111, 8));
        }

        public static string GetString516()
        {
            // For example, index 516 gives 5055 + 8 × 8 = 5119.
            return (CachedStrings[516] ?? DecodeAndCache(516, 5119, 8));
        }

        public static string GetString517()
        {
            return (CachedStrings[517] ?? DecodeAndCache(517, 5127, 8));
        }

        public static string GetString518()
        {
            return (CachedStrings[518] ?? DecodeAndCache(518, 5135, 8));
        }

        public static string GetString519()
        {
            return (CachedStrings[519] ?? DecodeAndCache(519, 5143, 8));
        }

        public static string GetString520()
        {
            return (CachedStrings[520] ?? DecodeAndCache(520, 5151, 8));
        }

        public static string GetString521()
        {
            return (CachedStrings[521] ?? DecodeAndCache(521, 5159, 8));
        }

        public static string GetString522()
        {
            return (CachedStrings[522] ?? DecodeAndCache(522, 5167, 8));
        }

        public static string GetString523()
        {
            return (CachedStrings[523] ?? DecodeAndCache(523, 5175, 8));
        }

        public static string GetString524()
        {
            return (CachedStrings[524] ?? DecodeAndCache(524, 5183, 8));
        }

        public static string GetString525()
        {
            return (CachedStrings[525] ?? DecodeAndCache(525, 5191, 8));
        }

        public static string GetString526()
        {
            return (CachedStrings[526] ?? DecodeAndCache(526, 5199, 8));
        }

        public static string GetString527()
        {
            return (CachedStrings[527] ?? DecodeAndCache(527, 5207, 8));
        }

        public static string GetString528()
        {
            return (CachedStrings[528] ?? DecodeAndCache(528, 5215, 8));
        }

        public static string GetString529()
        {
            return (CachedStrings[529] ?? DecodeAndCache(529, 5223, 8));
        }

        public static string GetString530()
        {
            // Index 530 is the end of that run: 5055 + 8 × 22 = 5231.
            return (CachedStrings[530] ?? DecodeAndCache(530, 5231, 8));
        }

        public static string GetString608()
        {
            // The index jumps from 530 to 608, but the offset just moves on. With 24 slices of 8
            // bytes before this one, the offset is 5047 + 24 × 8 = 5239.
            return (CachedStrings[608] ?? DecodeAndCache(608, 5239, 8));
        }

        public static string GetString609()
        {
            return (CachedStrings[609] ?? DecodeAndCache(609, 5247, 8));
        }

        public static string GetString610()
        {
            return (CachedStrings[610] ?? DecodeAndCache(610, 5255, 8));
        }

        public static string GetString611()
        {
            return (CachedStrings[611] ?? DecodeAndCache(611, 5263, 8));
        }

        public static string GetString612()
        {
            return (CachedStrings[612] ?? DecodeAndCache(612, 5271, 8));
        }

        public static string GetString613()
        {
            return (CachedStrings[613] ?? DecodeAndCache(613, 5279, 8));
        }

        public static string GetString614()
        {
            return (CachedStrings[614] ?? DecodeAndCache(614, 5287, 8));
        }

        public static string GetString615()
        {
            return (CachedStrings[615] ?? DecodeAndCache(615, 5295, 8));
        }

        public static string GetString616()
        {
            return (CachedStrings[616] ?? DecodeAndCache(616, 5303, 8));
        }

        public static string GetString617()
        {
            return (CachedStrings[617] ?? DecodeAndCache(617, 5311, 8));
        }

        public static string GetString618()
        {
            return (CachedStrings[618] ?? DecodeAndCache(618, 5319, 8));
        }

        public static string GetString689()
        {
            // Indexes 608 to 618 take 11 slices, the last at 5319. The index then jumps to 689,
            // while the offset moves only to 5319 + 8 = 5327.
            return (CachedStrings[689] ?? DecodeAndCache(689, 5327, 8));
        }

        public static string GetString690()
        {
            return (CachedStrings[690] ?? DecodeAndCache(690, 5335, 8));
        }

        public static string GetString691()
        {
            return (CachedStrings[691] ?? DecodeAndCache(691, 5343, 8));
        }

        public static string GetString692()
        {
            return (CachedStrings[692] ?? DecodeAndCache(692, 5351, 8));
        }

        public static string GetAboutDialogName()
        {
            // Named getters start at index 693, right after 692, and still step by one slot and 8
            // bytes. Index 693 + n reads offset 5359 + 8n.
            return (CachedStrings[693] ?? DecodeAndCache(693, 5359, 8));
        }

        public static string GetContactLabelName()
        {
            return (CachedStrings[694] ?? DecodeAndCache(694, 5367, 8));
        }

        public static string GetContactLabelText()
        {
            return (CachedStrings[695] ?? DecodeAndCache(695, 5375, 8));
        }

        public static string GetContactLinkFormat()
        {
            return (CachedStrings[696] ?? DecodeAndCache(696, 5383, 8));
        }

        public static string GetContactLinkName()
        {
            return (CachedStrings[697] ?? DecodeAndCache(697, 5391, 8));
        }

        public static string GetContactLinkText()
        {
            return (CachedStrings[698] ?? DecodeAndCache(698, 5399, 8));
        }

        public static string GetCopyrightLabelName()
        {
            return (CachedStrings[699] ?? DecodeAndCache(699, 5407, 8));
        }

        public static string GetDescriptionLabelName()
        {
            return (CachedStrings[700] ?? DecodeAndCache(700, 5415, 8));
        }

        public static string GetDescriptionLabelText()
        {
            return (CachedStrings[701] ?? DecodeAndCache(701, 5423, 8));
        }

        public static string GetIntegerFormat()
        {
            // Traced, index 702 is 693 + 9, so it reads 5359 + 72 = 5431.
            return (CachedStrings[702] ?? DecodeAndCache(702, 5431, 8));
        }

        public static string GetLogoPictureName()
        {
            return (CachedStrings[703] ?? DecodeAndCache(703, 5439, 8));
        }

        public static string GetProductLabelName()
        {
            return (CachedStrings[704] ?? DecodeAndCache(704, 5447, 8));
        }

        public static string GetVersionLabelName()
        {
            return (CachedStrings[705] ?? DecodeAndCache(705, 5455, 8));
        }

        public static string GetWebsiteLabelName()
        {
            return (CachedStrings[706] ?? DecodeAndCache(706, 5463, 8));
        }

        public static string GetWebsiteLabelText()
        {
            return (CachedStrings[707] ?? DecodeAndCache(707, 5471, 8));
        }

        public static string GetWebsiteLinkName()
        {
            return (CachedStrings[708] ?? DecodeAndCache(708, 5479, 8));
        }

        public static string GetWebsiteLinkText()
        {
            return (CachedStrings[709] ?? DecodeAndCache(709, 5487, 8));
        }

        /// <summary>
        /// The address of the store's page, with the redirect id the price data service gives
        /// (the Data Center's Go to Store); a text the part lacked.
        /// </summary>
        public static string GetStoreLinkFormat()
        {
            // Takes the last cache slot, 710, and the last 8 bytes of the array, 5495 to 5502, so
            // both arrays are used up exactly. Any new getter needs the array and the cache
            // enlarged in the static constructor first.
            return (CachedStrings[710] ?? DecodeAndCache(710, 5495, 8));
        }
    }
}
