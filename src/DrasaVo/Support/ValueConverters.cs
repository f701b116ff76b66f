/*
 * Parses setting strings into dates, numbers, enum values and time frames, and maps line colour
 * and style enums onto System.Drawing types. The try/catch blocks rethrow parse failures
 * unchanged, so callers see the original exception.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Security;
using DrasaVo.BLL;
using MQLConstants = DrasaVo.BLL.MQLConstants;

namespace DrasaVo.Support
{
    public static class ValueConverters
    {
        #region Methods (IP)
        /// <summary>
        /// Ordinal, case-sensitive comparison with a string-table entry; any other text, including
        /// text that differs only in case, is not the default.
        /// </summary>
        public static bool IsDefaultSetting(string value)
        {
            return value == Text.StringTable.GetString413();
        }

        /// <summary>
        /// DateTime.Parse follows the current culture, unlike ParseDouble.
        /// </summary>
        public static DateTime ParseDateTime(string value)
        {
            try
            {
                return DateTime.Parse(value);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static double ParseDouble(string value)
        {
            try
            {
                // The terminal writes numbers with a decimal point, whatever the machine's locale.
                return double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the current culture; values outside the Int32 range throw OverflowException.
        /// </summary>
        public static int ParseInt(string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and also accepts numeric strings, even ones that match
        /// no member.
        /// </summary>
        public static SignalDirection ParseSignalDirection(string value)
        {
            return (SignalDirection)Enum.Parse(typeof(SignalDirection), value);
        }

        /// <summary>
        /// No range check: any integer, e.g. "7", becomes a TIME_FRAMES value whether or not a
        /// member has that number; int.Parse errors propagate.
        /// </summary>
        public static MQLConstants.TIME_FRAMES ParseTimeFrame(string value)
        {
            int number = int.Parse(value);
            return (MQLConstants.TIME_FRAMES)number;
        }

        /// <summary>
        /// Accepts names such as "Monday" or numbers; names are case-sensitive.
        /// </summary>
        public static DayOfWeek ParseDayOfWeek(string value)
        {
            return (DayOfWeek)Enum.Parse(typeof(DayOfWeek), value);
        }

        /// <summary>
        /// Maps each LineSettings member to a System.Drawing colour; both CLR_NONE and Black give black, and
        /// any member not listed throws NotSupportedException.
        /// </summary>
        public static Color ToColor(LineSettings color)
        {
            switch (color)
            {
                case LineSettings.CLR_NONE: return Color.Black;
                case LineSettings.Black: return Color.Black;
                case LineSettings.Red: return Color.Red;
                case LineSettings.Green: return Color.Green;
                case LineSettings.Lime: return Color.Lime;
                case LineSettings.Yellow: return Color.Yellow;
                case LineSettings.Purple: return Color.Purple;
                case LineSettings.Gray: return Color.Gray;
                case LineSettings.Blue: return Color.Blue;
                case LineSettings.Pink: return Color.Pink;
                case LineSettings.DeepSkyBlue: return Color.DeepSkyBlue;

                case LineSettings.SandyBrown: return Color.SandyBrown;
                case LineSettings.Thistle: return Color.Thistle;
                case LineSettings.RoyalBlue: return Color.RoyalBlue;
                case LineSettings.LimeGreen: return Color.LimeGreen;
                case LineSettings.Goldenrod: return Color.Goldenrod;
                case LineSettings.DarkOrange: return Color.DarkOrange;
                case LineSettings.LightSeaGreen: return Color.LightSeaGreen;
                case LineSettings.SaddleBrown: return Color.SaddleBrown;
                case LineSettings.DarkBlue: return Color.DarkBlue;
                case LineSettings.Khaki: return Color.Khaki;
                case LineSettings.MediumSeaGreen: return Color.MediumSeaGreen;
                case LineSettings.DodgerBlue: return Color.DodgerBlue;
                case LineSettings.Wheat: return Color.Wheat;
                case LineSettings.YellowGreen: return Color.YellowGreen;
                case LineSettings.Silver: return Color.Silver;
                case LineSettings.SkyBlue: return Color.SkyBlue;
                case LineSettings.Aqua: return Color.Aqua;
                case LineSettings.LightSkyBlue: return Color.LightSkyBlue;
                case LineSettings.Plum: return Color.Plum;
                case LineSettings.Magenta: return Color.Magenta;
                case LineSettings.Maroon: return Color.Maroon;
                case LineSettings.RGB_TEAL: return Color.Teal;

                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// MT4 Line style
        /// </summary>
        public static DashStyle ToDashStyle(BufferStyle lineStyle)
        {
            // Only the five listed members map to a dash pattern; any other value, BufferStyle.STYLE_EMPTY
            // included, throws NotSupportedException.
            switch (lineStyle)
            {
                case BufferStyle.STYLE_SOLID: return DashStyle.Solid;
                case BufferStyle.STYLE_DOT: return DashStyle.Dot;
                case BufferStyle.STYLE_DASH: return DashStyle.Dash;
                case BufferStyle.STYLE_DASHDOT: return DashStyle.DashDot;
                case BufferStyle.STYLE_DASHDOTDOT: return DashStyle.DashDotDot;
                default: throw new NotSupportedException();
            }
        }
        #endregion Methods (IP)
    }
}
