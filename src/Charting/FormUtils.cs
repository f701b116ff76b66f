using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.Languages;
using DrasaVo.Support;

namespace Charting
{
    internal static class FormUtils
    {
        /// <summary>
        /// Opens the indicator editor on a copy of the indicator, or on a new one when it is null.
        /// On OK the copy takes the indicator's place; the user may have picked another kind of
        /// indicator, so another instance may come back.
        /// </summary>
        public static bool TryEditItem(ref Indicator item)
        {
            using (var form = new IndicatorEditForm(item == null ? null : (Indicator)item.Clone()))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                item = form.Indicator;
                return true;
            }
        }
    }

    /// <summary>
    /// The kind of indicator, its properties and the styles of its plots. OK closes the form only
    /// when the indicator's setup validates.
    /// </summary>
    internal class IndicatorEditForm : Form
    {
        internal readonly ComboBox TypeBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "LongName" };
        internal readonly PropertyGrid Grid = new PropertyGrid { Dock = DockStyle.Fill };
        internal readonly Button OkButton = new Button { Text = LangManager.Current.FormDialogBase_btnOK };
        private readonly FlowLayoutPanel plots = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };

        public IndicatorEditForm(Indicator indicator)
        {
            Text = LangManager.Current.General_Edit;
            Size = new Size(420, 560);
            StartPosition = FormStartPosition.CenterParent;
            var cancel = new Button { Text = LangManager.Current.FormDialogBase_btnCancel, DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, OkButton });
            Controls.AddRange(new Control[] { Grid, plots, TypeBox, buttons });
            AcceptButton = OkButton;
            CancelButton = cancel;

            // One new indicator of every known kind, the edited one standing for its own kind.
            Indicator[] kinds = SerializationTypes.GetKnownTypes()
                .Select(type => indicator != null && type == indicator.GetType() ? indicator : (Indicator)Activator.CreateInstance(type))
                .OrderBy(kind => kind, IndicatorComparers.GetInstance()).ToArray();
            TypeBox.Items.AddRange(kinds);
            TypeBox.SelectedIndexChanged += (sender, e) => ShowIndicator((Indicator)TypeBox.SelectedItem);
            TypeBox.SelectedIndex = Math.Max(0, Array.IndexOf(kinds, indicator));
            OkButton.Click += OkButton_Click;
        }

        internal Indicator Indicator
        {
            get { return (Indicator)Grid.SelectedObject; }
        }

        private void ShowIndicator(Indicator indicator)
        {
            Grid.SelectedObject = indicator;
            plots.Controls.Clear();
            foreach (IndicatorPlot plot in indicator.SavedPlots)
            {
                var panel = new PlotStylePanel();
                panel.LoadPlot(plot);
                plots.Controls.Add(panel);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                Indicator.ValidateSetup();
                DialogResult = DialogResult.OK;
            }
            catch (ValidationException ex)
            {
                MessageDialog.ShowInformation(ex.Message, Text);
            }
        }
    }
}
