/*
 * Computes a moving average (simple, exponential, smoothed or linear weighted) over the applied
 * price and turns it into trade signals. init sets up plot buffer 0 and binds ExtMapBuffer to it.
 * start then fills that buffer from the count of bars already computed. The two signal methods
 * read either that buffer or the executor's own iMA values. When ShiftVer is nonzero,
 * GetIndicatorBuffers builds dashed upper and lower bands at plus and minus that percent and
 * switches on a flag, after which each start call also extends and refreshes the bands. Index 0 is
 * the newest bar and higher indices are older, so every calculation walks from high indices down
 * to 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using App.Security;
using DrasaVo.Support;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Moving Average Indicator
    /// </summary>
    [Serializable]
    public class MA : BLL.IndicatorBase.Indicator
    {
        #region Private Fields
        /// <summary>
        /// Selected signal rule; DoSignalInner, DoSignalBridge, EAPropDesc and
        /// IsOrderTypeIsSafeOrEmpty all switch on it, and CheckInputParameters requires a vertical
        /// shift for PriceIsInSafeArea.
        /// </summary>
        private MA_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public MA_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// Averaging method; init replaces any value other than EMA, SMMA or LWMA with SMA.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }
        /// <summary>
        /// Main average series, bound to plot buffer 0 in init and written by the four averaging
        /// routines.
        /// </summary>
        private Core.MQ4.Series<double> ExtMapBuffer;
        /// <summary>
        /// Bars already computed, as reported by the plot buffers at the start of each start call;
        /// the routines recompute from about index Bars - ExtCountedBars - 1 down to 0.
        /// </summary>
        private int ExtCountedBars;
        /// <summary>
        /// Set only by GetIndicatorBuffers, in the same step that creates the band buffers, so
        /// start never touches the bands before they exist.
        /// </summary>
        private bool m_liveTheaterVerticalShiftEnabled = false;
        /// <summary>
        /// Band series at ShiftVer percent above and below the average; created in
        /// GetIndicatorBuffers and padded to the length of ExtMapBuffer in start.
        /// </summary>
        private Core.MQ4.Series<double> m_upperBuffer;
        private Core.MQ4.Series<double> m_lowerBuffer;
        #endregion

        #region Public Properties
        ///<inheritdoc/>
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.C_TREND; }
        }

        ///<inheritdoc/>
        public override string ShortName
        {
            get
            {
                // Any method value outside the four listed throws NotSupportedException.
                switch (MA_Method)
                {
                    case BLL.MQLConstants.MA_METHODS.MODE_SMA: return "SMA";

                    case BLL.MQLConstants.MA_METHODS.MODE_EMA: return "EMA";

                    case BLL.MQLConstants.MA_METHODS.MODE_SMMA: return "SMMA";

                    case BLL.MQLConstants.MA_METHODS.MODE_LWMA: return "LWMA";

                    default: throw new NotSupportedException();
                }
            }
        }

        ///<inheritdoc/>
        public override string LongName
        {
            get { return "Moving Averages"; }
        }

        /// <inheritdoc/>
        public override string BasePropDesc
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(this.TimeFrame));
                sb.Append(",");
                sb.Append(this.MA_Period);
                sb.Append(",");
                sb.Append(MqlExtensions.MethodToName(this.MA_Method));
                sb.Append(",");
                sb.Append(MqlExtensions.PriceToName(this.ApplyTo));
                // A nonzero bar shift adds ",_3_" for MA_Shift 3, and a nonzero vertical shift
                // adds ",%2" for ShiftVer 2.
                if (this.MA_Shift !=0)
                    sb.AppendFormat(",_{0}_", this.MA_Shift.ToString());
                if (this.ShiftVer !=0.0)
                    sb.AppendFormat(",%{0}", this.ShiftVer.ToString());
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <inheritdoc/>
        public override string EAPropDesc
        {
            get
            {
                // Short code per logic; any unlisted value throws.
                switch (this.Logic)
                {
                    case MA_Logics.MaRises:
                        return "(MR)";

                    case MA_Logics.MaFalls:
                        return "(MF)";

                    case MA_Logics.PriceIsHigherThanMa:
                        return "(PHTV)";

                    case MA_Logics.PriceIsLowerThanMa:
                        return "(PLTV)";

                    case MA_Logics.PriceIsInSafeArea:
                        return "(PinA)";

                    case MA_Logics.MaChangesItsDirectionUpward:
                        return "(CDU)";

                    case MA_Logics.MaChangesItsDirectionDownward:
                        return "(CDD)";

                    default: throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc/>
        public override int RequiredBars
        {
            get
            {
                // Only a positive shift adds bars: period 14 with shift 3 needs 17, while a shift
                // of 0 or below needs 14.
                if (MA_Shift > 0)
                {
                    return MA_Period + MA_Shift;
                }
                else
                {
                    return MA_Period;
                }
            }
        }

        /// <summary>
        /// Moving Average period for calculation.
        /// </summary>
        [DefaultValue(14)]
        [Category("   (2) Indicator Parameters")]
        [DisplayName("MA Period")]
        public int MA_Period { get; set; }

        /// <summary>
        /// MA Shift along X-axis.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(0)]
        [DisplayName("MA Shift")]
        public int MA_Shift { get; set; }

        /// <summary>
        /// MA Shift along Y-axis, called "Vertical Shift".
        /// </summary>
        [DisplayName("Shift Vertical (%)")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(0.0)]
        public double ShiftVer { get; set; }
        /// <summary>
        /// True for any nonzero ShiftVer, negative included; decides whether bands are drawn and
        /// whether the price comparisons use percent offsets.
        /// </summary>
        private bool HasVerShift
        {
            get
            {
                return (this.ShiftVer != 0.0);
            }
        }

        ///<inheritdoc/>
        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get
            {
                // Only the safe-area logic reports true.
                switch (this.Logic)
                {
                    case MA_Logics.PriceIsInSafeArea:
                        return true;

                    default:
                        return false;
                }
            }
        }
        #endregion

        #region Public Methods
        ///<inheritdoc/>
        public override void CheckInputParameters()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Only the safe-area logic needs a shift, because its band is ShiftVer percent either
            // side of the average; with ShiftVer 0 the collected message is thrown as a
            // ValidationException.
            if (Logic == MA_Logics.PriceIsInSafeArea && !this.HasVerShift)
            {
                sb.AppendLine("Vertical shift must be greater than zero!");
            }

            //raising excetpion if any...
            if (sb.Length > 0)
            {
                throw new ValidationException(sb.ToString());
            }
        }

        /// <summary>
        /// Initialaze The MA.
        /// </summary>
        protected override int init()
        {
            //indicator line.
            plotBuffers.SetDrawStyle(0, AccountServices.DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 2, LineSettings.Default);
            // The horizontal MA_Shift is applied to the plotted line here.
            plotBuffers.SetShiftBar(0, MA_Shift);
            plotBuffers.SetStartIndex(Digits);

            int draw_begin;
            // A period below 2 is replaced by 13 and written back to the property, so later
            // calculations and the label use 13.
            if (MA_Period < 2) MA_Period = 13;
            // Drawing starts after the first full window, so period 14 hides the first 13 bars;
            // EMA resets this to 0 because ema seeds itself from the oldest price.
            draw_begin = MA_Period - 1;

            string short_names;
            //initial zero
            switch (MA_Method)
            {
                case BLL.MQLConstants.MA_METHODS.MODE_EMA:
                    {
                        short_names = "EMA(";
                        draw_begin = 0;
                        break;
                    }

                case BLL.MQLConstants.MA_METHODS.MODE_SMMA:
                    {
                        short_names = "SMMA(";
                        break;
                    }

                case BLL.MQLConstants.MA_METHODS.MODE_LWMA:
                    {
                        short_names = "LWMA(";
                        break;
                    }

                // Unknown methods fall back to SMA and the property is rewritten, so start finds
                // one of the four methods unless the property is changed again later.
                default:
                    {
                        MA_Method = BLL.MQLConstants.MA_METHODS.MODE_SMA;
                        short_names = "SMA(";
                        break;
                    }
            }
            //name for Graph
            plotBuffers.SetLabel(0, short_names + MA_Period + ")");
            // With SMA and period 14 the label set above reads SMA(14).
            plotBuffers.SetFirstBar(0, draw_begin);
            //indicator buffers mapping            
            plotBuffers.SetBuffer(0, ref ExtMapBuffer);

            return 0;
        }

        /// <summary>
        /// Calculates The MA values.
        /// </summary>
        protected override int start()
        {
            //exit if period greater than the number of bars on the chart
            if (MA_Method != BLL.MQLConstants.MA_METHODS.MODE_EMA && mqlExecuter.Bars() <= MA_Period)
            {
                // EMA is exempt because it needs no full window; the other methods return without
                // calculating while the chart has no more bars than the period.
                return 0;
            }

            // The counted bars define how far back the routines recompute; a negative count is
            // treated as an error and returns -1 before any calculation.
            ExtCountedBars = plotBuffers.GetCurrentIndex();
            //--- check for possible errors
            if (ExtCountedBars < 0)
            {
                return (-1);
            }

            switch (MA_Method)
            {
                case BLL.MQLConstants.MA_METHODS.MODE_SMA: // simple moving average
                    {
                        sma();
                        break;
                    }

                case BLL.MQLConstants.MA_METHODS.MODE_EMA: // EMA
                    {
                        ema();
                        break;
                    }

                case BLL.MQLConstants.MA_METHODS.MODE_SMMA: // smoothed moving average
                    {
                        smma();
                        break;
                    }

                case BLL.MQLConstants.MA_METHODS.MODE_LWMA: // linear weighted moving average
                    {
                        lwma();
                        break;
                    }

                default: throw new NotSupportedException();
            }

            //Calculate upper and lower bounds for live chart representation
            if (m_liveTheaterVerticalShiftEnabled)
            {
                // New bars grow ExtMapBuffer but not the bands, so the bands are padded with the
                // empty value until their lengths match.
                while (m_upperBuffer.Count < this.ExtMapBuffer.Count)
                {
                    m_upperBuffer.Add(plotBuffers.GetEmptyValue(0));
                    m_lowerBuffer.Add(plotBuffers.GetEmptyValue(0));
                }

                // Only the freshly computed range is refreshed, from the oldest recomputed bar
                // down to the newest at index 0.
                for (int i = mqlExecuter.Bars() - ExtCountedBars - 1; i >= 0; i--)
                {
                    // ApplyPercent gets +ShiftVer for the upper band and -ShiftVer for the lower
                    // one.
                    m_upperBuffer[i] = ApplyPercent(this.ExtMapBuffer[i], this.ShiftVer);
                    m_lowerBuffer[i] = ApplyPercent(this.ExtMapBuffer[i], -this.ShiftVer);
                }
            }

            return (0);
        }

        /// <inheritdoc/>
        public override List<PlotSeries> GetIndicatorBuffers()
        {
            // The base list holds the main line at position 0, and the bands copy its colour and
            // visibility.
            System.Collections.Generic.List<PlotSeries> list = base.GetIndicatorBuffers();

            //adding upper and lower line for our chart...
            if (this.HasVerShift)
            {
                // Enabling the flag here lets start keep the bands current from now on.
                m_liveTheaterVerticalShiftEnabled = true;

                PlotSeries indicatorLine = list[0];

                m_upperBuffer = new Core.MQ4.Series<double>();
                m_lowerBuffer = new Core.MQ4.Series<double>();

                //fill upper and lower arrays...
                foreach (double currentMaValue in this.ExtMapBuffer.InnerList)
                {
                    // The initial bands cover every value already in the average.
                    m_upperBuffer.Add(ApplyPercent(currentMaValue, this.ShiftVer));
                    m_lowerBuffer.Add(ApplyPercent(currentMaValue, -this.ShiftVer));
                }

                //Line for representing "Upper" band on upper side. 
                PlotSeries upperLine = new PlotSeries(m_upperBuffer.InnerList);
                upperLine.Color = indicatorLine.Color;
                upperLine.Style = DashStyle.Dash;
                // Band lines are one unit thinner than the main line but never below 1: width 2
                // gives 1, and width 1 stays 1.
                upperLine.Width = Math.Max(indicatorLine.Width - 1, 1);
                upperLine.Label = "Upper";
                upperLine.Visible = indicatorLine.Visible;
                upperLine.IsDrawn = indicatorLine.IsDrawn;
                list.Add(upperLine);

                //Line for representing "Lower" band on lower side. 
                PlotSeries lowerLine = new PlotSeries(m_lowerBuffer.InnerList);
                lowerLine.Color = indicatorLine.Color;
                lowerLine.Style = DashStyle.Dash;
                lowerLine.Width = Math.Max(indicatorLine.Width - 1, 1);
                lowerLine.Label = "Lower";
                lowerLine.Visible = indicatorLine.Visible;
                lowerLine.IsDrawn = indicatorLine.IsDrawn;
                list.Add(lowerLine);
            }

            return list;
        }

        ///<inheritdoc/>        
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            // These signals read the locally computed series at shift 0; the percent offsets fall
            // to 0 when there is no vertical shift, so price is compared with the bare average.
            switch (this.Logic)
            {
                case MA_Logics.MaRises:
                    return this.RisingVsPrevious(0, ExtMapBuffer);

                case MA_Logics.MaFalls:
                    return this.FallingVsPrevious(0, ExtMapBuffer);

                case MA_Logics.PriceIsHigherThanMa:
                    return this.PriceVsPercentBands(0, ExtMapBuffer,
                        this.HasVerShift ? this.ShiftVer : 0,
                        this.HasVerShift ? -this.ShiftVer : 0);

                case MA_Logics.PriceIsLowerThanMa:
                    return this.InvertedPriceVsPercentBands(0, ExtMapBuffer,
                        this.HasVerShift ? this.ShiftVer : 0,
                        this.HasVerShift ? -this.ShiftVer : 0);

                case MA_Logics.PriceIsInSafeArea:
                    // The safe-area case passes ShiftVer unconditionally, and CheckInputParameters
                    // requires it to be nonzero.
                    return this.InsideEmaBand(0, ExtMapBuffer,
                        ShiftVer, -ShiftVer);

                case MA_Logics.MaChangesItsDirectionUpward:
                    return this.ReversalUpFromTwoBars(0, ExtMapBuffer);

                case MA_Logics.MaChangesItsDirectionDownward:
                    return this.ReversalDownFromTwoBars(0, ExtMapBuffer);

                default: throw new NotSupportedException();
            }
        }

        ///<inheritdoc/>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            // Same rules as DoSignalInner, but fed by the executor's iMA values at shifts 0, 1 and
            // 2 instead of the local buffer, with shift 0 the newest.
            switch (this.Logic)
            {
                case MA_Logics.MaRises:
                    {
                        return this.ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                    }

                case MA_Logics.MaFalls:
                    {
                        return this.ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                    }

                case MA_Logics.PriceIsHigherThanMa:
                    {
                        return this.PriceVsPercentBandsValues(GetExecutorValue(0),
                            this.HasVerShift ? this.ShiftVer : 0,
                            this.HasVerShift ? -this.ShiftVer : 0);
                    }

                case MA_Logics.PriceIsLowerThanMa:
                    {
                        return this.InvertedPriceVsPercentBandsValues(GetExecutorValue(0),
                            this.HasVerShift ? this.ShiftVer : 0,
                            this.HasVerShift ? -this.ShiftVer : 0);
                    }

                case MA_Logics.PriceIsInSafeArea:
                    {
                        return this.InsideEmaBandValues(GetExecutorValue(0),
                            this.ShiftVer,
                            -this.ShiftVer);
                    }

                case MA_Logics.MaChangesItsDirectionUpward:
                    {
                        // Direction changes are judged from three consecutive values.
                        return this.ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                    }

                case MA_Logics.MaChangesItsDirectionDownward:
                    {
                        return this.ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                    }

                default: throw new NotSupportedException();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Getting Bridge value for index
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            // Asks the executor for the average with this indicator's timeframe, period, shift,
            // method and applied price at the given shift, passing null for the symbol.
            return mqlExecuter.iMA(null, this.TimeFrame, this.MA_Period, this.MA_Shift, this.MA_Method, this.ApplyTo, shift);
        }


        /// <summary>
        /// Running-sum simple average: load period-1 prices, then for each bar add the newest
        /// price, store sum/period and subtract the oldest price in the window. With period 3, 10
        /// bars and none counted, pos starts at 9, prices 9 and 8 are summed, buffer[7] becomes
        /// (p9+p8+p7)/3, and p9 is dropped before bar 6.
        /// </summary>
        private void sma()
        {
            double sum = 0;
            int i;
            int pos = mqlExecuter.Bars() - ExtCountedBars - 1;
            // Clamping the start to MA_Period keeps the preloaded window at index 2 or above.
            if (pos < MA_Period) pos = MA_Period;
            for (i = 1; i < MA_Period; i++, pos--)
            {
                sum += mqlExecuter.GetAppliedPrice(pos, ApplyTo);
            }
            while (pos >= 0)
            {
                sum += mqlExecuter.GetAppliedPrice(pos, ApplyTo);
                ExtMapBuffer[pos] = sum / MA_Period;
                sum -= mqlExecuter.GetAppliedPrice(pos + MA_Period - 1, ApplyTo);
                pos--;
            }
            // On a full recalculation the oldest period-1 bars, which have no complete window,
            // become NaN: with 10 bars and period 3, indices 9 and 8.
            if (ExtCountedBars < 1)
                for (i = 1; i < MA_Period; i++) this.ExtMapBuffer[mqlExecuter.Bars() - i] = double.NaN;
        }

        private void ema()
        {
            // The smoothing factor is 2/(period+1): period 14 gives about 0.133, so each value is
            // 13.3% current price and 86.7% previous value.
            double pr = 2.0 / (MA_Period + 1);
            int pos = mqlExecuter.Bars() - 2;
            // A full recalculation starts at the second-oldest bar; once more than 2 bars are
            // counted, only the uncomputed range is processed.
            if (ExtCountedBars > 2) pos = mqlExecuter.Bars() - ExtCountedBars - 1;

            while (pos >= 0)
            {
                // On the first pass the oldest bar is seeded with its own price, giving the
                // recurrence a starting value.
                if (pos == mqlExecuter.Bars() - 2) this.ExtMapBuffer[pos + 1] = mqlExecuter.GetAppliedPrice(pos + 1, ApplyTo);
                ExtMapBuffer[pos] = mqlExecuter.GetAppliedPrice(pos, ApplyTo) * pr + ExtMapBuffer[pos + 1] * (1 - pr);
                pos--;
            }
        }

        private void smma()
        {
            double sum = 0;
            int i, k;
            int pos = mqlExecuter.Bars() - ExtCountedBars + 1;
            // Start at the bar where a full window first fits, or at Bars - ExtCountedBars if that
            // is nearer the newest bar.
            pos = mqlExecuter.Bars() - MA_Period;
            if (pos > mqlExecuter.Bars() - ExtCountedBars) pos = mqlExecuter.Bars() - ExtCountedBars;

            while (pos >= 0)
            {
                // At the first window the period oldest prices are summed and their slots marked
                // NaN; the current slot is then overwritten with their plain average as the seed.
                if (pos == mqlExecuter.Bars() - MA_Period)
                {
                    for (i = 0, k = pos; i < MA_Period; i++, k++)
                    {
                        sum += mqlExecuter.GetAppliedPrice(k, ApplyTo);
                        // initial accumulation
                        this.ExtMapBuffer[k] = double.NaN;
                    }
                }
                else sum = ExtMapBuffer[pos + 1] * (MA_Period - 1) + mqlExecuter.GetAppliedPrice(pos, ApplyTo);
                // Each later value is (previous*(period-1)+price)/period: with period 3, previous
                // 10 and price 13, that gives (20+13)/3 = 11.
                ExtMapBuffer[pos] = sum / MA_Period;
                pos--;
            }
        }

        /// <summary>
        /// Linear weighted average kept with two running sums: sum holds the weighted prices and
        /// lsum the plain window total. Weights run from 1 for the oldest bar to period for the
        /// newest, so period 3 over newest-first prices a, b, c gives (3a+2b+c)/6.
        /// </summary>
        private void lwma()
        {
            double sum = 0.0, lsum = 0.0;
            double price;
            int i, weight = 0, pos = mqlExecuter.Bars() - ExtCountedBars - 1;
            // The same clamp as in sma keeps the first window inside the chart.
            if (pos < MA_Period) pos = MA_Period;
            for (i = 1; i <= MA_Period; i++, pos--)
            {
                price = mqlExecuter.GetAppliedPrice(pos, ApplyTo);
                sum += price * i;
                lsum += price;
                weight += i;
            }
            // The loading loop leaves pos one below the window, so stepping up lands on its newest
            // bar. i = pos + period is one past its oldest bar, so after each decrement i names
            // the price leaving the window.
            pos++;
            i = pos + MA_Period;
            while (pos >= 0)
            {
                ExtMapBuffer[pos] = sum / weight;
                // Stopping at index 0 keeps the loop from reading a price at index -1.
                if (pos == 0) break;
                pos--;
                i--;
                price = mqlExecuter.GetAppliedPrice(pos, ApplyTo);
                // Sliding one bar lowers every weight by one, which subtracting lsum does, and
                // gives the new price the top weight, period; lsum then drops the leaving price
                // and adds the new one.
                sum = sum - lsum + price * MA_Period;
                lsum -= mqlExecuter.GetAppliedPrice(i, ApplyTo);
                lsum += price;
            }
            // As in sma, a full recalculation marks the oldest period-1 bars NaN because they have
            // no complete window.
            if (ExtCountedBars < 1)
                for (i = 1; i < MA_Period; i++) this.ExtMapBuffer[mqlExecuter.Bars() - i] = double.NaN;
        }
        #endregion
    }
}
