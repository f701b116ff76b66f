/*
 * Computes the Parabolic SAR over a bar series and turns it into a trade signal. start first scans
 * from the oldest usable bar toward newer ones to find an initial trend and seeds the SAR buffer
 * there. It then walks toward the newest bar (shift 0), moving the SAR toward the extreme point by
 * an acceleration factor and flipping direction when price crosses it. Before each flip,
 * SaveLastReverse copies the current state into the save_ fields, which the restore branch of
 * start reads back. Signals come either from the locally built SarBuffer or from the executor's
 * iSAR with the same TimeFrame, Step and Maximum.
 */
using System;
using System.Text;
using App.Security;
using AccountServices;
using System.ComponentModel;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;
using DrasaVo.BLL.IndicatorBase;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class PSAR : Indicator
    {
        /// <summary>
        /// Selects the signal rule. EAPropDesc, DoSignalInner and DoSignalBridge handle only
        /// PriceIsHigherThanPsar; any other value makes them throw NotSupportedException.
        /// </summary>
        private PSAR_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public PSAR_Logics Logic { get { return m_logic; } set { m_logic = value; } }

        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Trend; }
        }

        public override string ShortName { get { return "PSAR"; } }

        public override string LongName { get { return "Parabolic Stop And Reverse"; } }

        public override string BasePropDesc
        {
            get
            {
                // Produces "(timeframe,Step,Maximum)", for example "(<time frame name>,0.02,0.2)".
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(Step);
                sb.Append(",");
                sb.Append(Maximum);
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
                // Encodes the logic as a short code, giving "(PHTP)"; an unknown logic throws
                // instead of returning a partial string.
                switch (Logic)
                {
                    case PSAR_Logics.PriceIsHigherThanPsar:
                        sb.Append("PHTP");
                        break;

                    default:
                        throw new NotSupportedException();
                }
                sb.Append(")");

                return sb.ToString();
            }
        }

        /// <summary>
        /// Matches the Bars &lt; 3 guard in start, since the scan begins at Bars - 2 and reads the
        /// bar at reverse + 1.
        /// </summary>
        public override int RequiredBars
        {
            get { return 3; }
        }

        /// <summary>
        /// DefaultValue only tells the property grid what counts as default; the auto-property
        /// itself is 0 until assigned. Step is both the starting acceleration factor and its
        /// increment.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DefaultValue(0.02)]
        public double Step { get; set; }

        /// <summary>
        /// Caps the acceleration factor, which grows by Step only while start + Step &lt;= Maximum;
        /// with 0.02 and 0.2 it runs 0.02, 0.04, and so on up to 0.2.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DefaultValue(0.2)]
        public double Maximum { get; set; }

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }

        public override void CheckInputParameters()
        {
        }

        protected override int init()
        {
            // indicator buffers mapping
            plotBuffers.SetBuffer(0, ref SarBuffer);

            //---- drawing settings
            plotBuffers.SetDrawStyle(0, DrawType.Touching, BufferStyle.Dot, 2, LineSettings.Default);
            // Plot buffer 0 is bound to SarBuffer and drawn as dots, so every value start writes
            // into SarBuffer is what gets plotted.
            plotBuffers.SetDrawDigits(0, 159);
            return (0);
        }

        Series<double> SarBuffer;

        private bool first = true;

        /// <summary>
        /// Snapshot taken just before each trend flip: the bar index, the direction being left, its
        /// acceleration factor, the running low and high, the extreme point and the last computed
        /// SAR.
        /// </summary>
        private int save_lastreverse;
        private bool save_dirlong;
        private double save_start;
        private double save_last_high;
        private double save_last_low;
        private double save_ep;
        private double save_sar;

        /// <summary>
        /// Time of bar 0 last seen by the restore branch; a change means a new bar has arrived.
        /// </summary>
        private DateTime bartime;

        private void SaveLastReverse(int last, bool dir, double start, double low, double high, double ep, double sar)
        {
            save_lastreverse = last;
            save_dirlong = dir;
            save_start = start;
            save_last_low = low;
            save_last_high = high;
            save_ep = ep;
            save_sar = sar;
        }

        protected override int start()
        {
            // Indices follow the MQ4 convention, where a larger shift is an older bar, so reverse
            // + 1 is the bar before reverse and the loops count down to 0.
            first = true;
            bool dirlong;
            double start, last_high, last_low, Extreme, PSarLast;
            int reverse, cb;
            cb = GetBufferCount();
            PSarLast = double.NaN;
            if (Bars < 3)
                return (0);
            // Bars - 2 is the oldest bar that still has an older neighbour at reverse + 1 to
            // compare against.
            reverse = Bars - 2;
            if ((cb == 0) || (first))
            {
                first = false;
                dirlong = true;
                start = Step;
                // Sentinels chosen so the first bar examined replaces both extremes.
                last_high = -10000000.0;
                last_low = 10000000.0;
                // Widens last_high and last_low until a bar has both a higher high and a higher
                // low than the bar before it (dirlong stays true), or both lower (dirlong becomes
                // false). Throughout, GetBarSeriesValue serves as the bar high and
                // GetBarPriceValue as the bar low.
                for (; reverse > 0; reverse--)
                {
                    save_lastreverse = reverse;
                    double reverse_bar_low = this.GetBarPriceValue(reverse);
                    if (last_low > reverse_bar_low) last_low = reverse_bar_low;
                    double reverse_bar_high = this.GetBarSeriesValue(reverse);
                    if (last_high < reverse_bar_high) last_high = reverse_bar_high;

                    if ((reverse_bar_high > GetBarSeriesValue(reverse + 1)) && (reverse_bar_low > GetBarPriceValue(reverse + 1)))
                        break;
                    if ((reverse_bar_high < GetBarSeriesValue(reverse + 1)) && (reverse_bar_low < GetBarPriceValue(reverse + 1)))
                    {
                        dirlong = false;
                        break;
                    }
                }
                // Clears from the seed bar to the oldest bar so nothing is drawn before the trend
                // start.
                for (int i = reverse; i < Bars; i++)
                    SarBuffer[i] = double.NaN;
                // For an uptrend, the SAR is seeded at the previous bar's low and the current high
                // becomes the extreme point. A downtrend mirrors this with the previous high and
                // the current low.
                if (dirlong)
                {
                    SarBuffer[reverse] = GetBarPriceValue(reverse + 1);
                    Extreme = GetBarSeriesValue(reverse);
                }
                else
                {
                    SarBuffer[reverse] = GetBarSeriesValue(reverse + 1);
                    Extreme = GetBarPriceValue(reverse);
                }
                reverse--;
            }
            else
            {
                // Resumes from the bar of the last reversal using its saved state, instead of
                // rescanning from the oldest bar.
                reverse = save_lastreverse;
                start = save_start;
                dirlong = save_dirlong;
                last_high = save_last_high;
                last_low = save_last_low;
                Extreme = save_ep;
                PSarLast = save_sar;

                if (GetBarTime(0) != bartime)
                {
                    bartime = GetBarTime(0);
                    // A new bar shifts every index by one, so the saved index is moved up to point
                    // at the same bar.
                    reverse++;
                }
            }
            // 2. To calculate the SAR
            while (reverse >= 0)
            {
                double reverse_bar_low = GetBarPriceValue(reverse);
                double reverse_bar_high = GetBarSeriesValue(reverse);
                // Price has crossed the previous SAR. The pre-flip state is saved, the factor is
                // reset to Step, the trend switches to short and the SAR is placed at the highest
                // high of the finished uptrend. The next branch mirrors this for a short trend
                // crossed from below.
                if ((dirlong == true) && (reverse_bar_low < SarBuffer[reverse + 1]))
                {
                    SaveLastReverse(reverse, true, start, reverse_bar_low, last_high, Extreme, PSarLast);
                    start = Step;
                    dirlong = false;
                    Extreme = reverse_bar_low;
                    last_low = reverse_bar_low;
                    SarBuffer[reverse] = last_high;
                    reverse--;
                }
                else if ((dirlong == false) && (reverse_bar_high > SarBuffer[reverse + 1]))
                {
                    SaveLastReverse(reverse, false, start, last_low, reverse_bar_high, Extreme, PSarLast);
                    start = Step;
                    dirlong = true;
                    Extreme = reverse_bar_high;
                    last_high = reverse_bar_high;
                    SarBuffer[reverse] = last_low;
                    reverse--;
                }
                else
                {
                    PSarLast = SarBuffer[reverse + 1];
                    // Standard SAR step: the previous SAR plus the factor times the distance to
                    // the extreme point, for example 100 + 0.02 × (110 − 100) = 100.2.
                    PSarLast = PSarLast + start * (Extreme - PSarLast);
                    if (dirlong == true)
                    {
                        // The factor rises only when this bar's high exceeds the extreme point.
                        if ((Extreme < reverse_bar_high) && (start + Step <= Maximum))
                            start = start + Step;
                        // On the first computed bar (Bars - 2), a high lower than the prior bar's
                        // keeps the SAR where it was instead of advancing it.
                        if ((reverse_bar_high < GetBarSeriesValue(reverse + 1)) && (reverse == Bars - 2))
                            PSarLast = SarBuffer[reverse + 1];
                        // A long SAR may not sit above the lows of the two prior bars. Even after
                        // this clamp it can still be above this bar's low, which triggers the flip
                        // below.
                        double last_bar_1_low = GetBarPriceValue(reverse + 1);
                        if (PSarLast > last_bar_1_low)
                            PSarLast = last_bar_1_low;
                        double last_bar_2_low = GetBarPriceValue(reverse + 2);
                        if (PSarLast > last_bar_2_low)
                            PSarLast = last_bar_2_low;
                        if (PSarLast > reverse_bar_low)
                        {
                            // Same flip as the crossing case, but detected after the new SAR is
                            // computed. continue skips the store at the end because the buffer is
                            // already written.
                            SaveLastReverse(reverse, true, start, reverse_bar_low, last_high, Extreme, PSarLast);
                            start = Step;
                            dirlong = false;
                            Extreme = reverse_bar_low;
                            last_low = reverse_bar_low;
                            SarBuffer[reverse] = last_high;
                            reverse--;
                            continue;
                        }
                        else
                        {
                            if (Extreme < reverse_bar_high)
                            {
                                // With no flip, a new high becomes both the extreme point and the
                                // running high, which is used as the SAR on a later flip to short.
                                last_high = reverse_bar_high;
                                Extreme = reverse_bar_high;
                            }
                        }
                    }
                    else
                    {
                        // Mirror of the long case: the factor rises on a new low, the SAR is
                        // clamped to be no lower than the two prior highs, and a high above it
                        // flips the trend to long.
                        if ((Extreme > reverse_bar_low) && (start + Step <= Maximum))
                            start = start + Step;
                        if ((reverse_bar_low < GetBarPriceValue(reverse + 1)) && (reverse == Bars - 2))
                            PSarLast = SarBuffer[reverse + 1];
                        double last_bar_1_high = GetBarSeriesValue(reverse + 1);
                        if (PSarLast < last_bar_1_high)
                            PSarLast = last_bar_1_high;
                        double last_bar_2_high = GetBarSeriesValue(reverse + 2);
                        if (PSarLast < last_bar_2_high)
                            PSarLast = last_bar_2_high;
                        if (PSarLast < reverse_bar_high)
                        {
                            SaveLastReverse(reverse, false, start, last_low, reverse_bar_high, Extreme, PSarLast);
                            start = Step;
                            dirlong = true;
                            Extreme = reverse_bar_high;
                            last_high = reverse_bar_high;
                            SarBuffer[reverse] = last_low;
                            reverse--;
                            continue;
                        }
                        else
                        {
                            if (Extreme > reverse_bar_low)
                            {
                                last_low = reverse_bar_low;
                                Extreme = reverse_bar_low;
                            }
                        }
                    }
                    // Only paths without a flip reach here; every flip path writes its own buffer
                    // value and moves reverse on by itself.
                    SarBuffer[reverse] = PSarLast;
                    reverse--;
                }
            }
            return (0);
        }

        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            { 
                case PSAR_Logics.PriceIsHigherThanPsar:
                    // Compares against the locally computed SarBuffer at shift 0 through the base
                    // helper.
                    return InvertedSeriesVsLine(0, SarBuffer);

                default:
                    throw new NotSupportedException();
            }
        }

        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case PSAR_Logics.PriceIsHigherThanPsar:
                    // Same rule, but the SAR at shift 0 comes from the executor's iSAR rather than
                    // from SarBuffer.
                    return InvertedValueVsLine(GetExecutorValue(0));

                default:
                    throw new NotSupportedException();
            }
        }

        private double GetExecutorValue(int shift)
        {
            // Passes the same TimeFrame, Step and Maximum as the local calculation, so both signal
            // paths share the same parameters.
            return mqlExecuter.iSAR(null, TimeFrame, Step, Maximum, shift);
        }
    }
}
