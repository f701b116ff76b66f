using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVo.BLL.IndicatorBase;

namespace Charting
{
    /// <summary>
    /// Indicators on the clipboard, for copy, cut and paste between indicator panels. They go
    /// there serialized, so each paste gives new instances.
    /// </summary>
    internal static class ClipboardHelper
    {
        private static readonly string Format = typeof(List<Indicator>).FullName;

        public static bool CanPaste()
        {
            return Clipboard.ContainsData(Format);
        }

        public static List<Indicator> GetList()
        {
            return Clipboard.GetData(Format) as List<Indicator> ?? new List<Indicator>();
        }

        public static void SetList(List<Indicator> indicators)
        {
            Clipboard.SetData(Format, indicators);
        }
    }
}
