/*
 * Computes the DeMarker oscillator for a chart series and turns it into trade signals. start()
 * fills two working buffers with the clamped upward and downward bar-to-bar moves, then writes
 * smoothed max / (max + min) into the plotted buffer, recalculating only bars not yet counted.
 * DoSignalInner reads that buffer, while DoSignalBridge gets values through mqlExecuter.iDeMarker.
 * Both apply the chosen Logic against a long level and a short level, where the short level is
 * always the long level mirrored around 1.0. The description properties encode the parameters and
 * logic as short strings.
 */
using System;
using System.Text;

namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public class DeMarker : DrasaVo.BLL.IndicatorBase.Indicator
    {
        /// <summary>
        /// Backing field for Logic; LogicUsesLevelLine reads it directly, so both always agree.
        /// </summary>
        private DeMarker_Logics m_logic;
        [System.ComponentModel.Category("   (3) Signal Parameters"), System.ComponentModel.DisplayName("Logic"), System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public DeMarker_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [System.ComponentModel.Category("   (2) Indicator Parameters"), System.ComponentModel.DisplayName("MA Method"), System.ComponentModel.DefaultValue(MQLConstants.MA_METHODS.MODE_SMA)]
        public MQLConstants.MA_METHODS MA_Method { get; set; }

        /// <summary>
        /// Plotted result buffer (buffer 0); the signal methods read it at shift 0.
        /// </summary>
        private DrasaVo.Core.MQ4.Series<double> DeMarkerBuffer;
        /// <summary>
        /// Working buffer for the upward move per bar, never negative; it is not given a draw style
        /// in init.
        /// </summary>
        private DrasaVo.Core.MQ4.Series<double> ExtMaxBuffer;
        /// <summary>
        /// Working buffer for the downward move per bar, never negative.
        /// </summary>
        private DrasaVo.Core.MQ4.Series<double> ExtMinBuffer;

        public override DrasaVo.Support.IndicatorCategory Category { get { return DrasaVo.Support.IndicatorCategory.Osc; } }
        public override string ShortName { get { return "DeM"; } }
        public override string LongName { get { return "DeMarker"; } }

        #region props
        /// <summary>
        /// Builds "(timeframe,period,method)" from the time frame name, DeMarkerPeriod and the
        /// averaging method name.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");

                sb.Append(App.Security.MqlExtensions.TimeFrameToName(this.TimeFrame));
                sb.Append(",");

                sb.Append(DeMarkerPeriod.ToString());

                sb.Append(",");
                sb.Append(App.Security.MqlExtensions.MethodToName(MA_Method));

                sb.Append(")");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Encodes Logic as a short code, then adds the two levels for the level-based logics. With
        /// the default long level 0.70 this gives "(DHTL:0.7,0.3)"; the number format follows the
        /// current culture. An enum value not listed throws NotSupportedException.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");

                switch (this.Logic)
                {
                    case DeMarker_Logics.DemRises:
                        sb.Append("DR");
                        break;
                    case DeMarker_Logics.DemFalls:
                        sb.Append("DF");
                        break;
                    case DeMarker_Logics.DemIsHigherThanLevel:
                        sb.Append("DHTL");
                        break;
                    case DeMarker_Logics.DemIsLowerThanLevel:
                        sb.Append("DLTL");
                        break;
                    case DeMarker_Logics.DemCrossesLevelUpward:
                        sb.Append("DCLU");
                        break;
                    case DeMarker_Logics.DemCrossesLevelDownward:
                        sb.Append("DCLD");
                        break;
                    case DeMarker_Logics.DemChangesItsDirectionUpward:
                        sb.Append("DCDU");
                        break;
                    case DeMarker_Logics.DemChangesItsDirectionDownward:
                        sb.Append("DCDD");
                        break;
                    default:
                        throw new NotSupportedException();
                }

                if (LogicUsesLevelLine)
                    sb.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);

                sb.Append(")");
                return sb.ToString();
            }
        }

        /// <summary>
        /// Only the period is required; start() itself returns early unless Bars exceeds it.
        /// </summary>
        public override int RequiredBars
        {
            get { return DeMarkerPeriod; }
        }

        [System.ComponentModel.DisplayName("Period")]
        [System.ComponentModel.DefaultValue(14)]
        [System.ComponentModel.Category("   (2) Indicator Parameters")]
        public int DeMarkerPeriod { get; set; }

        [System.ComponentModel.DefaultValue(0.70)]
        [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        [System.ComponentModel.DisplayName("Level Line for Long")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("   (3) Signal Parameters")]
        public double LevelLineForLong { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Level Line for Short")]
        [System.ComponentModel.Category("   (3) Signal Parameters")]
        public double LevelLineForShort { get { return Math.Round(1.00 - LevelLineForLong, 2); } }

        /// <summary>
        /// True for the four logics that compare against LevelLineForLong and LevelLineForShort. It
        /// decides whether EAPropDesc appends the levels.
        /// </summary>
        private bool LogicUsesLevelLine
        {
            get
            {
                return (m_logic == DeMarker_Logics.DemIsHigherThanLevel ||
                     m_logic == DeMarker_Logics.DemIsLowerThanLevel ||
                     m_logic == DeMarker_Logics.DemCrossesLevelUpward ||
                     m_logic == DeMarker_Logics.DemCrossesLevelDownward);
            }
        }
        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }
        #endregion

        public override void CheckInputParameters()
        {
        }

        protected override int init()
        {
            this.separateWindow = true;
            // Three buffers are reserved, and the indexes 0 to 2 used by SetBuffer must stay
            // within them.
            this.plotBuffers.ReserveBuffers(3);

            this.plotBuffers.SetBuffer(0, ref this.DeMarkerBuffer);
            this.plotBuffers.SetBuffer(1, ref this.ExtMaxBuffer);
            this.plotBuffers.SetBuffer(2, ref this.ExtMinBuffer);

            this.plotBuffers.SetDrawStyle(0, AccountServices.DrawType.Line, DrasaVo.Support.BufferStyle.Solid, 1, App.Security.LineSettings.DefaultColor);

            string name = "DeM(" + (DeMarkerPeriod) + ")";
            this.plotBuffers.SetIndicatorName(name);
            this.plotBuffers.SetLabel(0, name);

            // Buffer 0 starts at DeMarkerPeriod, which matches the DeMarkerPeriod oldest bars that
            // start() sets to zero.
            this.plotBuffers.SetFirstBar(0, DeMarkerPeriod);
            return (0);
        }

        protected override int start()
        {
            // At least DeMarkerPeriod + 1 bars are needed, because every averaged value reads the
            // next older bar as well.
            if (Bars <= DeMarkerPeriod)
                return 0;

            double dTmp;
            int pos;
            int counted = GetBufferCount();

            // Index Bars - 1 has no older bar to compare with, so its moves are fixed at zero, and
            // the loop below never writes it.
            this.ExtMaxBuffer[Bars - 1] = 0;
            this.ExtMinBuffer[Bars - 1] = 0;

            // With more than two counted bars, only new bars are redone: Bars=100 and counted=99
            // gives pos=0, so only the newest bar is recomputed. Otherwise pos=Bars-2 covers every
            // bar that has an older neighbour.
            if (counted > 2)
                pos = Bars - counted - 1;
            else
                pos = Bars - 2;

            // calculate DeMax & DeMin
            for (int i = pos; i >= 0; i--)
            {
                // The upward move is the difference from the next older bar's GetBarSeriesValue. A
                // negative difference counts as no upward move.
                dTmp = GetBarSeriesValue(i) - GetBarSeriesValue(i + 1);
                if (dTmp < 0.0)
                    dTmp = 0.0;
                ExtMaxBuffer[i] = dTmp;
                // The downward move uses GetBarPriceValue with the operands reversed, so a drop
                // gives a positive value and a rise gives zero.
                dTmp = GetBarPriceValue(i + 1) - GetBarPriceValue(i);
                if (dTmp < 0.0)
                    dTmp = 0.0;
                ExtMinBuffer[i] = dTmp;
            }

            // initial zero
            if (counted < 1)
            {
                // On the first pass the DeMarkerPeriod oldest results are zero, because there is
                // not enough history to average them.
                for (int i = 1; i <= DeMarkerPeriod; i++)
                    DeMarkerBuffer[Bars - i] = 0;
            }

            // dem counted in the 1-st buffer
            int limit;
            // With too little counted history, the start is set just inside the zeroed region. For
            // example, Bars=100 and period 14 give limit=85.
            if (counted < DeMarkerPeriod)
                limit = Bars - DeMarkerPeriod - 1;
            else
                limit = Bars - counted - 1;

            for (int i = limit; i >= 0; i--)
            {
                // Both moves are averaged over DeMarkerPeriod with MA_Method at shift i. DeMarker
                // is avgMax / (avgMax + avgMin), so avgMax 0.3 and avgMin 0.1 give 0.75.
                dTmp = mqlExecuter.iMAOnArray(ExtMaxBuffer, 0, DeMarkerPeriod, 0, MA_Method, i) + mqlExecuter.iMAOnArray(ExtMinBuffer, 0, DeMarkerPeriod, 0, MA_Method, i);
                // A zero sum means no movement at all across the window, so the result is set to 0
                // instead of dividing by zero.
                if (dTmp != 0.0)
                    DeMarkerBuffer[i] = mqlExecuter.iMAOnArray(ExtMaxBuffer, 0, DeMarkerPeriod, 0, MA_Method, i) / dTmp;
                else
                    DeMarkerBuffer[i] = 0;
            }
            return 0;
        }

        /// <summary>
        /// Evaluates the selected logic on this instance's own DeMarkerBuffer at shift 0. The long
        /// and short levels are passed as a pair, and the helper decides which one applies to which
        /// side.
        /// </summary>
        protected override App.Security.SignalDirection DoSignalInner(App.Security.SignalDirection dir)
        {
            switch (Logic)
            {
                case DeMarker_Logics.DemRises:
                    return this.RisingVsPrevious(0, DeMarkerBuffer);
                case DeMarker_Logics.DemFalls:
                    return this.FallingVsPrevious(0, DeMarkerBuffer);
                case DeMarker_Logics.DemIsHigherThanLevel:
                    return this.ValueVsTwoLevels(0, DeMarkerBuffer, LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemIsLowerThanLevel:
                    return this.InvertedTwoLevels(0, DeMarkerBuffer, LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemCrossesLevelUpward:
                    return this.CrossOverLevels(0, DeMarkerBuffer, LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemCrossesLevelDownward:
                    return this.CrossUnderLevels(0, DeMarkerBuffer, LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemChangesItsDirectionUpward:
                    return this.ReversalUpFromTwoBars(0, DeMarkerBuffer);
                case DeMarker_Logics.DemChangesItsDirectionDownward:
                    return this.ReversalDownFromTwoBars(0, DeMarkerBuffer);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same logic as DoSignalInner to values from GetExecutorValue. Shift 0 is
        /// compared with shift 1 for rises, falls and crosses, and shifts 0 to 2 are used for
        /// direction changes. Any other Logic throws NotSupportedException.
        /// </summary>
        protected override App.Security.SignalDirection DoSignalBridge(App.Security.SignalDirection dir)
        {
            switch (Logic)
            {
                case DeMarker_Logics.DemRises:
                    return this.ValueAboveOrBelow(GetExecutorValue(0), GetExecutorValue(1));
                case DeMarker_Logics.DemFalls:
                    return this.ValueBelowOrAbove(GetExecutorValue(0), GetExecutorValue(1));
                case DeMarker_Logics.DemIsHigherThanLevel:
                    return this.ValueVsTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemIsLowerThanLevel:
                    return this.InvertedTwoLevelsScalar(GetExecutorValue(0), LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemCrossesLevelUpward:
                    return this.CrossOverLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemCrossesLevelDownward:
                    return this.CrossUnderLevelsValues(GetExecutorValue(0), GetExecutorValue(1), LevelLineForLong, LevelLineForShort);
                case DeMarker_Logics.DemChangesItsDirectionUpward:
                    return this.ReversalUpValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                case DeMarker_Logics.DemChangesItsDirectionDownward:
                    return this.ReversalDownValues(GetExecutorValue(0), GetExecutorValue(1), GetExecutorValue(2));
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Passes null as the first argument, together with the current TimeFrame and
        /// DeMarkerPeriod, so the values follow this instance's parameters.
        /// </summary>
        private double GetExecutorValue(int shift) { return mqlExecuter.iDeMarker(null, TimeFrame, DeMarkerPeriod, shift); }
    }
}
