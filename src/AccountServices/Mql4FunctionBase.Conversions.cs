using System;
using DrasaVo.Support;
using Text;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    public abstract partial class Mql4FunctionBase
    {
        /// <summary>
        /// Converts the given integer value to string represantion of the correspodign char.
        /// </summary>
        public override string CharToStr(int i)
        {
            // Convert.ToChar throws for values outside 0–65535.
            return Convert.ToChar(i).ToString();
        }

        public override string DoubleToStr(Double value, int digits)
        {
            // Builds a pattern such as "0.00" for 2 digits, so 3.14159 becomes "3.14". With 0
            // digits the pattern is "0.", and the output has no decimal part. The current culture
            // decides the decimal separator.
            string tmpout = value.ToString("0." + new string('0', digits));
            return (tmpout);
        }

        public override double NormalizeDouble(double d, int digits)
        {
            // Halves round away from zero, as in MQL4: 2.5 rounds to 3 at 0 digits.
            return Math.Round(d, digits, MidpointRounding.AwayFromZero);
        }

        public override double StrToDouble(string strValue)
        {
            // Parses with the current culture and throws on bad or null input instead of returning
            // 0.
            return double.Parse(strValue);
        }

        public override int StrToInteger(string str)
        {
            // As in MQL4, text that is not a whole number gives 0.
            int value;
            int.TryParse(str, out value);
            return value;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dateString"></param>
        /// <returns></returns>
        public override DateTime StrToTime(string dateString)
        {
            return DateTime.Parse(dateString);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="date"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public override string TimeToStr(DateTime date, AccountField format = AccountField.TIME_DATE | AccountField.TIME_MINUTES)
        {
            DateTime decn = date;
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            // The date and the time are added independently, and a space is added only between
            // parts that are present. With no flags set the result is an empty string.
            if ((format & AccountField.TIME_DATE) == AccountField.TIME_DATE)
                res.Append(decn.ToString("yyyy.MM.dd"));
            if ((format & (AccountField.TIME_MINUTES | AccountField.TIME_SECONDS)) != 0)
            {
                if (res.Length > 0)
                    res.Append(" ");
                // With seconds the time reads "hh:mi:ss", for example "2020.01.02 13:45:07".
                if ((format & AccountField.TIME_SECONDS) == AccountField.TIME_SECONDS)
                    res.Append(decn.ToString("HH:mm:ss"));
                else
                    res.Append(decn.ToString("HH:mm"));
            }
            return res.ToString();
        }

        /// <summary>
        /// Packs the given red, green and blue parts, each limited to 0..255, into one color value.
        /// </summary>
        public override int RGB(int red, int green, int blue)
        {
            // Each channel is clamped to 0–255 before shifting, so out-of-range input cannot spill
            // into a neighbouring channel.
            if (red < 0)
                red = 0;
            if (red > 255)
                red = 255;
            if (green < 0)
                green = 0;
            if (green > 255)
                green = 255;
            if (blue < 0)
                blue = 0;
            if (blue > 255)
                blue = 255;
            // Red takes the low byte, green the second byte and blue the third. For example, (255,
            // 0, 0) gives 255 and (0, 0, 255) gives 16711680.
            green <<= 8;
            blue <<= 16;
            return red + green + blue;
        }

        /// <summary>
        /// Returns true if the two numbers are equal when rounded to 8 digits.
        /// </summary>
        public override bool CompareDoubles(double number1, double number2)
        {
            // The difference, not each number, is rounded. So values that differ by less than
            // 0.5e-8 compare equal.
            if (NormalizeDouble(number1 - number2, 8) == 0.0)
                return true;
            return false;
        }

        /// <summary>
        /// Converts the given number to text with the given number of decimals (0 to 16).
        /// </summary>
        public override string DoubleToStrMorePrecision(double value, int precision)
        {
            double remainder, integerPart, nextValue;
            double[] powers = new double[] { 1, 10, 100, 1000, 10000, 100000, 1e+06, 1e+07, 1e+08, 1e+09, 1e+10, 1e+11, 1e+12, 1e+13, 1e+14, 1e+15, 1e+16 };
            string integerText, fractionText, result;
            bool isNegative = false;
            // Precision is clamped to the range of the powers table, so the lookup below cannot go
            // out of bounds.
            if (precision < 0)
                precision = 0;
            if (precision > 16)
                precision = 16;
            int digit;
            double factor = powers[precision];
            // The sign is removed first so that Floor splits a negative value the same way as a
            // positive one. The sign is added back to the text at the end.
            if (value < 0.0)
            {
                isNegative = true;
                value = -value;
            }
            integerPart = MathFloor(value);
            // The fraction is scaled to a whole number of units. For example, 3.456 at precision 2
            // gives Round(45.6) = 46.
            remainder = MathRound((value - integerPart) * factor);
            // A fraction that rounds up to the full factor is carried into the integer part, so
            // 0.999 at precision 2 gives 1.00.
            if (remainder >= factor)
            {
                integerPart += 1;
                remainder -= factor;
            }
            fractionText = StringTable.GetString7();
            // Digits are taken from the least significant end and prepended, which keeps leading
            // zeros. For example, 0.05 at precision 2 gives 5, then "05".
            for (int i = 0; i < precision; i++)
            {
                nextValue = MathFloor(remainder / 10.0);
                digit = (int)NormalizeDouble(remainder - nextValue * 10.0, 0);
                fractionText = string.Concat(digit, fractionText);
                remainder = nextValue;
            }
            // The integer part is formatted separately, after any carry.
            integerText = DoubleToStr(integerPart, 0);
            if (isNegative)
                result = StringTable.GetString8() + integerText;
            else
                result = integerText;
            if (precision > 0)
                result = result + StringTable.GetString9() + fractionText;
            return result;
        }

        /// <summary>
        /// Converts the given integer to an eight-digit hexadecimal text.
        /// </summary>
        public override string IntegerToHexString(int value)
        {
            string result = StringTable.GetString10();
            int nibble;
            // Starts at the top nibble so the text reads most significant digit first. The
            // arithmetic right shift keeps negative values sign-extended, but the mask keeps each
            // nibble in 0–15.
            int shift = 28;
            for (int i = 0; i < 8; i++)
            {
                nibble = value >> shift & 15;
                // Values 0–9 map to ASCII '0'–'9', and 10–15 map to 'A'–'F', so the output is
                // upper case.
                if (nibble < 10)
                    result = StringSetChar(result, i, nibble + 48);
                else
                    result = StringSetChar(result, i, nibble - 10 + 65);
                shift -= 4;
            }
            return result;
        }
    }
}
