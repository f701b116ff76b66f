/*
 * Computes Bulls Power and turns it into trade signals. init registers BullsBuffer and TempBuffer
 * and draws the first as a histogram in a separate window. start fills TempBuffer with an EMA of
 * the ApplyTo price and sets each BullsBuffer entry to GetBarSeriesValue minus that EMA. The eight
 * Logic rules are tested either on BullsBuffer in DoSignalInner or on values fetched from
 * mqlExecuter.iBullsPower in DoSignalBridge. The level rules use a symmetric pair:
 * LevelLineForLong and its negation.
 */
using System.Text;
using System.ComponentModel;
using App.Security;
using AccountServices;
using DrasaVo.Core.MQ4;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using MQ4Constants = DrasaVo.BLL.MQLConstants;
using TF = DrasaVo.BLL.MQLConstants.TIME_FRAMES;

namespace DrasaVo.BLL.Indicators
{
    /// <summary>
    /// Bulls Helper
    /// </summary>
    [System.Serializable]
    public partial class Bulls : Indicator
    {
        /// <summary>
        /// logic
        /// </summary>
        private Bulls_Logics m_logic;
        /// <summary>
        /// Logic selects the rule used by DoSignalInner, DoSignalBridge and EAPropDesc; a value
        /// outside the eight named cases makes each of them throw NotSupportedException.
        /// </summary>
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public Bulls_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        /// <summary>
        /// ApplyTo is the price fed to iMA in start and to iBullsPower in GetExecutorValue.
        /// DefaultValue does not assign the auto-property; it only tells designers such as the
        /// property grid what the default is.
        /// </summary>
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }

        public override IndicatorCategory Category { get { return IndicatorCategory.Oscillator; } }
        public override string ShortName { get { return "Bulls"; } }
        public override string LongName { get { return "Bulls Power"; } }

        /// <summary>
        /// Builds "(timeframe,period,price)" from the current settings; with BullsPeriod 13 the
        /// middle field reads 13, and the outer fields are names returned by MqlExtensions.
        /// </summary>
        public override string BasePropDesc
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                builder.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                builder.Append(",");
                builder.Append(BullsPeriod.ToString());
                builder.Append(",");
                builder.Append(MqlExtensions.PriceToName(ApplyTo));
                builder.Append(")");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Produces a short code per Logic and appends ":long,short" only for the four level rules;
        /// for example, BpCrossesLevelUpward with LevelLineForLong 0.5 gives "(BCLU:0.5,-0.5)".
        /// </summary>
        public override string EAPropDesc
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("(");
                switch (Logic)
                {
                    case Bulls_Logics.BpRises:
                        builder.Append("BR");
                        break;

                    case Bulls_Logics.BpFalls:
                        builder.Append("BF");
                        break;

                    case Bulls_Logics.BpIsHigherThanLevel:
                        builder.Append("BHTL");
                        break;

                    case Bulls_Logics.BpIsLowerThanLevel:
                        builder.Append("BLTL");
                        break;

                    case Bulls_Logics.BpCrossesLevelUpward:
                        builder.Append("BCLU");
                        break;

                    case Bulls_Logics.BpCrossesLevelDownward:
                        builder.Append("BCLD");
                        break;

                    case Bulls_Logics.BpChangesItsDirectionUpward:
                        builder.Append("BCDU");
                        break;

                    case Bulls_Logics.BpChangesItsDirectionDownward:
                        builder.Append("BCDD");
                        break;

                    default:
                        throw new System.NotSupportedException();
                }

                if (LogicUsesLevelLine)
                {
                    // AppendFormat uses the current culture, so where the decimal separator is a
                    // comma, 0.5 prints as 0,5 and the two numbers can no longer be split at the
                    // comma.
                    builder.AppendFormat(":{0},{1}", LevelLineForLong, LevelLineForShort);
                }

                builder.Append(")");
                return builder.ToString();
            }
        }

        /// <summary>
        /// Equals the period: with BullsPeriod 13, callers are told that 13 bars are needed.
        /// </summary>
        public override int RequiredBars { get { return BullsPeriod; } }

        /// <summary>
        /// As with ApplyTo, DefaultValue(13) does not set the property. This value is the EMA
        /// length in start and the period passed to iBullsPower.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DefaultValue(13)]
        [DisplayName("Period")]
        public int BullsPeriod { get; set; }

        /// <summary>
        /// Browsable(false) hides both level lines from the property grid, although they carry
        /// categories and display names.
        /// </summary>
        [Browsable(false)]
        [Category("   (3) Signal Parameters")]
        [DefaultValue(0.0)]
        [DisplayName("Level Line for Long")]
        [RefreshProperties(RefreshProperties.All)]
        public double LevelLineForLong { get; set; }

        /// <summary>
        /// Read-only and derived: always 0 minus LevelLineForLong, so 0.002 for long gives -0.002
        /// for short, and the two cannot be set independently.
        /// </summary>
        [Browsable(false)]
        [Category("   (3) Signal Parameters")]
        [DisplayName("Level Line for Short")]
        public double LevelLineForShort { get { return 0.0d - LevelLineForLong; } }

        /// <summary>
        /// True for exactly the four level rules; the rise, fall and direction-change rules never
        /// read the level lines.
        /// </summary>
        private bool LogicUsesLevelLine { get { return m_logic == Bulls_Logics.BpIsHigherThanLevel || m_logic == Bulls_Logics.BpIsLowerThanLevel || m_logic == Bulls_Logics.BpCrossesLevelUpward || m_logic == Bulls_Logics.BpCrossesLevelDownward; } }

        public override bool IsOrderTypeIsSafeOrEmpty { get { return false; } }

        /// <summary>
        /// No setting is checked here, so a zero or negative BullsPeriod reaches start and iMA
        /// unchanged.
        /// </summary>
        public override void CheckInputParameters()
        {
        }

        /// <summary>
        /// ReserveBuffers(2) runs before indices 0 and 1 are bound. Only buffer 0 gets a draw style
        /// and label here. The name, for example "Bulls(13)", uses BullsPeriod as it stands when
        /// init runs.
        /// </summary>
        protected override int init()
        {
            // (1) set propertys
            {
                separateWindow = true;
                plotBuffers.ReserveBuffers(2);
                plotBuffers.SetBuffer(0, ref BullsBuffer);
                plotBuffers.SetBuffer(1, ref TempBuffer);
                plotBuffers.SetDrawStyle(0, DrawType.DRAW_HISTOGRAM, BufferStyle.STYLE_SOLID, 1, LineSettings.Silver);
                plotBuffers.SetStartIndex(Digits);
                var name = "Bulls(" + BullsPeriod + ")";
                plotBuffers.SetIndicatorName(name);
                plotBuffers.SetLabel(0, name);
            }

            return 0;
        }

        protected override int start()
        {
            // (1) prepare parameters
            {
                int limit;
                var counted = GetBufferCount();

                // With no more bars than the period, nothing is computed and start returns 0.
                if (Bars <= BullsPeriod)
                {
                    return
                        0;
                }

                // limit counts the bars not yet counted, plus one once any have been counted, so
                // one more index is redone; for example, Bars 500 with counted 0 gives limit 500,
                // and counted 499 gives 1 + 1 = 2.
                limit = Bars - counted;

                if (counted > 0)
                {
                    limit++;
                }

                {
                    int i;

                    // (2/5) set values
                    i = 0;
                    for (; i < limit; i++)
                    {
                        // Takes an EMA over BullsPeriod bars of ApplyTo at shift i on
                        // TF.UserByChart, whereas GetExecutorValue passes TimeFrame. This loop
                        // must finish before the next one, which reads TempBuffer.
                        TempBuffer[i] = mqlExecuter.iMA(null, TF.UserByChart, BullsPeriod, 0, MQ4Constants.MA_METHODS.MODE_EMA, ApplyTo, i);
                    }
                }

                {
                    int i;

                    // (4/5) set values
                    i = Bars - counted - 1;
                    // Starts at Bars - counted - 1, without the extra step given to limit: Bars
                    // 500 with counted 499 starts and ends at 0, while counted 0 walks from 499
                    // down to 0.
                    for (; i >= 0; i--)
                    {
                        BullsBuffer[i] =
                            GetBarSeriesValue(i) -
                            TempBuffer[i];
                    }
                }
            }

            // (2) return
            return 0;
        }

        /// <summary>
        /// Applies the chosen rule to the locally computed BullsBuffer from index 0, using helpers
        /// inherited from Indicator; the level rules also pass the long and short lines.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            switch (Logic)
            {
                case Bulls_Logics.BpRises:
                    return
                        RisingVsPrevious(
                            0,
                            BullsBuffer);

                case Bulls_Logics.BpFalls:
                    return
                        FallingVsPrevious(
                            0,
                            BullsBuffer);

                case Bulls_Logics.BpIsHigherThanLevel:
                    return
                        ValueVsTwoLevels(
                            0,
                            BullsBuffer,
                            LevelLineForLong,
                            LevelLineForShort);

                // Uses the same level pair as BpIsHigherThanLevel, handed to the inverted helper
                // instead.
                case Bulls_Logics.BpIsLowerThanLevel:
                    return
                        InvertedTwoLevels(
                            0,
                            BullsBuffer,
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpCrossesLevelUpward:
                    return
                        CrossOverLevels(
                            0,
                            BullsBuffer,
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpCrossesLevelDownward:
                    return
                        CrossUnderLevels(
                            0,
                            BullsBuffer,
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpChangesItsDirectionUpward:
                    return
                        ReversalUpFromTwoBars(
                            0,
                            BullsBuffer);

                case Bulls_Logics.BpChangesItsDirectionDownward:
                    return
                        ReversalDownFromTwoBars(
                            0,
                            BullsBuffer);

                default:
                    throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// Applies the same eight rules to scalars from GetExecutorValue: shift 0 alone for the two
        /// level comparisons, shifts 0 and 1 for rises, falls and crossings, and shifts 0 to 2 for
        /// direction changes.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            switch (Logic)
            {
                case Bulls_Logics.BpRises:
                    return
                        ValueAboveOrBelow(
                            GetExecutorValue(0),
                            GetExecutorValue(1));

                case Bulls_Logics.BpFalls:
                    return
                        ValueBelowOrAbove(
                            GetExecutorValue(0),
                            GetExecutorValue(1));

                case Bulls_Logics.BpIsHigherThanLevel:
                    return
                        ValueVsTwoLevelsScalar(
                            GetExecutorValue(0),
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpIsLowerThanLevel:
                    return
                        InvertedTwoLevelsScalar(
                            GetExecutorValue(0),
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpCrossesLevelUpward:
                    return
                        CrossOverLevelsValues(
                            GetExecutorValue(0),
                            GetExecutorValue(1),
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpCrossesLevelDownward:
                    return
                        CrossUnderLevelsValues(
                            GetExecutorValue(0),
                            GetExecutorValue(1),
                            LevelLineForLong,
                            LevelLineForShort);

                case Bulls_Logics.BpChangesItsDirectionUpward:
                    return
                        ReversalUpValues(
                            GetExecutorValue(0),
                            GetExecutorValue(1),
                            GetExecutorValue(2));

                case Bulls_Logics.BpChangesItsDirectionDownward:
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
        /// Makes one iBullsPower call per shift, with a null symbol and the current TimeFrame,
        /// BullsPeriod and ApplyTo, so a direction-change rule makes three calls.
        /// </summary>
        private double GetExecutorValue(int shift)
        {
            return
                mqlExecuter.iBullsPower(
                    null,
                    TimeFrame,
                    BullsPeriod,
                    ApplyTo,
                    shift);
        }

        /// <summary>
        /// Both are handed by ref to SetBuffer in init; start writes both, and the signal rules
        /// read only BullsBuffer.
        /// </summary>
        private Series<double> BullsBuffer;
        private Series<double> TempBuffer;
    }
}
