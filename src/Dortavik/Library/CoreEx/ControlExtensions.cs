using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Dortavik.Library.CoreEx
{
    /// <summary>
    /// Helpers on plain Windows Forms controls: a caption beside a box, numbers read and written
    /// leniently, dates kept in a picker's range, and combo box positions.
    /// </summary>
    public static class ControlExtensions
    {
        private static readonly ConditionalWeakTable<Control, Label> Captions = new ConditionalWeakTable<Control, Label>();

        /// <summary>
        /// Shows the caption in a label at the control's left and narrows the control, whose right
        /// edge stays, to the room left; a later call replaces the caption and widths again. Needs
        /// the control on its parent.
        /// </summary>
        public static void CorrectWidth(this Control control, string caption)
        {
            Label label;
            if (!Captions.TryGetValue(control, out label))
            {
                if (control.Parent == null) return;

                label = new Label() { AutoSize = false, TextAlign = System.Drawing.ContentAlignment.MiddleLeft, Left = control.Left, Enabled = control.Enabled };
                control.Parent.Controls.Add(label);
                control.EnabledChanged += delegate { label.Enabled = control.Enabled; };
                Captions.Add(control, label);
            }

            int right = control.Right;
            label.Text = caption;
            label.Width = string.IsNullOrEmpty(caption) ? 0 : label.PreferredWidth;
            label.Height = control.Height;
            label.Top = control.Top;
            control.Left = label.Right + (label.Width > 0 ? 3 : 0);
            control.Width = Math.Max(right - control.Left, 20);
        }

        /// <summary>
        /// The control's text as a whole number: read in the current culture, else the invariant
        /// one, rounded; 0 when it holds no number.
        /// </summary>
        public static int GetIntThorough(this Control control)
        {
            double value;
            if (double.TryParse(control.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value)
                || double.TryParse(control.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return (int)Math.Round(Math.Max(int.MinValue, Math.Min(int.MaxValue, value)));
            }
            return 0;
        }

        public static void SetIntThorough(this Control control, int value)
        {
            control.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        public static void SetDoubleThorough(this Control control, double value)
        {
            control.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Shows the date, moved into the picker's range; no date leaves the picker as it is.
        /// </summary>
        public static void SetDateTime(this DateTimePicker picker, DateTime? value)
        {
            if (!value.HasValue) return;

            DateTime date = value.Value;
            if (date < picker.MinDate) date = picker.MinDate;
            if (date > picker.MaxDate) date = picker.MaxDate;
            picker.Value = date;
        }

        /// <summary>
        /// The selected item's value (SelectedValue when the box is bound with a ValueMember), else
        /// the selected item itself; null when nothing is selected.
        /// </summary>
        public static object SelectedItemValue(this ComboBox combo)
        {
            return combo.SelectedValue ?? combo.SelectedItem;
        }

        /// <summary>
        /// The selected index, or, when the text was typed, the index of the item it names; -1 when
        /// none.
        /// </summary>
        public static int SelectedPosition(this ComboBox combo)
        {
            return combo.SelectedIndex >= 0 ? combo.SelectedIndex : combo.FindStringExact(combo.Text);
        }

        /// <summary>
        /// Selects the item the box's text names, if there is one.
        /// </summary>
        public static void UpdateIfAny(this ComboBox combo)
        {
            int index = combo.FindStringExact(combo.Text);
            if (index >= 0 && index != combo.SelectedIndex) combo.SelectedIndex = index;
        }
    }
}
