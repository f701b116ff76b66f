using System.Windows.Forms;

namespace Charting
{
    internal static class MessageDialog
    {
        public static void ShowInformation(string text, string caption)
        {
            // Modal: returns only after the user closes the box with OK.
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
