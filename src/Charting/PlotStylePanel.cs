/*
 * Edits one indicator plot through a label, a color picker, a line style box and a width spinner
 * limited to 1–5. LoadPlot copies the plot into the controls and keeps a reference to it; each
 * change handler writes straight back to that same plot object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Localization;

namespace Charting
{
	/// <summary>
	/// Represents a class that provides components to graph indicator plots.
	/// </summary>
	public class PlotStylePanel : UserControl
	{
		private IContainer components;
		private NumericUpDown NumericUpDownLineWidth;
		private LineStyleComboBox ComboBoxLineStyle;
		private ColorPicker ButtonColor;
		private Label TextBoxName;
		private DrasaVo.BLL.IndicatorBase.IndicatorPlot _TheIndicatorPlot;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			NumericUpDownLineWidth = new NumericUpDown();
			ComboBoxLineStyle = new LineStyleComboBox();
			ButtonColor = new ColorPicker();
			TextBoxName = new Label();
			((ISupportInitialize)NumericUpDownLineWidth).BeginInit();
			this.SuspendLayout();
			//
			//NumericUpDownLineWidth
			//
			NumericUpDownLineWidth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			NumericUpDownLineWidth.Location = new Point(0, 71);
			NumericUpDownLineWidth.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
			NumericUpDownLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			NumericUpDownLineWidth.Name = StringTable.StringAt120();
			NumericUpDownLineWidth.Size = new Size(92, 20);
			NumericUpDownLineWidth.TabIndex = 7;
			NumericUpDownLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
			NumericUpDownLineWidth.ValueChanged += new EventHandler(this.NumericUpDownLineWidth_ValueChanged);
			//
			//ComboBoxLineStyle
			//
			ComboBoxLineStyle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ComboBoxLineStyle.BackColor = SystemColors.Window;
			ComboBoxLineStyle.SetContext(null);
			ComboBoxLineStyle.ForeColor = SystemColors.WindowText;
			ComboBoxLineStyle.Location = new Point(0, 45);
			ComboBoxLineStyle.Name = StringTable.StringAt121();
			ComboBoxLineStyle.SetReadOnly(false);
			ComboBoxLineStyle.Size = new Size(92, 20);
			ComboBoxLineStyle.TabIndex = 6;
			ComboBoxLineStyle.Text = StringTable.StringAt122();
			ComboBoxLineStyle.SetLineStyle(DashStyle.Solid);
			ComboBoxLineStyle.AddValueChanged(new EventHandler(this.ComboBoxLineStyle_LineStyleChanged));
			//
			//ButtonColor
			//
			ButtonColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ButtonColor.BackColor = SystemColors.Window;
			ButtonColor.SetContext(null);
			ButtonColor.ForeColor = SystemColors.WindowText;
			ButtonColor.Location = new Point(0, 19);
			ButtonColor.Name = StringTable.StringAt123();
			ButtonColor.SetReadOnly(false);
			ButtonColor.Size = new Size(92, 20);
			ButtonColor.TabIndex = 5;
			ButtonColor.Text = StringTable.StringAt44();
			ButtonColor.SetColor(Color.White);
			ButtonColor.AddValueChanged(new EventHandler(this.ButtonColor_ColorChanged));
			//
			//TextBoxName
			//
			TextBoxName.Location = new Point(0, 0);
			TextBoxName.Name = StringTable.StringAt4();
			TextBoxName.Size = new Size(92, 16);
			TextBoxName.TabIndex = 8;
			TextBoxName.Text = StringTable.StringAt19();
			TextBoxName.TextAlign = ContentAlignment.MiddleLeft;
			//
			//PlotStylePanel
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(TextBoxName);
			this.Controls.Add(NumericUpDownLineWidth);
			this.Controls.Add(ComboBoxLineStyle);
			this.Controls.Add(ButtonColor);
			this.Name = StringTable.StringAt124();
			this.Size = new Size(92, 93);
			((ISupportInitialize)NumericUpDownLineWidth).EndInit();
			this.ResumeLayout(false);
		}

		public PlotStylePanel()
		{
			InitializeComponent();
		}

		public void LoadPlot(DrasaVo.BLL.IndicatorBase.IndicatorPlot TheIndicatorPlot)
		{
			// The reference is stored before the controls are set, so change events raised while
			// loading find a plot to write to.
			_TheIndicatorPlot = TheIndicatorPlot;
			TextBoxName.Text = TheIndicatorPlot.Label;
			ButtonColor.SetColor(TheIndicatorPlot.Color);
			ComboBoxLineStyle.SetLineStyle(TheIndicatorPlot.Style);
			// A width outside 1–5 makes NumericUpDown throw ArgumentOutOfRangeException.
			NumericUpDownLineWidth.Value = TheIndicatorPlot.Width;
		}

		private void ButtonColor_ColorChanged(object sender, EventArgs e)
		{
			_TheIndicatorPlot.Color = ButtonColor.GetColor();
		}

		private void ComboBoxLineStyle_LineStyleChanged(object sender, EventArgs e)
		{
			_TheIndicatorPlot.Style = ComboBoxLineStyle.GetLineStyle();
		}

		private void NumericUpDownLineWidth_ValueChanged(object sender, EventArgs e)
		{
			_TheIndicatorPlot.Width = Convert.ToInt32(NumericUpDownLineWidth.Value);
		}
	}
}
