/*
 * Holds one indicator plot: its values, bar range, shift and drawing settings, plus an optional
 * level that MatchesLevel compares values with. ToPlot and ApplyPlot copy the visual settings to
 * and from an IndicatorPlot.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Text;

namespace App.Security
{
	/// <summary>
	/// Attributes of Indicator plot
	/// </summary>
	public class PlotSeries
	{
		public PlotSeries()
		{

		}

		public PlotSeries(IList<double> values)
		{
			this.Values = values;
		}

		private bool hasLevel;

		public int Shift
		{
			get { return shift; }
			set { shift = value; }
		}

		private int shift;

		/// <summary>
		/// NaN here means no level is set; SetLevel keeps hasLevel in step with this field, so
		/// change the level only through SetLevel.
		/// </summary>
		private double level = double.NaN;

		public IList<double> Values
		{
			get { return values; }
			set { values = value; }
		}

		private IList<double> values;

		public int FirstBar
		{
			get { return firstBar; }
			set { firstBar = value; }
		}

		private int firstBar;

		public int LastBar
		{
			get { return lastBar; }
			set { lastBar = value; }
		}

		private int lastBar;

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		private Color color;

		public DashStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		private DashStyle style;

		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		private int width;

		public string Label
		{
			get { return label; }
			set { label = value; }
		}

		private string label;

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		private bool visible;

		public bool IsDrawn
		{
			get { return isDrawn; }
			set { isDrawn = value; }
		}

		private bool isDrawn;

		/// <summary>
		/// The list column that shows this series (the calculation test's list).
		/// </summary>
		public int ChartIndicator
		{
			get { return chartIndicator; }
			set { chartIndicator = value; }
		}

		private int chartIndicator;

		public void SetLevel(double value)
		{
			level = value;
			hasLevel = !double.IsNaN(value);
		}

		/// <summary>
		/// With a level set, the test is exact equality, so 0.1 + 0.2 does not match a level of
		/// 0.3; with no level, only NaN entries match. Values must be non-null and index must lie
		/// inside it.
		/// </summary>
		public bool MatchesLevel(int index)
		{
			if (hasLevel)
			{
				return
					Values[index] == level;
			}
			else
			{
				return
					double.IsNaN(
						Values[index]);
			}
		}

		public DrasaVo.BLL.IndicatorBase.IndicatorPlot ToPlot()
		{
			DrasaVo.BLL.IndicatorBase.IndicatorPlot plot = new DrasaVo.BLL.IndicatorBase.IndicatorPlot();

			// (1/2) visual
			plot.Label = Label;
			plot.Color = Color;
			plot.Style = Style;
			plot.Width = Width;

			// (2/2) return
			return plot;
		}

		/// <summary>
		/// Label is not copied back, so the series keeps its own label while taking the plot's
		/// color, style and width.
		/// </summary>
		public void ApplyPlot(DrasaVo.BLL.IndicatorBase.IndicatorPlot plot)
		{
			Color = plot.Color;
			Style = plot.Style;
			Width = plot.Width;
		}

		public override string ToString()
		{
			// Reads Values.Count, so Values must not be null when this runs.
			return
				string.Format(StringTable.GetString45(),
					Shift, Values.Count, FirstBar);
		}
	}
}
