namespace Dialogs
{
    /// <summary>
    /// The open times of the colour scheme preview's sample bars, one hour apart.
    /// </summary>
    internal static class PreviewBarTimes
    {
        /// <summary>
        /// Twenty-two bars, Bar0 to Bar21, each one hour after the one before. The times are text
        /// in a year-month-day hour:minute form with zero-padded fields, so they sort by time as
        /// plain strings too.
        /// </summary>
        public const string Bar0 = "2012-03-07 00:00";
        public const string Bar1 = "2012-03-07 01:00";
        public const string Bar2 = "2012-03-07 02:00";
        public const string Bar3 = "2012-03-07 03:00";
        public const string Bar4 = "2012-03-07 04:00";
        public const string Bar5 = "2012-03-07 05:00";
        public const string Bar6 = "2012-03-07 06:00";
        public const string Bar7 = "2012-03-07 07:00";
        public const string Bar8 = "2012-03-07 08:00";
        public const string Bar9 = "2012-03-07 09:00";
        public const string Bar10 = "2012-03-07 10:00";
        public const string Bar11 = "2012-03-07 11:00";
        public const string Bar12 = "2012-03-07 12:00";
        public const string Bar13 = "2012-03-07 13:00";
        public const string Bar14 = "2012-03-07 14:00";
        public const string Bar15 = "2012-03-07 15:00";
        public const string Bar16 = "2012-03-07 16:00";
        public const string Bar17 = "2012-03-07 17:00";
        public const string Bar18 = "2012-03-07 18:00";
        public const string Bar19 = "2012-03-07 19:00";
        public const string Bar20 = "2012-03-07 20:00";
        public const string Bar21 = "2012-03-07 21:00";
    }
}
