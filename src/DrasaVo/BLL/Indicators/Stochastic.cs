/*
 * Computes a stochastic oscillator into four buffers: the rolling lowest and highest values over
 * KPeriod bars, the %K main line smoothed over Slowing bars, and a signal line that averages the
 * main line over DPeriod with MA_Method. start fills them in that order because each stage reads
 * the previous ones. init must run first, since it binds the buffers and sets the warm-up offsets
 * draw_begin1 and draw_begin2. Signals come either from the local main and signal buffers or, in
 * DoSignalBridge, from mqlExecuter.iStochastic with the same settings. The short level mirrors the
 * long level around 50.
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
    public class Stochastic : Indicator
    {
        STO_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public STO_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Price Field"), DefaultValue(PriceField.LowHigh)]
        public PriceField PriceField { get; set; }

        [Category("   (2) Indicator Parameters"), DefaultValue(5), DisplayName("%K Period")]
        public int KPeriod { get; set; }

        [Category("   (2) Indicator Parameters"), DefaultValue(3), DisplayName("%D Period")]
        public int DPeriod { get; set; }

        [Category("   (2) Indicator Parameters"), DefaultValue(3), DisplayName("Slowing")]
        public int Slowing { get; set; }

        /// <summary>
        /// The stored level; the short level is derived from it, and only the four SlowD level
        /// logics read the pair.
        /// </summary>
        [Category("   (3) Signal Parameters"), DefaultValue(80d), DisplayName("Level Line for Long"), RefreshProperties(RefreshProperties.All), Browsable(false)]
        public double LevelLineForLong { get; set; }

        /// <summary>
        /// Computed as 100 minus the long level, so the default of 80 gives 20.
        /// </summary>
        [Category("   (3) Signal Parameters"), DisplayName("Level Line for Short"), Browsable(false)]
        public double LevelLineForShort { get { return 100 - LevelLineForLong; } }

        /// <summary>
        /// Lists the four logics that test the signal line against the level pair; only these add
        /// levels to EAPropDesc.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return
                    m_logic == STO_Logics.SlowDIsHigherThanLevel ||
                    m_logic == STO_Logics.SlowDIsLowerThanLevel ||
                    m_logic == STO_Logics.SlowDCrossesLevelUpward ||
                    m_logic == STO_Logics.SlowDCrossesLevelDownward;
            }
        }

        #region Abstracts

        public override IndicatorCategory Category { get { return IndicatorCategory.Ossilator; } }

        public override string ShortName { get { return "STO"; } }

        public override string LongName { get { return "Stochastic Oscillator"; } }

        /// <summary>
        /// Shows the timeframe name followed by the three periods, which is 5,3,3 with the
        /// defaults; MA_Method and PriceField are not part of it.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(KPeriod);
                sb.Append(",");
                sb.Append(DPeriod);
                sb.Append(",");
                sb.Append(Slowing);
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Gives a code per logic, such as "(KCDU)". For the four level logics it appends both
        /// levels, for example "(DHTL:80,20)" with the default long level. An unmapped Logic throws
        /// NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                switch (Logic)
                {
                    case STO_Logics.SlowDRises:
                        sb.Append("DR");
                        break;
                    case STO_Logics.SlowDFalls:
                        sb.Append("DF");
                        break;
                    case STO_Logics.SlowDIsHigherThanLevel:
                        sb.Append("DHTL");
                        break;
                    case STO_Logics.SlowDIsLowerThanLevel:
                        sb.Append("DLTL");
                        break;
                    case STO_Logics.SlowDCrossesLevelUpward:
                        sb.Append("DCLU");
                        break;
                    case STO_Logics.SlowDCrossesLevelDownward:
                        sb.Append("DCLD");
                        break;
                    case STO_Logics.SlowDChangesItsDirectionUpward:
                        sb.Append("DCDU");
                        break;
                    case STO_Logics.SlowDChangesItsDirectionDownward:
                        sb.Append("DCDD");
                        break;
                    case STO_Logics.KIsHigherThanSlowD:
                        sb.Append("KHTD");
                        break;
                    case STO_Logics.KIsLowerThanSlowD:
                        sb.Append("KLTD");
                        break;
                    case STO_Logics.KCrossesSlowDUpward:
                        sb.Append("KCDU");
                        break;
                    case STO_Logics.KCrossesSlowDDownward:
                        sb.Append("KCDD");
                        break;
                    default:
                        throw new NotSupportedException();
                }
                if (LogicUsesLevelLine) sb.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// draw_begin2 is set in init, so this reports 0 until init runs. Afterwards it is KPeriod
        /// + Slowing + DPeriod, which is 11 with the defaults.
        /// </summary>
        public override int RequiredBars { get { return draw_begin2; } }

        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

        public override void CheckInputParameters()
        {
        }

        Series<double> MainBuffer;
        Series<double> SignalBuffer;
        /// <summary>
        /// Helper buffers drawn with DRAW_NONE that hold, per bar, the highest and lowest value
        /// over the KPeriod window starting at that bar.
        /// </summary>
        Series<double> HighesBuffer;
        Series<double> LowesBuffer;
        /// <summary>
        /// First bars at which the main and signal lines become valid. init sets them, and start
        /// uses them for the minimum bar count, the NaN fill and where the main loop starts.
        /// </summary>
        int draw_begin1;
        int draw_begin2;

        /// <summary>
        /// Reserves and binds all four buffers before styling them, then derives the warm-up
        /// offsets. With KPeriod 5, Slowing 3 and DPeriod 3, the main line starts at 8 and the
        /// signal at 11.
        /// </summary>
        protected override int init()
        {
            separateWindow = true;

            plotBuffers.ReserveBuffers(4);
            plotBuffers.SetBuffer(0, ref MainBuffer);
            plotBuffers.SetBuffer(1, ref SignalBuffer);
            plotBuffers.SetBuffer(2, ref HighesBuffer);
            plotBuffers.SetBuffer(3, ref LowesBuffer);
            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.LightSeaGreen);
            plotBuffers.SetDrawStyle(1, DrawType.DRAW_LINE, BufferStyle.STYLE_DASH, 1, LineSettings.Red);
            plotBuffers.SetDrawStyle(2, DrawType.DRAW_NONE, BufferStyle.STYLE_DOT, -1, LineSettings.Magenta);
            plotBuffers.SetDrawStyle(3, DrawType.DRAW_NONE, BufferStyle.STYLE_DOT, -1, LineSettings.Magenta);

            draw_begin1 = KPeriod + Slowing;
            draw_begin2 = draw_begin1 + DPeriod;
            plotBuffers.SetFirstBar(0, draw_begin1);
            plotBuffers.SetFirstBar(1, draw_begin2);
            var short_name = "Sto(" + KPeriod + "," + DPeriod + "," + Slowing + ")";
            plotBuffers.SetLabel(0, short_name);
            plotBuffers.SetLabel(1, "Signal");
            plotBuffers.SetIndicatorName(short_name);
            return (0);
        }

        protected override int start()
        {
            int i, limit;
            var counted_bars = GetBufferCount();

            // Not enough bars to produce even one signal value, so nothing is computed.
            if (Bars <= draw_begin2) return (0);

            // On the first pass, the draw_begin1 main values and draw_begin2 signal values at the
            // highest indexes are set to NaN, so the warm-up region holds no numbers.
            if (counted_bars < 1)
            {
                for (i = 1; i <= draw_begin1; i++) MainBuffer[Bars - i] = double.NaN;
                for (i = 1; i <= draw_begin2; i++) SignalBuffer[Bars - i] = double.NaN;
            }

            // Starting at Bars - KPeriod keeps the window i to i + KPeriod - 1 inside the series:
            // with 100 bars and KPeriod 5, the first window is bars 95 to 99. After the warm-up,
            // only bars from Bars - counted_bars - 1 down to 0 are redone.
            i = Bars - KPeriod;
            if (counted_bars > KPeriod)
                i = Bars - counted_bars - 1;

            while (i >= 0)
            {
                // Running minimum of GetBarPriceValue over the window, started at 1000000 and
                // lowered by each smaller value.
                double dMin = 1000000;
                for (int k = i + KPeriod - 1; k >= i; k--)
                {
                    var curlow = GetBarPriceValue(k);
                    if (dMin > curlow)
                        dMin = curlow;
                }
                LowesBuffer[i] = dMin;
                i--;
            }
            i = Bars - KPeriod;

            if (counted_bars > KPeriod)
                i = Bars - counted_bars - 1;

            while (i >= 0)
            {
                // Running maximum over the same window, this time of GetBarSeriesValue, started at
                // -1000000.
                double dMax = -1000000;
                for (int k = i + KPeriod - 1; k >= i; k--)
                {
                    var curhigh = GetBarSeriesValue(k);
                    if (dMax < curhigh)
                        dMax = curhigh;
                }
                HighesBuffer[i] = dMax;
                i--;
            }
            // The main line starts at Bars - draw_begin1 so its Slowing window reads only lowest
            // and highest values already filled above. With 100 bars, KPeriod 5 and Slowing 3, it
            // starts at 92 and reads indexes 92 to 94, all at or below 95.
            i = Bars - draw_begin1;
            if (counted_bars > draw_begin1)
                i = Bars - counted_bars - 1;

            while (i >= 0)
            {
                double dSum = 0;
                double dDiff = 0;
                // Sums the distance from the low and the full range over Slowing bars before
                // dividing, which is the smoothing. Sums of 6 and 10 give 6 / 10 × 100 = 60.
                for (int k = i + Slowing - 1; k >= i; k--)
                {
                    dSum += GetBarRawValue(k) - LowesBuffer[k];
                    dDiff += HighesBuffer[k] - LowesBuffer[k];
                }
                // A window with no range at all would divide by zero, so the main line is set to
                // 100 instead.
                if (dDiff == 0)
                    MainBuffer[i] = 100.0;
                else
                    MainBuffer[i] = dSum / dDiff * 100;
                i--;
            }
            // One counted bar is redone so the signal at bar 0 is refreshed. The signal comes last
            // because iMAOnArray averages MainBuffer over DPeriod values.
            if (counted_bars > 0)
                counted_bars--;
            limit = (Bars - counted_bars);
            for (i = 0; i < limit; i++)
                SignalBuffer[i] = mqlExecuter.iMAOnArray(MainBuffer, Bars, DPeriod, 0, MA_Method, i);
            return (0);
        }

        /// <summary>
        /// SlowD logics read SignalBuffer from shift 0, and the K logics compare MainBuffer with
        /// SignalBuffer at shift 0; an unmapped Logic throws NotSupportedException.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case STO_Logics.SlowDRises:
                    return RisingVsPrevious(0, SignalBuffer);
                case STO_Logics.SlowDFalls:
                    return FallingVsPrevious(0, SignalBuffer);
                case STO_Logics.SlowDIsHigherThanLevel:
                    return ValueVsTwoLevels(0, SignalBuffer, LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDIsLowerThanLevel:
                    return InvertedTwoLevels(0, SignalBuffer, LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDCrossesLevelUpward:
                    return CrossOverLevels(0, SignalBuffer, LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDCrossesLevelDownward:
                    return CrossUnderLevels(0, SignalBuffer, LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, SignalBuffer);
                case STO_Logics.SlowDChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, SignalBuffer);
                case STO_Logics.KIsHigherThanSlowD:
                    return SeriesVsOtherSeries(0, MainBuffer, 0, SignalBuffer);
                case STO_Logics.KIsLowerThanSlowD:
                    return InvertedSeriesVsOtherSeries(0, MainBuffer, 0, SignalBuffer);
                case STO_Logics.KCrossesSlowDUpward:
                    return CrossOverSeries(0, MainBuffer, 0, SignalBuffer);
                case STO_Logics.KCrossesSlowDDownward:
                    return CrossUnderSeries(0, MainBuffer, 0, SignalBuffer);
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same mapping with executor values. Signal-line logics ask for SignalMode.Signal at
        /// shifts 0, 1 or 2. The K logics pair Main with Signal, at shift 0 for position and at
        /// shifts 0 and 1 for crossings.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case STO_Logics.SlowDRises:
                    return ValueAboveOrBelow(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                case STO_Logics.SlowDFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                case STO_Logics.SlowDIsHigherThanLevel:
                    return ValueVsTwoLevelsScalar(GetExecutorValue(0, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDIsLowerThanLevel:
                    return InvertedTwoLevelsScalar(GetExecutorValue(0, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDCrossesLevelUpward:
                    return CrossOverLevelsValues(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDCrossesLevelDownward:
                    return CrossUnderLevelsValues(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal), LevelLineForLong, LevelLineForShort);
                case STO_Logics.SlowDChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal), GetExecutorValue(2, SignalMode.Signal));
                case STO_Logics.SlowDChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal), GetExecutorValue(2, SignalMode.Signal));
                case STO_Logics.KIsHigherThanSlowD:
                    return ValueVsValue(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal));
                case STO_Logics.KIsLowerThanSlowD:
                    return InvertedValueVsValue(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal));
                case STO_Logics.KCrossesSlowDUpward:
                    return CrossOverValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                case STO_Logics.KCrossesSlowDDownward:
                    return CrossUnderValues(GetExecutorValue(0, SignalMode.Main), GetExecutorValue(1, SignalMode.Main), GetExecutorValue(0, SignalMode.Signal), GetExecutorValue(1, SignalMode.Signal));
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Queries mqlExecuter.iStochastic on TimeFrame with every setting of this instance and the
        /// requested line and shift; symbol is passed as null.
        /// </summary>
        private double GetExecutorValue(int shift, SignalMode mode)
        {
            return mqlExecuter.iStochastic(null, TimeFrame, KPeriod, DPeriod, Slowing, MA_Method, PriceField, mode, shift);
        }

        #endregion
    }
}
