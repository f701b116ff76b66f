namespace Dialogs
{
    /// <summary>
    /// Number formats the lists share.
    /// </summary>
    internal static class StvGlobal
    {
        /// <summary>A whole number with thousands separators.</summary>
        public const string Number0Format = "#,##0";

        /// <summary>A percentage (0 to 100) with one decimal, followed by PercentOnLowText.</summary>
        public const string PercentFormat = "0.0";

        public const string PercentOnLowText = "%";
    }
}
