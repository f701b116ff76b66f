/*
 * Computes the Accelerator/Decelerator Oscillator on the chart series and turns it into trade
 * signal directions. `start` takes the fast SMA minus the slow SMA of median price and subtracts a
 * FormingPeriod SMA of that difference. It stores the result in a hidden main buffer and splits it
 * into green and red histogram buffers by bar-to-bar direction. `init` has to bind and style the
 * buffers before `start` fills them. `DoSignalInner` reads the buffer that `start` produced, while
 * `DoSignalBridge` asks the executor's own iAC for values on the configured TimeFrame.
 */
using System;
using System.ComponentModel;
using System.Text;
using App.Security;
using AccountServices;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;
// ReSharper disable RedundantThisQualifier
namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class AC : Indicator
    {
        public AC_Logics m_logic;
        /// <summary>
        /// The Logic property and LogicUsesLevelLine both read m_logic, so assigning either one
        /// changes the signal rule and the EAPropDesc text.
        /// </summary>
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public AC_Logics Logic { get { return m_logic; } set { m_logic = value; } }

        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Bill; }
        }
        public override string ShortName
        {
            get { return "AC"; }
        }
        public override string LongName
        {
            get { return "Accelerator/Decelerator Oscillator"; }
        }
        public override string BasePropDesc
        {
            get
            {
                // The result lists the timeframe name, then slow, fast and forming periods; with
                // the defaults it reads like "(name,34,5,5)".
                var strb = new StringBuilder();
                strb.Append("(");
                strb.Append(MqlExtensions.TimeFrameToName(this.TimeFrame));
                strb.Append(",");
                strb.Append(SlowPeriod.ToString());
                strb.Append(",");
                strb.Append(FastPeriod.ToString());
                strb.Append(",");
                strb.Append(FormingPeriod.ToString());
                strb.Append(")");
                return strb.ToString();
            }
        }
        public override string EAPropDesc
        {
            get
            {
                var strb = new StringBuilder();
                strb.Append("(");
                // Each Logic value maps to a short code, and an unmapped value throws
                // NotSupportedException.
                switch (this.Logic)
                {
                    case AC_Logics.AcRises: strb.Append("AR"); break;
                    case AC_Logics.AcFalls: strb.Append("AF"); break;
                    case AC_Logics.AcIsHigherThanLevel: strb.Append("AHTL"); break;
                    case AC_Logics.AcIsLowerThanLevel: strb.Append("ALTL"); break;
                    case AC_Logics.AcCrossesLevelUpward: strb.Append("ACLU"); break;
                    case AC_Logics.AcCrossesLevelDownward: strb.Append("ACLD"); break;
                    case AC_Logics.AcChangesItsDirectionUpward: strb.Append("ACDU"); break;
                    case AC_Logics.AcChangesItsDirectionDownward: strb.Append("ACDD"); break;
                    default: throw new NotSupportedException();
                }
                // Only the four level-based logics append both thresholds. For example,
                // AcCrossesLevelUpward with LevelLineForLong 0.5 gives "(ACLU:0.5,-0.5)",
                // formatted in the current culture.
                if (this.LogicUsesLevelLine)
                {
                    strb.AppendFormat(":{0},{1}", this.LevelLineForLong, this.LevelLineForShort);
                }
                strb.Append(")");
                return strb.ToString();
            }
        }
        public override int RequiredBars
        {
            // This is only SlowPeriod, while plotting starts later at SlowPeriod + FormingPeriod -
            // 1.
            get { return SlowPeriod; }
        }

        [DisplayName("Slow MA Period")]
        [DefaultValue(34)]
        [Category("   (2) Indicator Parameters")]
        public int SlowPeriod { get; set; }

        [DisplayName("Fast MA Period")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        public int FastPeriod { get; set; }

        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        [DisplayName("Forming MA Period")]
        public int FormingPeriod { get; set; }

        [DefaultValue(0d)]
        [Category("   (3) Signal Parameters")]
        [Browsable(false)]
        [RefreshProperties(RefreshProperties.All)]
        [DisplayName("Level Line for Long")]
        public double LevelLineForLong { get; set; }

        [Browsable(false)]
        [DisplayName("Level Line for Short")]
        [Category("   (3) Signal Parameters")]
        public double LevelLineForShort
        {
            // The short threshold has no storage of its own and always mirrors the long one, so
            // 0.002 for long means -0.002 for short.
            get { return -LevelLineForLong; }
        }

        private bool LogicUsesLevelLine
        {
            get
            {
                return this.m_logic == AC_Logics.AcIsHigherThanLevel ||
                       this.m_logic == AC_Logics.AcIsLowerThanLevel ||
                       this.m_logic == AC_Logics.AcCrossesLevelUpward ||
                       this.m_logic == AC_Logics.AcCrossesLevelDownward;
            }
        }

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get
            {
                // This indicator always reports false here.
                return false;
            }
        }

      
        public override void CheckInputParameters()
        {
            var sb = new StringBuilder();
            if (sb.Length > 0)
            {
                throw new ValidationException(sb.ToString());
            }
        }
        /// <summary>
        /// Buffers 0 and 1 are the visible green and red histograms. Buffer 2 holds the main AC
        /// value used for signals, and buffers 3 and 4 hold the raw SMA difference and its smoothed
        /// average.
        /// </summary>
        private Series<double> ExtBufferMain;
        private Series<double> ExtBufferGreen;
        private Series<double> ExtBufferRed;
        private Series<double> ExtBuffer3;
        private Series<double> ExtBuffer4;
        protected override int init()
        {
            separateWindow = true;
            plotBuffers.ReserveBuffers(5);

            plotBuffers.SetBuffer(0, ref ExtBufferGreen);
            plotBuffers.SetBuffer(1, ref ExtBufferRed);
            plotBuffers.SetBuffer(2, ref ExtBufferMain);
            plotBuffers.SetBuffer(3, ref ExtBuffer3);
            plotBuffers.SetBuffer(4, ref ExtBuffer4);

            plotBuffers.SetDrawStyle(0, DrawType.DRAW_HISTOGRAM, BufferStyle.STYLE_DASH, 1, LineSettings.Green);
            plotBuffers.SetDrawStyle(1, DrawType.DRAW_HISTOGRAM, BufferStyle.STYLE_DASH, 1, LineSettings.Red);

            // Buffers 2 to 4 are hidden and serve only as calculation storage.
            plotBuffers.SetDrawStyle(2, DrawType.DRAW_NONE, BufferStyle.STYLE_SOLID, -1, LineSettings.NoneColor);
            plotBuffers.SetDrawStyle(3, DrawType.DRAW_NONE, BufferStyle.STYLE_SOLID, -1, LineSettings.NoneColor);
            plotBuffers.SetDrawStyle(4, DrawType.DRAW_NONE, BufferStyle.STYLE_SOLID, -1, LineSettings.NoneColor);

            // The first valid value needs SlowPeriod bars for the slow SMA plus FormingPeriod - 1
            // more for the smoothing; with the defaults drawing starts at bar 38.
            plotBuffers.SetFirstBar(0, SlowPeriod + FormingPeriod - 1);
            plotBuffers.SetFirstBar(1, SlowPeriod + FormingPeriod - 1);
            plotBuffers.SetFirstBar(2, SlowPeriod + FormingPeriod - 1);

            plotBuffers.SetBarsCountBackOffset(mqlExecuter.GetMinBarsRequired() + 2);

            plotBuffers.SetIndicatorName("AC");

            plotBuffers.SetLabel(0, null);
            plotBuffers.SetLabel(1, null);
            return (0);
        }

        protected override int start()
        {
            int i;
            int cnt = plotBuffers.GetCurrentIndex();
            if (cnt > 0)
            {
                // Stepping the count back by one makes the last counted bar get recalculated as
                // well.
                cnt--;
            }
            // limit is the number of bars from index 0 that are refreshed. For example, with 100
            // bars and a current index of 99, cnt becomes 98 and limit is 2, so bars 0 and 1 are
            // recomputed.
            int limit = mqlExecuter.Bars() - cnt;

            // Fast and slow SMAs of the median price at the same shift are subtracted to form the
            // raw difference.
            for (i = 0; i < limit; i++)
                ExtBuffer3[i] = mqlExecuter.iMA(null, MQLConstants.TIME_FRAMES.UserByChart, FastPeriod, 0, MQLConstants.MA_METHODS.MODE_SMA, MQLConstants.APPLY_PRICES.PRICE_MEDIAN, i) -
                                 mqlExecuter.iMA(null, MQLConstants.TIME_FRAMES.UserByChart, SlowPeriod, 0, MQLConstants.MA_METHODS.MODE_SMA, MQLConstants.APPLY_PRICES.PRICE_MEDIAN, i);

            // The whole ExtBuffer3 length is passed, so the FormingPeriod average at shift i can
            // read older values that this pass did not refresh.
            for (i = 0; i < limit; i++)
                ExtBuffer4[i] = mqlExecuter.iMAOnArray(ExtBuffer3, mqlExecuter.Bars(), FormingPeriod, 0, MQLConstants.MA_METHODS.MODE_SMA, i);

            // upper starts true, so a bar with no change before any rise or fall is colored green.
            bool upper = true;
            // The loop starts at limit - 2 so that index i + 1 still falls inside the refreshed
            // range. It runs toward index 0 so that upper carries forward from older bars to newer
            // ones.
            for (i = limit - 2; i >= 0; i--)
            {
                // prev is the AC value at bar i and current is the value at the older bar i + 1.
                double prev = ExtBuffer3[i] - ExtBuffer4[i];
                double current = ExtBuffer3[i + 1] - ExtBuffer4[i + 1];
                // A higher value than the older bar switches to green and a lower one to red. An
                // equal value keeps the previous color.
                if (prev > current)
                {
                    upper = true;
                }
                if (prev < current)
                {
                    upper = false;
                }
                if (!upper)
                {
                    // Only one of the two histogram buffers holds the value at each bar; the other
                    // gets NaN, so each bar shows in a single color.
                    ExtBufferRed[i] = prev;
                    ExtBufferGreen[i] = double.NaN;
                }
                else
                {
                    ExtBufferGreen[i] = prev;
                    ExtBufferRed[i] = double.NaN;
                }
                // The main buffer always receives the value whatever its color, and the signal
                // logic reads from it.
                ExtBufferMain[i] = prev;
            }
            return (0);
        }

        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            // Shift 0 is the newest bar. The rise, fall and reversal rules compare it with older
            // entries of ExtBufferMain, and the level rules compare it against the long threshold
            // and its negative.
            switch (this.Logic)
            {
                case AC_Logics.AcRises:
                    return this.RisingVsPrevious(0, ExtBufferMain);
                case AC_Logics.AcFalls:
                    return this.FallingVsPrevious(0, ExtBufferMain);
                case AC_Logics.AcIsHigherThanLevel:
                    return this.ValueVsTwoLevels(0, ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcIsLowerThanLevel:
                    return this.InvertedTwoLevels(0, ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcCrossesLevelUpward:
                    return this.CrossOverLevels(0, ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcCrossesLevelDownward:
                    return this.CrossUnderLevels(0, ExtBufferMain, this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcChangesItsDirectionUpward:
                    return this.ReversalUpFromTwoBars(0, ExtBufferMain);
                case AC_Logics.AcChangesItsDirectionDownward:
                    return this.ReversalDownFromTwoBars(0, ExtBufferMain);
                default:
                    throw new NotSupportedException();
            }
        }

        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            // This path does not use the buffers filled by start; each value comes fresh from the
            // executor's iAC.
            switch (this.Logic)
            {
                case AC_Logics.AcRises:
                    // Rises and falls compare shift 0 against shift 1.
                    return this.ValueAboveOrBelow(this.GetExecutorValue(0), this.GetExecutorValue(1));
                case AC_Logics.AcFalls:
                    return this.ValueBelowOrAbove(this.GetExecutorValue(0), this.GetExecutorValue(1));
                case AC_Logics.AcIsHigherThanLevel:
                    return this.ValueVsTwoLevelsScalar(this.GetExecutorValue(0), this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcIsLowerThanLevel:
                    return this.InvertedTwoLevelsScalar(this.GetExecutorValue(0), this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcCrossesLevelUpward:
                    return this.CrossOverLevelsValues(this.GetExecutorValue(0), this.GetExecutorValue(1), this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcCrossesLevelDownward:
                    return this.CrossUnderLevelsValues(this.GetExecutorValue(0), this.GetExecutorValue(1), this.LevelLineForLong, this.LevelLineForShort);
                case AC_Logics.AcChangesItsDirectionUpward:
                    // Reversals take three consecutive values, shifts 0 to 2.
                    return this.ReversalUpValues(this.GetExecutorValue(0), this.GetExecutorValue(1), this.GetExecutorValue(2));
                case AC_Logics.AcChangesItsDirectionDownward:
                    return this.ReversalDownValues(this.GetExecutorValue(0), this.GetExecutorValue(1), this.GetExecutorValue(2));
                default:
                    throw new NotSupportedException();
            }
        }

        private double GetExecutorValue(int shift)
        {
            // TimeFrame is passed here, whereas start computes on UserByChart, so both paths only
            // agree when those refer to the same timeframe.
            return this.mqlExecuter.iAC(null, this.TimeFrame, shift);
        }
    }
	
}
