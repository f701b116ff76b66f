/*
 * Computes the Force Index into one plotted buffer and turns it into trade signals chosen by
 * Logic. On each start call, every uncounted bar gets the value GetBarIntValue returns for that
 * bar, multiplied by the change in the configured moving average between that bar and the next
 * higher index. DoSignalInner reads that local buffer. DoSignalBridge instead asks
 * mqlExecuter.iForce for the same indicator with the same period, method and price. Only the long
 * level is stored; the short level is its negation, and the pair feeds the level-based logics and
 * the EA description.
 */
using System;
using System.ComponentModel;
using System.Text;
using App.Security;
using AccountServices;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class ForceIndex : Indicator
    {
        ForceIndex_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public ForceIndex_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS ExtForceMAMethod { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ExtForceAppliedPrice { get; set; }

        [Category("   (2) Indicator Parameters"), DefaultValue(13), DisplayName("MA Period")]
        public int ExtForcePeriod { get; set; }

        /// <summary>
        /// Hidden from the property grid. Only the four level logics read it, through the signal
        /// helpers and EAPropDesc.
        /// </summary>
        [Category("   (3) Signal Parameters"), DefaultValue(0d), DisplayName("Level Line for Long"), RefreshProperties(RefreshProperties.All), Browsable(false)]
        public double LevelLineForLong { get; set; }

        /// <summary>
        /// Derived, not stored: it mirrors the long level around zero, so a long level of 20 gives
        /// -20, and changing the long level moves both.
        /// </summary>
        [Category("   (3) Signal Parameters"), DisplayName("Level Line for Short"), Browsable(false)]
        public double LevelLineForShort { get { return -LevelLineForLong; } }

        /// <summary>
        /// True for the four logics that compare against the level pair; EAPropDesc appends the
        /// levels only when this holds.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return
                    m_logic == ForceIndex_Logics.FiIsHigherThanLevel ||
                    m_logic == ForceIndex_Logics.FiIsLowerThanLevel ||
                    m_logic == ForceIndex_Logics.FiCrossesLevelUpward ||
                    m_logic == ForceIndex_Logics.FiCrossesLevelDownward;
            }
        }

        #region Abstracts

        public override IndicatorCategory Category { get { return IndicatorCategory.Ossilator; } }

        public override string ShortName { get { return "Force"; } }

        public override string LongName { get { return "Force Index"; } }

        public override string BasePropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(ExtForcePeriod.ToString());
                sb.Append(",");
                sb.Append(MqlExtensions.MethodToName(ExtForceMAMethod));
                sb.Append(",");
                sb.Append(MqlExtensions.PriceToName(ExtForceAppliedPrice));
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds a compact code for the chosen logic, such as "(FR)", and for level logics adds
        /// both levels: FiCrossesLevelUpward with a long level of 20 yields "(FCLU:20,-20)". A
        /// Logic value outside the eight cases throws NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                switch (Logic)
                {
                    case ForceIndex_Logics.FiRises:
                        sb.Append("FR");
                        break;
                    case ForceIndex_Logics.FiFalls:
                        sb.Append("FF");
                        break;
                    case ForceIndex_Logics.FiIsHigherThanLevel:
                        sb.Append("FHTL");
                        break;
                    case ForceIndex_Logics.FiIsLowerThanLevel:
                        sb.Append("FLTL");
                        break;
                    case ForceIndex_Logics.FiCrossesLevelUpward:
                        sb.Append("FCLU");
                        break;
                    case ForceIndex_Logics.FiCrossesLevelDownward:
                        sb.Append("FCLD");
                        break;
                    case ForceIndex_Logics.FiChangesItsDirectionUpward:
                        sb.Append("FCDU");
                        break;
                    case ForceIndex_Logics.FiChangesItsDirectionDownward:
                        sb.Append("FCDD");
                        break;
                    default: throw new NotSupportedException();
                }
                if (LogicUsesLevelLine) sb.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Uses the same period that init passes to SetFirstBar as the first drawn bar.
        /// </summary>
        public override int RequiredBars { get { return ExtForcePeriod; } }

        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

        public override void CheckInputParameters()
        {
        }

        Series<double> ExtForceBuffer;
        /// <summary>
        /// Registers ExtForceBuffer as plot buffer 0 in a separate window, labels it with the
        /// period (for example "Force(13)") and makes the period its first drawn bar.
        /// ExtForceBuffer is bound only here through the ref call, so start and DoSignalInner rely
        /// on init having run first.
        /// </summary>
        protected override int init()
        {
            separateWindow = true;

            plotBuffers.SetBuffer(0, ref ExtForceBuffer);
            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.Maroon);
            string short_name = "Force(" + ExtForcePeriod + ")";
            plotBuffers.SetIndicatorName(short_name);
            plotBuffers.SetLabel(0, short_name);
            plotBuffers.SetFirstBar(0, ExtForcePeriod);
            return (0);
        }

        protected override int start()
        {
            int i;
            int limit;
            // Number of buffer values already computed, as the base class reports it. It decides
            // how many bars, counted up from index 0, are recomputed; with no more bars than the
            // period, the next line returns without touching the buffer.
            int counted_bars = GetBufferCount();

            if (Bars <= ExtForcePeriod) return (0);

            // Once past the warm-up, one counted bar is redone so bar 0 is always refreshed.
            // Example: Bars 100 with 100 counted gives 99, so limit is 1 and only bar 0 runs. With
            // 10 counted and period 13 there is no step back, and bars 0 to 89 are computed.
            if (counted_bars > ExtForcePeriod) counted_bars--;
            limit = Bars - counted_bars;
            // Each value is the bar value at i times the moving average at shift i minus the one
            // at shift i+1. For example, a bar value of 200 with averages 1.1050 and 1.1040 gives
            // 200 × 0.0010 = 0.2.
            for (i = 0; i < limit; i++)
                ExtForceBuffer[i] = GetBarIntValue(i) * (mqlExecuter.iMA(null, TIME_FRAMES.UserByChart, ExtForcePeriod, 0, ExtForceMAMethod, ExtForceAppliedPrice, i) - mqlExecuter.iMA(null, TIME_FRAMES.UserByChart, ExtForcePeriod, 0, ExtForceMAMethod, ExtForceAppliedPrice, i + 1));

            return (0);
        }

        /// <summary>
        /// Evaluates the chosen logic on the locally computed ExtForceBuffer from shift 0, passing
        /// both levels only to the four level logics; an unknown Logic throws
        /// NotSupportedException.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case ForceIndex_Logics.FiRises:
                    return RisingVsPrevious(0, ExtForceBuffer);
                case ForceIndex_Logics.FiFalls:
                    return FallingVsPrevious(0, ExtForceBuffer);
                case ForceIndex_Logics.FiIsHigherThanLevel:
                    return ValueVsTwoLevels(0, ExtForceBuffer, LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiIsLowerThanLevel:
                    return InvertedTwoLevels(0, ExtForceBuffer, LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiCrossesLevelUpward:
                    return CrossOverLevels(0, ExtForceBuffer, LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiCrossesLevelDownward:
                    return CrossUnderLevels(0, ExtForceBuffer, LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtForceBuffer);
                case ForceIndex_Logics.FiChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtForceBuffer);
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same mapping as DoSignalInner, but on values fetched from mqlExecuter.iForce. The level
        /// tests use one shift, rise, fall and crossing use shifts 0 and 1, and direction changes
        /// use shifts 0 to 2.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case ForceIndex_Logics.FiRises:
                    return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                case ForceIndex_Logics.FiFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                case ForceIndex_Logics.FiIsHigherThanLevel:
                    return ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiIsLowerThanLevel:
                    return InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiCrossesLevelUpward:
                    return CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiCrossesLevelDownward:
                    return CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
                case ForceIndex_Logics.FiChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                case ForceIndex_Logics.FiChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Reads the Force Index from the executor on TimeFrame with this instance's period, method
        /// and applied price; the symbol argument is passed as null.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return mqlExecuter.iForce(null, TimeFrame, ExtForcePeriod, ExtForceMAMethod, ExtForceAppliedPrice, shift);
        }

        #endregion
    }
}
