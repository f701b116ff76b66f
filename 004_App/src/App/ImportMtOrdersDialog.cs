using System.Windows.Forms;
using DrasaVo.Core.Languages;

namespace App
{
    /// <summary>
    /// The choice of a MetaTrader order file for the runner (Import, MetaTrader Orders). The file
    /// selection and the runner are not in the build yet, so it opens empty and only cancels.
    /// </summary>
    public class ImportMtOrdersDialog : DialogBase
    {
        private string orderFile;
        private bool launchOnly;

        public ImportMtOrdersDialog()
        {
            this.Text = LangManager.Current.FormMain_smiImportMTOrders;
            this.SetDescription(LangManager.Current.FormMain_smiImportMTOrders);
            this.SetOkButtonHidden(true);
        }

        public bool IsLaunchOnly()
        {
            return this.launchOnly;
        }

        public string GetSelection()
        {
            return this.orderFile;
        }
    }
}
