/*
 * Computes an oscillator as the fast moving average minus the slow moving average of the chosen
 * price. It keeps that value in a hidden main buffer and splits it into green and red histogram
 * buffers by whether each bar rose or fell against the older bar. SetMQLExecuter must run with
 * isTheaterPlay true before start(), because only then are the two MA child indicators built that
 * start() reads. init registers the three buffers, start fills them, and DoSignalInner turns the
 * main buffer into a signal direction through one of eight logics. DoSignalBridge applies the same
 * logics to values fetched from the executor instead of the local buffers.
 */
using System;
using System.ComponentModel;
using AccountServices;
using App.Security;
using DrasaVo.Support;
using DrasaVo.Core.MQ4;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class Awesome : IndicatorBase.Indicator
    {
        /// <summary>
        /// Backing field for Logic; it picks the branch taken by EAPropDesc and both signal
        /// methods, and decides whether the level lines apply.
        /// </summary>
        private Awesome_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public Awesome_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_MEDIAN)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }
        private MA m_fastMA;
        private MA m_slowMA;
        private Series<double> ExtBufferMain;
        private Series<double> ExtBufferGreen;
        private Series<double> ExtBufferRed;
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        [DisplayName("Fast MA Period")]
        public int FastPeriod { get; set; }
        [DefaultValue(34)]
        [Category("   (2) Indicator Parameters")]
        [DisplayName("Slow MA Period")]
        public int SlowPeriod { get; set; }
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0.0)]
        [Category("   (3) Signal Parameters")]
        [DisplayName("Level Line for Long")]
        [Browsable(false)]
        public double LevelLineForLong { get; set; }
        /// <summary>
        /// Read-only mirror of the long level that is always its negation, so a long level of 0.002
        /// gives a short level of -0.002 and the two can't be set apart.
        /// </summary>
        [Category("   (3) Signal Parameters")]
        [DisplayName("Level Line for Short")]
        [Browsable(false)]
        public double LevelLineForShort
        {
            get 
            {
                return -1.0 * LevelLineForLong;
            }
        }
        /// <summary>
        /// True only for the four logics that compare the value with a level; EAPropDesc appends
        /// the level pair just in that case.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return  m_logic == Awesome_Logics.AoIsHigherThanLevel ||
                        m_logic == Awesome_Logics.AoIsLowerThanLevel ||
                        m_logic == Awesome_Logics.AoCrossesLevelUpward ||
                        m_logic == Awesome_Logics.AoCrossesLevelDownward;
            }
        }
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Oscillators; }
        }
        public override string ShortName
        {
            get { return "AO"; }
        }
        public override string LongName
        {
            get { return "Awesome Oscillator"; }
        }
        /// <summary>
        /// Builds "(timeframe,fast,slow,method,price)" from the current settings; with the default
        /// periods the middle reads ",5,34,".
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("(");
                builder.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                builder.Append(",");
                builder.Append(FastPeriod);
                builder.Append(",");
                builder.Append(SlowPeriod);
                builder.Append(",");
                builder.Append(MqlExtensions.MethodToName(MA_Method));
                builder.Append(",");
                builder.Append(MqlExtensions.PriceToName(ApplyTo));
                builder.Append(")");
                return builder.ToString();
            }
        }
        /// <summary>
        /// Maps the logic to a short code and, for level logics, appends both levels, so
        /// AoIsHigherThanLevel with a long level of 0.5 yields "(AHTL:0.5,-0.5)" in a culture that
        /// writes a decimal point, since AppendFormat uses the current culture. An enum value
        /// outside the eight cases throws NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("(");
                switch (Logic)
                {
                    case Awesome_Logics.AoRises:
                        builder.Append("AR"); break;
                    case Awesome_Logics.AoFalls:
                        builder.Append("AF"); break;
                    case Awesome_Logics.AoIsHigherThanLevel:
                        builder.Append("AHTL"); break;
                    case Awesome_Logics.AoIsLowerThanLevel:
                        builder.Append("ALTL"); break;
                    case Awesome_Logics.AoCrossesLevelUpward:
                        builder.Append("ACLU"); break;
                    case Awesome_Logics.AoCrossesLevelDownward:
                        builder.Append("ACLD"); break;
                    case Awesome_Logics.AoChangesItsDirectionUpward:
                        builder.Append("ACDU"); break;
                    case Awesome_Logics.AoChangesItsDirectionDownward:
                        builder.Append("ACDD"); break;
                    default:
                        throw new NotSupportedException();
                }
                if (LogicUsesLevelLine)
                    builder.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                builder.Append(")");
                return builder.ToString();
            }
        }
        /// <summary>
        /// Reports only the slow period as the bars needed, whatever the fast period is.
        /// </summary>
        public override int RequiredBars
        {
            get { return SlowPeriod; }
        }
        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }
        public override void CheckInputParameters()
        {
        }
        #region Indicator Methods
        /// <summary>
        /// Reads buffer 0 of the fast MA child at the given shift; m_fastMA is null until
        /// SetMQLExecuter has run with isTheaterPlay true.
        /// </summary>
        private double iMA_Fast(int shift)
        {
            return m_fastMA.GetBufferValue(0, shift);
        }
        private double iMA_Slow(int shift)
        {
            return m_slowMA.GetBufferValue(0, shift);
        }
        /// <summary>
        /// The child MAs get the periods, method, price and timeframe as they are now, so property
        /// changes made afterwards reach them only when this runs again. The base executor is set
        /// after the children in either branch.
        /// </summary>
        public override void SetMQLExecuter(MqlContext mqlBase, bool isTheaterPlay)
        {
            if (isTheaterPlay)
            {
                this.m_fastMA = new MA { MA_Period = this.FastPeriod, MA_Method = this.MA_Method, ApplyTo = this.ApplyTo, TimeFrame = this.TimeFrame };
                this.m_slowMA = new MA { MA_Period = this.SlowPeriod, MA_Method = this.MA_Method, ApplyTo = this.ApplyTo, TimeFrame = this.TimeFrame };
                this.m_fastMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                this.m_slowMA.SetMQLExecuter(mqlBase, isTheaterPlay);
            }
            base.SetMQLExecuter(mqlBase, isTheaterPlay);
        }
        /// <summary>
        /// Buffer 0 is drawn as the green histogram, 1 as the red, and 2 holds the raw value
        /// without drawing; the first bar is fixed at 34 for all three regardless of SlowPeriod,
        /// and the start index is taken from Digits + 1.
        /// </summary>
        protected override int init()
        {
            this.separateWindow = true;
            plotBuffers.SetBuffer(0, ref ExtBufferGreen);
            plotBuffers.SetBuffer(1, ref ExtBufferRed);
            plotBuffers.SetBuffer(2, ref ExtBufferMain);
            plotBuffers.SetDrawStyle(0, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Green);
            plotBuffers.SetDrawStyle(1, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Red);
            plotBuffers.SetDrawStyle(2, DrawType.None, BufferStyle.Empty, -1, LineSettings.None);
            plotBuffers.SetFirstBar(0, 34);
            plotBuffers.SetFirstBar(1, 34);
            plotBuffers.SetFirstBar(2, 34);
            plotBuffers.SetStartIndex(Digits + 1);
            plotBuffers.SetIndicatorName("AO");
            plotBuffers.SetLabel(0, null);
            plotBuffers.SetLabel(1, null);
            return 0;
        }
        /// <summary>
        /// Recomputes the uncounted bars plus the newest counted one, which the decrement pulls
        /// back in. With 100 bars and 100 counted, LIMIT is 100 - 99 = 1, so only bar 0 is redone;
        /// on the first run nothing is counted and LIMIT is 100.
        /// </summary>
        protected override int start()
        {
            int IndicatorCounted = this.GetBufferCount();
            if (IndicatorCounted > 0)
            {
                IndicatorCounted--;
            }
            int LIMIT = this.Bars - IndicatorCounted;
            double ind_buffer1_next, ind_buffer1;
            for (int i = 0; i < LIMIT; i++)
            {
                // Index 0 is the newest bar; the value is the fast MA minus the slow MA at that
                // same shift.
                this.ExtBufferMain[i] = (this.iMA_Fast(i) - this.iMA_Slow(i));
            }
            // The colour carries from older to newer bars, so a bar equal to its older neighbour
            // keeps the previous colour. It resets to green on every call, so on a one-bar update
            // a flat bar 0 comes out green.
            bool blue = true;
            // Each bar reads the bar one older than pos, so a full pass starts one bar short of the
            // oldest.
            for (int pos = Math.Min(LIMIT, this.Bars - 1) - 1; pos >= 0; pos--)
            {
                ind_buffer1 = this.ExtBufferMain[pos];
                ind_buffer1_next = this.ExtBufferMain[pos + 1];
                // Each bar fills one histogram and zeroes the other, e.g. 0.3 against an older 0.1
                // gives green 0.3 and red 0.0.
                if (ind_buffer1 > ind_buffer1_next)
                    blue = true;
                if (ind_buffer1 < ind_buffer1_next)
                    blue = false;
                if (!blue)
                {
                    this.ExtBufferRed[pos] = ind_buffer1;
                    this.ExtBufferGreen[pos] = 0.0;
                }
                else
                {
                    this.ExtBufferGreen[pos] = ind_buffer1;
                    this.ExtBufferRed[pos] = 0.0;
                }
            }
            return 0;
        }
        /// <summary>
        /// Every logic looks at bar 0 of the main buffer through the base-class helpers; the level
        /// logics pass both the long and the mirrored short level.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case Awesome_Logics.AoRises:
                    return this.RisingVsPrevious(0, this.ExtBufferMain);
                case Awesome_Logics.AoFalls:
                    return this.FallingVsPrevious(0, this.ExtBufferMain);
                case Awesome_Logics.AoIsHigherThanLevel:
                    return this.ValueVsTwoLevels(0, this.ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoIsLowerThanLevel:
                    return this.InvertedTwoLevels(0, this.ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoCrossesLevelUpward:
                    return this.CrossOverLevels(0, this.ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoCrossesLevelDownward:
                    return this.CrossUnderLevels(0, this.ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoChangesItsDirectionUpward:
                    return this.ReversalUpFromTwoBars(0, this.ExtBufferMain);
                case Awesome_Logics.AoChangesItsDirectionDownward:
                    return this.ReversalDownFromTwoBars(0, this.ExtBufferMain);
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Evaluates the same logics on plain values read through GetExecutorValue, with shift 0 newest, 1 and 2
        /// older.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case Awesome_Logics.AoRises:
                    return this.ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                case Awesome_Logics.AoFalls:
                    return this.ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                case Awesome_Logics.AoIsHigherThanLevel:
                    return this.ValueVsTwoLevelsScalar(GetExecutorValue(0), this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoIsLowerThanLevel:
                    return this.InvertedTwoLevelsScalar(GetExecutorValue(0), this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoCrossesLevelUpward:
                    return this.CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoCrossesLevelDownward:
                    return this.CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), this.LevelLineForLong, this.LevelLineForShort);
                case Awesome_Logics.AoChangesItsDirectionUpward:
                    return this.ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                case Awesome_Logics.AoChangesItsDirectionDownward:
                    return this.ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Takes the value from the executor's iAO on this timeframe with a null symbol argument,
        /// so the bridge path does not use FastPeriod, SlowPeriod, MA_Method or ApplyTo.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return mqlExecuter.iAO(null, this.TimeFrame, shift);
        }
        #endregion
    }
}
