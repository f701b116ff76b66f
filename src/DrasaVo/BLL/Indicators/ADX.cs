/*
 * Computes the Average Directional Movement Index on the bar series and turns it into buy, sell or
 * no-direction signals. init binds six series to the plot buffers: three visible lines and three
 * hidden working arrays. start fills them in stages: raw directional values, their EMAs as +DI and
 * -DI, DX in TempBuffer, and finally ADX as an EMA of DX. Series are indexed by shift, with i + 1
 * treated as the bar before i and Bars - 1 as the oldest. DoSignalInner reads ADXBuffer, while
 * DoSignalBridge asks the executor's iADX for the same line; both switch on Logic.
 */
using System;
using System.Text;
using DrasaVo.BLL.IndicatorBase;
using System.ComponentModel;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;
using App.Security;
using AccountServices;



namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class ADX : Indicator
    {
        #region Properties

        /// <summary>
        /// Backing field for Logic, read directly by LogicUsesLevel.
        /// </summary>
        private ADX_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public ADX_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }

        [DisplayName("Period")]
        [DefaultValue(14)]
        [Category("   (2) Indicator Parameters")]
        public int ADXPeriod { get; set; }

        /// <summary>
        /// Hidden from the property browser, yet it is still written into EAPropDesc and used by
        /// the four level logics.
        /// </summary>
        [DisplayName("Level Line")]
        [DefaultValue(30)]
        [Category("   (3) Signal Parameters")]
        [Browsable(false)]
        public int LevelLine { get; set; }



        //---------------------------------------------------------

        DrasaVo.Core.MQ4.Series<double> ADXBuffer;
        DrasaVo.Core.MQ4.Series<double> PlusDiBuffer;
        DrasaVo.Core.MQ4.Series<double> MinusDiBuffer;
        /// <summary>
        /// PlusSdiBuffer and MinusSdiBuffer hold each bar's directional movement as a percentage of
        /// true range, before any smoothing.
        /// </summary>
        DrasaVo.Core.MQ4.Series<double> PlusSdiBuffer;
        DrasaVo.Core.MQ4.Series<double> MinusSdiBuffer;
        /// <summary>
        /// TempBuffer holds DX for each bar; it is the input to the ADX EMA.
        /// </summary>
        DrasaVo.Core.MQ4.Series<double> TempBuffer;

        //---------------------------------------------------------

        public override IndicatorCategory Category
        {
            get
            {
                return IndicatorCategory.Trend;
            }
        }

        public override string ShortName
        {
            get { return "ADX"; }
        }

        public override string LongName
        {
            get { return "Average Directional Movement Index"; }
        }

        public override string BasePropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(this.ADXPeriod.ToString());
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

                // Each logic maps to a short code. Any Logic value not listed throws, so adding a
                // logic needs a case here, in DoSignalInner and in DoSignalBridge.
                switch (Logic)
                {
                    case ADX_Logics.AdxRises:
                        sb.Append("AR");
                        break;
                    case ADX_Logics.AdxFalls:
                        sb.Append("AF");
                        break;
                    case ADX_Logics.AdxIsHigherThanLevel:
                        sb.Append("AHTL");
                        break;
                    case ADX_Logics.AdxIsLowerThanLevel:
                        sb.Append("ALTL");
                        break;
                    case ADX_Logics.AdxCrossesLevelUpward:
                        sb.Append("ACLU");
                        break;
                    case ADX_Logics.AdxCrossesLevelDownward:
                        sb.Append("ACLD");
                        break;
                    case ADX_Logics.AdxChangesItsDirectionUpward:
                        sb.Append("ACDU");
                        break;
                    case ADX_Logics.AdxChangesItsDirectionDownward:
                        sb.Append("ACDD");
                        break;
                    default:
                        throw new NotSupportedException();
                }//switch (this.Logic)


                // The level is appended only for the four level logics. For example,
                // AdxCrossesLevelUpward with LevelLine 30 gives "(ACLU,30)", while AdxRises gives
                // "(AR)".
                if (this.LogicUsesLevel)
                {
                    sb.AppendFormat(",{0}", this.LevelLine.ToString());
                }

                sb.Append(")");
                return sb.ToString();
            }
        }//EAPropDesc

        public override int RequiredBars
        {
            get
            {
                // The same count that init uses as the first drawn bar of each visible line.
                return this.ADXPeriod;
            }
        }
        #endregion //Properties


        #region Utilities

        private bool LogicUsesLevel
        {
            get
            {
                return (m_logic == ADX_Logics.AdxIsHigherThanLevel || m_logic == ADX_Logics.AdxIsLowerThanLevel || m_logic == ADX_Logics.AdxCrossesLevelUpward || m_logic == ADX_Logics.AdxCrossesLevelDownward);
            }
        }

        #endregion //Utilities



        #region Signal


        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get
            {
                // Returns false for every logic.
                return false;
            }
        }

        public override void CheckInputParameters()
        {
            //nothing
        }//public override void CheckInputParameters()



        protected override int init()
        {
            this.separateWindow = true;

            // The index passed to SetBuffer is the one SetDrawStyle, SetFirstBar and SetLabel
            // refer to below.
            plotBuffers.ReserveBuffers(6);
            plotBuffers.SetBuffer(0, ref ADXBuffer);
            plotBuffers.SetBuffer(1, ref PlusDiBuffer);
            plotBuffers.SetBuffer(2, ref MinusDiBuffer);
            plotBuffers.SetBuffer(3, ref PlusSdiBuffer);
            plotBuffers.SetBuffer(4, ref MinusSdiBuffer);
            plotBuffers.SetBuffer(5, ref TempBuffer);

            plotBuffers.SetDrawStyle(0, DrawType.Line, BufferStyle.Solid, 2, LineSettings.MainLine);
            plotBuffers.SetDrawStyle(1, DrawType.Line, BufferStyle.Dot, 1, LineSettings.PlusLine);
            plotBuffers.SetDrawStyle(2, DrawType.Line, BufferStyle.Dot, 1, LineSettings.MinusLine);
            // Buffers 3 to 5 are working arrays only: they get no drawing, first bar or label.
            plotBuffers.SetDrawStyle(3, DrawType.None, BufferStyle.None, -1, LineSettings.None);
            plotBuffers.SetDrawStyle(4, DrawType.None, BufferStyle.None, -1, LineSettings.None);
            plotBuffers.SetDrawStyle(5, DrawType.None, BufferStyle.None, -1, LineSettings.None);

            // The three visible lines start drawing after ADXPeriod bars.
            plotBuffers.SetFirstBar(0, this.ADXPeriod);
            plotBuffers.SetFirstBar(1, this.ADXPeriod);
            plotBuffers.SetFirstBar(2, this.ADXPeriod);

            plotBuffers.SetLabel(0, "ADX");
            plotBuffers.SetLabel(1, "+DI");
            plotBuffers.SetLabel(2, "-DI");

            //--- indicator short name
            plotBuffers.SetIndicatorName("ADX(" + this.ADXPeriod + ")");

            return (0);
        }//init

        protected override int start()
        {
            double tmp;
            double pdm;
            double mdm;
            double tr;
            double trHigh;
            double trLow;
            double dTmp;
            double high;
            double low;
            int countedBars = this.GetBufferCount();

            // Starting at Bars - 2 makes i + 1 the oldest bar. That bar has no earlier bar, so its
            // directional values are seeded with zero.
            int i = Bars - 2;//(bars - 1) - 1;

            PlusSdiBuffer[i + 1] = 0.0;
            MinusSdiBuffer[i + 1] = 0.0;

            // The loop is shortened to uncounted bars only once countedBars reaches Bars - 2. For
            // example, Bars 1000 and countedBars 999 give i = 0, so only the newest bar is
            // recomputed. Below that threshold the whole series from Bars - 2 is recomputed.
            if (countedBars >= i)
            {
                i = Bars - countedBars - 1;
            }


            // toplam keeps the starting shift, so the DX loop below covers exactly the same bars.
            int toplam = i;

            for (; i >= 0; i--)
            {
                // The value from GetBarPriceValue is used as the bar's low and GetBarSeriesValue
                // as its high; the previous bar (i + 1) is read the same way.
                low = this.GetBarPriceValue(i);
                high = this.GetBarSeriesValue(i);


                // pdm is how far the high rose from the previous bar, and mdm is how far the low
                // fell.
                pdm = high - this.GetBarSeriesValue(i + 1);
                mdm = this.GetBarPriceValue(i + 1) - low;

                if (pdm < 0.0)
                {
                    pdm = 0.0;
                }//if(pdm < 0.0)

                if (mdm < 0.0)
                {
                    mdm = 0.0;
                }//if(mdm < 0.0)

                // Only the larger of the two moves survives, and equal moves cancel both. For
                // example, pdm 0.0010 with mdm 0.0005 leaves pdm 0.0010 and mdm 0.
                if (pdm == mdm)
                {
                    pdm = 0.0;
                    mdm = 0.0;
                }//if(pdm == mdm)

                else if (pdm < mdm)
                {
                    pdm = 0.0;
                }//else if(pdm < mdm)

                else if (mdm < pdm)
                {
                    mdm = 0.0;
                }//else if(mdm < pdm)

                // True range is the largest of three values: the bar's own range, and the
                // distances of its high and of its low from the previous bar's ApplyTo price.
                tr      = System.Math.Abs(high - low);
                trHigh  = System.Math.Abs(high - mqlExecuter.GetAppliedPrice(i + 1, this.ApplyTo));
                trLow   = System.Math.Abs(low - mqlExecuter.GetAppliedPrice(i + 1, this.ApplyTo));
                dTmp    = System.Math.Max(tr, trHigh);
                dTmp    = System.Math.Max(dTmp, trLow);

                // A zero true range yields zero instead of dividing by zero. Otherwise, pdm 0.0010
                // over a true range of 0.0040 gives +SDI 25.
                if (dTmp == 0.0)
                {
                    PlusSdiBuffer[i] = 0.0;
                    MinusSdiBuffer[i] = 0.0;
                }//if(dTmp == 0.0)
                else
                {
                    PlusSdiBuffer[i] = 100.0 * pdm / dTmp;
                    MinusSdiBuffer[i] = 100.0 * mdm / dTmp;
                }
            }//for

            // One counted bar is given back, so the last counted bar is smoothed again. For
            // example, Bars 1000 with countedBars 999 becomes 998, so limit is 2 and shifts 0 and
            // 1 are recomputed.
            if (countedBars > 0)
            {
                countedBars--;
            }//if(countedBars > 0)
            
            int limit = Bars - countedBars;


            i = 0;
            for (; i < limit; i++)
            {
                // Each +DI value is an ADXPeriod EMA over the whole PlusSdiBuffer of Bars values,
                // evaluated at shift i; -DI below is built the same way.
                PlusDiBuffer[i] = mqlExecuter.iMAOnArray(PlusSdiBuffer, Bars, ADXPeriod, 0, MA_METHODS.MODE_EMA, i);
            }


            i = 0;
            for (; i < limit; i++)
            {
                MinusDiBuffer[i] = mqlExecuter.iMAOnArray(MinusSdiBuffer, Bars, ADXPeriod, 0, MA_METHODS.MODE_EMA, i);
            }


            i = Bars - 2;//(bars-1) - 1;

            // The oldest DX value is seeded with zero, matching the seeds of the directional
            // buffers.
            TempBuffer[i + 1] = 0.0;

            for (i = toplam; i >= 0; i--)
            {
                // DX is the gap between +DI and -DI as a percentage of their sum. For example, +DI
                // 30 and -DI 10 give 100 * 20 / 40 = 50; a zero sum gives 0.
                tmp = PlusDiBuffer[i] + MinusDiBuffer[i];
                tmp = System.Math.Abs(tmp);
                if (tmp == 0.0)
                {
                    TempBuffer[i] = 0.0;
                }//if(tmp == 0.0)
                else
                {
                    TempBuffer[i] = 100.0 * (System.Math.Abs(PlusDiBuffer[i] - MinusDiBuffer[i]) / tmp);
                }
            }//for(;i>=0;i--)


            i = 0;
            for (; i < limit; i++)
            {
                // ADX is the ADXPeriod EMA of DX, over the same bars as +DI and -DI.
                ADXBuffer[i] = mqlExecuter.iMAOnArray(TempBuffer, Bars, ADXPeriod, 0, MA_METHODS.MODE_EMA, i);
            }//for(i=0; i<limit; i++)

            return (0);
        }//start()

        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {

            switch (this.Logic)
            {
                case ADX_Logics.AdxRises:
                    // Both direction logics compare ADXBuffer at shift 0 with the bar before it.
                    return this.RisingVsPrevious(0, this.ADXBuffer);
                case ADX_Logics.AdxFalls:
                    return this.FallingVsPrevious(0, this.ADXBuffer);

                case ADX_Logics.AdxIsHigherThanLevel:
                    // The same LevelLine is passed as both levels, because ADX has a single level.
                    // "Lower than level" uses the inverted form of the same comparison.
                    return this.ValueVsTwoLevels(0, this.ADXBuffer, this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxIsLowerThanLevel:
                    return this.InvertedTwoLevels(0, this.ADXBuffer, this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxCrossesLevelUpward:
                    // Crossing logics look at ADXBuffer around shift 0 against the single level,
                    // upward or downward.
                    return this.CrossOverLevels(0, this.ADXBuffer, this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxCrossesLevelDownward:
                    return this.CrossUnderLevels(0, this.ADXBuffer, this.LevelLine, this.LevelLine);


                case ADX_Logics.AdxChangesItsDirectionUpward:
                    // Reversal helpers read ADXBuffer from shift 0; the bridge version passes
                    // three explicit shifts instead.
                    return this.ReversalUpFromTwoBars(0, this.ADXBuffer);

                case ADX_Logics.AdxChangesItsDirectionDownward:
                    return this.ReversalDownFromTwoBars(0, this.ADXBuffer);

                default:
                    throw new NotSupportedException();
            }//switch(this.Logic)
        }//protected override SignalDirection DoSignalInner(SignalDirection dir)

        /// <summary>
        /// Reads ADX values through GetExecutorValue by shift (0 is the current bar) rather than from ADXBuffer.
        /// The reversal logics need three bars.
        /// </summary>
        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {


            switch (this.Logic)
            {
                case ADX_Logics.AdxRises:
                    // Rises and Falls compare shift 0 with shift 1, using opposite helpers.
                    return this.ValueAboveOrBelow(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX),
                        this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX));
                case ADX_Logics.AdxFalls:
                    return this.ValueBelowOrAbove(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX),
                        this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX));

                case ADX_Logics.AdxIsHigherThanLevel:
                    return this.ValueVsTwoLevelsScalar(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxIsLowerThanLevel:
                    return this.InvertedTwoLevelsScalar(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxCrossesLevelUpward:
                    // A cross needs both the current and the previous ADX value against the level.
                    return this.CrossOverLevelsValues(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX), this.LevelLine, this.LevelLine);

                case ADX_Logics.AdxCrossesLevelDownward:
                    return this.CrossUnderLevelsValues(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX), this.LevelLine, this.LevelLine);


                case ADX_Logics.AdxChangesItsDirectionUpward:
                    return this.ReversalUpValues(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(2, IndicatorSource.MODE_MAIN_ADX));

                case ADX_Logics.AdxChangesItsDirectionDownward:
                    return this.ReversalDownValues(this.GetExecutorValue(0, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(1, IndicatorSource.MODE_MAIN_ADX), this.GetExecutorValue(2, IndicatorSource.MODE_MAIN_ADX));

                default:
                    throw new NotSupportedException();
            }//switch(this.Logic)
        }//protected override SignalDirection DoSignalBridge(SignalDirection dir)
		
		
		/// <summary>
		/// Every bridge value comes from the executor's iADX, using this indicator's TimeFrame,
		/// ADXPeriod and ApplyTo, with the requested line mode and shift; the symbol argument is
		/// null.
		/// </summary>
		private double GetExecutorValue(int shift, IndicatorSource mode)
        {
            return mqlExecuter.iADX(null, this.TimeFrame,
                this.ADXPeriod, this.ApplyTo, mode, shift);
        }
        #endregion //Signal

    }
}
