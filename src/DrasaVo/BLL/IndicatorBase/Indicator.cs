/*
 * Abstract base for indicators that run against an MQL-style bar context and turn its prices and
 * buffer values into SignalDirection results. A context is attached in one of two ways.
 * SetMQLExecuter hooks the context's init, signal and tick events to init, CalculateCore and
 * start. InitializeExecuter takes the default bar feed and calls init at once. ProcessSignal
 * produces the verdict: with the converted flag set it switches the shared context to TimeFrame,
 * checks the bar count and calls DoSignalInner; otherwise it calls DoSignalBridge.
 * GetIndicatorBuffers turns visible plot buffers into chart series and remembers their styles in
 * SavedPlots.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using App.Security;
using AccountServices;
using DrasaVo.Support;
using Trading.DataParsing;
using Text;
using MQL = DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.MQ4;

using Dortavik.Library.Utils;
using Dortavik.Library.Extensions;

namespace DrasaVo.BLL.IndicatorBase
{
	[Serializable]
	[System.Diagnostics.DebuggerStepThrough]
	public abstract partial class Indicator : IndicatorItem, ICloneable
	{
		#region Categories

        /// <summary>
        /// The numbered prefixes after the leading spaces make the three category names sort as
        /// Information, Parameters, Signal when ordered as text. Subclasses that repeat these
        /// strings literally must match them exactly to share a category.
        /// </summary>
        protected const string InfoHeader = "   (1) Indicator Information";
		protected const string ParametersHeader = "   (2) Indicator Parameters";
		protected const string SignalHeader = "   (3) Signal Parameters";

		#endregion

		#region Variables

        /// <summary>
        /// Set only by SetMQLExecuter. It selects between the init/start/DoSignalInner path and the
        /// DoSignalBridge path, and MQLOnInit and MQLOnTick do nothing while it is false.
        /// </summary>
        private bool _isMQLConverted = false;

		// The context and the buffers are not copied by Clone: a copy comes unattached.
		[NonSerialized]
		protected MqlContext mqlExecuter = null;
		[NonSerialized]
		protected IndicatorBuffers plotBuffers = null;

		/// <summary>
		/// Exposed read-only through IsSeparateWindow; false unless a subclass sets it.
		/// </summary>
		protected bool separateWindow = false;

		#endregion

		#region Properties

		[CustomDisplayName("Category"),Category(InfoHeader)]
		public abstract IndicatorCategory Category { get; }
        [CustomDisplayName("Short name"), Category(InfoHeader)]
		public abstract string ShortName { get; }
		[Category(InfoHeader), DisplayName("Long name")]
		public abstract string LongName { get; }

        [DisplayName("Base properties description"), Category(InfoHeader)]
        public abstract string BasePropDesc { get; }
        [Category(InfoHeader), DisplayName("Signal properties description")]
        public abstract string EAPropDesc { get; }

        /// <summary>
        /// ReadyForSignal needs strictly more bars than this, so a value of 2 needs at least 3
        /// bars.
        /// </summary>
        [Category(InfoHeader), DisplayName("Required bars")]
        public abstract int RequiredBars { get; }

        /// <summary>
        /// Cached comparison tolerance; -1 means not yet computed, see getSignalDiffForCompare.
        /// </summary>
        double _point = -1;
        
        #endregion

        #region Abstract Methods

        public abstract void CheckInputParameters();

        /// <summary>
        /// init runs from the context's OnInit event or from InitializeExecuter, and start from
        /// OnTick, but only when a new bar was added.
        /// </summary>
        protected abstract int init();
        protected abstract int start();
        protected abstract SignalDirection DoSignalInner(SignalDirection dir);
        protected abstract SignalDirection DoSignalBridge(SignalDirection dir);

        [Browsable(false)]
        public abstract bool IsOrderTypeIsSafeOrEmpty { get; }
        #endregion

        #region Properties

		public Indicator()
		{
			// Runs in the base constructor, so a derived constructor body can still overwrite
			// these defaults afterwards.
			this.fillDefaultValues();
            SavedPlots = new List<IndicatorPlot>();
		}

		[Browsable(false)]
		public List<IndicatorPlot> SavedPlots { get; set; }

		[Browsable(false)]
		public bool IsSeparateWindow { get { return separateWindow; } }

        [Browsable(false)]
        [CustomDisplayName("Signal Type"), Category(SignalHeader)]
        public virtual string __SignalTypeForSafeOrEmpty
        {
            get { return StringTable.GetString40(); }
        }

        /// <summary>
        /// Gets its initial 1 from fillDefaultValues at construction, not from the property itself.
        /// </summary>
        [DefaultValue(1),Browsable(true), CustomDisplayName("Signal Power"),Category(SignalHeader)]
        public virtual int SignalPower { get; set; }

        /// <summary>
        /// The bars the indicator runs on; PERIOD_CURRENT is refused by ValidateSetup, so a real
        /// time frame must be chosen.
        /// </summary>
        [Category(ParametersHeader), DisplayName("Time Frame")]
        public MQL.TIME_FRAMES TimeFrame { get; set; }

        [DefaultValue(IndicatorSignalTypes.DirOrEmpty), DisplayName("Signal Type"), Category(SignalHeader)]
        public IndicatorSignalTypes SignalType { get; set; }
        #endregion

		#region Public Methods


		/// <summary>
		/// The time frame is checked before the subclass checks, and either one reports a problem
		/// by throwing.
		/// </summary>
		public void ValidateSetup() 
		{
			if (this.TimeFrame == MQL.TIME_FRAMES.PERIOD_CURRENT)
                throw new ValidationException(StringTable.GetString44());
			this.CheckInputParameters();
		}

		public void ReloadDefaults()
		{
			// Only properties carrying a DefaultValue attribute are reset; every other setting
			// keeps its current value.
			this.fillDefaultValues();
		}

		protected virtual bool HasSavedPlots()
		{
			return (this.SavedPlots.Count > 0);
		}

        /// <summary>
        /// Makes the next GetIndicatorBuffers call seed every plot style again from the buffers'
        /// own settings.
        /// </summary>
        public virtual void ClearSavedPlots()
        {
            this.SavedPlots = new List<IndicatorPlot>();
        }

		/// <summary>
		/// Needs plotBuffers, so SetMQLExecuter or InitializeExecuter must have run first.
		/// </summary>
		public virtual List<PlotSeries> GetIndicatorBuffers()
		{
            List<PlotSeries> buffers = new List<PlotSeries>();
			// With no saved plots the list is rebuilt and filled in order by the else branch
			// below, recording one entry per visible buffer.
			bool oldPlotsExists = this.HasSavedPlots();
			if (oldPlotsExists == false)
				this.SavedPlots = new List<IndicatorPlot>();

			// Hidden buffers get no saved plot, so their count is subtracted to map buffer index
			// to plot index. Example: buffer 0 hidden, buffers 1 and 2 visible use SavedPlots[0]
			// and SavedPlots[1].
			int hiddenCount = 0;
			for(int i = 0; i < this.plotBuffers.GetBufferCount(); i++)
			{
				if (this.plotBuffers.GetDrawType(i) == DrawType.Hidden)
				{
					hiddenCount++;
					continue;
				}

				PlotSeries buffer = new PlotSeries(this.plotBuffers.GetBuffer(i).InnerList);
				buffer.FirstBar = this.plotBuffers.GetShiftBar(i);
				buffer.LastBar = this.plotBuffers.GetFirstBar(i);

				// When fewer plots were saved than buffers are visible, the first missing position
				// equals SavedPlots.Count, so the Add below places each new plot at exactly the
				// index i minus hiddenCount.
				if (oldPlotsExists && i-hiddenCount < this.SavedPlots.Count)
				{
					IndicatorPlot plot = this.SavedPlots[i-hiddenCount];
					plot.Label = this.plotBuffers.GetLabel(i);
					buffer.ApplyPlot(plot);
				}
				else
				{
					buffer.Color = ValueConverters.ToColor(this.plotBuffers.GetPlotColor(i));
					buffer.Style = ValueConverters.ToDashStyle(this.plotBuffers.GetLineStyle(i));
					buffer.Width = this.plotBuffers.GetLineWidth(i);
                    buffer.Label = this.plotBuffers.GetLabel(i);

					this.SavedPlots.Add(buffer.ToPlot());
				}

                // The label always comes from the buffer, whether or not a saved plot was applied.
                buffer.Label = this.plotBuffers.GetLabel(i);
				buffer.Visible = this.plotBuffers.GetDrawType(i) == DrawType.DRAW_HISTOGRAM;
				buffer.IsDrawn = this.plotBuffers.GetDrawType(i) == DrawType.DRAW_ARROW;
				buffer.SetLevel(this.plotBuffers.GetEmptyValue(i));

                buffers.Add(buffer);
			}

			return buffers;
		}

		/// <summary>
		/// Passing null detaches the indicator from any context.
		/// </summary>
		public virtual void SetMQLExecuter(MqlContext mql, bool isMQLExecuted)
		{
			// The old context's handlers are removed first, so it stops calling this indicator.
			// Handlers are also not added twice when the same context is passed again.
			if (this.mqlExecuter != null)
			{
				this.mqlExecuter.OnInit -= this.MQLOnInit;
				this.mqlExecuter.OnSignal -= this.MQLOnStart;
				this.mqlExecuter.OnTick -= this.MQLOnTick;
			}

			this.mqlExecuter = mql;
			if (this.mqlExecuter != null)
			{
				this.mqlExecuter.OnInit += MQLOnInit;
                this.mqlExecuter.OnSignal += MQLOnStart;
                this.mqlExecuter.OnTick += MQLOnTick;
            }

            // A new buffer set is created on every call, so plotted values from a previous context
            // are dropped.
            this.plotBuffers = new IndicatorBuffers();
	
            this._isMQLConverted = isMQLExecuted;
		}

		private int MQLOnInit()
		{
			if (this._isMQLConverted)
			{
				// The context is shared, so its time frame is switched to this indicator's before
				// init reads any bars.
				this.mqlExecuter.SetTimeFrame(this.TimeFrame);

				return init();
			}
			return 0;
		}

		private int MQLOnStart()
		{
			// Runs on the OnSignal event whatever the converted flag is; the base CalculateCore
			// does nothing and returns 0.
			return this.CalculateCore();
		}

		private int MQLOnTick()
		{
			if (this._isMQLConverted)
			{
				this.mqlExecuter.SetTimeFrame(this.TimeFrame);

				// start runs only when EnsureBuffersFilled reports a change for the current bar
				// count; otherwise the tick returns 0 without recalculating.
				bool isBarChanged = this.plotBuffers.EnsureBuffersFilled(this.mqlExecuter.GetBarCount());
				if (isBarChanged)
					return start();
			}
			return 0;
		}

        /// <summary>
        /// The neutral result: NoSignal when the indicator is safe-or-empty, otherwise chosen by
        /// SignalType. Any other SignalType throws, so every comparison helper throws too.
        /// </summary>
        protected SignalDirection SignalNoDir
        {
            get
            {
                if (this.IsOrderTypeIsSafeOrEmpty == true)
                    return SignalDirection.NoSignal;

                switch (SignalType)
                {
                    case IndicatorSignalTypes.DirOrEmpty:
                        return SignalDirection.NoSignal;
                    case IndicatorSignalTypes.DirOrSafe:
                        return SignalDirection.Safe;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        protected bool ReadyForSignal
        {
            // Strictly greater: with RequiredBars 2 and exactly 2 bars this is false and
            // ProcessSignal returns NoSignal.
            get { return this.mqlExecuter.GetBarCount() > this.RequiredBars; }
        }

		/// <summary>
		/// The tolerance is one fifth of the tick size, worked out on the first call and then
		/// reused. Example: a tick size of 0.0001 gives 0.00002, and later changes of context or
		/// tick size do not change it.
		/// </summary>
		protected double getSignalDiffForCompare()
		{
			if (this._point == -1)
				this._point = this.mqlExecuter.GetTickSize() * 0.2;

			return this._point;
		}
            
        /// <summary>
        /// Compares the value at index with the one at index + 1, so index + 1 must be within the
        /// series. Example with tolerance 0.00002: 1.10005 against 1.10004 differs by only 0.00001,
        /// giving SignalNoDir.
        /// </summary>
        protected SignalDirection RisingVsPrevious(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > series[index + 1] + diff)
                return SignalDirection.Buy;
            if (series[index] < series[index + 1] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Buy when val1 exceeds val2 by more than the tolerance, Sell when it is lower by more;
        /// values within the tolerance give SignalNoDir.
        /// </summary>
        protected SignalDirection ValueAboveOrBelow(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (val1 > val2 + diff)
                return SignalDirection.Buy;
            if (val1 < val2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Mirror of RisingVsPrevious: a drop from index + 1 to index beyond the tolerance is Buy,
        /// a rise is Sell.
        /// </summary>
        protected SignalDirection FallingVsPrevious(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < series[index + 1] - diff)
                return SignalDirection.Buy;
            if (series[index] > series[index + 1] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Mirror of ValueAboveOrBelow: val1 lower than val2 is Buy and higher is Sell, each by
        /// more than the tolerance.
        /// </summary>
        protected SignalDirection ValueBelowOrAbove(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (val1 < val2 - diff)
                return SignalDirection.Buy;
            if (val1 > val2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Same tests and results as ValueAboveOrBelow.
        /// </summary>
        protected SignalDirection ValueVsValue(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();
        
            if (val1 > val2 + diff)
                return SignalDirection.Buy;
            if (val1 < val2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }


        /// <summary>
        /// Example with OB_Level 70 and OS_Level 30: 75 is Buy, 20 is Sell, and 50 gives
        /// SignalNoDir.
        /// </summary>
        protected SignalDirection ValueVsTwoLevels(int index, Series<double> series, double OB_Level, double OS_Level)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > OB_Level + diff)
                return SignalDirection.Buy;
            if (series[index] < OS_Level - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Same level test as ValueVsTwoLevels, applied to a single value instead of a series
        /// entry.
        /// </summary>
        protected SignalDirection ValueVsTwoLevelsScalar(double val1, double OB_Level, double OS_Level)
        {
            double diff = getSignalDiffForCompare();

            if (val1 > OB_Level + diff)
                return SignalDirection.Buy;
            if (val1 < OS_Level - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }


        /// <summary>
        /// Buy is tested first. With OB_Level 70 and OS_Level 30, a value of 50 is below 70 minus
        /// the tolerance and so returns Buy.
        /// </summary>
        protected SignalDirection InvertedTwoLevels(int index, Series<double> series, double OB_Level, double OS_Level)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < OB_Level - diff)
                return SignalDirection.Buy;
            if (series[index] > OS_Level + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Scalar form of InvertedTwoLevels, with the same Buy-first order.
        /// </summary>
        protected SignalDirection InvertedTwoLevelsScalar(double val1, double OB_Level, double OS_Level)
        {
            double diff = getSignalDiffForCompare();

            if (val1 < OB_Level - diff)
                return SignalDirection.Buy;
            if (val1 > OS_Level + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// The zero band is plus or minus the tolerance, so only values outside it give Buy or
        /// Sell.
        /// </summary>
        protected SignalDirection PositiveVsZeroBand(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > diff)
                return SignalDirection.Buy;
            if (series[index] < -diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Scalar form of PositiveVsZeroBand.
        /// </summary>
        protected SignalDirection ExceedsZeroBand(double val1)
        {
            double diff = getSignalDiffForCompare();

            if (val1 > diff)
                return SignalDirection.Buy;
            if (val1 < -diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

		/// <summary>
		/// Scalar form of NegativeVsZeroBand: a value below the zero band is Buy, above it Sell.
		/// </summary>
		protected SignalDirection BelowZeroBand(double val1)
        {
            double diff = getSignalDiffForCompare();

            if (val1 < -diff)
                return SignalDirection.Buy;
            if (val1 > diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

		/// <summary>
		/// Inverse of PositiveVsZeroBand: below the zero band is Buy, above it Sell.
		/// </summary>
		protected SignalDirection NegativeVsZeroBand(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < -diff)
                return SignalDirection.Buy;
            if (series[index] > diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// The line is the close at shift 0, the same whatever index is passed.
        /// </summary>
        protected SignalDirection SeriesVsLine(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > this.mqlExecuter.CloseAt(0) + diff)
                return SignalDirection.Buy;
            if (series[index] < this.mqlExecuter.CloseAt(0) - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Scalar form of SeriesVsLine against the close at shift 0.
        /// </summary>
        protected SignalDirection ValueVsLine(double val1)
        {
            double diff = getSignalDiffForCompare();

            if (val1 > this.mqlExecuter.CloseAt(0) + diff)
                return SignalDirection.Buy;
            if (val1 < this.mqlExecuter.CloseAt(0) - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of SeriesVsLine: a series value below the close is Buy, above it Sell.
        /// </summary>
        protected SignalDirection InvertedSeriesVsLine(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < this.mqlExecuter.CloseAt(0) - diff)
                return SignalDirection.Buy;
            if (series[index] > this.mqlExecuter.CloseAt(0) + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Scalar form of InvertedSeriesVsLine.
        /// </summary>
        protected SignalDirection InvertedValueVsLine(double val1)
        {
            double diff = getSignalDiffForCompare();

            if (val1 < this.mqlExecuter.CloseAt(0) - diff)
                return SignalDirection.Buy;
            if (val1 > this.mqlExecuter.CloseAt(0) + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

		/// <summary>
		/// The two series may be read at different indexes.
		/// </summary>
		protected SignalDirection SeriesVsOtherSeries(int index, Series<double> series, int index2, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > series2[index2] + diff)
                return SignalDirection.Buy;
            if (series[index] < series2[index2] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

		/// <summary>
		/// Inverse of SeriesVsOtherSeries: the first series below the second is Buy.
		/// </summary>
		protected SignalDirection InvertedSeriesVsOtherSeries(int index, Series<double> series, int index2, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < series2[index2] - diff)
                return SignalDirection.Buy;
            if (series[index] > series2[index2] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Same tests as ValueBelowOrAbove.
        /// </summary>
        protected SignalDirection InvertedValueVsValue(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (val1 < val2 - diff)
                return SignalDirection.Buy;
            if (val1 > val2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

		/// <summary>
		/// Buy needs the first value below both others and Sell needs it above both. A value
		/// between the other two, or within the tolerance of either, gives SignalNoDir.
		/// </summary>
		protected SignalDirection SeriesVsTwoSeries(int index, Series<double> series, int index2, Series<double> series2, int index3, Series<double> series3)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < series2[index2] - diff && series[index] < series3[index3] - diff)
                return SignalDirection.Buy;
            if (series[index] > series2[index2] + diff && series[index] > series3[index3] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Scalar form of SeriesVsTwoSeries.
        /// </summary>
        protected SignalDirection ValueVsTwoValues(double val1, double val2, double val3)
        {
            double diff = this.getSignalDiffForCompare(); 

            if (val1 < val2 - diff && val1 < val3 - diff)
                return SignalDirection.Buy; 
            if (val1 > val2 + diff && val1 > val3 + diff)
                return SignalDirection.Sell; 

            return this.SignalNoDir;             
        }

        /// <summary>
        /// Zero-level crossing built on CrossOverLevels with both levels at 0.
        /// </summary>
        protected SignalDirection ZeroBandSeries(int index, Series<double> series)
        {
            return this.CrossOverLevels(index, series, 0, 0);
        }

        /// <summary>
        /// Here from takes the place of the value at index and to the place of the value at index +
        /// 1.
        /// </summary>
        protected SignalDirection ZeroBandValues(double from, double to)
        {
            return this.CrossOverLevelsValues(from, to, 0, 0);
        }

        protected SignalDirection InvertedZeroBandSeries(int index, Series<double> series)
        {
            return this.CrossUnderLevels(index, series, 0, 0);
        }

        protected SignalDirection InvertedZeroBandValues(double from, double to)
        {
            return this.CrossUnderLevelsValues(from, to, 0, 0);
        }


        /// <summary>
        /// Both points must clear the band around the level. Example with up = low = 0: 0.5 at
        /// index and -0.3 at index + 1 is Buy, while 0.5 against -0.00001 is not.
        /// </summary>
        protected SignalDirection CrossOverLevels(int index, Series<double> series, double up, double low)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > up + diff && series[index + 1] < up - diff)
                return SignalDirection.Buy;
            if (series[index] < low - diff && series[index + 1] > low + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// from is compared like the value at index, to like the value at index + 1.
        /// </summary>
        protected SignalDirection CrossOverLevelsValues(double from, double to, double up, double low)
        {
            double diff = getSignalDiffForCompare();

            if (from > up + diff && to < up - diff)
                return SignalDirection.Buy;
            if (from < low - diff && to > low + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of CrossOverLevels: falling through up is Buy, and rising through low is Sell.
        /// </summary>
        protected SignalDirection CrossUnderLevels(int index, Series<double> series, double up, double low)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < up - diff && series[index + 1] > up + diff)
                return SignalDirection.Buy;
            if (series[index] > low + diff && series[index + 1] < low - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Value form of CrossUnderLevels with the same from/to roles.
        /// </summary>
        protected SignalDirection CrossUnderLevelsValues(double from, double to, double up, double low)
        {
            double diff = getSignalDiffForCompare();

            if (from < up - diff && to > up + diff)
                return SignalDirection.Buy;
            if (from > low + diff && to < low - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// A crossing of two series: at index the first is beyond the second, and at index + 1 it
        /// was beyond it the other way, each by more than the tolerance. Both indexes need a valid
        /// + 1 entry.
        /// </summary>
        protected SignalDirection CrossOverSeries(int index, Series<double> series, int index2, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > series2[index2] + diff && series[index + 1] < series2[index2 + 1] - diff)
                return SignalDirection.Buy;
            if (series[index] < series2[index2] - diff && series[index + 1] > series2[index2 + 1] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// from and from2 are the pair compared first, to and to2 the pair at the other point.
        /// </summary>
        protected SignalDirection CrossOverValues(double from, double to, double from2, double to2)
        {
            double diff = getSignalDiffForCompare();

            if (from > from2 + diff && to < to2 - diff)
                return SignalDirection.Buy;
            if (from < from2 - diff && to > to2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of CrossOverSeries: the first series moving from above to below the second is
        /// Buy.
        /// </summary>
        protected SignalDirection CrossUnderSeries(int index, Series<double> series, int index2, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < series2[index2] - diff && series[index + 1] > series2[index2 + 1] + diff)
                return SignalDirection.Buy;
            if (series[index] > series2[index2] + diff && series[index + 1] < series2[index2 + 1] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Value form of CrossUnderSeries.
        /// </summary>
        protected SignalDirection CrossUnderValues(double from, double to, double from2, double to2)
        {
            double diff = getSignalDiffForCompare();

            if (from < from2 - diff && to > to2 + diff)
                return SignalDirection.Buy;
            if (from > from2 + diff && to < to2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Reads three entries, index through index + 2: Buy when the series fell into index + 1
        /// and rose out of it, Sell for the opposite turn.
        /// </summary>
        protected SignalDirection ReversalUpFromTwoBars(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] > series[index + 1] + diff && series[index + 1] < series[index + 2] - diff)
                return SignalDirection.Buy;
            if (series[index] < series[index + 1] - diff && series[index + 1] > series[index + 2] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// val0, val1 and val2 take the places of the values at index, index + 1 and index + 2.
        /// </summary>
        protected SignalDirection ReversalUpValues(double val0, double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (val0 > val1 + diff && val1 < val2 - diff)
                return SignalDirection.Buy;
            if (val0 < val1 - diff && val1 > val2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of ReversalUpFromTwoBars: a rise into index + 1 followed by a fall is Buy.
        /// </summary>
        protected SignalDirection ReversalDownFromTwoBars(int index, Series<double> series)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < series[index + 1] - diff && series[index + 1] > series[index + 2] + diff)
                return SignalDirection.Buy;
            if (series[index] > series[index + 1] + diff && series[index + 1] < series[index + 2] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Value form of ReversalDownFromTwoBars.
        /// </summary>
        protected SignalDirection ReversalDownValues(double val0, double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (val0 < val1 - diff && val1 > val2 + diff)
                return SignalDirection.Buy;
            if (val0 > val1 + diff && val1 < val2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// from and to are percentages applied to the series value. Example: with 100, from 2 and
        /// to -2 the bands are 102 and 98, so a close above 102 plus the tolerance is Buy.
        /// </summary>
        protected SignalDirection PriceVsPercentBands(int index, Series<double> series, double from, double to)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) > ApplyPercent(series[index], from) + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(series[index], to) - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Same percentage bands as PriceVsPercentBands, built around val1.
        /// </summary>
        protected SignalDirection PriceVsPercentBandsValues(double val1, double from, double to)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) > ApplyPercent(val1, from) + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(val1, to) - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of PriceVsPercentBands: a close below the to band is Buy, above the from band
        /// Sell.
        /// </summary>
        protected SignalDirection InvertedPriceVsPercentBands(int index, Series<double> series, double from, double to)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(series[index], to) - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) > ApplyPercent(series[index], from) + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Value form of InvertedPriceVsPercentBands.
        /// </summary>
        protected SignalDirection InvertedPriceVsPercentBandsValues(double val1, double from, double to)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(val1, to) - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) > ApplyPercent(val1, from) + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// series is the upper band and series2 the lower band, both read at the same index and
        /// compared with the close at shift 0.
        /// </summary>
        protected SignalDirection LineVsSeriesBands(int index, Series<double> series, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) > series[index] + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) < series2[index] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// val1 is the upper band and val2 the lower one.
        /// </summary>
        protected SignalDirection LineVsValueBands(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) > val1 + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) < val2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of LineVsSeriesBands: a close below series is Buy, above series2 Sell.
        /// </summary>
        protected SignalDirection InvertedLineVsSeriesBands(int index, Series<double> series, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < series[index] - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) > series2[index] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }
        /// <summary>
        /// Value form of InvertedLineVsSeriesBands.
        /// </summary>
        protected SignalDirection InvertedLineVsValueBands(double val1, double val2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < val1 - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) > val2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// index selects the applied price, not a bar; the bands are always read at 0 and 1. Buy
        /// needs the price at shift 0 above the upper band while at shift 1 it was at or below the
        /// band's previous value less the tolerance.
        /// </summary>
        protected SignalDirection PriceVsSeriesBands(MQL.APPLY_PRICES index, Series<double> series, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.GetAppliedPrice(0, index) > series[0] + diff && this.mqlExecuter.GetAppliedPrice(1, index) <= series[1] - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.GetAppliedPrice(0, index) < series2[0] - diff && this.mqlExecuter.GetAppliedPrice(1, index) >= series2[1] + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// from/to replace series[0]/series[1] of the upper band and from2/to2 those of the lower
        /// band.
        /// </summary>
        protected SignalDirection PriceVsValueBands(MQL.APPLY_PRICES index, double from, double to, double from2, double to2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.GetAppliedPrice(0, index) > from + diff && this.mqlExecuter.GetAppliedPrice(1, index) <= to - diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.GetAppliedPrice(0, index) < from2 - diff && this.mqlExecuter.GetAppliedPrice(1, index) >= to2 + diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Inverse of PriceVsSeriesBands: dropping below series is Buy and rising above series2 is
        /// Sell.
        /// </summary>
        protected SignalDirection InvertedPriceVsSeriesBands(MQL.APPLY_PRICES index, Series<double> series, Series<double> series2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.GetAppliedPrice(0, index) < series[0] - diff && this.mqlExecuter.GetAppliedPrice(1, index) >= series[1] + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.GetAppliedPrice(0, index) > series2[0] + diff && this.mqlExecuter.GetAppliedPrice(1, index) <= series2[1] - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Value form of InvertedPriceVsSeriesBands.
        /// </summary>
        protected SignalDirection InvertedPriceVsValueBands(MQL.APPLY_PRICES index, double from, double to, double from2, double to2)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.GetAppliedPrice(0, index) < from - diff && this.mqlExecuter.GetAppliedPrice(1, index) >= to + diff)
                return SignalDirection.Buy;
            if (this.mqlExecuter.GetAppliedPrice(0, index) > from2 + diff && this.mqlExecuter.GetAppliedPrice(1, index) <= to2 - diff)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Uses exact equality with no tolerance, so Buy or Sell appear only when the close matches
        /// a band value to the last bit.
        /// </summary>
        protected SignalDirection EqualsSeriesLevels(int index, Series<double> UpperSeries, Series<double> LowerSeries)
        {
            if (this.mqlExecuter.CloseAt(0) == UpperSeries[index])
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) == LowerSeries[index])
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Same exact-equality test as EqualsSeriesLevels against two fixed levels.
        /// </summary>
        protected SignalDirection EqualsValueLevels(int index, double upper, double lower)
        {
            if (this.mqlExecuter.CloseAt(0) == upper)
                return SignalDirection.Buy;
            if (this.mqlExecuter.CloseAt(0) == lower)
                return SignalDirection.Sell;

            return this.SignalNoDir;
        }

        /// <summary>
        /// Only Safe or NoSignal are returned, never Buy or Sell, and SignalType is not used.
        /// </summary>
        protected SignalDirection InsideSeriesBand(int index, Series<double> UpperSeries, Series<double> LowerSeries)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < UpperSeries[index] - diff && this.mqlExecuter.CloseAt(0) > LowerSeries[index] + diff)
                return SignalDirection.Safe;

            return SignalDirection.NoSignal;
        }
        /// <summary>
        /// Value form of InsideSeriesBand.
        /// </summary>
        protected SignalDirection InsideValueBand(int index, double upper, double lower)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < upper - diff && this.mqlExecuter.CloseAt(0) > lower + diff)
                return SignalDirection.Safe;

            return SignalDirection.NoSignal;
        }

        /// <summary>
        /// upper and lower are percentages around the series value, as in ApplyPercent. Example:
        /// 100 with upper 1 and lower -1 gives Safe for a close strictly between 99 and 101, beyond
        /// the tolerance.
        /// </summary>
        protected SignalDirection InsideEmaBand(int index, Series<double> series, double upper, double lower)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(series[index], upper) - diff && this.mqlExecuter.CloseAt(0) > ApplyPercent(series[index], lower) + diff)
                return SignalDirection.Safe;

            return SignalDirection.NoSignal;
        }
        /// <summary>
        /// Value form of InsideEmaBand.
        /// </summary>
        protected SignalDirection InsideEmaBandValues(double val1, double upper, double lower)
        {
            double diff = getSignalDiffForCompare();

            if (this.mqlExecuter.CloseAt(0) < ApplyPercent(val1, upper) - diff && this.mqlExecuter.CloseAt(0) > ApplyPercent(val1, lower) + diff)
                return SignalDirection.Safe;

            return SignalDirection.NoSignal;
        }

        /// <summary>
        /// Inside the band gives Safe. Outside it, the incoming dir is passed through only when the
        /// last two closes agree with it (rising for Buy, falling for Sell); otherwise the result
        /// is SignalNoDir.
        /// </summary>
        protected SignalDirection BandWithPreviousSignal(int index, Series<double> series, double upperLimit, double lowerLimit, SignalDirection dir)
        {
            double diff = getSignalDiffForCompare();

            if (series[index] < upperLimit - diff && series[index] > lowerLimit + diff)
                return SignalDirection.Safe;

            if (dir == SignalDirection.Buy && this.GetBarRawValue(0) > this.GetBarRawValue(1))
                return dir;

            if (dir == SignalDirection.Sell && this.GetBarRawValue(0) < this.GetBarRawValue(1))
                return dir;

            return SignalNoDir;
        }
    
        /// <summary>
        /// The band test here is inclusive and uses no tolerance, so a value exactly on a limit is
        /// Safe.
        /// </summary>
        protected SignalDirection BandWithPreviousSignalValues(double val1, double upperLimit, double lowerLimit, SignalDirection dir)
        {
            if (val1 >= lowerLimit && val1 <= upperLimit)
                return SignalDirection.Safe;

            if (dir == SignalDirection.Buy && this.GetBarRawValue(0) > this.GetBarRawValue(1))
                return dir;

            if (dir == SignalDirection.Sell && this.GetBarRawValue(0) < this.GetBarRawValue(1))
                return dir;

            return SignalNoDir;
        }

        protected virtual int CalculateCore() 
		{
			return 0;
		}
        #endregion

		#region Public Methods

        /// <summary>
        /// Unlike SetMQLExecuter, this subscribes to no events and leaves the converted flag as it
        /// is. init also runs at once, without setting the time frame.
        /// </summary>
        public void InitializeExecuter()
        {
            this.mqlExecuter = DefaultBarFeed.GetInstance();
            this.plotBuffers = new IndicatorBuffers();
            this.init();
        }

        /// <summary>
        /// The time frame is set before ReadyForSignal so the bar count belongs to this indicator's
        /// time frame. Too few bars give NoSignal, not SignalNoDir.
        /// </summary>
        public SignalDirection ProcessSignal(SignalDirection dir)
        {
			if (this._isMQLConverted)
			{
				this.mqlExecuter.SetTimeFrame(this.TimeFrame);

                if (this.ReadyForSignal)
                    return DoSignalInner(dir);

                return SignalDirection.NoSignal;
			}
			return DoSignalBridge(dir);
		}

        public object Clone()
        {
            // A deep copy made by serialization, so every other field must be serializable.
            return SerializeUtils.Clone<Indicator>(this, CloneSettings.GetDefault());
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(this.ShortName);
            sb.Append(this.BasePropDesc);
            sb.Append(this.EAPropDesc);
            return sb.ToString();
        }
		#endregion

		#region FrameWork Helper Methods

        /// <summary>
        /// index picks the buffer and shift the position within it.
        /// </summary>
        public double GetBufferValue(int index, int shift)
        {
            return this.plotBuffers.GetValue(index, shift);
        }

        /// <summary>
        /// Example: 0.0015 with a tick size of 0.0001 gives 15.
        /// </summary>
        protected double ToPoints(double val)
        {
            return val / Point;
        }

		/// <summary>
		/// These getters return open, high, low and close at the given shift, in that order,
		/// followed by volume and time below.
		/// </summary>
		protected double GetBarValue(int index)
		{
			return this.mqlExecuter.OpenAt(index);
		}
		protected double GetBarSeriesValue(int index)
		{
			return this.mqlExecuter.HighAt(index);
		}
		protected double GetBarPriceValue(int index)
		{
			return this.mqlExecuter.LowAt(index);
		}
		protected double GetBarRawValue(int index)
		{
			return this.mqlExecuter.CloseAt(index);
        }

        protected int GetBarIntValue(int shift)
        {
            return this.mqlExecuter.VolumeAt(shift);
        }

        protected DateTime GetBarTime(int shift)
        {
            return this.mqlExecuter.TimeAt(shift);
        }

		protected int Bars
		{
			get { return this.mqlExecuter.GetBarCount(); }
		}

		/// <summary>
		/// Returns the buffer set's current index, read from IndicatorBuffers each time.
		/// </summary>
		protected int GetBufferCount() 
		{
			return this.plotBuffers.GetCurrentIndex();
		}

		/// <summary>
		/// Read from the context on every access, unlike the cached tolerance.
		/// </summary>
		protected double Point 
		{
			get { return this.mqlExecuter.GetTickSize(); }
		}

		protected int Digits
		{
			get { return this.mqlExecuter.GetDigits(); }
		}

		private void fillDefaultValues()
		{
			// TypeDescriptor reports the runtime type's properties, so defaults declared on
			// subclasses are applied as well.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this);
			foreach (PropertyDescriptor pd in pdc)
			{
				DefaultValueAttribute dav = (DefaultValueAttribute)pd.Attributes[typeof(DefaultValueAttribute)];
				if (dav != null)
					pd.SetValue(this, dav.Value);
			}
		}

        /// <summary>
        /// ind2 is a percentage change of ind1. Example: 200 with 5 gives 210, with -5 gives 190,
        /// and 0 returns 200 unchanged.
        /// </summary>
        protected double ApplyPercent(double ind1, double ind2)
        {
            if (ind2 == 0) 
                return ind1;

            return ind1 + (ind2 * ind1 / 100);
        }

		#endregion

    }
}
