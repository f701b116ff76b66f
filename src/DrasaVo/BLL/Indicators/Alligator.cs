/*
 * Computes and plots three moving-average lines (jaws, teeth, lips) and turns how they sit or
 * cross into a trade direction, using the chosen Logic. SetMQLExecuter builds one MA per line,
 * init registers the three plot buffers with their colours, shifts and first bars, and start
 * copies the MA values into those buffers bar by bar. DoSignalInner reads those buffers, while
 * DoSignalBridge asks the executer's iAlligator for the same lines with the same parameters, so
 * both paths must be kept in step. Every switch over Logic throws NotSupportedException for an
 * unlisted value.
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
    public class Alligator : Indicator
    {
        #region Custom Fields
        /// <summary>
        /// Backing field for Logic, which selects the signal rule in DoSignalInner and
        /// DoSignalBridge and the code in EAPropDesc. RefreshProperties.All makes a property grid
        /// reload all values when it changes.
        /// </summary>
        private Alligator_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public Alligator_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// One method and one applied price are shared by all three lines; SetMQLExecuter copies
        /// them into each MA and GetExecutorValue passes them to iAlligator.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_MEDIAN)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }

        /// <summary>
        /// Built only in SetMQLExecuter when isTheaterPlay is true; start reads them through
        /// iMA_Jaws, iMA_Teeth and iMA_Lips.
        /// </summary>
        private MA m_jawsMA;
        private MA m_teethMA;
        private MA m_lipsMA;
        #endregion

        #region Custom Indicator Buffers
        /// <summary>
        /// Custom buffer for Jaws.
        /// </summary>
        private Series<double> JawsBuffer;
        /// <summary>
        /// Custom buffer for Teeth.
        /// </summary>
        private Series<double> TeethBuffer;
        /// <summary>
        /// Custom buffer for Lips.
        /// </summary>
        private Series<double> LipsBuffer;
        #endregion

        #region Base Properties
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.TREND; }
        }

        public override string ShortName
        {
            get { return "Alligator"; }
        }

        public override string LongName
        {
            get { return "Bill Williams' Alligator"; }
        }

        /// <summary>
        /// Gives the time frame name, then period and shift for jaws, teeth and lips in that order.
        /// With the defaults this reads "(&lt;time frame name&gt;,13,8,8,5,5,3)".
        /// </summary>
        public override string BasePropDesc
        {
            get 
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                builder.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                builder.Append(",");
                builder.Append(JawsPeriod.ToString());
                builder.Append(",");
                builder.Append(JawsShift.ToString());
                builder.Append(",");
                builder.Append(TeethPeriod.ToString());
                builder.Append(",");
                builder.Append(TeethShift.ToString());
                builder.Append(",");
                builder.Append(LipsPeriod.ToString());
                builder.Append(",");
                builder.Append(LipsShift.ToString());
                builder.Append(")");

                return builder.ToString();
            }
        }

        /// <summary>
        /// Gives a short code for the chosen Logic in brackets, for example "(LCTU)" for
        /// LipsCrossesTeethUpward. A new Alligator_Logics value needs a case here as well as in
        /// both signal methods, or it throws.
        /// </summary>
        public override string EAPropDesc
        {
            get 
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");

                switch (Logic)
                {
                    case Alligator_Logics.JawsAreBelowOthers:
                        builder.Append("JBTL");
                        break;
                    case Alligator_Logics.LipsCrossesTeethUpward:
                        builder.Append("LCTU");
                        break;
                    case Alligator_Logics.LipsCrossesTeethDownward:
                        builder.Append("LCTD");
                        break;
                    case Alligator_Logics.LipsCrossesJawsUpward:
                        builder.Append("LCJU");
                        break;
                    case Alligator_Logics.LipsCrossesJawsDownward:
                        builder.Append("LCJD");
                        break;
                    case Alligator_Logics.TeethCrossesJawsUpward:
                        builder.Append("TCJU");
                        break;
                    case Alligator_Logics.TeethCrossesJawsDownward:
                        builder.Append("TCJD");
                        break;
                    default:
                        throw new NotSupportedException();
                }

                builder.Append(")");

                return builder.ToString();
            }
        }

        /// <summary>
        /// The largest of the three periods; with the defaults max(max(13, 8), 5) = 13. Shifts are
        /// not counted here.
        /// </summary>
        public override int RequiredBars
        {
            get { return Math.Max(Math.Max(JawsPeriod, TeethPeriod), LipsPeriod); }
        }
        #endregion

        #region Indicator Parameters
        /// <summary>
        /// Averaging period for the calculation of the Alligator's Jaw.
        /// </summary>
        [DisplayName("Jaws Period")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(13)]
        public int JawsPeriod { get; set; }
        /// <summary>
        /// Alligator's Jaw shift compared to the price chart.
        /// </summary>
        [DefaultValue(8)]
        [DisplayName("Jaws Shift")]
        [Category("   (2) Indicator Parameters")]
        public int JawsShift { get; set; }
        /// <summary>
        /// Averaging period for calculating the Alligator's Teeth.
        /// </summary>
        [DisplayName("Teeth Period")]
        [DefaultValue(8)]
        [Category("   (2) Indicator Parameters")]
        public int TeethPeriod { get; set; }
        /// <summary>
        /// Alligator's Teeth shift compared to the price chart.
        /// </summary>
        [DisplayName("Teeth Shift")]
        [DefaultValue(5)]
        [Category("   (2) Indicator Parameters")]
        public int TeethShift { get; set; }
        /// <summary>
        /// Averaging period for the calculation of the Alligator's Lips.
        /// </summary>
        [DefaultValue(5)]
        [DisplayName("Lips Period")]
        [Category("   (2) Indicator Parameters")]
        public int LipsPeriod { get; set; }
        /// <summary>
        /// Alligator's Lips shift compared to the price chart.
        /// </summary>
        [DefaultValue(3)]
        [Category("   (2) Indicator Parameters")]
        [DisplayName("Lips Shift")]
        public int LipsShift { get; set; }
        #endregion

        #region Signal Properties
        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }
        #endregion

        #region Overridden Custom Methods
        /// <summary>
        /// No parameter checks for this indicator.
        /// </summary>
        public override void CheckInputParameters()
        {

        }

        /// <summary>
        /// Reads buffer 0 of the matching MA at the given bar index; these values carry no shift.
        /// </summary>
        private double iMA_Jaws(int shift) { return m_jawsMA.GetBufferValue(0, shift); }
        private double iMA_Teeth(int shift) { return m_teethMA.GetBufferValue(0, shift); }
        private double iMA_Lips(int shift) { return m_lipsMA.GetBufferValue(0, shift); }


        /// <summary>
        /// Creates the three MAs from the current periods, method, price and time frame, then hands
        /// each the same context before the base call. Parameter changes made after this call do
        /// not reach MAs already built.
        /// </summary>
        public override void SetMQLExecuter(MqlContext mqlBase, bool isTheaterPlay)
        {
            if (isTheaterPlay)
            {
                m_jawsMA = new MA() { MA_Period = JawsPeriod, MA_Method = MA_Method, ApplyTo = ApplyTo, TimeFrame = TimeFrame };
                m_teethMA = new MA() { MA_Period = TeethPeriod, MA_Method = MA_Method, ApplyTo = ApplyTo, TimeFrame = TimeFrame };
                m_lipsMA = new MA() { MA_Period = LipsPeriod, MA_Method = MA_Method, ApplyTo = ApplyTo, TimeFrame = TimeFrame };

                m_jawsMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                m_teethMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                m_lipsMA.SetMQLExecuter(mqlBase, isTheaterPlay);
            }

            // Runs on both paths, so the base sets up the executer even when no MAs are built.
            base.SetMQLExecuter(mqlBase, isTheaterPlay);
        }
        #endregion

        #region Overria MQ4 Methods
        protected override int init()
        {

            #region Custom Buffers Settings
            // Binds the three series to plot slots 0, 1 and 2; the slot numbers are reused below
            // for style, shift, first bar and label.
            plotBuffers.SetBuffer(0, ref JawsBuffer);
            plotBuffers.SetBuffer(1, ref TeethBuffer);
            plotBuffers.SetBuffer(2, ref LipsBuffer);

            plotBuffers.SetDrawStyle(0, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.C_LIME);
            plotBuffers.SetDrawStyle(1, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.C_RED);
            plotBuffers.SetDrawStyle(2, DrawType.DRAW_LINE, BufferStyle.STYLE_SOLID, 1, LineSettings.C_BLUE);

            // Shifting happens only when drawing: start writes unshifted MA values, and the signal
            // code passes each shift alongside its buffer.
            plotBuffers.SetShiftBar(0, JawsShift);
            plotBuffers.SetShiftBar(1, TeethShift);
            plotBuffers.SetShiftBar(2, LipsShift);

            // The first bar drawn is shift plus period, so with defaults the jaws begin at 8 + 13
            // = 21, the teeth at 5 + 8 = 13 and the lips at 3 + 5 = 8.
            plotBuffers.SetFirstBar(0, JawsShift + JawsPeriod);
            plotBuffers.SetFirstBar(1, TeethShift + TeethPeriod);
            plotBuffers.SetFirstBar(2, LipsShift + LipsPeriod);

            plotBuffers.SetLabel(0, "Gator Jaws");
            plotBuffers.SetLabel(1, "Gator Teeth");
            plotBuffers.SetLabel(2, "Gator Lips");

            return 0;
            #endregion
        }

        /// <summary>
        /// Fills the three buffers from the MAs for bars not yet counted, plus the last counted bar
        /// again.
        /// </summary>
        protected override int start()
        {
            #region Local Variables
            int counted_bars = GetBufferCount();

            // A negative count stops the run with -1 before any buffer is touched.
            if (counted_bars < 0)
                return -1;

            // Steps back one so the newest counted bar, whose value may still change, is computed
            // again.
            if (counted_bars > 0)
                counted_bars--;

            // With Bars = 500 and 499 counted, counted_bars becomes 498 and limit is 2, so bars 0
            // and 1 are refreshed; with nothing counted all 500 bars are filled.
            int limit = Bars - counted_bars;
            #endregion

            #region Buffers
            // Bar 0 is the newest; each index takes the three MA values at that same index.
            for (int i = 0; i < limit; i++)
            {
                JawsBuffer[i] = iMA_Jaws(i);
                TeethBuffer[i] = iMA_Teeth(i);
                LipsBuffer[i] = iMA_Lips(i);
            }
            #endregion

            return 0;
        }
        #endregion

        #region Signal Methods - General
        /// <summary>
        /// Each buffer is passed with its own shift, since the buffers hold unshifted values.
        /// Rising and falling crossings use the same pair of lines with CrossOverSeries or
        /// CrossUnderSeries.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case Alligator_Logics.JawsAreBelowOthers:
                    // Jaws go first, then lips and teeth, the same order the bridge path gives to
                    // ValueVsTwoValues.
                    return SeriesVsTwoSeries(JawsShift, JawsBuffer, LipsShift, LipsBuffer, TeethShift, TeethBuffer);
                case Alligator_Logics.LipsCrossesTeethUpward:
                    return CrossOverSeries(LipsShift, LipsBuffer, TeethShift, TeethBuffer);
                case Alligator_Logics.LipsCrossesTeethDownward:
                    return CrossUnderSeries(LipsShift, LipsBuffer, TeethShift, TeethBuffer);
                case Alligator_Logics.LipsCrossesJawsUpward:
                    return CrossOverSeries(LipsShift, LipsBuffer, JawsShift, JawsBuffer);
                case Alligator_Logics.LipsCrossesJawsDownward:
                    return CrossUnderSeries(LipsShift, LipsBuffer, JawsShift, JawsBuffer);
                case Alligator_Logics.TeethCrossesJawsUpward:
                    return CrossOverSeries(TeethShift, TeethBuffer, JawsShift, JawsBuffer);
                case Alligator_Logics.TeethCrossesJawsDownward:
                    return CrossUnderSeries(TeethShift, TeethBuffer, JawsShift, JawsBuffer);
                default: throw new NotSupportedException();
            }
        }
        #endregion

        #region Signal Methods - Bridge
        /// <summary>
        /// Same logics as DoSignalInner, but values come from the executer's built-in Alligator
        /// instead of this indicator's buffers. iAlligator already moves each line by its shift,
        /// so bar 0 gives the values as drawn.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case Alligator_Logics.JawsAreBelowOthers:
                    return ValueVsTwoValues(
                            GetExecutorValue(0, LineKind.MODE_GATORJAW), GetExecutorValue(0, LineKind.MODE_GATORLIPS), GetExecutorValue(0, LineKind.MODE_GATORTEETH)
                        );
                case Alligator_Logics.LipsCrossesTeethUpward:
                    // A crossing needs the current and the previous bar of both lines, hence bars 0
                    // and 1.
                    return CrossOverValues(
                            GetExecutorValue(0, LineKind.MODE_GATORLIPS), GetExecutorValue(1, LineKind.MODE_GATORLIPS),
                            GetExecutorValue(0, LineKind.MODE_GATORTEETH), GetExecutorValue(1, LineKind.MODE_GATORTEETH)
                        );
                case Alligator_Logics.LipsCrossesTeethDownward:
                    return CrossUnderValues(
                            GetExecutorValue(0, LineKind.MODE_GATORLIPS), GetExecutorValue(1, LineKind.MODE_GATORLIPS),
                            GetExecutorValue(0, LineKind.MODE_GATORTEETH), GetExecutorValue(1, LineKind.MODE_GATORTEETH)
                        );
                case Alligator_Logics.LipsCrossesJawsUpward:
                    return CrossOverValues(
                            GetExecutorValue(0, LineKind.MODE_GATORLIPS), GetExecutorValue(1, LineKind.MODE_GATORLIPS),
                            GetExecutorValue(0, LineKind.MODE_GATORJAW), GetExecutorValue(1, LineKind.MODE_GATORJAW)
                        );
                case Alligator_Logics.LipsCrossesJawsDownward:
                    return CrossUnderValues(
                            GetExecutorValue(0, LineKind.MODE_GATORLIPS), GetExecutorValue(1, LineKind.MODE_GATORLIPS),
                            GetExecutorValue(0, LineKind.MODE_GATORJAW), GetExecutorValue(1, LineKind.MODE_GATORJAW)
                        );
                case Alligator_Logics.TeethCrossesJawsUpward:
                    return CrossOverValues(
                            GetExecutorValue(0, LineKind.MODE_GATORTEETH), GetExecutorValue(1, LineKind.MODE_GATORTEETH),
                            GetExecutorValue(0, LineKind.MODE_GATORJAW), GetExecutorValue(1, LineKind.MODE_GATORJAW)
                        );
                case Alligator_Logics.TeethCrossesJawsDownward:
                    return CrossUnderValues(
                            GetExecutorValue(0, LineKind.MODE_GATORTEETH), GetExecutorValue(1, LineKind.MODE_GATORTEETH),
                            GetExecutorValue(0, LineKind.MODE_GATORJAW), GetExecutorValue(1, LineKind.MODE_GATORJAW)
                        );
                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Asks the executer for one Alligator line at one bar; mode picks jaws, teeth or lips and
        /// shift is the bar index. Every setting that start uses is passed along, so both signal
        /// paths look at the same lines.
        /// </summary>
        private double GetExecutorValue(int shift, LineKind mode)
        {
            return mqlExecuter.iAlligator(null, TimeFrame, JawsPeriod, JawsShift,
                TeethPeriod, TeethShift, LipsPeriod, LipsShift,
                    MA_Method, ApplyTo, mode, shift);
        }
        #endregion
    }
}
