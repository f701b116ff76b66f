/*
 * Computes the Commodity Channel Index over chart bars and turns it into signal directions. start
 * fills four series: a moving average of the applied price taken from the executor's iMA, a scaled
 * mean absolute deviation of each bar's typical value from that average, the typical value's
 * distance from the average, and their ratio as the CCI line. Later calls recompute only the
 * newest bars, based on the count the buffers already hold. Signals come either from the local CCI
 * buffer or from the executor's iCCI values, both chosen by Logic.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;

using DrasaVo.Core.MQ4;
using DrasaVo.Core.Enums;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Support;
using App.Security;
using AccountServices;

namespace DrasaVo.BLL.Indicators
{
	[Serializable]
	public class CCI : Indicator
	{
		#region Private properties ---------------------------------------------------

		/// <summary>
		/// Backs Logic; LogicUsesLevelLine reads it directly.
		/// </summary>
		private CCI_Logics m_logic;		
		[Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
		public CCI_Logics Logic { get { return m_logic; } set { m_logic = value; } }
		[Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
		public MQLConstants.MA_METHODS MA_Method { get; set; }
		[Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_TYPICAL)]
		public MQLConstants.APPLY_PRICES ApplyTo { get; set; }
		/// <summary>
		/// Buffer 0 is the CCI line, the only one given a draw style in init; the other three hold
		/// intermediate values.
		/// </summary>
		private Series<double> CCIBuffer;
		private Series<double> RelBuffer;
		private Series<double> DevBuffer;
		private Series<double> MovBuffer;

		#endregion


		#region Constructors ---------------------------------------------------------

		public CCI() { }

		#endregion


		#region Necessary overrides --------------------------------------------------

		public override IndicatorCategory Category { get { return IndicatorCategory.Oscillators; } }
		public override string ShortName { get { return "CCI"; } }
		public override string LongName { get { return "Commodity Channel Index"; } }

		/// <summary>
		/// With the default period and multiplier this gives "(&lt;time
		/// frame&gt;,14,&lt;method&gt;,&lt;price&gt;,0.015)".
		/// </summary>
		public override string BasePropDesc
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(MqlExtensions.TimeFrameToName(this.TimeFrame));
				sb.Append(",");
				sb.Append(this.CCIPeriod.ToString());
				sb.Append(",");
				sb.Append(MqlExtensions.MethodToName(this.MA_Method));
				sb.Append(",");
				sb.Append(MqlExtensions.PriceToName(this.ApplyTo));
				sb.Append(",");
				sb.Append(this.Multiplier.ToString());
				sb.Append(")");
				return sb.ToString();
			}
		}

		/// <summary>
		/// The four level logics append both levels, so CciIsHigherThanLevel at the default 100
		/// gives "(CHTL:100,-100)". A Logic value outside the switch throws.
		/// </summary>
		public override string EAPropDesc
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				switch (this.Logic)
				{
					case CCI_Logics.CciRises:
						sb.Append("CR");
						break;
					case CCI_Logics.CciFalls:
						sb.Append("CF");
						break;
					case CCI_Logics.CciIsHigherThanLevel:
						sb.Append("CHTL");
						break;
					case CCI_Logics.CciIsLowerThanLevel:
						sb.Append("CLTL");
						break;
					case CCI_Logics.CciCrossesLevelUpward:
						sb.Append("CCLU");
						break;
					case CCI_Logics.CciCrossesLevelDownward:
						sb.Append("CCLD");
						break;
					case CCI_Logics.CciChangesItsDirectionUpward:
						sb.Append("CCDU");
						break;
					case CCI_Logics.CciChangesItsDirectionDownward:
						sb.Append("CCDD");
						break;
					default:
						throw new NotSupportedException();
				}

				if (this.LogicUsesLevelLine)
					sb.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);

				sb.Append(")");
				return sb.ToString();
			}
		}

		public override int RequiredBars { get { return CCIPeriod; } }
 		#endregion


		#region External properties --------------------------------------------------

		[Category("   (2) Indicator Parameters"), DisplayName("Period"), DefaultValue(14)]
		public int CCIPeriod { get; set; }


		[Category("   (2) Indicator Parameters"), DisplayName("Multiplier"), DefaultValue(0.015d)]
		public double Multiplier { get; set; }

		#endregion


		#region Signal propeties -----------------------------------------------------

		/// <summary>
		/// Level for long should be above zero. 
		/// </summary>
		[Category("   (3) Signal Parameters"), DisplayName("Level Line for Long"), DefaultValue(100d)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public double LevelLineForLong { get; set; }

		/// <summary>
		/// Mirrors the long level around zero: 100 gives -100, so only LevelLineForLong can be set.
		/// </summary>
		[Category("   (3) Signal Parameters"), DisplayName("Level Line for Short")]
		[Browsable(false)]
		public double LevelLineForShort { get { return 0 - this.LevelLineForLong; } }

		private bool LogicUsesLevelLine { get { return m_logic == CCI_Logics.CciIsHigherThanLevel || m_logic == CCI_Logics.CciIsLowerThanLevel || m_logic == CCI_Logics.CciCrossesLevelUpward || m_logic == CCI_Logics.CciCrossesLevelDownward; } }

		public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

		#endregion


		#region Protected methods ----------------------------------------------------

		public override void CheckInputParameters()
		{
		}

		/// <summary>
		/// Registers the four buffers by slot. A period of zero or less is replaced by 14 here,
		/// before it is passed to SetFirstBar and the label.
		/// </summary>
		protected override int init()
		{
			separateWindow = true;
			plotBuffers.ReserveBuffers(4);

			plotBuffers.SetBuffer(0, ref CCIBuffer);
			plotBuffers.SetBuffer(1, ref RelBuffer);
			plotBuffers.SetBuffer(2, ref DevBuffer);
			plotBuffers.SetBuffer(3, ref MovBuffer);

			// ** Draw properties ** 

			plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.RGB_DARKORANGE);

			if (CCIPeriod <= 0)
				CCIPeriod = 14;

			plotBuffers.SetFirstBar(0, CCIPeriod);

			string short_name = "CCI(" + CCIPeriod + ")";
			plotBuffers.SetIndicatorName(short_name);
			plotBuffers.SetLabel(0, short_name);

			return (0);
		}

		protected override int start()
		{
			int i, j;
			double current, fsum, fprice;
			// Index 0 is the newest bar and higher indices are older, so Bars - 1 is the oldest
			// bar.
			int counted_bars = GetBufferCount();

			// Needs a period of at least 2 and at least CCIPeriod + 1 bars; otherwise the buffers
			// are left untouched.
			if (CCIPeriod <= 1)
				return (0);

			if (Bars <= CCIPeriod)
				return (0);

			if (counted_bars < 1)
			{
				for (i = 1; i <= CCIPeriod; i++) CCIBuffer[Bars - i] = 0.0;
				for (i = 1; i <= CCIPeriod; i++) DevBuffer[Bars - i] = 0.0;
				for (i = 1; i <= CCIPeriod; i++) MovBuffer[Bars - i] = 0.0;
			}

			// Refreshes the average for each new bar plus the last counted one. With Bars = 100
			// and counted_bars = 99, limit is 2, so shifts 0 and 1 are recomputed.
			int limit = Bars - counted_bars;
			if (counted_bars > 0) limit++;

			for (i = 0; i < limit; i++)
				MovBuffer[i] = mqlExecuter.iMA(null, TIME_FRAMES.UserByChart, CCIPeriod, 0, MA_Method, ApplyTo, i);

			// The first run starts at the oldest bar with a full window. For example, Bars = 100
			// and CCIPeriod = 14 give i = 86, whose window covers bars 86 to 99. Later runs start
			// at Bars - counted_bars - 1. All three passes repeat this start.
			i = Bars - CCIPeriod;
			if (counted_bars > CCIPeriod - 1) i = Bars - counted_bars - 1;

			// Multiplier is folded into the deviation, so CCI = (typical - MA) / (Multiplier *
			// mean absolute deviation). With 0.015 and period 14, each summed deviation is scaled
			// by about 0.00107.
			double multi = Multiplier / CCIPeriod; 

			for (; i >= 0; i--)
			{
				fsum = 0.0;
				// The window runs from bar i back through CCIPeriod - 1 older bars. Each typical
				// value is compared with the average at bar i, not at bar j.
				for (j = i + CCIPeriod - 1; j >= i; j--)
				{
					fprice = (GetBarSeriesValue(j) + GetBarPriceValue(j) + GetBarRawValue(j)) / 3;
					fsum += mqlExecuter.MathAbs(fprice - MovBuffer[i]);
				}
				DevBuffer[i] = fsum * multi; 
			}

			i = Bars - CCIPeriod;
			if (counted_bars > CCIPeriod - 1) i = Bars - counted_bars - 1;
			while (i >= 0) 
			{
				current = (GetBarSeriesValue(i) + GetBarPriceValue(i) + GetBarRawValue(i)) / 3;
				RelBuffer[i] = current - MovBuffer[i];
				i--;
			}
			
			i = Bars - CCIPeriod;
			if (counted_bars > CCIPeriod - 1) i = Bars - counted_bars - 1;
			while (i >= 0) 
			{
				// A window of identical typical values has zero deviation; CCI is set to 0 there
				// instead of dividing.
				if (DevBuffer[i] == 0.0)
					CCIBuffer[i] = 0.0;
				else
					CCIBuffer[i] = (RelBuffer[i]) / (DevBuffer[i]);
				i--;
			}

			return (0); 
		}

		/// <summary>
		/// Evaluates the chosen logic on the values start left in CCIBuffer at shift 0.
		/// </summary>
		protected override SignalDirection DoSignalInner(SignalDirection dir)
		{
			switch (this.Logic)
			{
				case CCI_Logics.CciRises:
					return RisingVsPrevious(0, CCIBuffer);
				case CCI_Logics.CciFalls:
					return FallingVsPrevious(0, CCIBuffer);
				case CCI_Logics.CciIsHigherThanLevel:
					return ValueVsTwoLevels(0, CCIBuffer, LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciIsLowerThanLevel:
					return InvertedTwoLevels(0, CCIBuffer, LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciCrossesLevelUpward:
					return CrossOverLevels(0, CCIBuffer, LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciCrossesLevelDownward:
					return CrossUnderLevels(0, CCIBuffer, LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciChangesItsDirectionUpward:
					return ReversalUpFromTwoBars(0, CCIBuffer);
				case CCI_Logics.CciChangesItsDirectionDownward:
					return ReversalDownFromTwoBars(0, CCIBuffer);
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// This path takes the values from the executor's iCCI call instead of the local buffer,
		/// with GetExecutorValue(0) the newest bar.
		/// </summary>
		protected override SignalDirection DoSignalBridge(SignalDirection dir)
		{
			// Rises and falls compare shifts 0 and 1, level tests use shift 0, crossings use
			// shifts 0 and 1, and reversals use three shifts.
			switch (this.Logic)
			{
				case CCI_Logics.CciRises:
					return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
				case CCI_Logics.CciFalls:
					return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
				case CCI_Logics.CciIsHigherThanLevel:
					return ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciIsLowerThanLevel:
					return InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciCrossesLevelUpward:
					return CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciCrossesLevelDownward:
					return CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case CCI_Logics.CciChangesItsDirectionUpward:
					return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				case CCI_Logics.CciChangesItsDirectionDownward:
					return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				default:
					throw new NotSupportedException();
			}
		}

		#endregion


		#region Private helper methods -----------------------------------------------

		/// <summary>
		/// Passes this.TimeFrame, CCIPeriod and ApplyTo; MA_Method and Multiplier are not part of
		/// this call.
		/// </summary>
		private double GetExecutorValue(int shift)
		{
			return mqlExecuter.iCCI(null, this.TimeFrame, this.CCIPeriod, ApplyTo, shift);
		}

		#endregion
	}
}
