/*
 * Computes the Gator Oscillator from four moving averages that share one method and applied price.
 * The upper histogram is the absolute gap between the jaws and teeth averages, and the lower one
 * is the negated gap between the teeth and lips averages. SetMQLExecuter creates and attaches
 * those averages in play mode, which start relies on. init binds six series to plot slots, and
 * each start call fills them. Each side has a hidden total buffer plus a red and a green buffer: a
 * bar is green when its gap widens against the older bar and red when it narrows. Neither signal
 * method gives a direction.
 */
using System;
using System.ComponentModel;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using App.Security;
using AccountServices;
using DrasaVo.Core.MQ4;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class Gator : Indicator
    {
        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.Custom; }
        }

        public override string ShortName
        {
            get { return "Gator"; }
        }

        public override string LongName
        {
            get { return "Gator Oscillator"; }
        }

        public override string BasePropDesc
        {
            get { return ""; }
        }

        public override string EAPropDesc
        {
            get { return ""; }
        }

        public override int RequiredBars
        {
            // Enough history for the longest of the three averages; with the defaults 13, 8 and 5
            // that is 13 bars, and the shifts are not added.
            get { return Math.Max(Math.Max(ExtJawsPeriod, ExtTeethPeriod), ExtLipsPeriod); }
        }


        [Category("   (2) Indicator Parameters")]
        [DefaultValue(13)]
        [DisplayName("Jaws Period")]
        public int ExtJawsPeriod
        {
            get;

            set;
        }

        /// <summary>
        /// Only differences between shifts change the values: jaws shift minus teeth shift sets how
        /// far back the jaws average is read.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DisplayName("Jaws Shift")]
        [DefaultValue(8)]
        public int ExtJawsShift
        {
            get;

            set;
        }


        [DisplayName("Teeth Period")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(8)]
        public int ExtTeethPeriod
        {
            get;

            set;
        }

        /// <summary>
        /// Used as the drawing shift of the upper histogram and, minus the lips shift, as the
        /// read-back distance of the shifted teeth average.
        /// </summary>
        [DisplayName("Teeth Shift")]
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        public int ExtTeethShift
        {
            get;

            set;
        }


        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        [DisplayName("Lips Period")]
        public int ExtLipsPeriod
        {
            get;

            set;
        }

        /// <summary>
        /// Drawing shift of the lower histogram; the lips average itself is always read at the bar
        /// being computed.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(3)]
        [DisplayName("Lips Shift")]
        public int ExtLipsShift
        {
            get;

            set;
        }

        /// <summary>
        /// Method and price are shared by all four averages, so both gaps compare averages of the
        /// same kind.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("MA Method"), DefaultValue(MQLConstants.MA_METHODS.MODE_SMMA)]
        public MQLConstants.MA_METHODS ExtMAMethod { get; set; }
        [Category("   (2) Indicator Parameters"), DisplayName("Applied Price"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_MEDIAN)]
        public MQLConstants.APPLY_PRICES ExtAppliedPrice { get; set; }

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }

        public override void CheckInputParameters()
        {
            
        }

        /// <summary>
        /// Two averages over the teeth period that differ only in MA_Shift: the shifted one feeds
        /// the lower gap and the unshifted one feeds the upper gap.
        /// </summary>
        private MA m_teethWithShiftMA;
        private MA m_lipsMA;
        private MA m_jawsWithShiftMA;
        private MA m_teethMA;

        /// <summary>
        /// An MA's buffer holds the unshifted average (its shift only moves the drawing), so the
        /// shifted averages are read MA_Shift bars back.
        /// </summary>
        private double iMA_TeethWithShift(int shift)
        {
            return m_teethWithShiftMA.GetBufferValue(0, shift + m_teethWithShiftMA.MA_Shift);
        }

        /// <summary>
        /// Lips and unshifted teeth are read at the bar itself, so each gap pairs an older value of
        /// the slower average with the current value of the faster one.
        /// </summary>
        private double iMA_Lips(int shift)
        {
            return m_lipsMA.GetBufferValue(0, shift);
        }

        private double iMA_JawsWithShift(int shift)
        {
            return m_jawsWithShiftMA.GetBufferValue(0, shift + m_jawsWithShiftMA.MA_Shift);
        }

        private double iMA_Teeth(int shift)
        {
            return m_teethMA.GetBufferValue(0, shift); 
        }

        /// <summary>
        /// The four averages are built and attached only when isTheaterPlay is true; otherwise only
        /// the base call runs and the MA fields keep whatever they held.
        /// </summary>
        public override void SetMQLExecuter(MqlContext mqlBase, bool isTheaterPlay)
        {
            if (isTheaterPlay)
            {
                // With defaults, teeth shift 5 minus lips shift 3 gives MA_Shift 2 and jaws shift
                // 8 minus teeth shift 5 gives 3, so the lower gap reads teeth two bars back and
                // the upper gap reads jaws three bars back.
                m_teethWithShiftMA = new MA { MA_Period = ExtTeethPeriod, MA_Shift = ExtTeethShift - ExtLipsShift, MA_Method = ExtMAMethod, ApplyTo = ExtAppliedPrice, TimeFrame = base.TimeFrame };
                m_lipsMA = new MA { MA_Period = ExtLipsPeriod, MA_Method = ExtMAMethod, ApplyTo = ExtAppliedPrice, TimeFrame = base.TimeFrame };
                m_jawsWithShiftMA = new MA { MA_Period = ExtJawsPeriod, MA_Shift = ExtJawsShift - ExtTeethShift, MA_Method = ExtMAMethod, ApplyTo = ExtAppliedPrice, TimeFrame = base.TimeFrame };
                m_teethMA = new MA { MA_Period = ExtTeethPeriod, MA_Method = ExtMAMethod, ApplyTo = ExtAppliedPrice, TimeFrame = base.TimeFrame };

                // Each child average gets the same context and mode as this indicator, so its bars
                // line up with the indexes start uses.
                m_teethWithShiftMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                m_lipsMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                m_jawsWithShiftMA.SetMQLExecuter(mqlBase, isTheaterPlay);
                m_teethMA.SetMQLExecuter(mqlBase, isTheaterPlay);
            }

            base.SetMQLExecuter(mqlBase, isTheaterPlay);
        }

        /// <summary>
        /// Slots 0 and 3 hold each side's full gap and are not drawn; slots 1, 2, 4 and 5 carry the
        /// same values split by colour, with 0 in the slot not used at that bar.
        /// </summary>
        private Series<double> ExtUpBuffer;
        private Series<double> ExtUpRedBuffer;
        private Series<double> ExtUpGreenBuffer;
        private Series<double> ExtDownBuffer;
        private Series<double> ExtDownRedBuffer;
        private Series<double> ExtDownGreenBuffer;

        protected override int init()
        {
            separateWindow = true;

            plotBuffers.SetBuffer(0, ref ExtUpBuffer);
            plotBuffers.SetBuffer(1, ref ExtUpRedBuffer);
            plotBuffers.SetBuffer(2, ref ExtUpGreenBuffer);
            plotBuffers.SetBuffer(3, ref ExtDownBuffer);
            plotBuffers.SetBuffer(4, ref ExtDownRedBuffer);
            plotBuffers.SetBuffer(5, ref ExtDownGreenBuffer);

            plotBuffers.SetStartIndex(mqlExecuter.GetDigits() + 1);

            // Colour histograms begin once the averages have their history plus the relative
            // read-back: with defaults 13 + 8 - 5 = 16 bars for the upper side and 8 + 5 - 3 = 10
            // for the lower.
            plotBuffers.SetFirstBar(1, ExtJawsPeriod + ExtJawsShift - ExtTeethShift);
            plotBuffers.SetFirstBar(2, ExtJawsPeriod + ExtJawsShift - ExtTeethShift);
            plotBuffers.SetFirstBar(4, ExtTeethPeriod + ExtTeethShift - ExtLipsShift);
            plotBuffers.SetFirstBar(5, ExtTeethPeriod + ExtTeethShift - ExtLipsShift);

            // The upper side is drawn shifted by the teeth shift and the lower by the lips shift,
            // the shifts the faster average of each gap belongs to.
            plotBuffers.SetShiftBar(0, ExtTeethShift);
            plotBuffers.SetShiftBar(1, ExtTeethShift);
            plotBuffers.SetShiftBar(2, ExtTeethShift);

            plotBuffers.SetShiftBar(3, ExtLipsShift);
            plotBuffers.SetShiftBar(4, ExtLipsShift);
            plotBuffers.SetShiftBar(5, ExtLipsShift);

            plotBuffers.SetDrawStyle(0, DrawType.None, BufferStyle.Empty, -1, LineSettings.None);
            plotBuffers.SetDrawStyle(1, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Red);
            plotBuffers.SetDrawStyle(2, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Green);
            plotBuffers.SetDrawStyle(3, DrawType.None, BufferStyle.Empty, -1, LineSettings.None);
            plotBuffers.SetDrawStyle(4, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Red);
            plotBuffers.SetDrawStyle(5, DrawType.Histogram, BufferStyle.Solid, 1, LineSettings.Green);

            plotBuffers.SetIndicatorName("Gator(" + ExtJawsPeriod + "," + ExtTeethPeriod + "," + ExtLipsPeriod + ")");

            // Only the two total buffers are labelled; the colour buffers pass null.
            plotBuffers.SetLabel(0, "GatorUp");
            plotBuffers.SetLabel(1, null);
            plotBuffers.SetLabel(2, null);
            plotBuffers.SetLabel(3, "GatorDown");
            plotBuffers.SetLabel(4, null);
            plotBuffers.SetLabel(5, null);

            // Zero is the empty value of the colour buffers, so at each bar the colour not chosen
            // draws nothing.
            plotBuffers.SetEmptyValue(1, 0.0);
            plotBuffers.SetEmptyValue(2, 0.0);
            plotBuffers.SetEmptyValue(4, 0.0);
            plotBuffers.SetEmptyValue(5, 0.0);

            return 0;
        }
        protected override int start()
        {
            int  pos;
            int barsCount;
            double prev;
            double Digit;
    

            // limit is tested against the same warm-up length SetFirstBar uses. At or below it,
            // every bar after the warm-up is computed; above it, only Bars - limit - 1 bars plus
            // bar 0 are. With Bars 500 and the default lower warm-up of 10, a limit of 5 gives
            // barsCount 490.
            int limit = GetBufferCount();
            if (limit <= ExtTeethPeriod + ExtTeethShift - ExtLipsShift)
            {
                barsCount = Bars - (ExtTeethPeriod + ExtTeethShift - ExtLipsShift);
            }
            else
            {
                barsCount = Bars - limit - 1; 
            }


            //--- counting down buffer
            for (pos = 0; pos < barsCount + 1; pos++)
            {
                // With defaults this is teeth two bars back minus lips now; any positive result is
                // negated, so the lower buffer never holds a positive value.
                Digit = iMA_TeethWithShift(pos) - iMA_Lips(pos);

                if (Digit <= 0.0)
                    ExtDownBuffer[pos] = Digit;
                else
                    ExtDownBuffer[pos] = -Digit;
            }


            // The loop runs from oldest to newest because each bar's colour depends on the bar
            // after it, which holds the older value; a repeated tick recolours bar 0.
            for (pos = Math.Max(barsCount - 1, 0); pos >= 0; pos--)
            {
                // prev is the next older bar, so the value at pos + 1 must already be filled.
                prev = ExtDownBuffer[pos + 1];
                Digit = ExtDownBuffer[pos];
                // Lower values are negative, so a smaller value is a wider gap and goes green, and
                // a larger one goes red; -0.0030 after -0.0020 is green.
                if (Digit < prev)
                {
                    ExtDownRedBuffer[pos] = 0.0;
                    ExtDownGreenBuffer[pos] = Digit;
                }
                if (Digit > prev)
                {
                    ExtDownRedBuffer[pos] = Digit;
                    ExtDownGreenBuffer[pos] = 0.0;
                }
                // An unchanged gap keeps the older bar's colour: red if that bar's red slot holds
                // a value, otherwise green.
                if (Digit == prev)
                {
                    if (ExtDownRedBuffer[pos + 1] < 0.0)
                        ExtDownRedBuffer[pos] = Digit;
                    else
                        ExtDownGreenBuffer[pos] = Digit;
                }
            }

            //counting up buffer
            if (limit <= ExtJawsPeriod + ExtJawsShift - ExtTeethShift)
            {
                // The upper side uses its own warm-up, jaws period plus jaws shift minus teeth
                // shift (16 with defaults), so the two sides can cover different numbers of bars.
                barsCount = Bars - (ExtJawsPeriod + ExtJawsShift - ExtTeethShift);
            }
            else
            {
                barsCount = Bars - limit - 1; 
            }

            for (pos = 0; pos < barsCount + 1; pos++)
            {
                // With defaults this is jaws three bars back minus teeth now, stored as an
                // absolute value so the upper buffer is never negative.
                Digit = iMA_JawsWithShift(pos) - iMA_Teeth(pos);
                if (Digit >= 0.0)
                    ExtUpBuffer[pos] = Digit;
                else
                    ExtUpBuffer[pos] = -Digit;
            }

            for (pos = Math.Max(barsCount - 1, 0); pos >= 0; pos--)
            {
                prev = ExtUpBuffer[pos + 1];
                Digit = ExtUpBuffer[pos];
                // Upper values are positive, so a larger value is a widening gap and goes green,
                // and a smaller one goes red; 0.0030 after 0.0020 is green.
                if (Digit > prev)
                {
                    ExtUpRedBuffer[pos] = 0.0;
                    ExtUpGreenBuffer[pos] = Digit;
                }
                if (Digit < prev)
                {
                    ExtUpRedBuffer[pos] = Digit;
                    ExtUpGreenBuffer[pos] = 0.0;
                }
                if (Digit == prev)
                {
                    // A tie keeps the older bar's colour, tested here on the green slot because
                    // upper values are positive.
                    if (ExtUpGreenBuffer[pos + 1] > 0.0)
                        ExtUpGreenBuffer[pos] = Digit;
                    else
                        ExtUpRedBuffer[pos] = Digit;
                }
            }
            return 0;
        }

        /// <summary>
        /// The Gator only draws; with no logic of its own it never gives a direction, so both
        /// paths answer the neutral result that SignalType chooses.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            return SignalNoDir;
        }

        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            return SignalNoDir;
        }
    }
}
