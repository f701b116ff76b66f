/*
 * Computes the Accumulation/Distribution line: each bar's close location within its range, scaled
 * by GetBarIntValue, is added to the running total of the bars before it. DoSignalInner reads that
 * local buffer, while DoSignalBridge asks the executor's iAD for the same series at shifts 0 to 2.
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
    using System.Text;

    [Serializable]
    public partial class Accumulation : Indicator
    {
        public AD_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public AD_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        private DrasaVo.Core.MQ4.Series<double> ExtMapBuffer1;
        public override IndicatorCategory Category
        {
            get
            {
                return IndicatorCategory.Crossing;
            }
        }

        public override string ShortName
        {
            get
            {
                return "A/D";
            }
        }

        public override string LongName
        {
            get
            {
                return "Accumulation/Distribution";
            }
        }

        public override string BasePropDesc
        {
            get
            {
                StringBuilder res = new StringBuilder();
                res.Append("(");
                res.Append(this.TimeFrame.TimeFrameToName());
                res.Append(")");
                return res.ToString();
            }
        }

        /// <summary>
        /// Returns a fixed abbreviation for each logic; any other value throws.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                switch (Logic)
                {
                    case AD_Logics.AdRises:
                        return "(AR)";

                    case AD_Logics.AdFalls:
                        return "(AF)";

                    case AD_Logics.AdChangesItsDirectionUpward:
                        return "(ACDU)";

                    case AD_Logics.AdChangesItsDirectionDownward:
                        return "(ACDD)";

                    default:
                        throw new NotSupportedException();
                }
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

        protected override int init()
        {
            this.separateWindow = true;
            this.plotBuffers.SetIndicatorName("A/D");
            this.plotBuffers.SetDrawStyle(0, DrawType.Line, BufferStyle.Solid, 1, LineSettings.Primary);
            this.plotBuffers.SetBuffer(0, ref ExtMapBuffer1);
            return 0;
        }

        /// <summary>
        /// On the first run counted_bars is 0, so z = Bars - 1 starts at the oldest bar. On later
        /// runs, with 500 bars and 499 counted, z is 0 and only the newest bar is recomputed,
        /// adding to the stored total of bar 1.
        /// </summary>
        protected override int start()
        {
            int z, counted_bars;
            double high, low, close;
            counted_bars = this.GetBufferCount();
            z = Bars - counted_bars - 1;
            for (int i = z; i >= 0; i--)
            {
                high = this.GetBarSeriesValue(i);
                low = this.GetBarPriceValue(i);
                this.GetBarValue(i);
                close = this.GetBarRawValue(i);
                // The locals high, low and close come from GetBarSeriesValue, GetBarPriceValue and
                // GetBarRawValue, and this equals 2 * close - high - low. For high 1.30, low 1.20
                // and close 1.28 it is 0.06; divided by the range 0.10 it gives 0.6, and times a
                // GetBarIntValue of 1000 it gives 600.
                this.ExtMapBuffer1[i] = close - low - (high - close);
                // A zero numerator already leaves 0, so the range is only checked when a division
                // would follow, and a zero range also gives 0.
                if (this.ExtMapBuffer1[i] != 0)
                {
                    double ind_high = high - low;
                    if (0 == ind_high)
                    {
                        this.ExtMapBuffer1[i] = 0;
                    }
                    else
                    {
                        this.ExtMapBuffer1[i] /= ind_high;
                        this.ExtMapBuffer1[i] *= this.GetBarIntValue(i);
                    }
                }
                // Every bar but the oldest adds the previous bar's total, for example 600 + 1500 =
                // 2100; the oldest bar has no bar i + 1 to read.
                if (i < Bars - 1)
                {
                    this.ExtMapBuffer1[i] = this.ExtMapBuffer1[i] + this.ExtMapBuffer1[i + 1];
                }
            }
            return (0);
        }

        /// <summary>
        /// Passes shift 0 and the local buffer to the helper chosen by Logic.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case AD_Logics.AdRises:
                    return RisingVsPrevious(0, ExtMapBuffer1);

                case AD_Logics.AdFalls:
                    return FallingVsPrevious(0, ExtMapBuffer1);

                case AD_Logics.AdChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtMapBuffer1);

                case AD_Logics.AdChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtMapBuffer1);

                default:
                    throw new NotSupportedException();
            }
        }

        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case AD_Logics.AdRises:
                    return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));

                case AD_Logics.AdFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));

                case AD_Logics.AdChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));

                case AD_Logics.AdChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Bridge values come from the executor's own A/D at this indicator's timeframe, not from
        /// ExtMapBuffer1.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return mqlExecuter.iAD(null, this.TimeFrame, shift);
        }
    }
}
