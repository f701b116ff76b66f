/*
 * Marks price turning points and joins them as a red section line. A first pass scans every bar
 * for window lows and highs within ExtDepth bars, filters them by ExtDeviation ticks and
 * ExtBackstep bars, and stores candidates in two hidden marker buffers. A second pass walks those
 * markers from oldest to newest and keeps alternating lows and highs in ZigzagBuffer. On later
 * calls, start looks back for the third existing turning point, rebuilds only the newer bars from
 * there, and resumes the search in the direction that point implies. DoSignalInner then compares
 * the newest point with the close.
 */
using System.ComponentModel;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using App.Security;
using AccountServices;
using DrasaVo.Core.MQ4;


namespace DrasaVo.BLL.Indicators
{
    [System.Serializable]
    public class ZigZag : Indicator
    {

        public override IndicatorCategory Category
        {
            get { return IndicatorCategory.HighLowsTrends; }
        }

        public override string ShortName
        {
            get { return "ZZ"; }
        }

        public override string LongName
        {
            get { return "ZigZag"; }
        }

        public override string BasePropDesc
        {
            get {
                // Builds the timeframe name followed by depth, deviation and backstep in
                // parentheses, which is the timeframe name then 12,5,3 with defaults.
                System.Text.StringBuilder propTxt = new System.Text.StringBuilder();
                propTxt.Append("(");
                propTxt.Append(MqlExtensions.TimeFrameToName(base.TimeFrame));
                propTxt.Append(",");
                propTxt.Append(ExtDepth);
                propTxt.Append(",");
                propTxt.Append(ExtDeviation);
                propTxt.Append(",");
                propTxt.Append(ExtBackstep);
                propTxt.Append(")");

                return propTxt.ToString(); 
                
            }
        }

        public override string EAPropDesc
        {
            get { return null; }
        }

        public override int RequiredBars
        {
            get { return 3; }
        }

        [Category("   (2) Indicator Parameters")]
        [DefaultValue(12)]
        [DisplayName("Depth")]
        public int ExtDepth
        {
            get;

            set;
        }

        [Category("   (2) Indicator Parameters")]
        [DefaultValue(5)]
        [DisplayName("Deviation")]
        public int ExtDeviation
        {
            get;

            set;
        }

        [Category("   (2) Indicator Parameters")]
        [DefaultValue(3)]
        [DisplayName("Back Step")]
        public int ExtBackstep
        {
            get;

            set;
        }

      
        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get { return false; }
        }

        public override void CheckInputParameters()
        {
           
        }

        private Series<double> ZigzagBuffer;
        private Series<double> HighMapBuffer;
        private Series<double> LowMapBuffer;

        /// <summary>
        /// Number of existing turning points the incremental pass looks back for before resuming
        /// from the oldest of them.
        /// </summary>
        private int level = 3;

        /// <summary>
        /// Set by the first full pass; a later call with counted_bars 0 then zeroes all three
        /// buffers before recomputing, while the very first call skips that step.
        /// </summary>
        private bool downloadhistory;

        protected override int init()
        {
            plotBuffers.ReserveBuffers(3);

            plotBuffers.SetBuffer(0, ref ZigzagBuffer);
            plotBuffers.SetBuffer(1, ref HighMapBuffer);
            plotBuffers.SetBuffer(2, ref LowMapBuffer);
            plotBuffers.SetEmptyValue(0, 0.0);

            // Section style joins nonzero values, so the empty value 0 keeps bars without a
            // turning point out of the line; both marker buffers stay hidden.
            plotBuffers.SetDrawStyle(0, DrawType.Section, BufferStyle.Solid, 2, LineSettings.Red);
            plotBuffers.SetDrawStyle(1, DrawType.None, BufferStyle.Empty, -1, LineSettings.None);
            plotBuffers.SetDrawStyle(2, DrawType.None, BufferStyle.Empty, -1, LineSettings.None);

            plotBuffers.SetIndicatorName("ZigZag(" + ExtDepth + "," + ExtDeviation + "," + ExtBackstep + ")");

            return 0;
        }

        protected override int start()
        {
            // counted_bars 0 selects a full pass; any positive value selects the incremental path
            // below.
            int i = 0, counted_bars = plotBuffers.GetCurrentIndex();
            int barsCount = 0;

            if (counted_bars == 0 && downloadhistory)
            {
                mqlExecuter.ArrayInitialize(ZigzagBuffer, 0.0);
                mqlExecuter.ArrayInitialize(HighMapBuffer, 0.0);
                mqlExecuter.ArrayInitialize(LowMapBuffer, 0.0);
            }
            double savedHigh = 0, savedLow = 0;
            double currentHigh = 0, currentLow = 0;
            int counter;

            double val = 0;

            int lasthighpos = 0, lastlowpos = 0, lookforMode = 0;

            if (counted_bars == 0)
            {
                // A full pass starts ExtDepth bars short of the oldest bar so that each window of
                // ExtDepth bars from i stays inside history; with 1000 bars and depth 12 it starts
                // at bar 988.
                barsCount = mqlExecuter.GetBarCount() - ExtDepth; 
                downloadhistory = true;
            }

            if (counted_bars > 0)
            {
                //--- searching third extremum from the last uncompleted bar
                // No further back than a full pass starts: older bars are never marked.
                for (counter = 0; counter < level && i <= mqlExecuter.GetBarCount() - ExtDepth; i++)
                {
                    val = ZigzagBuffer[i];
                    if (val != 0.0) counter++;
                }
                // The scan steps one bar past the third point (or past the last bar checked), so i
                // moves back onto it.
                i--;
                barsCount = i; 
                // A full pass holds the window extremes of the bar before; its first bar has none.
                if (i < mqlExecuter.GetBarCount() - ExtDepth)
                {
                    // Seeding from the window that starts one bar older keeps an extreme already
                    // recorded there from being marked again at i.
                    currentLow = mqlExecuter.LowAt(mqlExecuter.iLowest(null, DrasaVo.BLL.MQLConstants.TIME_FRAMES.UserByChart, SeriesType.Low, ExtDepth, i + 1));
                    currentHigh = mqlExecuter.HighAt(mqlExecuter.iHighest(null, DrasaVo.BLL.MQLConstants.TIME_FRAMES.UserByChart, SeriesType.High, ExtDepth, i + 1));
                }
                // Search resumes from the kind of extreme at that point: after a low it looks for
                // a high, and the other way round; a further extreme of that kind replaces it.
                // Short of three points, it starts afresh as a full pass does.
                if (counter < level)
                    mqlExecuter.ArrayInitialize(ZigzagBuffer, 0.0);
                else if (LowMapBuffer[i] != 0.0)
                {
                    savedLow = LowMapBuffer[i];
                    lookforMode = 1;
                    lastlowpos = i;
                }
                else
                {
                    savedHigh = HighMapBuffer[i];
                    lookforMode = -1;
                    lasthighpos = i;
                }
                //--- clear indicator values
                for (i = barsCount - 1; i >= 0; i--)
                {
                    // Bars newer than the resume point are cleared in all three buffers and
                    // rebuilt below; the resume bar keeps its markers.
                    ZigzagBuffer[i] = 0.0;
                    LowMapBuffer[i] = 0.0;
                    HighMapBuffer[i] = 0.0;
                }
            }

            for (i = barsCount; i >= 0; i--)
            {
                //--- low
                val = mqlExecuter.LowAt(mqlExecuter.iLowest(null, DrasaVo.BLL.MQLConstants.TIME_FRAMES.UserByChart, SeriesType.Low, ExtDepth, i));

                // val is the lowest low of the ExtDepth bars from i toward older bars; the same
                // value as the previous window's low is not a new low and is dropped.
                if (val == currentLow)
                    val = 0.0;
                else
                {
                    currentLow = val;
                    // A new window low more than ExtDeviation ticks below this bar's own low is
                    // dropped; with deviation 5 and tick size 0.0001 the limit is 0.0005.
                    if ((mqlExecuter.LowAt(i) - val) > (ExtDeviation * mqlExecuter.GetTickSize()))
                        val = 0.0;
                    else
                    {
                        int back;
                        // An accepted low erases any low marker above it within the next
                        // ExtBackstep older bars, so only the lower of nearby lows survives.
                        for (back = 1; back <= ExtBackstep; back++)
                        {
                            double res = LowMapBuffer[i + back];
                            if ((res != 0.0) && (res > val)) LowMapBuffer[i + back] = 0.0;
                        }
                    }
                }
                // A low marker is stored only on the bar whose own low equals val.
                if (mqlExecuter.LowAt(i) == val)
                    LowMapBuffer[i] = val;
                else
                    LowMapBuffer[i] = 0.0;
                //--- high
                val = mqlExecuter.HighAt(mqlExecuter.iHighest(null, DrasaVo.BLL.MQLConstants.TIME_FRAMES.UserByChart, SeriesType.High, ExtDepth, i));
                // Highs mirror lows: a repeat of the previous window's high is dropped, and so is
                // one more than ExtDeviation ticks above this bar's high.
                if (val == currentHigh)
                    val = 0.0;
                else
                {
                    currentHigh = val;
                    if ((val - mqlExecuter.HighAt(i)) > (ExtDeviation * mqlExecuter.GetTickSize()))
                        val = 0.0;
                    else
                    {
                        int back;
                        for (back = 1; back <= ExtBackstep; back++)
                        {
                            double res;
                            res = HighMapBuffer[i + back];
                            // An accepted high erases lower high markers within the next
                            // ExtBackstep older bars.
                            if ((res != 0.0) && (res < val)) HighMapBuffer[i + back] = 0.0;
                        }
                    }
                }
                if (mqlExecuter.HighAt(i) == val)
                    HighMapBuffer[i] = val;
                else
                    HighMapBuffer[i] = 0.0;
            }
            //--- final cutting 
            if (lookforMode == 0)
            {
                // Without a resume point the search starts with no extreme; otherwise it continues
                // from the saved one.
                currentLow = 0;
                currentHigh = 0;
            }
            else
            {
                currentLow = savedLow;
                currentHigh = savedHigh;
            }
            // Second pass, oldest to newest, turning the marker buffers into alternating points in
            // ZigzagBuffer.
            for (i = barsCount; i >= 0; i--)
            {
                val = 0.0;
                switch (lookforMode)
                {
                    //--- look for peak or lawn 
                    case 0:
                        // The first marked bar starts the line; if a bar carries both markers, the
                        // low check runs second and wins, leaving the search in mode 1.
                        if (currentLow == 0 && currentHigh == 0)
                        {
                            if (HighMapBuffer[i] != 0.0)
                            {
                                currentHigh = mqlExecuter.HighAt(i);
                                lasthighpos = i;
                                lookforMode = -1;
                                ZigzagBuffer[i] = currentHigh;
                                val = 1;
                            }
                            if (LowMapBuffer[i] != 0.0)
                            {
                                currentLow = mqlExecuter.LowAt(i);
                                lastlowpos = i;
                                lookforMode = 1;
                                ZigzagBuffer[i] = currentLow;
                                val = 1;
                            }
                        }
                        break;
                    //--- search for peak 
                    case 1:
                        // Mode 1 follows a low: a lower low on a bar without a high moves the
                        // point there and erases the previous one, so only one low stands between
                        // two highs.
                        if (LowMapBuffer[i] != 0.0 && LowMapBuffer[i] < currentLow && HighMapBuffer[i] == 0.0)
                        {
                            ZigzagBuffer[lastlowpos] = 0.0;
                            lastlowpos = i;
                            currentLow = LowMapBuffer[i];
                            ZigzagBuffer[i] = currentLow;
                            val = 1;
                        }
                        // A high on a bar without a low turns the line and switches to following
                        // highs.
                        if (HighMapBuffer[i] != 0.0 && LowMapBuffer[i] == 0.0)
                        {
                            currentHigh = HighMapBuffer[i];
                            lasthighpos = i;
                            ZigzagBuffer[i] = currentHigh;
                            lookforMode = -1;
                            val = 1;
                        }
                        break;
                    //--- search for lawn
                    case -1:
                        // Mode -1 mirrors mode 1: a higher high replaces the last high point, and
                        // a low on a bar without a high turns the line back.
                        if (HighMapBuffer[i] != 0.0 && HighMapBuffer[i] > currentHigh && LowMapBuffer[i] == 0.0)
                        {
                            ZigzagBuffer[lasthighpos] = 0.0;
                            lasthighpos = i;
                            currentHigh = HighMapBuffer[i];
                            ZigzagBuffer[i] = currentHigh;
                        }
                        if (LowMapBuffer[i] != 0.0 && HighMapBuffer[i] == 0.0)
                        {
                            currentLow = LowMapBuffer[i];
                            lastlowpos = i;
                            ZigzagBuffer[i] = currentLow;
                            lookforMode = 1;
                        }
                        break;
                    default:
                        return 0;
                }
            }
            return 0;
        }

        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            // The signal compares the current bar's zigzag value with its close; a bar with no
            // zigzag point holds 0, the empty value, and gives no direction.
            if (ZigzagBuffer[0] == 0.0) return SignalNoDir;
            if (ZigzagBuffer[0] < mqlExecuter.CloseAt(0)) return SignalDirection.Buy;
            if (ZigzagBuffer[0] > mqlExecuter.CloseAt(0)) return SignalDirection.Sell;
            return SignalNoDir;

        }

        /// <summary>
        /// The terminal's functions hold no ZigZag, so this indicator supports only the converted
        /// path, as PreviousBarComparer and StdDev do.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            throw new System.NotSupportedException();
        }
    }
}
