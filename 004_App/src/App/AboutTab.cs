using Charting;
using DrasaVo.Core.Languages;

namespace App
{
    /// <summary>
    /// The indicators' calculation test tab of the main window (Indicators, Calculation Test).
    /// It opens empty: its lists are not in the build yet.
    /// </summary>
    public class AboutTab : ChartTabPage
    {
        public AboutTab()
        {
            this.Text = LangManager.Current.FormMain_smiIndicatorsCalcTest;
        }
    }
}
