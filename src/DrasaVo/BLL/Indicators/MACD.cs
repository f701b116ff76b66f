/*
 * Computes a MACD oscillator from two moving averages and turns it into buy or sell signals for
 * the selected logic. In theater play, SetMQLExecuter builds the fast and slow MA children. start
 * then fills MacdBuffer with their difference, optionally in points, and after that fills
 * SignalBuffer with a simple average of MacdBuffer. DoSignalInner reads those local buffers, while
 * DoSignalBridge asks the executor's iMACD for the same periods and price. Logic, LevelLineForLong
 * and ResultsAsPip together decide which comparison is made.
 */
using System;
using System.Text;
using System.ComponentModel;
using DrasaVo.Core.MQ4;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core.Enums;
using DrasaVo.Support;
using App.Security;
using AccountServices;


namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class MACD : Indicator
    {
        /// <summary>
        /// Selects one of the fourteen comparisons in DoSignalInner and DoSignalBridge and the code
        /// that EAPropDesc writes. A value outside those cases makes all three throw
        /// NotSupportedException.
        /// </summary>
        private MACD_Logics m_logic;
        /// <summary>
        /// RefreshProperties.All asks a property grid to re-read every property whenever Logic is
        /// changed.
        /// </summary>
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public MACD_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// Smoothing method given to both MA children and described by BasePropDesc. The signal
        /// line ignores it and always uses a simple average.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_EMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }
        /// <summary>
        /// Price field fed to both MA children and to the executor's iMACD call.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }
        /// <summary>
        /// These are created only when SetMQLExecuter runs with isTheaterPlay true. start reads
        /// them through iMA_Fast and iMA_Slow, so the buffer calculation needs that call to have
        /// happened first.
        /// </summary>
        private MA m_fastMA, // Yalnızca sinyal analizi için
            m_slowMA; // yalnızca sinyal analizi için.

        /// <summary>
        /// MacdBuffer holds fast minus slow MA for each shift, and SignalBuffer holds its simple
        /// moving average. init binds them as plot buffers 0 and 1, and DoSignalInner compares
        /// them.
        /// </summary>
        private Series<double> MacdBuffer, SignalBuffer;


        #region Properties

        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Oscillator; }
        }
        public override string ShortName
        {
            get { return "MACD"; }
        }
        public override string LongName
        {
            get { return "Moving Average Convergence-Divergence"; }
        }
        /// <summary>
        /// Builds a parameter summary such as (timeframe,12,26,9,method,price) with the default
        /// periods. The timeframe, method and price names come from MqlExtensions.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder output = new StringBuilder();

                output.Append("(");

                output.Append(MqlExtensions.TimeFrameToName(base.TimeFrame));

                output.Append(',');
                output.Append(this.FastPeriod);

                output.Append(',');
                output.Append(this.SlowPeriod);

                output.Append(',');
                output.Append(this.SignalPeriod);

                output.Append(',');
                output.Append(MqlExtensions.MethodToName(this.MA_Method));

                output.Append(',');
                output.Append(MqlExtensions.PriceToName(this.ApplyTo));

                output.Append(")");
                return output.ToString();
            }
        }
        /// <summary>
        /// Builds a short code for the selected logic and adds the two level values only for logics
        /// that use them. For example, MacdCrossesLevelUpward with LevelLineForLong 5 gives
        /// (MCZU:5,-5), while MacdRises gives just (MR).
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder output = new StringBuilder();

                output.Append("(");

                switch (this.Logic)
                {
                    case MACD_Logics.MacdRises: output.Append("MR"); break;
                    case MACD_Logics.MacdFalls: output.Append("MF"); break;
                    case MACD_Logics.MacdIsHigherThanLevel: output.Append("MHTZ"); break;
                    case MACD_Logics.MacdIsLowerThanLevel: output.Append("MLTZ"); break;
                    case MACD_Logics.MacdCrossesLevelUpward: output.Append("MCZU"); break;
                    case MACD_Logics.MacdCrossesLevelDownward: output.Append("MCZD"); break;
                    case MACD_Logics.MacdChangesItsDirectionUpward: output.Append("MCDU"); break;
                    case MACD_Logics.MacdChangesItsDirectionDownward: output.Append("MCDD"); break;
                    case MACD_Logics.MacdIsHigherThanSignal: output.Append("MHTS"); break;
                    case MACD_Logics.MacdIsLowerThanSignal: output.Append("MLTS"); break;
                    case MACD_Logics.MacdCrossesSignalUpward: output.Append("MCSU"); break;
                    case MACD_Logics.MacdCrossesSignalDownward: output.Append("MCSD"); break;
                    case MACD_Logics.SignalIsHigherThanLevel: output.Append("SHTZ"); break;
                    case MACD_Logics.SignalIsLowerThanLevel: output.Append("SLTZ"); break;
                    default: throw new System.NotSupportedException();
                }
                if (LogicUsesLevelLine)
                {
                    // AppendFormat is given no format provider, so the doubles follow the current
                    // culture and a fractional level may show a comma or a dot.
                    output.AppendFormat(":{0},{1}", this.LevelLineForLong, this.LevelLineForShort);
                }

                output.Append(")");
                return output.ToString();
            }
        }
        /// <summary>
        /// With the default periods this is 26, the slow MA period.
        /// </summary>
        public override int RequiredBars
        {
            get { return SlowPeriod; }
        }

        #endregion
        #region Indicator Contracts

        [DefaultValue(12), DisplayName("Fast MA Period"), Category("   (2) Indicator Parameters")]
        public int FastPeriod { get; set; }

        [DefaultValue(26), DisplayName("Slow MA Period"), Category("   (2) Indicator Parameters")]
        public int SlowPeriod { get; set; }

        [DefaultValue(9), Category("   (2) Indicator Parameters"), DisplayName("Signal Line Period")]
        public int SignalPeriod { get; set; }

        /// <summary>
        /// When true, start converts every MACD value with ToPoints and GetExecutorValue converts
        /// its results the same way. Both signal paths therefore compare the level lines against
        /// converted values.
        /// </summary>
        [DisplayName("Results as Pip"), Category("   (2) Indicator Parameters"), DefaultValue(false)]
        public bool ResultsAsPip { get; set; }

        /// <summary>
        /// Hidden from the property grid. The short level is always the negation of this value, so
        /// one number sets a symmetric pair such as 5 and -5.
        /// </summary>
        [Browsable(false), RefreshProperties(RefreshProperties.All), DisplayName("Level Line for Long (pip)"), Category("   (3) Signal Parameters"), DefaultValue(0d)]
        public double LevelLineForLong { get; set; }

        [Browsable(false), DisplayName("Level Line for Short (pip)"), Category("   (3) Signal Parameters")]
        public double LevelLineForShort { get { return -LevelLineForLong; } }

        #endregion
        #region Private Members

        /// <summary>
        /// True for the six logics that compare against LevelLineForLong and LevelLineForShort.
        /// EAPropDesc and CheckInputParameters both depend on it.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return this.m_logic == MACD_Logics.MacdIsHigherThanLevel ||
                       this.m_logic == MACD_Logics.MacdIsLowerThanLevel ||
                       this.m_logic == MACD_Logics.MacdCrossesLevelUpward ||
                       this.m_logic == MACD_Logics.MacdCrossesLevelDownward ||
                       this.m_logic == MACD_Logics.SignalIsHigherThanLevel ||
                       this.m_logic == MACD_Logics.SignalIsLowerThanLevel;
            }
        }
        /// <summary>
        /// Always false, so SignalCombiner treats this indicator as not order safe. Its SignalPower
        /// then counts toward the power sums, and in threshold mode its NoSignal does not veto the
        /// result on its own.
        /// </summary>
        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Level lines are entered in pips, so a nonzero level is refused unless ResultsAsPip turns
        /// the MACD values into points as well. A level of 0 is accepted in either unit.
        /// </summary>
        public override void CheckInputParameters()
        {
            if (this.LogicUsesLevelLine && this.LevelLineForLong != 0.0 && !this.ResultsAsPip)
            {
                throw new ValidationException("To use Level lines you must set 'Results as pip' true.");
            }
        }
        /// <summary>
        /// iMA_Fast and iMA_Slow read buffer 0 of each MA child at the given shift. start is their
        /// only caller.
        /// </summary>
        private double iMA_Fast(int shift)
        {
            return this.m_fastMA.GetBufferValue(0, shift);
        }
        private double iMA_Slow(int shift)
        {
            return this.m_slowMA.GetBufferValue(0, shift);
        }

        /// <summary>
        /// In theater play, builds the fast and slow MA children with this indicator's method,
        /// price and timeframe. Each child is handed the same executor before the base call runs.
        /// Outside theater play no children are created.
        /// </summary>
        public override void SetMQLExecuter(MqlContext mqlBase, bool isTheaterPlay)
        {
            if (isTheaterPlay)
            {
                m_fastMA = new MA()
                {
                    MA_Period = this.FastPeriod,
                    MA_Method = this.MA_Method,
                    ApplyTo = this.ApplyTo,
                    TimeFrame = base.TimeFrame
                };
                m_slowMA = new MA()
                {
                    MA_Period = this.SlowPeriod,
                    MA_Method = this.MA_Method,
                    ApplyTo = this.ApplyTo,
                    TimeFrame = base.TimeFrame
                };
                this.m_fastMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                this.m_slowMA.SetMQLExecuter(mqlBase, isTheaterPlay);

            }
            base.SetMQLExecuter(mqlBase, isTheaterPlay);
        }
        /// <summary>
        /// Sets up drawing only: MACD as a width-1 silver histogram and the signal as a width-2 red
        /// line, in a separate window. The signal line gets SignalPeriod as its first bar. With the
        /// defaults the name reads MACD(12,26,9).
        /// </summary>
        protected override int init()
        {
            separateWindow = true;
            plotBuffers.SetBuffer(0, ref MacdBuffer);
            plotBuffers.SetBuffer(1, ref SignalBuffer);
            plotBuffers.SetDrawStyle(0, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Silver);
            plotBuffers.SetDrawStyle(1, DrawType.Line, BufferStyle.Solid, 2, LineSettings.Red);
            plotBuffers.SetFirstBar(1, this.SignalPeriod);
            plotBuffers.SetStartIndex(mqlExecuter.GetDigits() + 1);
            plotBuffers.SetLabel(0, "MACD");
            plotBuffers.SetLabel(1, "Signal");
            plotBuffers.SetIndicatorName("MACD(" + FastPeriod + "," + SlowPeriod + "," + SignalPeriod + ")");
            return 0;
        }
        protected override int start()
        {
            // Example: with Bars 100 and a buffer count of 100, limit becomes 99 and count becomes
            // 1, so only shift 0 is recomputed. A count of 0 leaves limit at 0 and recomputes all
            // 100 shifts.
            int limit = this.GetBufferCount();
            if (limit > 0)
            {
                limit--;
            }
            int count = this.Bars - limit;
            for (int i = 0; i < count; i++)
            {
                // MACD is the fast MA minus the slow MA at the same shift, e.g. 1.1050 - 1.1030 =
                // 0.0020 in price. ToPoints then converts that value when ResultsAsPip is set.
                MacdBuffer[i] = this.iMA_Fast(i) - this.iMA_Slow(i);
                if (this.ResultsAsPip)
                {
                    this.MacdBuffer[i] = this.ToPoints(this.MacdBuffer[i]);
                }
            }
            // This is a second pass because the simple average at shift i reads SignalPeriod
            // values of MacdBuffer starting at shift i. The first loop must therefore have filled
            // the current values before any average is taken.
            for (int i = 0; i < count; i++)
            {
                this.SignalBuffer[i] = mqlExecuter.iMAOnArray(this.MacdBuffer, this.Bars, this.SignalPeriod, 0, MA_METHODS.MODE_SMA, i);
            }
            return 0;
        }
        /// <summary>
        /// Evaluates the chosen logic on the locally computed buffers, always starting from shift
        /// 0. Level logics receive LevelLineForLong and its negation.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (this.Logic)
            {
                case MACD_Logics.MacdRises: return this.RisingVsPrevious(0, MacdBuffer);
                case MACD_Logics.MacdFalls: return this.FallingVsPrevious(0, MacdBuffer);
                case MACD_Logics.MacdIsHigherThanLevel: return this.ValueVsTwoLevels(0, MacdBuffer, this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdIsLowerThanLevel: return this.InvertedTwoLevels(0, MacdBuffer, this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdCrossesLevelUpward: return this.CrossOverLevels(0, MacdBuffer, this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdCrossesLevelDownward: return this.CrossUnderLevels(0, MacdBuffer, this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdChangesItsDirectionUpward: return this.ReversalUpFromTwoBars(0, MacdBuffer);
                case MACD_Logics.MacdChangesItsDirectionDownward: return this.ReversalDownFromTwoBars(0, MacdBuffer);
                case MACD_Logics.MacdIsHigherThanSignal: return this.SeriesVsOtherSeries(0, MacdBuffer, 0, SignalBuffer);
                case MACD_Logics.MacdIsLowerThanSignal: return this.InvertedSeriesVsOtherSeries(0, MacdBuffer, 0, SignalBuffer);
                case MACD_Logics.MacdCrossesSignalUpward: return this.CrossOverSeries(0, MacdBuffer, 0, SignalBuffer);
                case MACD_Logics.MacdCrossesSignalDownward: return this.CrossUnderSeries(0, MacdBuffer, 0, SignalBuffer);
                case MACD_Logics.SignalIsHigherThanLevel: return this.ValueVsTwoLevels(0, SignalBuffer, this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.SignalIsLowerThanLevel: return this.InvertedTwoLevels(0, SignalBuffer, this.LevelLineForLong, this.LevelLineForShort);
                default: throw new System.NotSupportedException();
            }
        }
        /// <summary>
        /// Handles the same fourteen logics as DoSignalInner, but takes its values from the
        /// executor through GetExecutorValue. Rise, fall and crossings use shifts 0 and 1,
        /// direction changes use shifts 0 to 2, and SignalMode.Signal selects the signal line
        /// instead of the MACD line.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (this.Logic)
            {
                case MACD_Logics.MacdRises: return this.ValueAboveOrBelow(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main));
                case MACD_Logics.MacdFalls: return this.ValueBelowOrAbove(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main));
                case MACD_Logics.MacdIsHigherThanLevel: return this.ValueVsTwoLevelsScalar(this.GetExecutorValue(0, SignalMode.Main), this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdIsLowerThanLevel: return this.InvertedTwoLevelsScalar(this.GetExecutorValue(0, SignalMode.Main), this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdCrossesLevelUpward: return this.CrossOverLevelsValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdCrossesLevelDownward: return this.CrossUnderLevelsValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.MacdChangesItsDirectionUpward: return this.ReversalUpValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.GetExecutorValue(2, SignalMode.Main));
                case MACD_Logics.MacdChangesItsDirectionDownward: return this.ReversalDownValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.GetExecutorValue(2, SignalMode.Main));
                case MACD_Logics.MacdIsHigherThanSignal: return this.ValueVsValue(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(0, SignalMode.Signal));
                case MACD_Logics.MacdIsLowerThanSignal: return this.InvertedValueVsValue(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(0, SignalMode.Signal));
                case MACD_Logics.MacdCrossesSignalUpward: return this.CrossOverValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.GetExecutorValue(0, SignalMode.Signal), this.GetExecutorValue(1, SignalMode.Signal));
                case MACD_Logics.MacdCrossesSignalDownward: return this.CrossUnderValues(this.GetExecutorValue(0, SignalMode.Main), this.GetExecutorValue(1, SignalMode.Main), this.GetExecutorValue(0, SignalMode.Signal), this.GetExecutorValue(1, SignalMode.Signal));
                case MACD_Logics.SignalIsHigherThanLevel: return this.ValueVsTwoLevelsScalar(this.GetExecutorValue(0, SignalMode.Signal), this.LevelLineForLong, this.LevelLineForShort);
                case MACD_Logics.SignalIsLowerThanLevel: return this.InvertedTwoLevelsScalar(this.GetExecutorValue(0, SignalMode.Signal), this.LevelLineForLong, this.LevelLineForShort);
                default: throw new System.NotSupportedException();
            }
        }
        /// <summary>
        /// Indicator fonksiyon çağırıyor.
        /// </summary>
        private double GetExecutorValue(int shift, SignalMode mode)
        {
            // The null symbol and the MA method are not passed, so values come from the executor's
            // own MACD with the stored periods and price. Its values are prices, converted to
            // points like the buffers when ResultsAsPip is set.
            double value = mqlExecuter.iMACD(null, base.TimeFrame, this.FastPeriod, this.SlowPeriod, this.SignalPeriod, this.ApplyTo,
                mode, shift);
            return this.ResultsAsPip ? this.ToPoints(value) : value;
        }
    }
}
