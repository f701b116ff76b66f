/*
 * Computes, for each bar, the square root of the mean squared distance between the applied price
 * over the last ExtStdDevPeriod bars and a moving average of that price taken from the executor,
 * then turns the line into signals. init must run before start, because SetBuffer replaces
 * ExtStdDevBuffer with the series that start fills and plotBuffers holds. start walks from the
 * oldest uncomputed bar down to shift 0, and DoSignalInner reads the buffer through the base-class
 * helpers. Level logics compare against one user level for long and its negation for short, and
 * the executor-backed DoSignalBridge path throws.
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
    public partial class StdDev : Indicator
    {
        public override IndicatorCategory Category { get { return IndicatorCategory.Trend; } }
        public override string ShortName { get { return "StdDev"; } }
        public override string LongName { get { return "Standard Deviation"; } }
        /// <summary>
        /// Also adds the MA method name, e.g. period 20 gives "(&lt;time
        /// frame&gt;,20,&lt;method&gt;,&lt;price&gt;)".
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder();

                stringBuffer.Append("(");
                stringBuffer.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                stringBuffer.Append(",");
                stringBuffer.Append(ExtStdDevPeriod.ToString());
                stringBuffer.Append(",");
                stringBuffer.Append(MqlExtensions.MethodToName(ExtStdDevMAMethod));
                stringBuffer.Append(",");
                stringBuffer.Append(MqlExtensions.PriceToName(ExtStdDevAppliedPrice));
                stringBuffer.Append(")");

                return stringBuffer.ToString();
            }
        }
        /// <summary>
        /// Level logics append the pair, e.g. LevelLineForLong 0.5 gives "(SHTL:0.5,-0.5)"; an
        /// unknown Logic throws NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder stringBuffer = new StringBuilder();

                stringBuffer.Append("(");
                switch (Logic)
                {
                    case StdDev_Logics.StdDevRises:
                        stringBuffer.Append("SR");
                        break;
                    case StdDev_Logics.StdDevFalls:
                        stringBuffer.Append("SF");
                        break;
                    case StdDev_Logics.StdDevIsHigherThanLevel:
                        stringBuffer.Append("SHTL");
                        break;
                    case StdDev_Logics.StdDevIsLowerThanLevel:
                        stringBuffer.Append("SLTL");
                        break;
                    case StdDev_Logics.StdDevCrossesLevelUpward:
                        stringBuffer.Append("SCLU");
                        break;
                    case StdDev_Logics.StdDevCrossesLevelDownward:
                        stringBuffer.Append("SCLD");
                        break;
                    case StdDev_Logics.StdDevChangesItsDirectionUpward:
                        stringBuffer.Append("SCDU");
                        break;
                    case StdDev_Logics.StdDevChangesItsDirectionDownward:
                        stringBuffer.Append("SCDD");
                        break;
                    default: throw new NotSupportedException();
                }
                if (LogicUsesLevelLine == true)
                    stringBuffer.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                stringBuffer.Append(")");

                return stringBuffer.ToString();
            }
        }

        /// <summary>
        /// Backing field for Logic; LogicUsesLevelLine reads it directly.
        /// </summary>
        private StdDev_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public StdDev_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// Chooses how iMA averages the window in start, so the deviation is measured around that
        /// average rather than always around a plain mean.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS ExtStdDevMAMethod { get; set; }
        /// <summary>
        /// The same price is used for the average and for each squared term, so both sides of each
        /// difference match.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ExtStdDevAppliedPrice { get; set; }

        /// <summary>
        /// Window length for the average and the squared sum, the first drawn bar in init, and
        /// RequiredBars.
        /// </summary>
        [DisplayName("Period")]
        [DefaultValue(20)]
        [Category("   (2) Indicator Parameters")]
        public int ExtStdDevPeriod { get; set; }
        /// <summary>
        /// Only stored as the buffer's shift bar in init; it takes no part in the calculation.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(0)]
        [DisplayName("Shift")]
        public int ExtStdDevShift { get; set; }
        /// <summary>
        /// Hidden from the property grid but read by the four level logics.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Level Line for Long")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(0.0)]
        [Category("   (3) Signal Parameters")]
        public double LevelLineForLong { get; set; }
        [DisplayName("Level Line for Short")]
        [Category("   (3) Signal Parameters")]
        [Browsable(false)]
        public double LevelLineForShort
        {
            // Negates the long level: 0.5 gives -0.5, and the default 0.0 gives 0 for both sides.
            get { return 0 - this.LevelLineForLong; }
        }

        /// <summary>
        /// Null until init calls SetBuffer; start writes it and DoSignalInner reads it.
        /// </summary>
        private Series<double> ExtStdDevBuffer;

        /// <summary>
        /// Reports the period, while start only computes once Bars exceeds it.
        /// </summary>
        public override int RequiredBars
        {
            get { return ExtStdDevPeriod; }
        }

        #region Methods
        private bool LogicUsesLevelLine
        {
            get
            {
                return m_logic == StdDev_Logics.StdDevIsHigherThanLevel
                    || m_logic == StdDev_Logics.StdDevIsLowerThanLevel
                    || m_logic == StdDev_Logics.StdDevCrossesLevelUpward
                    || m_logic == StdDev_Logics.StdDevCrossesLevelDownward;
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
        /// Performs no checks, so the period and shift reach init and start exactly as set.
        /// </summary>
        public override void CheckInputParameters()
        { }

        /// <summary>
        /// Registers buffer 0, then styles it as a solid MediumSeaGreen line of width 1, records
        /// ExtStdDevShift and ExtStdDevPeriod as its shift and first bar, and labels it
        /// "StdDev(&lt;period&gt;)".
        /// </summary>
        protected override int init()
        {
            separateWindow = true;

            // SET MAIN BUFFER
            plotBuffers.SetBuffer(0, ref ExtStdDevBuffer);

            // SET PROPS
            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.MediumSeaGreen);
            plotBuffers.SetShiftBar(0, ExtStdDevShift);
            string shortName = "StdDev(" + ExtStdDevPeriod + ")";
            plotBuffers.SetIndicatorName(shortName);
            plotBuffers.SetLabel(0, shortName);
            plotBuffers.SetFirstBar(0, ExtStdDevPeriod);
            
            return (0);
        }

        protected override int start()
        {
            // At least ExtStdDevPeriod + 1 bars are needed; with fewer, nothing is written.
            if (Bars <= ExtStdDevPeriod)
                return 0;

            int i;
            int j;
            // Treated below as the number of bars already computed in an earlier pass.
            int counted_bars = GetBufferCount();

            // INITIAL CALCULATIONS
            i = Bars - ExtStdDevPeriod - 1;
            // The first pass starts at Bars - period - 1, e.g. 9 for Bars 30 and period 20, so the
            // deepest window reaches index 28. Later passes start at Bars - counted_bars, e.g. 1
            // for Bars 101 with 100 counted, so the previous newest bar is recomputed along with
            // bar 0.
            if (counted_bars > ExtStdDevPeriod)
                i = Bars - counted_bars;

            // MAIN LOOP
            double dMaValue;
            double dDeviation;
            while (i >= 0)
            {
                // The centre of the window comes from the executor's iMA with
                // TIME_FRAMES.UserByChart at bar i and an MA shift of 0.
                dMaValue = mqlExecuter.iMA(null, MQLConstants.TIME_FRAMES.UserByChart, ExtStdDevPeriod, 0, ExtStdDevMAMethod, ExtStdDevAppliedPrice, i);
                dDeviation = 0.0;
                // Sums the squared differences over bars i to i + period - 1.
                for (j = 0; j < ExtStdDevPeriod; j++)
                {
                    double d1 = mqlExecuter.GetAppliedPrice(i + j, ExtStdDevAppliedPrice);
                    dDeviation = dDeviation + (d1 - dMaValue) * (d1 - dMaValue);
                }
                // Divides by the period, not period - 1: prices 1, 2 and 3 around an average of 2
                // give squares 1, 0 and 1, so the result is sqrt(2 / 3) ≈ 0.816.
                ExtStdDevBuffer[i] = mqlExecuter.MathSqrt(dDeviation / ExtStdDevPeriod);
                i--;
            }
            return 0;
        }

        /// <summary>
        /// Evaluates Logic on ExtStdDevBuffer from shift 0 through the base-class helpers; dir is
        /// not read.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case StdDev_Logics.StdDevRises:
                    return RisingVsPrevious(0, ExtStdDevBuffer);
                case StdDev_Logics.StdDevFalls:
                    return FallingVsPrevious(0, ExtStdDevBuffer);
                case StdDev_Logics.StdDevIsHigherThanLevel:
                    return ValueVsTwoLevels(0, ExtStdDevBuffer, LevelLineForLong, LevelLineForShort);
                case StdDev_Logics.StdDevIsLowerThanLevel:
                    return InvertedTwoLevels(0, ExtStdDevBuffer, LevelLineForLong, LevelLineForShort);
                case StdDev_Logics.StdDevCrossesLevelUpward:
                    return CrossOverLevels(0, ExtStdDevBuffer, LevelLineForLong, LevelLineForShort);
                case StdDev_Logics.StdDevCrossesLevelDownward:
                    return CrossUnderLevels(0, ExtStdDevBuffer, LevelLineForLong, LevelLineForShort);
                case StdDev_Logics.StdDevChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtStdDevBuffer);
                case StdDev_Logics.StdDevChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtStdDevBuffer);
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Throws NotSupportedException for every Logic.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            throw new NotSupportedException();
        }
        #endregion Methods (base)
    }
}
