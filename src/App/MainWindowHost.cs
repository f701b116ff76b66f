/*
 * Shows a loading splash form and pumps messages so it paints; Hide closes it and needs Show
 * first.
 */
using System.Windows.Forms;

namespace App
{
    static class MainWindowHost
    {
        static LoadingSplashForm loading;
        public static void Show()
        {
            loading = new LoadingSplashForm();
            loading.Show();
            Application.DoEvents();
        }
        public static void Hide()
        {
            loading.Close();
        }
    }
}
