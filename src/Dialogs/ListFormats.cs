namespace Dialogs
{
    /// <summary>
    /// Number formats the lists share.
    /// </summary>
    internal static class ListFormats
    {
        /// <summary>A whole number with thousands separators.</summary>
        public const string Number0Format = "#,##0";

        /// <summary>A percentage (0 to 100) with one decimal, followed by PercentSign.</summary>
        public const string PercentFormat = "0.0";

        public const string PercentSign = "%";
    }
}
