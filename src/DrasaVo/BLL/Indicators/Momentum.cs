/*
 * Computes a momentum line for each bar as the applied price times 100 divided by the same price
 * MomPeriod bars older, stores it in MomBuffer and turns it into buy or sell signals. init must
 * run first: it registers MomBuffer with plotBuffers, which replaces the field with a new series.
 * start then fills that series from the oldest uncounted bar down to shift 0. DoSignalInner reads
 * the filled buffer, while DoSignalBridge ignores it and asks the executor's iMomentum for values
 * at shifts 0 to 2. Level logics use one user level for long and its mirror around 100 for short.
 */
using System;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.MQ4;
using System.ComponentModel;
using DrasaVo.Support;
using App.Security;
using AccountServices;
using DrasaVo.BLL;
using System.Text;

namespace DrasaVo.BLL.Indicators
{
	[Serializable]
	public partial class Momentum : Indicator
	{
		public override IndicatorCategory Category { get { return IndicatorCategory.Oscillator; } }
		public override string ShortName { get { return "Momentum"; } }
		public override string LongName { get { return "Momentum"; } }
		/// <summary>
		/// Joins the time frame name, the period and the applied price name, e.g. period 14 gives
		/// "(&lt;time frame&gt;,14,&lt;price&gt;)".
		/// </summary>
		public override string BasePropDesc
		{
			get
			{
				StringBuilder stringBuffer = new StringBuilder();

				stringBuffer.Append("(");
				stringBuffer.Append(MqlExtensions.TimeFrameToName(TimeFrame));
				stringBuffer.Append(",");
				stringBuffer.Append(MomPeriod.ToString());
				stringBuffer.Append(",");
				stringBuffer.Append(MqlExtensions.PriceToName(AppliedPrice));
				stringBuffer.Append(")");

				return stringBuffer.ToString();
			}
		}
		/// <summary>
		/// Gives a short code for the selected Logic; a value outside the eight listed cases throws
		/// NotSupportedException instead of producing a description.
		/// </summary>
		public override string EAPropDesc
		{
			get
			{
				StringBuilder stringBuffer = new StringBuilder();

				stringBuffer.Append("(");
				switch (Logic)
				{
					case Momentum_Logics.MRises:
						stringBuffer.Append("MR");
						break;
					case Momentum_Logics.MFalls:
						stringBuffer.Append("MF");
						break;
					case Momentum_Logics.MIsHigherThanLevel:
						stringBuffer.Append("MHTL");
						break;
					case Momentum_Logics.MIsLowerThanLevel:
						stringBuffer.Append("MLTL");
						break;
					case Momentum_Logics.MCrossesLevelUpward:
						stringBuffer.Append("MCLU");
						break;
					case Momentum_Logics.MCrossesLevelDownward:
						stringBuffer.Append("MCLD");
						break;
					case Momentum_Logics.MChangesItsDirectionUpward:
						stringBuffer.Append("MCDU");
						break;
					case Momentum_Logics.MChangesItsDirectionDownward:
						stringBuffer.Append("MCDD");
						break;
					default: throw new NotSupportedException();
				}
				// Only the four level logics add the levels, e.g. LevelLineForLong 102 yields
				// "(MHTL:102,98)".
				if (LogicUsesLevelLine == true)
					stringBuffer.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
				stringBuffer.Append(")");

				return stringBuffer.ToString();
			}
		}

		/// <summary>
		/// Backing field read directly by LogicUsesLevelLine; the Logic setter stores any value
		/// without checks.
		/// </summary>
		private Momentum_Logics m_logic;
		/// <summary>
		/// RefreshProperties.All makes a property grid re-read every property after Logic changes.
		/// </summary>
		[Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
		public Momentum_Logics Logic { get { return m_logic; } set { m_logic = value; } }
		[Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
		public MQLConstants.APPLY_PRICES AppliedPrice { get; set; }

		/// <summary>
		/// One value drives the lookback in start, the first drawn bar in init, RequiredBars and
		/// the executor query in GetExecutorValue.
		/// </summary>
		[DefaultValue(14)]
		[Category("   (2) Indicator Parameters")]
		[DisplayName("Period")]
		public int MomPeriod { get; set; }
		/// <summary>
		/// Hidden from the property grid but still read by every level logic.
		/// </summary>
		[DefaultValue(0.0)]
		[DisplayName("Level Line for Long")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("   (3) Signal Parameters")]
		[Browsable(false)]
		public double LevelLineForLong { get; set; }
		[Browsable(false)]
		[Category("   (3) Signal Parameters")]
		[DisplayName("Level Line for Short")]
		public double LevelLineForShort
		{
			// Mirrors the long level around 100, the value the line takes when price is unchanged:
			// 102 gives 98, and 100 gives 100 for both sides.
			get { return 200 - this.LevelLineForLong; }
		}
		/// <summary>
		/// Null until init calls SetBuffer; start writes it and DoSignalInner passes it to the base
		/// signal helpers.
		/// </summary>
		private Series<double> MomBuffer;

		/// <summary>
		/// Reports MomPeriod, while start only computes once Bars exceeds MomPeriod.
		/// </summary>
		public override int RequiredBars
		{
			get { return MomPeriod; }
		}

		#region Methods
		/// <summary>
		/// True for the four logics compared against LevelLineForLong and LevelLineForShort;
		/// EAPropDesc uses it to decide whether to print them.
		/// </summary>
		private bool LogicUsesLevelLine
		{
			get
			{
				return m_logic == Momentum_Logics.MIsHigherThanLevel
					|| m_logic == Momentum_Logics.MIsLowerThanLevel
					|| m_logic == Momentum_Logics.MCrossesLevelUpward
					|| m_logic == Momentum_Logics.MCrossesLevelDownward;
			}
		}

		#region Calculation Based Indicator Logic
		public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }
		#endregion Calculation Based Indicator Logic

		#region User Methods



		#endregion User Methods
		#endregion Methods

		#region Methods (base)
		/// <summary>
		/// Performs no checks, so MomPeriod reaches init and start exactly as set.
		/// </summary>
		public override void CheckInputParameters()
		{ }

		/// <summary>
		/// Registers buffer 0 as a solid DodgerBlue line of width 1, labels it
		/// "Mom(&lt;period&gt;)" and sets MomPeriod as its first bar; SetBuffer hands the new
		/// series back through ref, so start must not run before this.
		/// </summary>
		protected override int init()
		{
			separateWindow = true;

			plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.DodgerBlue);
			plotBuffers.SetBuffer(0, ref MomBuffer);

			string shortName = "Mom(" + MomPeriod + ")";
			plotBuffers.SetIndicatorName(shortName);
			plotBuffers.SetLabel(0, shortName);
			plotBuffers.SetFirstBar(0, MomPeriod);

			return (0);
		}

		protected override int start()
		{
			// Treated below as the number of bars already computed in an earlier pass.
			int counted_bars = GetBufferCount();
			// Each value divides by the price MomPeriod bars older, so with Bars 14 and MomPeriod
			// 14 there is no complete pair and nothing is written.
			if (Bars <= MomPeriod)
				return 0;

			// initial zero
			int i;
			// On the first pass the oldest MomPeriod bars get 0: with Bars 20 and MomPeriod 14
			// these are indexes 19 to 6, which have no older partner.
			if (counted_bars < 1)
				for (i = 1; i <= MomPeriod; i++)
					MomBuffer[Bars - i] = 0.0;

			// INITIAL CALCULATIONS
			i = Bars - MomPeriod - 1;
			// The first pass starts at Bars - MomPeriod - 1, e.g. 5 for Bars 20, whose partner is
			// index 19; later passes redo only new bars, e.g. Bars 21 with counted_bars 20 gives i
			// = 0.
			if (counted_bars >= MomPeriod)
				i = Bars - counted_bars - 1;
			// MAIN LOOP
			while (i >= 0)
			{
				// A price of 1.10 against 1.00 MomPeriod bars older gives 110; a lower current
				// price gives less than 100.
				MomBuffer[i] = mqlExecuter.GetAppliedPrice(i, AppliedPrice) * 100 / mqlExecuter.GetAppliedPrice(i + MomPeriod, AppliedPrice);
				i--;
			}
			return 0;
		}

		/// <summary>
		/// Evaluates Logic against MomBuffer from shift 0 through the base-class helpers; the dir
		/// argument is not read here.
		/// </summary>
		protected override SignalDirection DoSignalInner(SignalDirection dir)
		{
			switch (Logic)
			{
				case Momentum_Logics.MRises:
					return RisingVsPrevious(0, MomBuffer);
				case Momentum_Logics.MFalls:
					return FallingVsPrevious(0, MomBuffer);
				case Momentum_Logics.MIsHigherThanLevel:
					return ValueVsTwoLevels(0, MomBuffer, LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MIsLowerThanLevel:
					return InvertedTwoLevels(0, MomBuffer, LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MCrossesLevelUpward:
					return CrossOverLevels(0, MomBuffer, LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MCrossesLevelDownward:
					return CrossUnderLevels(0, MomBuffer, LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MChangesItsDirectionUpward:
					return ReversalUpFromTwoBars(0, MomBuffer);
				case Momentum_Logics.MChangesItsDirectionDownward:
					return ReversalDownFromTwoBars(0, MomBuffer);
				default: throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Same eight cases as DoSignalInner, but on values queried from the executor: rise, fall
		/// and crosses compare shifts 0 and 1, and direction changes use shifts 0 to 2.
		/// </summary>
		protected override SignalDirection DoSignalBridge(SignalDirection dir)
		{
			switch (Logic)
			{
				case Momentum_Logics.MRises:
					return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
				case Momentum_Logics.MFalls:
					return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
				case Momentum_Logics.MIsHigherThanLevel:
					return ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MIsLowerThanLevel:
					return InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MCrossesLevelUpward:
					return CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MCrossesLevelDownward:
					return CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
				case Momentum_Logics.MChangesItsDirectionUpward:
					return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				case Momentum_Logics.MChangesItsDirectionDownward:
					return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
				default: throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Passes null as the symbol, together with this indicator's time frame, period and applied
		/// price.
		/// </summary>
		private double GetExecutorValue(int shift)
		{
			return mqlExecuter.iMomentum(null, TimeFrame, MomPeriod, AppliedPrice, shift);
		}
		#endregion Methods (base)
	}
}
