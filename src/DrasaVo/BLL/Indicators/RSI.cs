/*
 * Computes the Relative Strength Index with Wilder-style smoothing and turns it into signal
 * directions. start keeps the smoothed average gain and loss in two hidden buffers. It seeds them
 * with a plain average over the oldest window, then updates each newer bar from the bar before it,
 * so bars are processed oldest to newest. The RSI line comes from the ratio of the two averages.
 * As in CCI, signals come from the local RSIBuffer or from the executor's iRSI values, chosen by
 * Logic.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;

using DrasaVo.Core;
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
	public class RSI : Indicator
	{
		#region Private properties ---------------------------------------------------

		private RSI_Logics m_logic;
		[Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
		public RSI_Logics Logic { get { return m_logic; } set { m_logic = value; } }
		[Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
		public MQLConstants.APPLY_PRICES ApplyTo { get; set; }
		/// <summary>
		/// RSIBuffer is plotted; PosBuffer and NegBuffer carry the running averages from bar to bar
		/// and are drawn with DRAW_NONE.
		/// </summary>
		private Series<double> RSIBuffer;
		private Series<double> PosBuffer;
		private Series<double> NegBuffer;

		#endregion


		#region Constructors ---------------------------------------------------------

		public RSI() { }

		#endregion


		#region Necessary overrides --------------------------------------------------

		public override IndicatorCategory Category { get { return IndicatorCategory.Momentum; } }
		public override string ShortName { get { return "RSI"; } }
		public override string LongName { get { return "Relative Strength Index"; } }

		/// <summary>
		/// With the default period this gives "(&lt;time frame&gt;,14,&lt;price&gt;)".
		/// </summary>
		public override string BasePropDesc
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(MqlExtensions.TimeFrameToName(this.TimeFrame));
				sb.Append(",");
				sb.Append(this.RSIPeriod);
				sb.Append(",");
				sb.Append(MqlExtensions.PriceToName(this.ApplyTo));
				sb.Append(")");
				return sb.ToString();
			}
		}

		/// <summary>
		/// With the default level 70, RsiIsHigherThanLevel gives "(RHTL:70,30)"; a Logic value
		/// outside the switch throws.
		/// </summary>
		public override string EAPropDesc
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				switch (this.Logic)
				{
					case RSI_Logics.RsiRises:
						sb.Append("RR");
						break;
					case RSI_Logics.RsiFalls:
						sb.Append("RF");
						break;
					case RSI_Logics.RsiIsHigherThanLevel:
						sb.Append("RHTL");
						break;
					case RSI_Logics.RsiIsLowerThanLevel:
						sb.Append("RLTL");
						break;
					case RSI_Logics.RsiCrossesLevelUpward:
						sb.Append("RCLU");
						break;
					case RSI_Logics.RsiCrossesLevelDownward:
						sb.Append("RCLD");
						break;
					case RSI_Logics.RsiChangesItsDirectionUpward:
						sb.Append("RCDU");
						break;
					case RSI_Logics.RsiChangesItsDirectionDownward:
						sb.Append("RCDD");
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

		public override int RequiredBars { get { return RSIPeriod; } }
		#endregion


		#region External properties --------------------------------------------------

		[Category("   (2) Indicator Parameters"), DefaultValue(14)]
		public int RSIPeriod { get; set; }

		#endregion


		#region Signal propeties -----------------------------------------------------

		[Category("   (3) Signal Parameters"), DisplayName("Level Line for Long"), DefaultValue(70d)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public double LevelLineForLong { get; set; }

		/// <summary>
		/// Mirrors the long level around 50: 70 gives 30 and 80 gives 20.
		/// </summary>
		[Category("   (3) Signal Parameters"), DisplayName("Level Line for Short")]
		[Browsable(false)]
		public double LevelLineForShort { get { return 100 - this.LevelLineForLong; } }

		private bool LogicUsesLevelLine { get { return m_logic == RSI_Logics.RsiIsHigherThanLevel || m_logic == RSI_Logics.RsiIsLowerThanLevel || m_logic == RSI_Logics.RsiCrossesLevelUpward || m_logic == RSI_Logics.RsiCrossesLevelDownward; } }

		public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }
		#endregion


		#region Protected methods ----------------------------------------------------

		public override void CheckInputParameters()
		{
		}

		/// <summary>
		/// Unlike CCI, no default is forced onto RSIPeriod here, so the property value is used as
		/// set.
		/// </summary>
		protected override int init()
		{
			separateWindow = true;
			plotBuffers.SetBuffer(0, ref RSIBuffer);
			plotBuffers.SetBuffer(1, ref PosBuffer);
			plotBuffers.SetBuffer(2, ref NegBuffer);

			// **PROPERTIES**
			plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.RGB_TEAL);
			plotBuffers.SetDrawStyle(1, DrawType.DRAW_NONE, BufferStyle.STYLE_EMPTY, -1, LineSettings.RGB_DEFAULT);
			plotBuffers.SetDrawStyle(2, DrawType.DRAW_NONE, BufferStyle.STYLE_EMPTY, -1, LineSettings.RGB_DEFAULT);

			return 0;
		}

		protected override int start()
		{
			int pos;
			// Index 0 is the newest bar and Bars() - 1 the oldest; this is how many bars are
			// already computed.
			int counted_bars = plotBuffers.GetCurrentIndex();
			// Needs RSIPeriod + 1 bars to form one full set of RSIPeriod price changes.
			if (mqlExecuter.Bars() <= RSIPeriod)
				return (0);

			// On the first pass the oldest RSIPeriod slots are marked NaN because they have no
			// average yet.
			if (counted_bars < 1)
				for (pos = 1; pos <= RSIPeriod; pos++) RSIBuffer[mqlExecuter.Bars() - pos] = double.NaN;

			// Последний посчитанный бар будет пересчитан, поэтому переходим к более старому бару
			pos = mqlExecuter.Bars() - RSIPeriod - 1;
			// With Bars() = 100 and RSIPeriod = 14, the first start is 85. Once 99 bars are
			// counted, the start becomes 0, so only the newest bar is recomputed.
			if (counted_bars >= RSIPeriod)
				pos = mqlExecuter.Bars() - counted_bars - 1;
			while (pos >= 0) 
			{
				double diff;
				// Both sums are reset for each bar, so in the later branch at most one of them is
				// non-zero.
				double sumn = 0.0;
				double sump = 0.0;
				// Ищем первую ячейку отсчета
				if (pos == mqlExecuter.Bars() - RSIPeriod - 1)
				{ 
					// There are exactly RSIPeriod changes from Bars() - 2 down to pos; in the
					// example above, 98 down to 85 is 14. Gains add to sump, and losses, made
					// positive, add to sumn.
					for (int i = mqlExecuter.Bars() - 2; i >= pos; i--)
				 	{ 
						diff = mqlExecuter.GetAppliedPrice(i, ApplyTo) - mqlExecuter.GetAppliedPrice(i + 1, ApplyTo);
						if (diff > 0) sump += diff; else sumn -= diff; 
				 	}
					PosBuffer[pos] = sump / RSIPeriod;
					NegBuffer[pos] = sumn / RSIPeriod;
				}
				// Последующие расчеты
				else 
				{
					diff = mqlExecuter.GetAppliedPrice(pos, ApplyTo) - mqlExecuter.GetAppliedPrice(pos + 1, ApplyTo);
					if (diff > 0) sump = diff; else sumn = -diff;
					// Each average keeps (RSIPeriod - 1) / RSIPeriod of the older bar's value and
					// adds 1 / RSIPeriod of this bar's change. This needs pos + 1 to be done
					// already, which the oldest-first loop ensures.
					PosBuffer[pos] = (PosBuffer[pos + 1] * (RSIPeriod - 1) + sump) / RSIPeriod;
					NegBuffer[pos] = (NegBuffer[pos + 1] * (RSIPeriod - 1) + sumn) / RSIPeriod;
				}

				// With no average loss the ratio is undefined, so the bar gets NaN rather than
				// 100. Otherwise, for example, an average gain of 2 and loss of 1 give 100 - 100 /
				// 3 = 66.67.
				if(NegBuffer[pos] == 0.0)
					RSIBuffer[pos] = double.NaN;
				else
					RSIBuffer[pos] = 100.0 - 100.0 / (1.0 + PosBuffer[pos] / NegBuffer[pos]);
				pos--;
			}

			return (0);
		}

		/// <summary>
		/// Evaluates the chosen logic on the values start left in RSIBuffer at shift 0.
		/// </summary>
		protected override SignalDirection DoSignalInner(SignalDirection dir)
		{
			switch (this.Logic)
			{
				case RSI_Logics.RsiRises:
					return RisingVsPrevious(0, RSIBuffer);
				case RSI_Logics.RsiFalls:
					return FallingVsPrevious(0, RSIBuffer);
				case RSI_Logics.RsiIsHigherThanLevel:
					return ValueVsTwoLevels(0, RSIBuffer, LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiIsLowerThanLevel:
					return InvertedTwoLevels(0, RSIBuffer, LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiCrossesLevelUpward:
					return CrossOverLevels(0, RSIBuffer, LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiCrossesLevelDownward:
					return CrossUnderLevels(0, RSIBuffer, LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiChangesItsDirectionUpward:
					return ReversalUpFromTwoBars(0, RSIBuffer);
				case RSI_Logics.RsiChangesItsDirectionDownward:
					return ReversalDownFromTwoBars(0, RSIBuffer);
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Same cases fed from the executor's iRSI: rises, falls and crossings use shifts 0 and 1,
		/// level tests use shift 0, and reversals use three shifts.
		/// </summary>
		protected override SignalDirection DoSignalBridge(SignalDirection dir)
		{
			switch (this.Logic)
			{
				case RSI_Logics.RsiRises:
					return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
				case RSI_Logics.RsiFalls:
					return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
				case RSI_Logics.RsiIsHigherThanLevel:
					return ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiIsLowerThanLevel:
					return InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiCrossesLevelUpward:
					return CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiCrossesLevelDownward:
					return CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case RSI_Logics.RsiChangesItsDirectionUpward:
					return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				case RSI_Logics.RsiChangesItsDirectionDownward:
					return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				default:
					throw new NotSupportedException();
			}
		}

		#endregion


		#region Private helper methods -----------------------------------------------

		/// <summary>
		/// Requests RSI for this.TimeFrame, RSIPeriod and ApplyTo at the given shift, where 0 is
		/// the newest bar.
		/// </summary>
		private double GetExecutorValue(int shift)
		{
			return mqlExecuter.iRSI(null, this.TimeFrame, this.RSIPeriod, ApplyTo, shift);
		}

		#endregion
	}
}
