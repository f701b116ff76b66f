/*
 * Checks the MQL4-style built-ins of the context that DefaultBarFeed.GetInstance returns: rounding
 * and number text, time text, array copy, search and resize, and string helpers. The constructor
 * sets the invariant culture, so number texts use a point whatever the machine's culture is.
 */
using System;
using System.Globalization;
using AccountServices;
using App.Security;
using Trading.DataParsing;
using Xunit;

namespace DrasaVo.Tests
{
    public class Mql4FunctionTests
    {
        readonly MqlContext mql = DefaultBarFeed.GetInstance();

        public Mql4FunctionTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void Numbers_RoundHalvesAwayFromZeroAndCarry()
        {
            // 0.125 is exact in binary, so 0.13 and -3 show midpoints rounding away from zero,
            // where Math.Round's default would give 0.12 and -2.
            Assert.Equal(0.13, mql.NormalizeDouble(0.125, 2));
            Assert.Equal(-3, mql.NormalizeDouble(-2.5, 0));
            Assert.Equal(3, mql.MathRound(2.5));
            Assert.Equal("3.14", mql.DoubleToStr(3.14159, 2));
            Assert.Equal("2", mql.DoubleToStr(2, 0));
            // The sign, point and padding texts come from the hidden table.
            Assert.Equal("1" + Text.StringTable.GetString9() + "00" + Text.StringTable.GetString7(), mql.DoubleToStrMorePrecision(0.999, 2));
            // 255 is written as eight upper-case hex digits, zero-padded.
            Assert.Equal("000000FF", mql.IntegerToHexString(255));
            Assert.InRange(mql.MathRand(), 0, 32767);
        }

        [Fact]
        public void TimeToStr_WritesTheRequestedParts()
        {
            var time = new DateTime(2020, 1, 2, 13, 45, 7);
            Assert.Equal("2020.01.02 13:45", mql.TimeToStr(time));
            Assert.Equal("2020.01.02 13:45:07", mql.TimeToStr(time, AccountField.TIME_DATE | AccountField.TIME_MINUTES | AccountField.TIME_SECONDS));
            Assert.Equal("13:45:07", mql.TimeToStr(time, AccountField.Seconds));
            Assert.Equal("2020.01.02", mql.TimeToStr(time, AccountField.Date));
            Assert.Equal("", mql.TimeToStr(time, 0));
        }

        [Fact]
        public void Arrays_CopySearchAndResizeWithinTheirWindow()
        {
            double[] source = { 1, 2, 3, 4 };
            double[] dest = new double[5];
            // The arguments are destination start 1 and source start 2: source[2..3], that is 3
            // and 4, land in dest[1..2], and the count 2 is returned.
            Assert.Equal(2, mql.ArrayCopy(dest, source, 1, 2));
            Assert.Equal(new double[] { 0, 3, 4, 0, 0 }, dest);
            double[] small = new double[2];
            // A count of 4 is cut to the destination's length of 2.
            Assert.Equal(2, mql.ArrayCopy(small, source, 0, 0, 4));
            Assert.Equal(new double[] { 1, 2 }, small);

            double[] values = { 1, 9, 3, 7, 5 };
            // The arguments are count, then start: two values from index 2 are 3 and 7, so the
            // maximum is at index 3.
            Assert.Equal(3, mql.ArrayMaximum(values, 2, 2));
            Assert.Equal(1, mql.ArrayMaximum(values));
            // A count of 0 runs to the end: from index 1 the minimum of 9, 3, 7, 5 is at index 2.
            // A count of 9 from index 4 is cut to the one value left.
            Assert.Equal(2, mql.ArrayMinimum(values, 0, 1));
            Assert.Equal(4, mql.ArrayMinimum(values, 9, 4));

            Assert.Equal(5, mql.ArrayInitialize(values, 0.5));
            Assert.Equal(0.5, values[4]);
            // Resizing keeps the old values and fills the new places with zero.
            Assert.Equal(7, mql.ArrayResize(ref values, 7));
            Assert.Equal(new[] { 0.5, 0 }, new[] { values[4], values[6] });
            Assert.Equal(7, mql.ArraySize(values));
        }

        [Fact]
        public void Strings_FindCutAndEditText()
        {
            Assert.Equal(5, mql.StringFind("abcabc", "c", 3));
            Assert.Equal(-1, mql.StringFind("abc", "d"));
            Assert.Equal("cdef", mql.StringSubstr("abcdef", 2));
            Assert.Equal("cd", mql.StringSubstr("abcdef", 2, 2));
            Assert.Equal(6, mql.StringLen("abcdef"));
            Assert.Equal(65, mql.StringGetChar("A", 0));
            Assert.Equal("aXc", mql.StringSetChar("abc", 1, 'X'));
            // Spaces and tabs are trimmed on one side only.
            Assert.Equal("a ", mql.StringTrimLeft(" \ta "));
            Assert.Equal(" a", mql.StringTrimRight(" a\t "));
            // The null argument adds nothing, and 1 is turned into "1".
            Assert.Equal("1a", mql.StringConcatenate(1, "a", null));
            Assert.Equal("A", mql.CharToStr(65));
        }
    }
}
