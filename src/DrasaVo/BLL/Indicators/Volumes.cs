/*
 * Splits each bar's volume into rising and falling histograms and derives trade signals from it.
 * start writes every volume to ExtVolumesBuffer and also to either the up buffer or the down
 * buffer, zeroing the other, by comparing it with the volume at the next index. Signals read
 * ExtVolumesBuffer in DoSignalInner, or values from mqlExecuter.iVolume in DoSignalBridge, and
 * Logic chooses among four rules.
 */
using System.Text;
using App.Security;
using AccountServices;
using DrasaVo.Core.MQ4;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Volume Helper
    /// </summary>
    [System.Serializable]
    public partial class Volumes : Indicator
    {
        /// <summary>
        /// logic
        /// </summary>
        private Volumes_Logics m_logic;
        /// <summary>
        /// Logic selects the rule for both signal paths and for EAPropDesc; any value outside the
        /// four named cases throws NotSupportedException.
        /// </summary>
        [System.ComponentModel.Category("   (3) Signal Parameters"), System.ComponentModel.DisplayName("Logic"), System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
        public Volumes_Logics Logic { get { return m_logic; } set { m_logic = value; } }

        public override IndicatorCategory Category { get { return IndicatorCategory.Volume; } }
        public override string ShortName { get { return "Volumes"; } }
        public override string LongName { get { return "Volumes"; } }

        /// <summary>
        /// Shows only the timeframe name, as "(name)", since this indicator has no period or price
        /// setting.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                builder.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                builder.Append(")");
                return builder.ToString();
            }
        }

        /// <summary>
        /// For example, VChangesItsDirectionUpward gives "(VCDU)"; no level values are appended.
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                switch (Logic)
                {
                    case Volumes_Logics.VRises:
                        builder.Append("VR");
                        break;

                    case Volumes_Logics.VFalls:
                        builder.Append("VF");
                        break;

                    case Volumes_Logics.VChangesItsDirectionUpward:
                        builder.Append("VCDU");
                        break;

                    case Volumes_Logics.VChangesItsDirectionDownward:
                        builder.Append("VCDD");
                        break;

                    default:
                        throw new System.NotSupportedException();
                }
                builder.Append(")");
                return builder.ToString();
            }
        }

        public override int RequiredBars { get { return 1; } }
        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

        public override void CheckInputParameters()
        {
        }

        /// <summary>
        /// Buffer 0 is drawn with DRAW_NONE yet carries the "Volumes" label, while buffers 1 and 2
        /// are the green and red histograms with null labels. Their empty value of 0.0 matches the
        /// zeros that start writes to the inactive side.
        /// </summary>
        protected override int init()
        {
            // (1) set propertys
            {
                separateWindow = true;
                plotBuffers.SetBuffer(0, ref ExtVolumesBuffer);
                plotBuffers.SetBuffer(1, ref ExtVolumesUpBuffer);
                plotBuffers.SetBuffer(2, ref ExtVolumesDownBuffer);
                plotBuffers.SetDrawStyle(0, DrawType.DRAW_NONE, BufferStyle.STYLE_EMPTY, -1, LineSettings.CLR_NONE);
                plotBuffers.SetDrawStyle(1, DrawType.DRAW_HISTOGRAM, BufferStyle.STYLE_SOLID, 1, LineSettings.Green);
                plotBuffers.SetDrawStyle(2, DrawType.DRAW_HISTOGRAM, BufferStyle.STYLE_SOLID, 1, LineSettings.Red);
                plotBuffers.SetStartIndex(0);
                plotBuffers.SetIndicatorName("Volumes");
                plotBuffers.SetLabel(0, "Volumes");
                plotBuffers.SetLabel(1, null);
                plotBuffers.SetLabel(2, null);
                plotBuffers.SetEmptyValue(1, 0.0d);
                plotBuffers.SetEmptyValue(2, 0.0d);
            }

            return 0;
        }

        protected override int start()
        {
            // (1) prepare parameters
            {
                int limit, i;
                var counted = GetBufferCount();

                // Dropping counted by one redoes one counted index; for example, Bars 500 with
                // counted 500 gives limit 1 (index 0 only), and counted 0 gives limit 500,
                // covering every index.
                if (counted > 0)
                {
                    counted--;
                }

                limit = Bars - counted;

                i = 0;

                // (2/5) set values
                for (; i < limit; i++)
                {
                    double volume = GetBarIntValue(i);

                    // The i == Bars - 1 test comes first, so GetBarIntValue(i + 1) is never read
                    // past the last bar, and that bar counts as up. Otherwise a volume of 120
                    // against 100 goes up, while 100 against 100 goes down, because the test is
                    // strictly greater.
                    if (i == Bars - 1 || volume > GetBarIntValue(i + 1))
                    {
                        ExtVolumesBuffer[i] = volume;
                        ExtVolumesUpBuffer[i] = volume;
                        ExtVolumesDownBuffer[i] = 0.0;
                    }
                    else
                    {
                        ExtVolumesBuffer[i] = volume;
                        ExtVolumesUpBuffer[i] = 0.0;
                        ExtVolumesDownBuffer[i] = volume;
                    }
                }
            }

            // (2) return
            return 0;
        }

        /// <summary>
        /// Rules run on ExtVolumesBuffer from index 0, which holds the full volume rather than the
        /// split up/down values.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case Volumes_Logics.VRises:
                    return
                        RisingVsPrevious(
                            0,
                            ExtVolumesBuffer);

                case Volumes_Logics.VFalls:
                    return
                        FallingVsPrevious(
                            0,
                            ExtVolumesBuffer);

                case Volumes_Logics.VChangesItsDirectionUpward:
                    return
                        ReversalUpFromTwoBars(
                            0,
                            ExtVolumesBuffer);

                case Volumes_Logics.VChangesItsDirectionDownward:
                    return
                        ReversalDownFromTwoBars(
                            0,
                            ExtVolumesBuffer);

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same four rules to scalars from GetExecutorValue: shifts 0 and 1 for rises
        /// and falls, and shifts 0 to 2 for direction changes.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case Volumes_Logics.VRises:
                    return
                        ValueAboveOrBelow(
                            GetExecutorValue(0),
                            GetExecutorValue(1));

                case Volumes_Logics.VFalls:
                    return
                        ValueBelowOrAbove(
                            GetExecutorValue(0),
                            GetExecutorValue(1));

                case Volumes_Logics.VChangesItsDirectionUpward:
                    return
                        ReversalUpValues(
                            GetExecutorValue(0),
                            GetExecutorValue(1),
                            GetExecutorValue(2));

                case Volumes_Logics.VChangesItsDirectionDownward:
                    return
                        ReversalDownValues(
                            GetExecutorValue(0),
                            GetExecutorValue(1),
                            GetExecutorValue(2));

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Asks iVolume for a null symbol on TimeFrame, whereas start reads bar volumes through
        /// GetBarIntValue.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return
                mqlExecuter.iVolume(
                    null,
                    TimeFrame,
                    shift);
        }

        /// <summary>
        /// All three are bound by ref in init, and start fills them at the same indices.
        /// </summary>
        private Series<double> ExtVolumesBuffer;
        private Series<double> ExtVolumesUpBuffer;
        private Series<double> ExtVolumesDownBuffer;
    }
}
