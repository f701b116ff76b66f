using System;
using System.Collections.Generic;
using DrasaVo.BLL.IndicatorBase;

namespace Charting
{
    public partial class IndicatorListPanel
    {
        /// <summary>
        /// Opens the indicator editor on a new indicator and adds it when the user confirms.
        /// </summary>
        public void AddHistoryIndicator()
        {
            Indicator indicator = null;
            if (FormUtils.TryEditItem(ref indicator))
            {
                SetIndicators(new List<Indicator> { indicator });
            }
        }

        private void CopyHandle(object sender, EventArgs e)
        {
            ClipboardHelper.SetList(GetIndicators());
        }

        private void CutHandle(object sender, EventArgs e)
        {
            ClipboardHelper.SetList(GetIndicators());
            ClearIndicators();
        }

        private void ClearHandle(object sender, EventArgs e)
        {
            ClearIndicators();
        }
    }
}
