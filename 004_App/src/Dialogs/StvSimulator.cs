namespace Dialogs
{
    /// <summary>
    /// The open times of the colour scheme preview's sample bars, one hour apart.
    /// </summary>
    internal static class StvSimulator
    {
        public const string Bc0 = "2012-03-07 00:00";
        public const string Bc1 = "2012-03-07 01:00";
        public const string Bc2 = "2012-03-07 02:00";
        public const string Bc3 = "2012-03-07 03:00";
        public const string Bc4 = "2012-03-07 04:00";
        public const string Bc5 = "2012-03-07 05:00";
        public const string Bc6 = "2012-03-07 06:00";
        public const string Bc7 = "2012-03-07 07:00";
        public const string Bc8 = "2012-03-07 08:00";
        public const string Bc9 = "2012-03-07 09:00";
        public const string Bc10 = "2012-03-07 10:00";
        public const string Bc11 = "2012-03-07 11:00";
        public const string Bc12 = "2012-03-07 12:00";
        public const string Bc13 = "2012-03-07 13:00";
        public const string Bc14 = "2012-03-07 14:00";
        public const string Bc15 = "2012-03-07 15:00";
        public const string Bc16 = "2012-03-07 16:00";
        public const string Bc17 = "2012-03-07 17:00";
        public const string Bc18 = "2012-03-07 18:00";
        public const string Bc19 = "2012-03-07 19:00";
        public const string Bc20 = "2012-03-07 20:00";
        public const string Bc21 = "2012-03-07 21:00";
    }
}
