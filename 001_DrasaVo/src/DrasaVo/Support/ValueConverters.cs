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
        /// True only when the value equals the string from string table entry 412+1.
        /// </summary>
        public static bool IsDefaultSetting(string value)
        {
            return value == Text.StringTable.GetString413();
        }

        public static DateTime ParseDateTime(string value)
        {
            try
            {
                // Uses the current culture's date format.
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
        /// Case-sensitive and also accepts a numeric string; an unknown name throws
        /// ArgumentException.
        /// </summary>
        public static SignalDirection ParseSignalDirection(string value)
        {
            return (SignalDirection)Enum.Parse(typeof(SignalDirection), value);
        }

        public static MQLConstants.TIME_FRAMES ParseTimeFrame(string value)
        {
            // The number is cast without checking, so a value that is no TIME_FRAMES member still
            // passes.
            int number = int.Parse(value);
            return (MQLConstants.TIME_FRAMES)number;
        }

        public static DayOfWeek ParseDayOfWeek(string value)
        {
            return (DayOfWeek)Enum.Parse(typeof(DayOfWeek), value);
        }

        /// <summary>
        /// Maps each LineSettings member to a System.Drawing colour; both A and a give black, and
        /// any member not listed throws NotSupportedException.
        /// </summary>
        public static Color ToColor(LineSettings color)
        {
            switch (color)
            {
                case LineSettings.A: return Color.Black;
                case LineSettings.a: return Color.Black;
                case LineSettings.B: return Color.Red;
                case LineSettings.b: return Color.Green;
                case LineSettings.C: return Color.Lime;
                case LineSettings.c: return Color.Yellow;
                case LineSettings.D: return Color.Purple;
                case LineSettings.d: return Color.Gray;
                case LineSettings.e: return Color.Blue;
                case LineSettings.E: return Color.Pink;
                case LineSettings.F: return Color.DeepSkyBlue;

                case LineSettings.f: return Color.SandyBrown;
                case LineSettings.G: return Color.Thistle;
                case LineSettings.g: return Color.RoyalBlue;
                case LineSettings.H: return Color.LimeGreen;
                case LineSettings.h: return Color.Goldenrod;
                case LineSettings.I: return Color.DarkOrange;
                case LineSettings.i: return Color.LightSeaGreen;
                case LineSettings.J: return Color.SaddleBrown;
                case LineSettings.j: return Color.DarkBlue;
                case LineSettings.K: return Color.Khaki;
                case LineSettings.k: return Color.MediumSeaGreen;
                case LineSettings.L: return Color.DodgerBlue;
                case LineSettings.l: return Color.Wheat;
                case LineSettings.M: return Color.YellowGreen;
                case LineSettings.m: return Color.Silver;
                case LineSettings.N: return Color.SkyBlue;
                case LineSettings.n: return Color.Aqua;
                case LineSettings.O: return Color.LightSkyBlue;
                case LineSettings.o: return Color.Plum;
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
