/*
 * Computes a per-bar index as (GetBarSeriesValue − GetBarPriceValue) / (GetBarIntValue × Point).
 * It then copies each value into one of four coloured histogram buffers, according to whether the
 * index and GetBarIntValue rose or fell against bar i + 1. start writes through the five Series
 * fields that init binds to plot slots. It recomputes only the bars not yet counted and resumes
 * the colour state from the stored buffers. Signals come either from the local buffer
 * (DoSignalInner) or from mqlExecuter.iBWMFI (DoSignalBridge), with the rule picked by Logic.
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
    public class MarketFacilitationIndex : Indicator
    {
        #region Private fields

        /// <summary>
        /// Chooses the signal rule. EAPropDesc and both signal methods throw NotSupportedException
        /// for any value they do not list.
        /// </summary>
        private MarketFacilitationIndex_Logic m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public MarketFacilitationIndex_Logic Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// Raw index value for every bar. Each of the four buffers below holds a copy of it only on
        /// bars of its colour and 0.0 elsewhere.
        /// </summary>
        private Series<double> ExtMFIBuffer;
        private Series<double> ExtMFIUpVUpBuffer;
        private Series<double> ExtMFIDownVDownBuffer;
        private Series<double> ExtMFIUpVDownBuffer;
        private Series<double> ExtMFIDownVUpBuffer;

        #endregion

        #region Overriden properties
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Volumes; }
        }

        public override string ShortName
        {
            get { return "BW MFI"; }
        }

        public override string LongName
        {
            get { return "Market Facilitation Index"; }
        }

        public override string BasePropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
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
                    case MarketFacilitationIndex_Logic.MfiRises: sb.Append("MR"); break;
                    case MarketFacilitationIndex_Logic.MfiFalls: sb.Append("MF"); break;
                    case MarketFacilitationIndex_Logic.MfiChangesItsDirectionUpward: sb.Append("MCDU"); break;
                    case MarketFacilitationIndex_Logic.MfiChangesItsDirectionDownward: sb.Append("MCDD"); break;
                    default: throw new NotSupportedException();
                }
                sb.Append(")");
                return sb.ToString();
            }
        }

        public override int RequiredBars
        {
            get { return 1; }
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
            // Binds each Series field to a plot slot; start reads and writes the bars through
            // these fields.
            plotBuffers.SetBuffer(0, ref ExtMFIBuffer);
            plotBuffers.SetBuffer(1, ref ExtMFIUpVUpBuffer);
            plotBuffers.SetBuffer(2, ref ExtMFIDownVDownBuffer);
            plotBuffers.SetBuffer(3, ref ExtMFIUpVDownBuffer);
            plotBuffers.SetBuffer(4, ref ExtMFIDownVUpBuffer);

            // Slot 0 is drawn with DrawType.None and carries the label. Slots 1 to 4 draw the same
            // values as coloured histogram bars without labels.
            plotBuffers.SetDrawStyle(0, DrawType.None, BufferStyle.None, -1, LineSettings.Gray);
            plotBuffers.SetDrawStyle(1, DrawType.Histogram, BufferStyle.Solid, 2, LineSettings.Blue);
            plotBuffers.SetDrawStyle(2, DrawType.Histogram, BufferStyle.Solid, 2, LineSettings.Green);
            plotBuffers.SetDrawStyle(3, DrawType.Histogram, BufferStyle.Solid, 2, LineSettings.Pink);
            plotBuffers.SetDrawStyle(4, DrawType.Histogram, BufferStyle.Solid, 2, LineSettings.Brown);

            plotBuffers.SetIndicatorName("BW MFI");
            plotBuffers.SetLabel(0, "BW MFI");
            plotBuffers.SetLabel(1, null);
            plotBuffers.SetLabel(2, null);
            plotBuffers.SetLabel(3, null);
            plotBuffers.SetLabel(4, null);

            // Zero is declared empty for all five slots, matching the 0.0 that start writes into
            // the three inactive colour buffers of each bar.
            plotBuffers.SetEmptyValue(0, 0.0);
            plotBuffers.SetEmptyValue(1, 0.0);
            plotBuffers.SetEmptyValue(2, 0.0);
            plotBuffers.SetEmptyValue(3, 0.0);
            plotBuffers.SetEmptyValue(4, 0.0);
            return 0;
        }

        protected override int start()
        {
            int i, limit;
            bool up1 = true;
            bool down1 = true;

            // Steps back one counted bar so the newest already-counted bar is recomputed. Example:
            // Bars = 100 with 100 counted gives 99, so limit = 1 and only bar 0 is redone. On a
            // first run, 0 counted gives limit = 100.
            int counted_bars = GetBufferCount();
            if (counted_bars > 0)
                counted_bars--;
            limit = Bars - counted_bars;
            for (i = 0; i < limit; i++)
            {
                // A zero GetBarIntValue would divide by zero. Instead the bar takes the value
                // currently held at i + 1, or 0.0 at index Bars − 1, which has no i + 1.
                if (mqlExecuter.CompareDoubles(GetBarIntValue(i), 0.0))
                {
                    if (i == Bars - 1)
                        ExtMFIBuffer[i] = 0.0;
                    else
                        ExtMFIBuffer[i] = ExtMFIBuffer[i + 1];
                }
                else
                    ExtMFIBuffer[i] = (GetBarSeriesValue(i) - GetBarPriceValue(i)) / (GetBarIntValue(i) * Point);
            }
            // ----- additional cycle for smart coloring
            if (counted_bars > 1)
            {
                // On an incremental run the colour flags are seeded from the stored colour buffers
                // at limit + 1. When several are nonzero the later checks win; when all are zero
                // both flags stay true.
                i = limit + 1;
                if (ExtMFIUpVUpBuffer[i] != 0.0)
                {
                    up1 = true;
                    down1 = true;
                }
                if (ExtMFIDownVDownBuffer[i] != 0.0)
                {
                    up1 = false;
                    down1 = false;
                }
                if (ExtMFIUpVDownBuffer[i] != 0.0)
                {
                    up1 = true;
                    down1 = false;
                }
                if (ExtMFIDownVUpBuffer[i] != 0.0)
                {
                    up1 = false;
                    down1 = true;
                }
            }
            // Walks from the oldest recalculated bar down to 0, so the flags carry forward from
            // bar to bar. up1 follows the index and down1 follows GetBarIntValue, each against bar
            // i + 1. A tie leaves the flag as it was, and at Bars − 1 the flags keep their seed.
            i = limit - 1;
            while (i >= 0)
            {
                if (i < Bars - 1)
                {
                    if (ExtMFIBuffer[i] > ExtMFIBuffer[i + 1])
                        up1 = true;
                    if (ExtMFIBuffer[i] < ExtMFIBuffer[i + 1])
                        up1 = false;
                    if (GetBarIntValue(i) > GetBarIntValue(i + 1))
                        down1 = true;
                    if (GetBarIntValue(i) < GetBarIntValue(i + 1))
                        down1 = false;
                }
                // Exactly one of the four flag combinations holds, so each bar's value lands in
                // one colour buffer and the other three get 0.0. Example: index 2.0 at i + 1 and
                // 3.0 at i sets up1; GetBarIntValue 80 at i + 1 and 50 at i clears down1; so
                // ExtMFIUpVDownBuffer[i] = 3.0.
                if ((up1 && down1) != false)
                {
                    ExtMFIUpVUpBuffer[i] = ExtMFIBuffer[i];
                    ExtMFIDownVDownBuffer[i] = 0.0;
                    ExtMFIUpVDownBuffer[i] = 0.0;
                    ExtMFIDownVUpBuffer[i] = 0.0;
                }
                if (!up1 && !down1)
                {
                    ExtMFIUpVUpBuffer[i] = 0.0;
                    ExtMFIDownVDownBuffer[i] = ExtMFIBuffer[i];
                    ExtMFIUpVDownBuffer[i] = 0.0;
                    ExtMFIDownVUpBuffer[i] = 0.0;
                }
                if ((up1 && !down1) != false)
                {
                    ExtMFIUpVUpBuffer[i] = 0.0;
                    ExtMFIDownVDownBuffer[i] = 0.0;
                    ExtMFIUpVDownBuffer[i] = ExtMFIBuffer[i];
                    ExtMFIDownVUpBuffer[i] = 0.0;
                }
                if (!up1)
                {
                    if (down1)
                    {
                        ExtMFIUpVUpBuffer[i] = 0.0;
                        ExtMFIDownVDownBuffer[i] = 0.0;
                        ExtMFIUpVDownBuffer[i] = 0.0;
                        ExtMFIDownVUpBuffer[i] = ExtMFIBuffer[i];
                    }
                }
                i--;
            }
            return (0);
        }

        /// <summary>
        /// Evaluates the rule on the locally computed ExtMFIBuffer at shift 0, using comparison
        /// helpers from the Indicator base.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case MarketFacilitationIndex_Logic.MfiRises:
                    return RisingVsPrevious(0, ExtMFIBuffer);
                case MarketFacilitationIndex_Logic.MfiFalls:
                    return FallingVsPrevious(0, ExtMFIBuffer);
                case MarketFacilitationIndex_Logic.MfiChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtMFIBuffer);
                case MarketFacilitationIndex_Logic.MfiChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtMFIBuffer);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same rules to values fetched from mqlExecuter.iBWMFI. Rise and fall compare
        /// shifts 0 and 1; the direction changes use shifts 0 to 2.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case MarketFacilitationIndex_Logic.MfiRises:
                    return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                case MarketFacilitationIndex_Logic.MfiFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                case MarketFacilitationIndex_Logic.MfiChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                case MarketFacilitationIndex_Logic.MfiChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Reads iBWMFI for this indicator's TimeFrame at the given shift, with a null first
        /// argument.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return mqlExecuter.iBWMFI(null, TimeFrame, shift);
        }
        #endregion
    }
}
