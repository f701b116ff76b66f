using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dortavik.Library.WinUI
{
    /// <summary>
    /// A group box whose title can be set from a text that carries a mnemonic marker.
    /// </summary>
    public class SimpleGroupBox : GroupBox
    {
        /// <summary>
        /// Shows the title without its shortcut: a single '&amp;' is dropped, a doubled one stays a
        /// literal '&amp;'.
        /// </summary>
        public void SetTitleWithoutShortCut(string title)
        {
            this.Text = title == null ? null : Regex.Replace(title, "&(&?)", "$1$1");
        }
    }
}
