/*
 * Measures, for each bar, the spread between the largest value from GetBarSeriesValue and the
 * smallest from GetBarPriceValue over TtrPeriod bars, optionally in points, and draws it as a
 * histogram in a separate window. The signal logics use this value as a filter: two let a trade
 * through only when it rises or falls against the previous bar, one checks it against a Minimum to
 * Maximum band. CheckInputParameters validates the band only when that logic is chosen. There is
 * no bridge path.
 */
using System;

using System.Text;
using System.ComponentModel;

using DrasaVo.Core.MQ4;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using App.Security;
using AccountServices;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class TTR : Indicator
    {
        #region Custom Fields
        private TTR_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public TTR_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        #endregion

        #region Custom Indicator Buffers
        /// <summary>
        /// Holds one value per bar, in points when ResultsAsPip is true and in raw price units
        /// otherwise.
        /// </summary>
        private Series<double> TtrBuffer;
        #endregion

        #region Base Properties
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.VOLATILITY; }
        }

        public override string ShortName
        {
            get { return "TTR"; }
        }

        public override string LongName
        {
            get { return "Total True Range"; }
        }

        /// <summary>
        /// Gives the time frame name and the period, for example "(&lt;time frame name&gt;,14)"
        /// with the default period.
        /// </summary>
        public override string BasePropDesc
        {
            get 
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                builder.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                builder.Append(",");
                builder.Append(TtrPeriod);
                builder.Append(")");

                return builder.ToString();
            }
        }

        /// <summary>
        /// For the level logic the band is written in, so Minimum 0 and Maximum 100 give
        /// "(SIL:0-100)"; an unlisted logic throws.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");

                switch (Logic)
                {
                    case TTR_Logics.SafeIfTtrIsInLevels:
                        builder.AppendFormat("SIL:{0}-{1}", Minimum, Maximum);
                        break;
                    case TTR_Logics.SafeIfTtrRises:
                        builder.Append("SIR");
                        break;
                    case TTR_Logics.SafeIfTtrFalls:
                        builder.Append("SIF");
                        break;
                    default:
                        throw new NotSupportedException();
                }

                builder.Append(")");

                return builder.ToString();
            }
        }

        /// <summary>
        /// One full window of TtrPeriod bars.
        /// </summary>
        public override int RequiredBars
        {
            get { return TtrPeriod; }
        }
        #endregion

        #region Indicator Parameters
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(14)]
        public int TtrPeriod { get; set; }

        [DisplayName("Absolute Result")]
        [DefaultValue(false)]
        [Category("   (2) Indicator Parameters")]
        public bool AbsoluteResult { get; set; }

        [DisplayName("Results as Pip")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(true)]
        public bool ResultsAsPip { get; set; }
        #endregion

        #region Signal Parameters
        /// <summary>
        /// Minimum and Maximum are whole numbers but are compared with the buffer, so with
        /// ResultsAsPip they are in points and otherwise in raw price units.
        /// </summary>
        [Browsable(false)]
        [Category("   (3) Signal Parameters")]
        [DefaultValue(0)]
        public int Minimum { get; set; }

        [Category("   (3) Signal Parameters")]
        [DefaultValue(100)]
        [Browsable(false)]
        public int Maximum { get; set; } 
        #endregion

        #region Check Methods
        /// <summary>
        /// True only for SafeIfTtrIsInLevels, the one logic that reads Minimum and Maximum.
        /// </summary>
        private bool LogicUsesLevels { get { return m_logic == TTR_Logics.SafeIfTtrIsInLevels; } }
        #endregion

        #region Signal Properties
        public override bool IsOrderTypeIsSafeOrEmpty { get { return true; } }
        #endregion

        #region Overridden Custom Methods
        public override void CheckInputParameters()
        {
            // Other logics skip the checks, so their band values are never validated. For example
            // Minimum 50 with Maximum 20 throws only under the level logic.
            if (LogicUsesLevels)
            {
                if (Minimum < 0)
                    throw new ValidationException("Minimum must be bigger than zero.");
                if (Maximum < 0)
                    throw new ValidationException("Maximum must be bigger than zero.");
                if (Minimum > Maximum)
                    throw new ValidationException("Maximum must be bigger than minimum.");
            }
        } 
        #endregion

        #region Overria MQ4 Methods
        protected override int init()
        {
            // The histogram is drawn apart from the price chart.
            separateWindow = true;

            #region Custom Buffers Settings
            plotBuffers.SetBuffer(0, ref TtrBuffer);
            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_HISTOGRAM, 2, LineSettings.C_Blue);

            plotBuffers.SetLabel(0, "TTR");
            plotBuffers.SetIndicatorName("TTR(" + TtrPeriod + ")");

            // With results in points the start index is set to 2; otherwise it follows the
            // executer's digit count.
            if (ResultsAsPip)
                plotBuffers.SetStartIndex(2);
            else
                plotBuffers.SetStartIndex(mqlExecuter.GetDigits());
            #endregion

            return 0;
        }

        /// <summary>
        /// Recomputes every bar not yet counted, oldest first, down to bar 0. Unlike the Alligator,
        /// the last counted bar is not stepped back.
        /// </summary>
        protected override int start()
        {
            #region Local Variables
            int counted_bars = GetBufferCount();
            int limit;
            double maxHigh;
            double minLow;
            #endregion

            #region Buffers
            // With Bars = 100 and nothing counted, limit runs from 99 down to 0.
            for (limit = Bars - counted_bars - 1; limit >= 0; limit--)
            {
                // These starting values are the reference for the first comparison; the first
                // bar's high and low always replace them.
                maxHigh = double.MinValue;
                minLow = double.MaxValue;

                // Looks at bar limit and the TtrPeriod - 1 bars older than it.
                for (int i = 0; i < TtrPeriod; i++)
                {
                    // Near the oldest bars the window is cut short: with Bars = 100 and TtrPeriod
                    // 14, bar 95 reads only bars 95 to 99.
                    if (limit + i >= Bars)
                        break;

                    if (maxHigh < GetBarSeriesValue(limit + i))
                        maxHigh = GetBarSeriesValue(limit + i);
                    if (minLow > GetBarPriceValue(limit + i))
                        minLow = GetBarPriceValue(limit + i);
                }

                // Dividing by Point turns the spread into points: a top of 1.1050 and a bottom of
                // 1.1000 with Point 0.0001 give 50.
                if (ResultsAsPip)
                    TtrBuffer[limit] = (maxHigh - minLow) / Point;
                else
                    TtrBuffer[limit] = maxHigh - minLow;
            } 
            #endregion

            return 0;
        } 
        #endregion

        #region Signal Methods - General
        /// <summary>
        /// Rises and falls are measured on bar 0 against bar 1 of the buffer.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case TTR_Logics.SafeIfTtrIsInLevels:
                    return DoSignalForLevels(dir);
                case TTR_Logics.SafeIfTtrRises:
                    // Blocks with NoSignal unless the buffer rises against the previous bar; None
                    // lets the trade go ahead.
                    if (RisingVsPrevious(0, TtrBuffer) != SignalDirection.Buy)
                        return SignalDirection.NoSignal;
                    else
                        return SignalDirection.None;
                case TTR_Logics.SafeIfTtrFalls:
                    // Treats a Buy result from FallingVsPrevious as the pass condition, the same
                    // way the rising case does.
                    if (FallingVsPrevious(0, TtrBuffer) != SignalDirection.Buy)
                        return SignalDirection.NoSignal;
                    else
                        return SignalDirection.None;
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A value inside the band, ends included, returns None. Outside it, a Buy passes only when
        /// bar 0 is above bar 1 by GetBarRawValue, and a Sell only when it is below; anything else
        /// gives SignalNoDir. With band 0 to 100, a value of 120, a Buy request and raw values 1.2
        /// and 1.1, the result is Buy.
        /// </summary>
        private SignalDirection DoSignalForLevels(SignalDirection dir)
        {
            if (TtrBuffer[0] >= Minimum &&
                TtrBuffer[0] <= Maximum)
                return SignalDirection.None;
            else if (dir == SignalDirection.Buy && GetBarRawValue(0) > GetBarRawValue(1))
                return dir;
            else if (dir == SignalDirection.Sell && GetBarRawValue(0) < GetBarRawValue(1))
                return dir;
            else
                return SignalNoDir;
        } 

        /// <summary>
        /// The terminal has no TTR, so this indicator supports only the converted path, as
        /// PreviousBarComparer and StdDev do.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
