/*
 * Wraps an MQL execution context as an expert advisor that caches the chart's symbol, prices, time
 * and, optionally, account figures, and notifies subscribers after each refresh. Attach hooks
 * OnExecutorTick to the executor's Mode event. Each executor tick then runs OnTimer and
 * InternalTick, which refreshes the cache and raises the tick handlers. OnInit clears the cached
 * symbol before a first refresh, and OnDeinit does a last refresh before raising the stop
 * handlers.
 */
using System;
using App.Security;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.Support;
using Text;
using FT = DrasaVo.BLL.MQLConstants;

namespace AccountServices
{
    public class MqlExpertAdvisor : EABase
    {
        private EventHandler newTick;
        private EventHandler afterNewTick;
        /// <summary>
        /// Null or empty means symbol, timeframe and digits still need reading; OnInit clears it so
        /// that InternalTick reads all three again.
        /// </summary>
        private string _symbol;
        private FT.TIME_FRAMES _timeFrame;
        private int _digits;
        private double _ask;
        private double _bid;
        private DateTime _datetime;
        /// <summary>
        /// Off by default; while it is off, balance and equity keep their last values, which are 0
        /// after OnInit.
        /// </summary>
        private bool _supportAccountInfos;
        private double _balance;
        private double _equity;

        /// <summary>
        /// Adds a handler without a lock. The loop combines the handler with the delegate it read
        /// and swaps the result in with CompareExchange only if the field still holds that
        /// delegate. Otherwise CompareExchange returns the newer delegate and the loop retries from
        /// it, so concurrent changes are not lost.
        /// </summary>
        public void AddTickHandler(EventHandler value)
        {
            EventHandler eventHandler = this.newTick;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.newTick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry loop as AddTickHandler, using Delegate.Remove; removing a handler that isn't
        /// subscribed leaves the list as it is.
        /// </summary>
        public void RemoveTickHandler(EventHandler value)
        {
            EventHandler eventHandler = this.newTick;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.newTick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Same retry loop for the stop handlers, which only OnDeinit raises.
        /// </summary>
        public void AddStopHandler(EventHandler value)
        {
            EventHandler eventHandler = this.afterNewTick;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.afterNewTick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public void RemoveStopHandler(EventHandler value)
        {
            EventHandler eventHandler = this.afterNewTick;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.afterNewTick, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public MqlContext GetExecutor()
        {
            return this.Executor;
        }

        /// <summary>
        /// Nom de l'EA
        /// </summary>
        public override string Name { get { return StringTable.GetString393(); } }

        public override string Description { get { return StringTable.GetString394(); } }

        /// <summary>
        /// The old executor is unhooked while Executor still refers to it, before base.Attach
        /// receives the new context. Re-attaching the same executor unhooks and then re-hooks it,
        /// so its handler isn't added twice. A context that isn't an MqlExecutionBase gets no tick
        /// subscription.
        /// </summary>
        public override void Attach(MqlContext mql4, bool transform, bool allowDelegate)
        {
            MqlExecutionBase objMQL = null;
            if (mql4 is MqlExecutionBase)
            {
                objMQL = mql4 as MqlExecutionBase;
                if (this.Executor != null && this.Executor is MqlExecutionBase)
                {
                    MqlExecutionBase objMQLOld = this.Executor as MqlExecutionBase;
                    objMQLOld.Mode -= new PriceSeries(this.OnExecutorTick);
                }
                MqlExecutionBase objMQLNew = objMQL;
                objMQLNew.Mode += new PriceSeries(this.OnExecutorTick);
            }
            base.Attach(mql4, transform, allowDelegate);
        }

        public string GetSymbol()
        {
            return this._symbol;
        }

        public FT.TIME_FRAMES GetTimeFrame()
        {
            return this._timeFrame;
        }

        public int GetDigits()
        {
            return this._digits;
        }

        public double GetBidPrice()
        {
            return this._bid;
        }

        public double GetAskPrice()
        {
            return this._ask;
        }

        public DateTime GetCurrentTime()
        {
            return this._datetime;
        }

        public bool IsAccountInfoEnabled()
        {
            return this._supportAccountInfos;
        }

        public void SetAccountInfoEnabled(bool value)
        {
            this._supportAccountInfos = value;
        }

        public double GetAccountBalance()
        {
            return this._balance;
        }

        public double GetAccountEquity()
        {
            return this._equity;
        }

        protected override int OnInit()
        {
            // Clearing _symbol first makes the InternalTick below read symbol, timeframe and
            // digits afresh, and the tick handlers fire once during initialisation.
            this._symbol = null;
            this._timeFrame = FT.TIME_FRAMES.UserByChart;
            this._digits = 0;
            this._balance = 0;
            this._equity = 0;
            this.Executor.Comment(new object[] { this.Name + StringTable.GetString395() });
            this.InternalTick();
            return 0;
        }

        /// <summary>
        /// Does nothing; refreshes arrive through OnExecutorTick.
        /// </summary>
        protected override int OnTick()
        {
            return 0;
        }

        protected override int OnDeinit()
        {
            // Refreshing first lets stop handlers read the final prices; tick handlers fire during
            // that refresh, before the stop handlers.
            this.InternalTick();
            this.RaiseAfterNewTick();
            return 0;
        }

        protected virtual int OnTimer()
        {
            this.InternalTick();
            return 0;
        }

        private void InternalTick()
        {
            // Read only while the symbol is null or empty, so an executor that reports an empty
            // symbol is asked again on every call.
            if (String.IsNullOrEmpty(this._symbol))
            {
                this._symbol = this.Executor.Symbol();
                this._timeFrame = this.Executor.CurrentTimeFrame();
                this._digits = this.Executor.GetDigits();
            }
            this._ask = this.Executor.GetAsk();
            this._bid = this.Executor.GetBid();
            this._datetime = this.Executor.CurrentTime();
            if (_supportAccountInfos)
            {
                this._balance = this.Executor.AccountBalance();
                this._equity = this.Executor.GetEquity();
            }
            if (this.newTick != null)
                this.newTick(this, EventArgs.Empty);
        }

        private void RaiseAfterNewTick()
        {
            if (this.afterNewTick != null)
                this.afterNewTick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Bridges the executor's PriceSeries event to OnTimer and passes back its result.
        /// </summary>
        private int OnExecutorTick()
        {
            return this.OnTimer();
        }
    }
}
