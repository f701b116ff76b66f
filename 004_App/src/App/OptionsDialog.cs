using DrasaVo.Core.Languages;

namespace App
{
    /// <summary>
    /// The program's options (Settings, Options). Its settings are not in the build yet, so it
    /// opens empty.
    /// </summary>
    public class OptionsDialog : DialogBase
    {
        private readonly AccessFlags access;

        private OptionsDialog(AccessFlags access)
        {
            this.access = access;
            this.Text = LangManager.Current.FormMain_smiOptions;
            this.SetDescription(LangManager.Current.FormMain_smiOptions);
        }

        public static void Show(AccessFlags access)
        {
            using (OptionsDialog form = new OptionsDialog(access))
                form.ShowDialog();
        }
    }
}
