/*
 * Draws a channel from the highest and lowest values of the last MmbPeriod bars, and signals when
 * price touches it, crosses it, or stays beyond or inside it. When SafePip or SafePerc is
 * non-zero, two more lines, SafeMax and SafeMin, are drawn inside the channel. They are pulled in
 * by a fixed number of points or by a share of the channel width, and SafePip wins when both are
 * set. start fills the local buffers. DoSignalInner2 judges from those buffers and DoSignalBridge2
 * from the same lines read through iCustom; both results pass through a one-trade-per-bar filter
 * that keeps its state in LastTradeBar.
 */
using System;
using System.Text;
using System.ComponentModel;
using DrasaVo.Core.MQ4;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Support;
using App.Security;
using AccountServices;




namespace DrasaVo.BLL.Indicators
{
    [Serializable]
    public partial class MaxMinBands : DrasaVo.BLL.IndicatorBase.Indicator
    {



        /// <summary>
        /// The numeric order of these modes is passed as an int to iCustom in GetExecutorValue, so reordering them
        /// changes which line is requested.
        /// </summary>
        public enum MMB_MODES { 
            MAX,
            MIN,
            SAFE_MAX,
            SAFE_MIN
        }


        #region Properties

        /// <summary>
        /// Backing field for Logic, read directly by LogicUsesAppliedPrice.
        /// </summary>
        private MaxMinBands_Logics m_logic;
        [Category("   (3) Signal Parameters"), DisplayName("Logic"), RefreshProperties(RefreshProperties.All)]
        public MaxMinBands_Logics Logic { get { return m_logic; } set { m_logic = value; } }
        [Category("   (2) Indicator Parameters"), DisplayName("Apply To"), DefaultValue(MQLConstants.APPLY_PRICES.PRICE_CLOSE)]
        public MQLConstants.APPLY_PRICES ApplyTo { get; set; }

        [DefaultValue(20)]
        [DisplayName("Period")]
        [Category("   (2) Indicator Parameters")]
        public int MmbPeriod { get; set; }


        /// <summary>
        /// Counted in points: start multiplies it by Point. When non-zero it takes precedence over
        /// SafePerc, both in start and in EAPropDesc.
        /// </summary>
        [Category("   (2) Indicator Parameters")]
        [DisplayName("Safe Pip Count")]
        [DefaultValue(0)]
        public int SafePip { get; set; }

        /// <summary>
        /// A percentage of the channel width, used only while SafePip is 0.
        /// </summary>
        [DisplayName("Safe Percentage (%)")]
        [DefaultValue(0d)]
        [Category("   (2) Indicator Parameters")]
        public double SafePerc { get; set; }


        /// <summary>
        /// When set, only the first Buy or Sell on a given bar is let through; see
        /// OneTradePerBarFilter.
        /// </summary>
        [DisplayName("Only One Trade Per Bar")]
        [DefaultValue(false)]
        [Category("   (3) Signal Parameters")]
        public bool OneTradePerBar { get; set; }

        //-----------------------------------------------------------------

        DrasaVo.Core.MQ4.Series<double> MaxBuffer;
        DrasaVo.Core.MQ4.Series<double> MinBuffer;

        /// <summary>
        /// The safe buffers are bound in init and written by start only when SafePip or SafePerc is
        /// non-zero.
        /// </summary>
        DrasaVo.Core.MQ4.Series<double> SafeMaxBuffer;
        DrasaVo.Core.MQ4.Series<double> SafeMinBuffer;

        /// <summary>
        /// Open time of the bar on which the last Buy or Sell was let through. Both signal paths
        /// share this field.
        /// </summary>
        private DateTime LastTradeBar;



        public override IndicatorCategory Category
        {
            get
            {
                return IndicatorCategory.Channels;
            }
        }

        public override string ShortName
        {
            get { return "MMB"; }
        }

        public override string LongName
        {
            get { return "Max/Min Bands"; }
        }

        public override string BasePropDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(MqlExtensions.TimeFrameToName(TimeFrame));
                sb.Append(",");
                sb.Append(this.MmbPeriod);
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

                switch (this.Logic)
                {
                    case MaxMinBands_Logics.PriceTouchesMax:
                        sb.Append("PTMax");
                        break;
                    case MaxMinBands_Logics.PriceTouchesMin:
                        sb.Append("PTMin");
                        break;
                    case MaxMinBands_Logics.PriceIsLowerThanSafeMin:
                        sb.Append("PLMin");
                        break;
                    case MaxMinBands_Logics.PriceIsHigherThanSafeMax:
                        sb.Append("PHMax");
                        break;
                    case MaxMinBands_Logics.PriceIsInSafeArea:
                        sb.Append("PISA");
                        break;
                    case MaxMinBands_Logics.PriceCrossesSafeMinUpward:
                        sb.Append("PCMinU");
                        break;
                    case MaxMinBands_Logics.PriceCrossesSafeMinDownward:
                        sb.Append("PCMinD");
                        break;
                    case MaxMinBands_Logics.PriceCrossesSafeMaxUpward:
                        sb.Append("PCMaxU");
                        break;
                    case MaxMinBands_Logics.PriceCrossesSafeMaxDownward:
                        sb.Append("PCMaxD");
                        break;
                    default:
                        throw new NotSupportedException();
                }//switch (this.Logic)

                // For example, PriceIsInSafeArea with SafePip 5 gives "(PISA:5)". With SafePip 0
                // and SafePerc 10 it gives "(PISA:10%)".
                if (this.SafePip != 0)
                {
                    sb.AppendFormat(":{0}", this.SafePip);
                }
                else if (this.SafePerc != 0)
                {
                    sb.AppendFormat(":{0}%", this.SafePerc);
                }

                // Only the four crossing logics depend on ApplyTo, so only they append its name.
                if (this.LogicUsesAppliedPrice)
                {
                    sb.AppendFormat(",{0}", MqlExtensions.PriceToName(this.ApplyTo));
                }

                sb.Append(")");
                return sb.ToString();
            }
        }//EAPropDesc

        public override int RequiredBars
        {
            get
            {
                return this.MmbPeriod;
            }
        }

        #endregion //Properties



        #region Utilities

        protected override bool HasSavedPlots()
        {
            int count = 2;
            if (this.SafePip != 0 || this.SafePerc != 0)//eğer safe pip toplam 2 değil 4 tane plot kaydetmiş demektir
            {
                count = 4;
            }
            // The saved plot count must match exactly the number of buffers init registers.
            // Changing SafePip or SafePerc between zero and non-zero therefore makes previously
            // saved plots fail this check.
            return this.SavedPlots.Count == count;
        }

        #endregion



        #region Signal

        private bool LogicUsesAppliedPrice
        {
            get
            {
                return (this.m_logic == MaxMinBands_Logics.PriceCrossesSafeMinUpward ||
                    this.m_logic == MaxMinBands_Logics.PriceCrossesSafeMinDownward ||
                    this.m_logic == MaxMinBands_Logics.PriceCrossesSafeMaxUpward ||
                    this.m_logic == MaxMinBands_Logics.PriceCrossesSafeMaxDownward);
            }
        }

        public override bool IsOrderTypeIsSafeOrEmpty
        {
            get
            {
                // Only the safe-area logic reports true here.
                if (this.Logic == MaxMinBands_Logics.PriceIsInSafeArea)
                {
                    return true;
                }
                else
                    return false;
            }
        }//IsOrderTypeIsSafeOrEmpty

        public override void CheckInputParameters()
        {
            switch (this.Logic)
            {
                case MaxMinBands_Logics.PriceIsLowerThanSafeMin:
                case MaxMinBands_Logics.PriceIsHigherThanSafeMax:
                case MaxMinBands_Logics.PriceIsInSafeArea:
                case MaxMinBands_Logics.PriceCrossesSafeMinUpward:
                case MaxMinBands_Logics.PriceCrossesSafeMinDownward:
                case MaxMinBands_Logics.PriceCrossesSafeMaxUpward:
                case MaxMinBands_Logics.PriceCrossesSafeMaxDownward:
                    // Every logic that names a safe line needs a non-zero SafePip or SafePerc.
                    // Only PriceTouchesMax and PriceTouchesMin are accepted without one.
                    if (this.SafePip == 0 && this.SafePerc == 0)
                    {
                        throw new ValidationException("Safe Pip or Safe Percentage must be set!");
                    }//if(this.SafePip == 0 && this.SafePerc == 0)
                    break;

                default:
                    //nothing
                    break;
            }


            // For the safe-area logic, DirOrEmpty is replaced with DirOrSafe; any other SignalType
            // is left as it is.
            if (this.Logic == MaxMinBands_Logics.PriceIsInSafeArea &&
                this.SignalType == IndicatorSignalTypes.DirOrEmpty)
            {
                this.SignalType = IndicatorSignalTypes.DirOrSafe;
            }
        }//public override void CheckInputParameters()

        protected override int init()
        {
            plotBuffers.SetBuffer(0, ref MaxBuffer);
            plotBuffers.SetBuffer(1, ref MinBuffer);

            plotBuffers.SetDrawStyle(0, DrawType.Line, BufferStyle.Solid, 2, LineSettings.UpperBand);
            plotBuffers.SetDrawStyle(1, DrawType.Line, BufferStyle.Solid, 2, LineSettings.LowerBand);

            plotBuffers.SetLabel(0, "Max"); //--- indicator lines
            plotBuffers.SetLabel(1, "Min");

            // The two extra buffers give the four plots that HasSavedPlots expects when a safe
            // value is set.
            if (this.SafePip != 0 || this.SafePerc != 0)
            {
                plotBuffers.SetBuffer(2, ref SafeMaxBuffer);
                plotBuffers.SetBuffer(3, ref SafeMinBuffer);
                plotBuffers.SetDrawStyle(2, DrawType.Line, BufferStyle.Dot, 1, LineSettings.UpperBand);
                plotBuffers.SetDrawStyle(3, DrawType.Line, BufferStyle.Dot, 1, LineSettings.LowerBand);

                plotBuffers.SetLabel(2, "SafeMax"); //--- indicator lines
                plotBuffers.SetLabel(3, "SafeMin");
            }

            plotBuffers.SetIndicatorName("MMB");
            return (0);
        }//init

        protected override int start()
        {
            int h;


            int counted_bars = this.GetBufferCount();


            // With MmbPeriod bars or fewer, nothing is computed and the buffers are left as they
            // are.
            if (Bars <= this.MmbPeriod)
            {
                return (0);
            }//if(Bars <= this.MmbPeriod)


            if (counted_bars < 1)
            {
                for (int i = 1; i <= this.MmbPeriod; i++)
                {
                    MaxBuffer[Bars - i] = double.NaN;
                    MinBuffer[Bars - i] = double.NaN;

                    if (this.SafePip != 0 || this.SafePerc != 0)
                    {
                        SafeMaxBuffer[Bars - i] = double.NaN;
                        SafeMinBuffer[Bars - i] = double.NaN;
                    }
                }
            }//if(counted_bars < 1)

            // h is the first shift to recompute. With counted_bars 0 it is Bars - 1, covering
            // every bar; with Bars 500 and counted_bars 499 it is 0, covering only the newest bar.
            h = Bars - counted_bars - 1;
            for (int shift = h; shift >= 0; shift--)
            {
                // These starting values are replaced by the first bar the window reads.
                double maxVal = -1000000;
                double minVal = 1000000;
                for (int i = 0; i < this.MmbPeriod; i++)
                {
                    // The window is clipped at the oldest bar. For example, with MmbPeriod 20 at
                    // shift Bars - 5, only 5 bars are scanned.
                    if (shift + i < Bars)
                    {
                        // Max comes from GetBarSeriesValue and Min from GetBarPriceValue, over
                        // shifts shift to shift + MmbPeriod - 1.
                        if (maxVal < this.GetBarSeriesValue(shift + i)) maxVal = this.GetBarSeriesValue(shift + i);
                        if (minVal > this.GetBarPriceValue(shift + i)) minVal = this.GetBarPriceValue(shift + i);
                    }
                }//for(int i=0; i<this.MmbPeriod; i++)


                MaxBuffer[shift] = maxVal;
                MinBuffer[shift] = minVal;

                // Example: with SafePip 10 and Point 0.0001, SafeMax sits 0.0010 below Max and
                // SafeMin 0.0010 above Min.
                if (this.SafePip != 0)
                {
                    SafeMaxBuffer[shift] = MaxBuffer[shift] - this.SafePip * Point;
                    SafeMinBuffer[shift] = MinBuffer[shift] + this.SafePip * Point;
                }
                else if (this.SafePerc != 0)
                {
                    // Example: Max 1.2100 and Min 1.2000 with SafePerc 10 give a range of 0.0100
                    // and a delta of 0.0010, so SafeMax is 1.2090 and SafeMin is 1.2010.
                    double rangeVal = (MaxBuffer[shift] - MinBuffer[shift]);
                    double delta = rangeVal * this.SafePerc / 100;
                    SafeMaxBuffer[shift] = MaxBuffer[shift] - delta;
                    SafeMinBuffer[shift] = MinBuffer[shift] + delta;
                }
            }//for(int shift=h; shift>=0; shift--)


            return (0);
        }//start()

        /// <summary>
        /// Applies the one-trade-per-bar filter after the logic has decided, on both paths.
        /// </summary>
        protected override SignalDirection DoSignalInner(SignalDirection dir)
        {
            return this.OneTradePerBarFilter(this.DoSignalInner2(dir));
        }

        protected override SignalDirection DoSignalBridge(SignalDirection dir)
        {
            return this.OneTradePerBarFilter(this.DoSignalBridge2(dir));
        }

        private SignalDirection OneTradePerBarFilter(SignalDirection result)
        {
            // Only Buy and Sell are filtered. Any other result passes unchanged and leaves
            // LastTradeBar untouched.
            if ((result == SignalDirection.Buy || result == SignalDirection.Sell) && this.OneTradePerBar)
            {
                // The first Buy or Sell on a bar records that bar's time and passes. A later Buy
                // or Sell on the same bar becomes SignalNoDir, even when its direction differs
                // from the first.
                if (this.LastTradeBar == this.GetBarTime(0))
                {
                    result = this.SignalNoDir;
                }
                else
                {
                    this.LastTradeBar = this.GetBarTime(0);
                }
            }//if((result == SignalDirection.Buy || result == SignalDirection.Sell))

            return result;
        }//private SignalDirection OneTradePerBarFilter(SignalDirection result)
		
		
		private SignalDirection DoSignalInner2(SignalDirection dir)
        {
            switch (this.Logic)
            {
                case MaxMinBands_Logics.PriceTouchesMax:
                    // Touch logics pass the touched band first and the opposite band second;
                    // PriceTouchesMin swaps the order.
                    return this.EqualsSeriesLevels(0, this.MaxBuffer, this.MinBuffer);

                case MaxMinBands_Logics.PriceTouchesMin:
                    return this.EqualsSeriesLevels(0, this.MinBuffer, this.MaxBuffer);

                case MaxMinBands_Logics.PriceIsLowerThanSafeMin:
                    // These logics read the safe buffers, which are filled only when a safe value
                    // is set; CheckInputParameters requires one for them.
                    return this.InvertedLineVsSeriesBands(0, this.SafeMinBuffer, this.SafeMaxBuffer);

                case MaxMinBands_Logics.PriceIsHigherThanSafeMax:
                    return this.LineVsSeriesBands(0, this.SafeMaxBuffer, this.SafeMinBuffer);


                case MaxMinBands_Logics.PriceIsInSafeArea:
                    //eğer safe pip falan girilmişse
                    if (this.SafePip != 0 || this.SafePerc != 0)
                    {
                        return this.InsideSeriesBand(0, this.SafeMaxBuffer, this.SafeMinBuffer);
                    }//if(this.SafePip != 0 || this.SafePerc != 0)
                    else //eğer safe pip falan girilmemişse
                    {
                        return this.InsideSeriesBand(0, this.MaxBuffer, this.MinBuffer);
                    }

                case MaxMinBands_Logics.PriceCrossesSafeMinUpward:
                    // Crossing logics test the ApplyTo price against the crossed safe line, with
                    // the opposite safe line passed second.
                    return this.PriceVsSeriesBands(this.ApplyTo, this.SafeMinBuffer, this.SafeMaxBuffer);

                case MaxMinBands_Logics.PriceCrossesSafeMinDownward:
                    return this.InvertedPriceVsSeriesBands(this.ApplyTo, this.SafeMinBuffer, this.SafeMaxBuffer);

                case MaxMinBands_Logics.PriceCrossesSafeMaxUpward:
                    return this.PriceVsSeriesBands(this.ApplyTo, this.SafeMaxBuffer, this.SafeMinBuffer);

                case MaxMinBands_Logics.PriceCrossesSafeMaxDownward:
                    return this.InvertedPriceVsSeriesBands(this.ApplyTo, this.SafeMaxBuffer, this.SafeMinBuffer);

                default:
                    throw new NotSupportedException();
            }//switch(this.Logic)
        }//private SignalDirection DoSignalInner2(SignalDirection dir)

        /// <summary>
        /// The same logics on the lines of the terminal's "FT_MMB", since the local buffers are
        /// filled only on the converted path.
        /// </summary>
        private SignalDirection DoSignalBridge2(SignalDirection dir)
        {
            switch (this.Logic)
            {
                case MaxMinBands_Logics.PriceTouchesMax:
                    // Each level is fetched at shift 0 from the executor rather than read from the
                    // local buffers.
                    return this.EqualsValueLevels(0, this.GetExecutorValue(0, MMB_MODES.MAX), this.GetExecutorValue(0, MMB_MODES.MIN));

                case MaxMinBands_Logics.PriceTouchesMin:
                    return this.EqualsValueLevels(0, this.GetExecutorValue(0, MMB_MODES.MIN), this.GetExecutorValue(0, MMB_MODES.MAX));

                case MaxMinBands_Logics.PriceIsLowerThanSafeMin:
                    return this.InvertedLineVsValueBands(this.GetExecutorValue(0, MMB_MODES.SAFE_MIN), this.GetExecutorValue(0, MMB_MODES.SAFE_MAX));

                case MaxMinBands_Logics.PriceIsHigherThanSafeMax:
                    return this.LineVsValueBands(this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(0, MMB_MODES.SAFE_MIN));


                case MaxMinBands_Logics.PriceIsInSafeArea:
                    //eğer safe pip falan girilmişse
                    if (this.SafePip != 0 || this.SafePerc != 0)
                    {
                        return this.InsideValueBand(0, this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(0, MMB_MODES.SAFE_MIN));
                    }//if(this.SafePip != 0 || this.SafePerc != 0)
                    else //eğer safe pip falan girilmemişse
                    {
                        return this.InsideValueBand(0, this.GetExecutorValue(0, MMB_MODES.MAX), this.GetExecutorValue(0, MMB_MODES.MIN));
                    }

                case MaxMinBands_Logics.PriceCrossesSafeMinUpward:
                    // Cross detection needs shifts 0 and 1, both for the crossed line and for the
                    // opposite line.
                    return this.PriceVsValueBands(this.ApplyTo, this.GetExecutorValue(0, MMB_MODES.SAFE_MIN), this.GetExecutorValue(1, MMB_MODES.SAFE_MIN), this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(1, MMB_MODES.SAFE_MAX));

                case MaxMinBands_Logics.PriceCrossesSafeMinDownward:
                    return this.InvertedPriceVsValueBands(this.ApplyTo, this.GetExecutorValue(0, MMB_MODES.SAFE_MIN), this.GetExecutorValue(1, MMB_MODES.SAFE_MIN), this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(1, MMB_MODES.SAFE_MAX));

                case MaxMinBands_Logics.PriceCrossesSafeMaxUpward:
                    return this.PriceVsValueBands(this.ApplyTo, this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(1, MMB_MODES.SAFE_MAX), this.GetExecutorValue(0, MMB_MODES.SAFE_MIN), this.GetExecutorValue(1, MMB_MODES.SAFE_MIN));


                case MaxMinBands_Logics.PriceCrossesSafeMaxDownward:
                    return this.InvertedPriceVsValueBands(this.ApplyTo, this.GetExecutorValue(0, MMB_MODES.SAFE_MAX), this.GetExecutorValue(1, MMB_MODES.SAFE_MAX), this.GetExecutorValue(0, MMB_MODES.SAFE_MIN), this.GetExecutorValue(1, MMB_MODES.SAFE_MIN));

                default:
                    throw new NotSupportedException();
            }//switch(this.Logic)
        }//private SignalDirection DoSignalBridge2(SignalDirection dir)
		
	
        #endregion //Signal


        /// <summary>
        /// Calls "FT_MMB" through iCustom with MmbPeriod, SafePip and SafePerc in that order, then
        /// the line mode as an int and the shift.
        /// </summary>
        private double GetExecutorValue(int shift, MMB_MODES mode)
        {
            return mqlExecuter.iCustom(null, this.TimeFrame,
                "FT_MMB", this.MmbPeriod, this.SafePip, this.SafePerc,
                (int)mode, shift);
        }

    }
}
