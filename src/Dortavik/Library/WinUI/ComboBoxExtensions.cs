using System;
using System.Windows.Forms;

namespace Dortavik.Library.WinUI
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// The selected item when it is a T, else the box's text parsed as a T (by name, any case);
        /// default(T) when neither gives one.
        /// </summary>
        public static T ToEnum<T>(this ComboBox combo) where T : struct
        {
            if (combo.SelectedItem is T) return (T)combo.SelectedItem;

            T value;
            return Enum.TryParse(combo.Text, true, out value) ? value : default(T);
        }
    }
}
