/*
 * Computes the Accumulation Swing Index as an oscillator in its own window. start derives a
 * per-bar swing index from the current and previous bar's values and a one-period ATR, and keeps a
 * running sum of it as the plotted line. SetMQLExecuter must create the inner ATR before start
 * runs, since iATR_Inner reads it. Signals come either from that local running sum or, on the
 * bridge path, from the executor's ASI through iCustom with the same NormalizationFactor.
 */
namespace DrasaVo.BLL.Indicators
{
    using App.Security;
    using DrasaVo.Support;
    using AccountServices;
    using DrasaVo.BLL.IndicatorBase;
    using DrasaVo.BLL.MQLConstants;
    using DrasaVo.Core.Models;
    using Dortavik.Library.Utils;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public partial class ASI : Indicator
    {
        private ASI_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public ASI_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        private ATR m_atr;
        private DrasaVo.Core.MQ4.Series<double> ExtMapBuffer1;
        private DrasaVo.Core.MQ4.Series<double> SIBuffer;
        /// <summary>
        /// DefaultValue only informs property grids and serializers; the auto-property itself
        /// starts at 0 unless it is set.
        /// </summary>
        [DefaultValue(300.0), Category("   (2) Indicator Parameters"), DisplayName("T")]
        public double NormalizationFactor { get; set; }
        public override IndicatorCategory Category
        {
            get
            {
                return IndicatorCategory.OscillatorWChart;
            }
        }

        public override string ShortName
        {
            get
            {
                return "ASI";
            }
        }

        public override string LongName
        {
            get
            {
                return "Accumulation Swing Index";
            }
        }

        /// <summary>
        /// Builds "(" + the timeframe's StringTable name + "," + NormalizationFactor + ")"; the
        /// factor is formatted with the current culture, so 0.5 may appear as 0,5.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder res = new StringBuilder();
                res.Append("(");
                res.Append(this.TimeFrame.TimeFrameToName());
                res.Append(",");
                res.Append(NormalizationFactor.ToString());
                res.Append(")");
                return res.ToString();
            }
        }

        /// <summary>
        /// Abbreviates the selected logic inside parentheses; a value outside the four listed
        /// throws.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder res = new StringBuilder();
                res.Append("(");
                switch (Logic)
                {
                    case ASI_Logics.AsiRises:
                        res.Append("AR");
                        break;

                    case ASI_Logics.AsiFalls:
                        res.Append("AF");
                        break;

                    case ASI_Logics.AsiChangesItsDirectionUpward:
                        res.Append("ACDU");
                        break;

                    case ASI_Logics.AsiChangesItsDirectionDownward:
                        res.Append("ACDD");
                        break;

                    default:
                        throw new NotSupportedException();
                }
                res.Append(")");
                return res.ToString();
            }
        }

        public override int RequiredBars
        {
            get
            {
                return 1;
            }
        }

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get
            {
                return false;
            }
        }

        public override void CheckInputParameters()
        {
        }

        private double iATR_Inner(int shift)
        {
            return m_atr.GetBufferValue(0, shift);
        }

        public override void SetMQLExecuter(MqlContext mqlBase, bool isTheaterPlay)
        {
            // Only a theater play gets an inner ATR; otherwise m_atr stays unset and iATR_Inner
            // has nothing to read.
            if (isTheaterPlay)
            {
                // The swing index adds the true range to price distances, so it is read in price
                // units, on this indicator's bars.
                m_atr = new ATR { AtrPeriod = 1, ResultsAsPip = false, TimeFrame = this.TimeFrame };
                m_atr.SetMQLExecuter(mqlBase, isTheaterPlay);
            }
            base.SetMQLExecuter(mqlBase, isTheaterPlay);
        }

        protected override int init()
        {
            this.separateWindow = true;
            // Buffer 0 holds the running sum and is the only buffer given a draw style and label;
            // buffer 1 holds the per-bar swing index used to build it.
            this.plotBuffers.ReserveBuffers(2);
            this.plotBuffers.SetBuffer(0, ref ExtMapBuffer1);
            this.plotBuffers.SetBuffer(1, ref SIBuffer);
            this.plotBuffers.SetDrawStyle(0, DrawType.Line, BufferStyle.Solid, 1, LineSettings.Secondary);
            this.plotBuffers.SetLabel(0, "ASI");
            this.plotBuffers.SetFirstBar(0, 0);
            this.plotBuffers.SetFirstBar(1, 0);
            return 0;
        }

        protected override int start()
        {
            // Index 0 is the newest bar and i + 1 the bar before i, so the loop runs from old to
            // new and each sum can use the one before it. For example, with 500 bars and 499
            // already counted, limit is 1 and only bars 1 and 0 are recomputed.
            int counted_bars = this.plotBuffers.GetCurrentIndex();
            int i, limit = 0;
            double Number_1, tmp, SHI, low0;
            double R = 0;
            // First run covers every bar except the last index, leaving i + 1 in range for the
            // previous-bar reads; the sum starts at 0 on that oldest bar.
            if (counted_bars == 0)
            {
                limit = this.mqlExecuter.Bars() - 2;
                ExtMapBuffer1[limit + 1] = 0;
            }
            if (counted_bars > 0)
            {
                // Never further back than the first run, so that bar i + 1 exists.
                limit = mqlExecuter.MathMin(mqlExecuter.Bars() - counted_bars, mqlExecuter.Bars() - 2);
            }
            // Sets the scale for the index: NormalizationFactor 300 with Point 0.0001 gives 0.03.
            // CheckInputParameters accepts any value, and with a factor of 0 this is 0, so the
            // division below yields an infinite or NaN result instead of throwing.
            double pl1 = NormalizationFactor * mqlExecuter.Point();
            for (i = limit; i >= 0; i--)
            {
                tmp = this.iATR_Inner(i);
                // R is 0 when the previous bar's GetBarRawValue lies between this bar's
                // GetBarPriceValue and GetBarSeriesValue, inclusive; otherwise it is the distance
                // to the bound it lies beyond.
                if (this.GetBarRawValue(i + 1) >= this.GetBarPriceValue(i) && this.GetBarRawValue(i + 1) <= this.GetBarSeriesValue(i))
                {
                    R = 0;
                }
                else
                {
                    if (this.GetBarRawValue(i + 1) > this.GetBarSeriesValue(i))
                    {
                        R = mqlExecuter.MathAbs(this.GetBarSeriesValue(i) - this.GetBarRawValue(i + 1));
                    }
                    if (this.GetBarRawValue(i + 1) < this.GetBarPriceValue(i))
                    {
                        R = mqlExecuter.MathAbs(this.GetBarPriceValue(i) - this.GetBarRawValue(i + 1));
                    }
                }
                // Number_1 is the larger distance from the previous raw value to this bar's two
                // bounds, and SHI is the size of the previous bar's gap between GetBarRawValue and
                // GetBarValue.
                Number_1 = mqlExecuter.MathMax(mqlExecuter.MathAbs(this.GetBarSeriesValue(i) - this.GetBarRawValue(i + 1)), mqlExecuter.MathAbs(this.GetBarPriceValue(i) - this.GetBarRawValue(i + 1)));
                SHI = mqlExecuter.MathAbs(this.GetBarRawValue(i + 1) - this.GetBarValue(i + 1));
                low0 = tmp - 0.5 * R + 0.25 * SHI;
                // Only an exact zero denominator is guarded; in that case the bar's index is 0 and
                // the sum carries over unchanged.
                if (low0 == 0)
                {
                    SIBuffer[i] = 0;
                }
                else
                {
                    SIBuffer[i] = 50 * (this.GetBarRawValue(i) - this.GetBarRawValue(i + 1) + 0.5 * (this.GetBarRawValue(i) - this.GetBarValue(i)) + 0.25 * (this.GetBarRawValue(i + 1) - this.GetBarValue(i + 1))) * (Number_1 / pl1) / low0;
                }
                // Keeps a running total from the oldest bar: swing index values 4, -1 and 3 on
                // bars 2, 1 and 0, after a 0 on bar 3, give totals of 4, 3 and 6.
                ExtMapBuffer1[i] = ExtMapBuffer1[i + 1] + SIBuffer[i];
            }
            return 0;
        }

        /// <summary>
        /// Passes shift 0 and the local running-sum buffer to the helper chosen by Logic.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case ASI_Logics.AsiRises:
                    return RisingVsPrevious(0, ExtMapBuffer1);

                case ASI_Logics.AsiFalls:
                    return FallingVsPrevious(0, ExtMapBuffer1);

                case ASI_Logics.AsiChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtMapBuffer1);

                case ASI_Logics.AsiChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtMapBuffer1);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same four rules to values fetched from the executor at shifts 0, 1 and 2
        /// instead of the local buffer.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case ASI_Logics.AsiRises:
                    return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));

                case ASI_Logics.AsiFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));

                case ASI_Logics.AsiChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));

                case ASI_Logics.AsiChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));

                default:
                    throw new NotSupportedException();
            }
        }

        private double GetExecutorValue(int shift)
        {
            // Requests buffer 0 of the custom indicator named ASI on this timeframe, passing
            // NormalizationFactor as its parameter.
            return mqlExecuter.iCustom(null, this.TimeFrame, "ASI", NormalizationFactor, 0, shift);
        }
    }
}
