using System;

namespace AccountServices
{
    /// <summary>conversions between times and seconds.</summary>
    public static class TimeConverter
    {
        /// <summary>ticks per second.</summary>
        private const int TICKS_PER_SECOND = 10000000;
        /// <summary>whole seconds of the DateTime.</summary>
        public static double DateTimeToSeconds(DateTime _DateTime)
        { return _DateTime.Ticks / TICKS_PER_SECOND; }
        /// <summary>total seconds of the TimeSpan.</summary>
        public static double TimeSpanToSeconds(TimeSpan _TimeSpan)
        { return _TimeSpan.TotalSeconds; }
        /// <summary>DateTime from seconds.</summary>
        public static DateTime SecondsToDateTime(double _TotalSecond)
        { return new DateTime((long)(_TotalSecond * TICKS_PER_SECOND)); }
    }
}
