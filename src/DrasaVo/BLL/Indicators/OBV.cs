/*
 * Builds On Balance Volume as a running total in one plotted buffer and derives trade signals from
 * it according to Logic. The bar at the highest index is seeded with its bar value. Each lower
 * index then adds or subtracts its own bar value, depending on how its applied price compares with
 * the one at the next higher index. DoSignalInner reads that buffer; DoSignalBridge instead reads
 * mqlExecuter.iOBV with the same applied price.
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
    public class OBV : Indicator
    {
        OBV_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public OBV_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ExtOBVAppliedPrice { get; set; }

        #region Abstracts

        public override IndicatorCategory Category { get { return IndicatorCategory.Volume; } }

        public override string ShortName { get { return "OBV"; } }

        public override string LongName { get { return "On Balance Volume"; } }

        public override string BasePropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(MqlExtensions.PriceToName(ExtOBVAppliedPrice));
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns a code for the logic, such as "(OCDU)". OBV has no level logics, so nothing else
        /// is appended, and an unmapped Logic throws NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("(");
                switch (Logic)
                {
                    case OBV_Logics.ObvRises:
                        sb.Append("OR");
                        break;
                    case OBV_Logics.ObvFalls:
                        sb.Append("OF");
                        break;
                    case OBV_Logics.ObvChangesItsDirectionUpward:
                        sb.Append("OCDU");
                        break;
                    case OBV_Logics.ObvChangesItsDirectionDownward:
                        sb.Append("OCDD");
                        break;
                    default: throw new NotSupportedException();
                }
                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// One bar suffices because the seed needs no history; init likewise starts drawing at bar
        /// 0.
        /// </summary>
        public override int RequiredBars { get { return 1; } }

        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

        public override void CheckInputParameters()
        {
        }

        Series<double> ExtOBVBuffer;
        /// <summary>
        /// Binds ExtOBVBuffer as plot buffer 0 in its own window; start and DoSignalInner use that
        /// buffer, so this must run before them.
        /// </summary>
        protected override int init()
        {
            separateWindow = true;

            plotBuffers.SetBuffer(0, ref ExtOBVBuffer);
            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.LightSeaGreen);
            plotBuffers.SetFirstBar(0, 0);
            const string short_name = "OBV";
            plotBuffers.SetIndicatorName(short_name);
            plotBuffers.SetLabel(0, short_name);
            return (0);
        }

        protected override int start()
        {
            int i, limit;
            var counted_bars = GetBufferCount();

            // Steps back one counted bar so the value at bar 0 is redone. Example: Bars 100 with
            // 100 counted gives limit 0, so only bar 0 runs. With nothing counted, limit is 99 and
            // the loop starts at the seed bar.
            if (counted_bars > 0) counted_bars--;
            limit = Bars - counted_bars - 1;
            // Runs from the high index down to 0 because each value builds on ExtOBVBuffer[i + 1],
            // which must already be filled.
            for (i = limit; i >= 0; i--)
            {
                // Bar Bars - 1 has no neighbour at a higher index, so the total starts from its
                // own bar value.
                if (i == Bars - 1) ExtOBVBuffer[i] = GetBarIntValue(i);
                else
                {
                    // prev_price holds the applied price at bar i and cur_price the one at bar i +
                    // 1; the comparison below is between these two.
                    var prev_price = mqlExecuter.GetAppliedPrice(i, ExtOBVAppliedPrice);
                    var cur_price = mqlExecuter.GetAppliedPrice(i + 1, ExtOBVAppliedPrice);
                    // Equal prices carry the total over; a lower price at i subtracts the bar
                    // value, and a higher one adds it. Example: a total of 500 at i + 1, a bar
                    // value of 40 and a price of 1.2 at i against 1.1 at i + 1 give 540.
                    if (prev_price == cur_price)
                        ExtOBVBuffer[i] = ExtOBVBuffer[i + 1];
                    else if (prev_price < cur_price)
                        ExtOBVBuffer[i] = ExtOBVBuffer[i + 1] - GetBarIntValue(i);
                    else
                        ExtOBVBuffer[i] = ExtOBVBuffer[i + 1] + GetBarIntValue(i);
                }
            }
            return (0);
        }

        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case OBV_Logics.ObvRises:
                    return RisingVsPrevious(0, ExtOBVBuffer);
                case OBV_Logics.ObvFalls:
                    return FallingVsPrevious(0, ExtOBVBuffer);
                case OBV_Logics.ObvChangesItsDirectionUpward:
                    return ReversalUpFromTwoBars(0, ExtOBVBuffer);
                case OBV_Logics.ObvChangesItsDirectionDownward:
                    return ReversalDownFromTwoBars(0, ExtOBVBuffer);
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Mirrors DoSignalInner with values from mqlExecuter.iOBV: shifts 0 and 1 for rise and
        /// fall, shifts 0 to 2 for direction changes.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case OBV_Logics.ObvRises:
                    return ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                case OBV_Logics.ObvFalls:
                    return ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                case OBV_Logics.ObvChangesItsDirectionUpward:
                    return ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                case OBV_Logics.ObvChangesItsDirectionDownward:
                    return ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                default: throw new NotSupportedException();
            }
        }

        private double GetExecutorValue(int shift)
        {
            return mqlExecuter.iOBV(null, TimeFrame, ExtOBVAppliedPrice, shift);
        }

        #endregion
    }
}
