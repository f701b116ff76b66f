/*
 * Computes a two-line oscillator and turns it into trade signals. The main line at bar i divides a
 * sum over ExtRVIPeriod bars of 1-2-2-1 weighted averages of GetBarRawValue − GetBarValue by the
 * matching sum built from GetBarSeriesValue − GetBarPriceValue. The signal line applies the same
 * 1-2-2-1 weighting to four main values, so start fills main before signal. Signals compare these
 * buffers or values from mqlExecuter.iRVI, with the rule chosen by Logic; six rules use a level
 * pair that is symmetric around zero.
 */
#region Using directives
using DrasaVo.Support;
using DrasaVo.Core.MQ4;
using AccountServices;
using DrasaVo.BLL.IndicatorBase;
using System.ComponentModel;
using App.Security;
using System;
using System.Text;
#endregion

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class RVI : Indicator
    {
        #region Private fields
        /// <summary>
        /// Selects the signal rule. EAPropDesc and both signal methods throw NotSupportedException
        /// for any value outside the fourteen they handle.
        /// </summary>
        private RVI_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public RVI_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        private Series<double> RVIMainBuffer;
        private Series<double> RVISignalBuffer;
        #endregion

        #region Overriden properties
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Oscillator; }
        }

        public override string ShortName
        {
            get { return "RVI"; }
        }

        public override string LongName
        {
            get { return "Relative Vigor Index"; }
        }

        public override string BasePropDesc
        {
            get
            {
                // Gives the timeframe name from MqlExtensions.TimeFrameToName and the period in
                // parentheses, e.g. "(name,10)" for period 10.
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(ExtRVIPeriod.ToString());
                sb.Append(")");
                return sb.ToString();
            }
        }

        public override string EAPropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                switch (Logic)
                {
                    case RVI_Logics.RviRises: sb.Append("RR"); break;
                    case RVI_Logics.RviFalls: sb.Append("RF"); break;
                    case RVI_Logics.RviIsHigherThanLevel: sb.Append("RHTZ"); break;
                    case RVI_Logics.RviIsLowerThanLevel: sb.Append("RLTZ"); break;
                    case RVI_Logics.RviCrossesLevelUpward: sb.Append("RCZU"); break;
                    case RVI_Logics.RviCrossesLevelDownward: sb.Append("RCZD"); break;
                    case RVI_Logics.RviChangesItsDirectionUpward: sb.Append("RCDU"); break;
                    case RVI_Logics.RviChangesItsDirectionDownward: sb.Append("RCDD"); break;
                    case RVI_Logics.RviIsHigherThanSignal: sb.Append("RHTS"); break;
                    case RVI_Logics.RviIsLowerThanSignal: sb.Append("RLTS"); break;
                    case RVI_Logics.RviCrossesSignalUpward: sb.Append("RCSU"); break;
                    case RVI_Logics.RviCrossesSignalDownward: sb.Append("RCSD"); break;
                    case RVI_Logics.SignalIsHigherThanLevel: sb.Append("SHTZ"); break;
                    case RVI_Logics.SignalIsLowerThanLevel: sb.Append("SLTZ"); break;
                    default: throw new NotSupportedException();
                }
                // Only the six level-based rules append their lines. Example:
                // RviCrossesLevelUpward with LevelLineForLong = 0.2 gives "(RCZU:0.2,-0.2)", with
                // the numbers formatted in the current culture.
                if (LogicUsesLevelLine)
                {
                    sb.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                }
                sb.Append(")");
                return sb.ToString();
            }
        }

        public override int RequiredBars
        {
            get { return ExtRVIPeriod; }
        }
        #endregion

        #region CodeGenerator entities
        /// <summary>
        /// Read by RequiredBars, both descriptions, the first-bar offsets, both buffer loops and
        /// the iRVI query.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DisplayName("Period")]
        [DefaultValue(10)]
        public int ExtRVIPeriod { get; set; }

        [DefaultValue(0d)]
        [DisplayName("Level Line for Long")]
        [Category("   (3) Signal Parameters")]
        [Browsable(false)]
        [RefreshProperties(RefreshProperties.All)]
        public double LevelLineForLong { get; set; }

        /// <summary>
        /// Not stored: it is the negation of LevelLineForLong, so the short threshold mirrors the
        /// long one around zero (0.2 gives −0.2).
        /// </summary>
        [DisplayName("Level Line for Short")]
        [Category("   (3) Signal Parameters")]
        [Browsable(false)]
        public double LevelLineForShort { get { return -LevelLineForLong; } }

        /// <summary>
        /// True for exactly the six rules whose signals take LevelLineForLong and LevelLineForShort
        /// in DoSignalInner and DoSignalBridge.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return m_logic == RVI_Logics.RviIsHigherThanLevel ||
                    m_logic == RVI_Logics.RviIsLowerThanLevel ||
                    m_logic == RVI_Logics.RviCrossesLevelUpward ||
                    m_logic == RVI_Logics.RviCrossesLevelDownward ||
                    m_logic == RVI_Logics.SignalIsHigherThanLevel ||
                    m_logic == RVI_Logics.SignalIsLowerThanLevel;
            }
        }
        #endregion

        #region CodeGenerator methods

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }

        public override void CheckInputParameters()
        { }

        protected override int init()
        {
            separateWindow = true;

            // indicators
            plotBuffers.SetBuffer(0, ref RVIMainBuffer);
            plotBuffers.SetBuffer(1, ref RVISignalBuffer);

            plotBuffers.SetDrawStyle(0, DrawType.Line, BufferStyle.Solid, 1, LineSettings.DodgerBlue);
            plotBuffers.SetDrawStyle(1, DrawType.Line, BufferStyle.Solid, 1, LineSettings.Red);

            // The main value at bar i reads source bars i to i + ExtRVIPeriod + 2. The signal
            // reads main values i to i + 3, which pushes its first drawn bar further back than the
            // main line's.
            plotBuffers.SetFirstBar(0, ExtRVIPeriod + 3);
            plotBuffers.SetFirstBar(1, ExtRVIPeriod + 7);

            plotBuffers.SetLabel(0, "RVI");
            plotBuffers.SetLabel(1, "Signal");
            plotBuffers.SetIndicatorName("RVI(" + ExtRVIPeriod + ")");
            return 0;
        }

        protected override int start()
        {
            // Too few bars to fill the windows: with ExtRVIPeriod = 10, at least 19 bars are
            // needed before anything is computed.
            if (Bars <= ExtRVIPeriod + 8)
                return (0);

            int i, j, k;
            int limit = GetBufferCount();

            // A negative buffer count ends the run with -1, leaving both buffers as they were.
            if (limit < 0)
                return (-1);

            // Highest bar index to recompute. On a full run, Bars = 100 and period 10 give k = 86,
            // whose deepest read is source bar 86 + 9 + 3 = 98. Once more than ExtRVIPeriod + 4
            // bars are counted, k = Bars − limit. With 100 counted, only bar 0 is redone; once
            // Bars grows to 101, bars 0 and 1 are redone.
            k = Bars - ExtRVIPeriod - 4;
            if (limit > ExtRVIPeriod + 4)
                k = Bars - (limit);
            i = 0;

            while (i <= k)
            {
                double res1, res2;

                double val1 = 0.0;
                double val2 = 0.0;

                // Each step averages four consecutive bars, weighted 1, 2, 2, 1 and divided by 6,
                // for both differences. These averages are summed over the ExtRVIPeriod window
                // starting at j = i.
                for (j = i; j < i + ExtRVIPeriod; j++)
                {
                    res1 = ((GetBarRawValue(j) - GetBarValue(j)) + 2.0 * (GetBarRawValue(j + 1) - GetBarValue(j + 1)) + 2.0 * (GetBarRawValue(j + 2) - GetBarValue(j + 2)) + (GetBarRawValue(j + 3) - GetBarValue(j + 3))) / 6.0;
                    res2 = ((GetBarSeriesValue(j) - GetBarPriceValue(j)) + 2.0 * (GetBarSeriesValue(j + 1) - GetBarPriceValue(j + 1)) + 2.0 * (GetBarSeriesValue(j + 2) - GetBarPriceValue(j + 2)) + (GetBarSeriesValue(j + 3) - GetBarPriceValue(j + 3))) / 6.0;
                    val1 += res1;
                    val2 += res2;
                }

                // With a zero denominator the main value is the raw numerator sum instead of a
                // ratio, which avoids a division by zero.
                if (val2 != 0.0)
                    RVIMainBuffer[i] = val1 / val2;
                else
                    RVIMainBuffer[i] = val1;
                i++;
            }

            // The signal range trails main by three bars, since bar i reads main i to i + 3. A
            // full run with Bars = 100 and period 10 gives k = 83, reading main up to 86, the last
            // value the first loop filled. On incremental runs k = Bars − limit + 1, e.g. bars 0
            // and 1 when all 100 are counted.
            k = Bars - ExtRVIPeriod - 7;
            if (limit > ExtRVIPeriod + 8)
                k = Bars - (limit) + 1;
            i = 0;
            while (i <= k)
            {
                // Example: main values 1, 2, 2, 1 at i to i + 3 give (1 + 4 + 4 + 1) / 6 ≈ 1.667.
                RVISignalBuffer[i] = (RVIMainBuffer[i] + 2.0 * RVIMainBuffer[i + 1] + 2.0 * RVIMainBuffer[i + 2] + RVIMainBuffer[i + 3]) / 6.0;
                i++;
            }

            return (0);
        }

        /// <summary>
        /// Evaluates the rules on the local buffers at shift 0. Level rules compare one line with
        /// LevelLineForLong and LevelLineForShort; signal rules compare or cross the main line
        /// against the signal line.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case RVI_Logics.RviRises:
                    return RisingVsPrevious(0, RVIMainBuffer);
                case RVI_Logics.RviFalls:
                    return FallingVsPrevious(0, RVIMainBuffer);
                case RVI_Logics.RviIsHigherThanLevel:
                    return ValueVsTwoLevels(0, RVIMainBuffer, LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviIsLowerThanLevel:
                    return InvertedTwoLevels(0, RVIMainBuffer, LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviCrossesLevelUpward:
                    return CrossOverLevels(0, RVIMainBuffer, LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviCrossesLevelDownward:
                    return CrossUnderLevels(0, RVIMainBuffer, LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, RVIMainBuffer);
                case RVI_Logics.RviChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, RVIMainBuffer);
                case RVI_Logics.RviIsHigherThanSignal:
                    return SeriesVsOtherSeries(0, RVIMainBuffer, 0, RVISignalBuffer);
                case RVI_Logics.RviIsLowerThanSignal:
                    return InvertedSeriesVsOtherSeries(0, RVIMainBuffer, 0, RVISignalBuffer);
                case RVI_Logics.RviCrossesSignalUpward:
                    return CrossOverSeries(0, RVIMainBuffer, 0, RVISignalBuffer);
                case RVI_Logics.RviCrossesSignalDownward:
                    return CrossUnderSeries(0, RVIMainBuffer, 0, RVISignalBuffer);
                case RVI_Logics.SignalIsHigherThanLevel:
                    return ValueVsTwoLevels(0, RVISignalBuffer, LevelLineForLong, LevelLineForShort);
                case RVI_Logics.SignalIsLowerThanLevel:
                    return InvertedTwoLevels(0, RVISignalBuffer, LevelLineForLong, LevelLineForShort);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same fourteen rules to values from mqlExecuter.iRVI. SignalMode.Main or
        /// SignalMode.Signal picks the line, crosses read shifts 0 and 1 of each line, and
        /// direction changes read shifts 0 to 2.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case RVI_Logics.RviRises:
                    return ValueAboveOrBelow(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main));
                case RVI_Logics.RviFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main));
                case RVI_Logics.RviIsHigherThanLevel:
                    return ValueVsTwoLevelsScalar(GetExecutorValue(0, SignalMode.Main), LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviIsLowerThanLevel:
                    return InvertedTwoLevelsScalar(GetExecutorValue(0, SignalMode.Main), LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviCrossesLevelUpward:
                    return CrossOverLevelsValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviCrossesLevelDownward:
                    return CrossUnderLevelsValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), LevelLineForLong, LevelLineForShort);
                case RVI_Logics.RviChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(2, SignalMode.Main));
                case RVI_Logics.RviChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(2, SignalMode.Main));
                case RVI_Logics.RviIsHigherThanSignal:
                    return ValueVsValue(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal));
                case RVI_Logics.RviIsLowerThanSignal:
                    return InvertedValueVsValue(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal));
                case RVI_Logics.RviCrossesSignalUpward:
                    return CrossOverValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                case RVI_Logics.RviCrossesSignalDownward:
                    return CrossUnderValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                case RVI_Logics.SignalIsHigherThanLevel:
                    return ValueVsTwoLevelsScalar(GetExecutorValue(0, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                case RVI_Logics.SignalIsLowerThanLevel:
                    return InvertedTwoLevelsScalar(GetExecutorValue(0, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Queries iRVI with a null first argument, this indicator's TimeFrame and ExtRVIPeriod, so
        /// the bridge uses the same period as start.
        /// </summary>
        private double GetExecutorValue(int shift, SignalMode mode)
        {
            return mqlExecuter.iRVI(null, TimeFrame, ExtRVIPeriod, mode, shift);
        }
        #endregion
    }
}
