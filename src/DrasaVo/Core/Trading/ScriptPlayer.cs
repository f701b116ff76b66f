/*
 * Plays queued rules one at a time on a single background worker thread. Enqueue adds a rule and
 * data source to the shared queue and starts a worker only when none is running. PlayQueue drains
 * the queue, and Play resets the rule's run-time state, calls Run, then saves the orders and the
 * play. Run feeds every tick of the data source's files through the order manager, the account and
 * the advisor's runtime, paying refunds and withdrawals at period changes. Progress reaches
 * StateChanged at most every half second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AccountServices;
using App.Security;
using Charting;
using Dortavik.Library.DbEntity;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Text;
using Store = App.Security.PriceDataStore;

namespace DrasaVo.Core.Trading
{
    /// <summary>
    /// Plays script rules over data sources, one after another on a worker thread: the rule's
    /// advisor trades a simulated account on every tick of the data source, and the run is saved
    /// as a ScriptPlay with its orders. StateChanged reports the rule when it is queued, while it
    /// plays and when it ends.
    /// </summary>
    public static class ScriptPlayer
    {
        /// <summary>
        /// Rule and data source pairs waiting to play; the queue also serves as the lock guarding
        /// working.
        /// </summary>
        private static readonly Queue<KeyValuePair<ScriptRule, DataSource>> queue = new Queue<KeyValuePair<ScriptRule, DataSource>>();
        /// <summary>
        /// True while a worker drains the queue; read and written only under the queue lock, so
        /// there is at most one worker.
        /// </summary>
        private static bool working;

        /// <summary>
        /// Raised on the thread that changed the rule; the play itself runs on the worker thread.
        /// </summary>
        public static event EventHandler<ScriptRuleEventArgs> StateChanged;

        public static void Enqueue(ScriptRule rule, DataSource dataSource)
        {
            rule.PlayError = null;
            rule.IsQueued = true;
            OnStateChanged(rule);
            lock (queue)
            {
                queue.Enqueue(new KeyValuePair<ScriptRule, DataSource>(rule, dataSource));
                // A running worker will dequeue this entry, because it checks Count under the same
                // lock before it clears working.
                if (working)
                    return;
                working = true;
            }
            new Thread(PlayQueue) { IsBackground = true }.Start();
        }

        private static void PlayQueue()
        {
            while (true)
            {
                KeyValuePair<ScriptRule, DataSource> next;
                lock (queue)
                {
                    // Clearing working together with the empty check means Enqueue either sees
                    // true and its item is taken here, or sees false and starts a new thread.
                    if (queue.Count == 0)
                    {
                        working = false;
                        return;
                    }
                    next = queue.Dequeue();
                }
                // Outside the lock, so Enqueue is not blocked during a long play.
                Play(next.Key, next.Value);
            }
        }

        /// <summary>
        /// The new play is the rule's last play from the start, so the list follows its figures; an
        /// error ends the play unsaved and stays in the rule's PlayError.
        /// </summary>
        public static void Play(ScriptRule rule, DataSource dataSource)
        {
            var play = new ScriptPlay { ScriptPlayID = Guid.NewGuid(), ScriptRuleID = rule.ScriptRuleID, DataSourceID = dataSource.DataSourceID, TheaterStartDate = DateTime.Now, DataCurrentDate = dataSource.DataStartDate, IsNewPlayed = true };
            rule.PlayError = null;
            rule.IsQueued = false;
            rule.IsPlaying = true;
            rule.ProgressPercentage = 0;
            rule.ProgressCountPerSec = 0;
            rule.LastDataSource = dataSource;
            rule.LastScriptPlay = play;
            OnStateChanged(rule);
            try
            {
                Run(rule, dataSource, play);
                // Reached only when Run finishes; after an exception neither the orders nor the
                // play are stored.
                OrderFileStore.SaveOrders(play.OrderList, play.ScriptPlayID);
                ScriptPlayStore.Add(play);
            }
            catch (Exception ex)
            {
                rule.PlayError = ex;
            }
            finally
            {
                rule.IsPlaying = false;
                OnStateChanged(rule);
            }
        }

        private static void Run(ScriptRule rule, DataSource dataSource, ScriptPlay play)
        {
            EABase ea = EABase.FromXml(rule.EAXml);
            Instrument instrument = InstrumentRegistry.Instruments.First(i => i.Symbol == dataSource.Symbol);
            // Tick size from Digits: with 5 digits, 10^-5 rounded to 5 places gives 0.00001, with
            // the floating-point noise of Pow removed.
            instrument.TickSize = Math.Round(Math.Pow(10, -instrument.Digits), instrument.Digits);
            var account = new ForexAccount(CurrencyEnumsHelper.ToCode(dataSource.Currency), rule.Leverage, rule.EndlessMargin);
            account.AddDeposit(rule.Deposit, dataSource.DataStartDate);
            var runtime = new MqlRuntime();
            runtime.Initialize(account, instrument);
            // Each indicator's time frame is registered before Attach, so the runtime has those
            // series ready.
            foreach (Indicator indicator in ea.GetIndicators())
                runtime.AddTimeFrame(indicator.TimeFrame);
            ea.Attach(runtime, true, true);
            runtime.InitHandler.Invoke();

            RefundRule refund = string.IsNullOrEmpty(rule.RefundRuleName) ? null : RefundRuleCache.FindByName(rule.RefundRuleName);
            // The period's numeric value indexes WithdrawalFrames: 1 gives D1, 2 gives W1, 3 gives
            // MN1.
            TimeFrames withdrawal = rule.WithdrawalEnabled ? WithdrawalFrames[(int)rule.WithdrawalPeriod] : TimeFrames.none;
            // Index of the first closed order not yet counted for a refund; PayRefund moves it
            // forward.
            int refundFrom = 0;
            var range = new DateRange(dataSource.DataStartDate, dataSource.DataEndDate ?? DateTime.MaxValue);
            // Only files whose range lies inside the play's range, sorted by first date so ticks
            // arrive in time order across files.
            List<PriceDataFile> files = DrasaVo.Support.PriceDataStore.GetFilesByFolderAndSymbol(dataSource.IsImported, dataSource.Folder, dataSource.Symbol)
                .Where(f => range.Contains(f.DateRange)).OrderBy(f => f.FirstDate).ToList();
            // The files hold Bid only: Ask is Bid plus the data source's spread.
            double spread = instrument.PipToPrice(dataSource.SpreadPip);
            DateTime started = DateTime.Now, reported = started;
            PriceTick last = null;
            for (int f = 0; f < files.Count; f++)
            {
                // Files without ticks have their M1 bars turned into generated ticks.
                PriceTick[] ticks = files[f].HasTick ? Store.ReadTicksInRange(files[f], range)
                    : TickGenerator.GenerateTicks(instrument, Store.ReadBarsInRange(files[f], TimeFrames.M1, range)).ToArray();
                for (int i = 0; i < ticks.Length; i++)
                {
                    PriceTick tick = ticks[i];
                    // For example, a spread of 0.0002 on a Bid of 1.1000 gives an Ask of 1.1002
                    // before CorrectPrice.
                    tick.Ask = instrument.CorrectPrice(tick.Bid + spread);
                    // Period changes are found against the previous tick, so the first tick never
                    // triggers one, and payments carry the date of the ending period's last tick.
                    if (last != null)
                    {
                        if (refund != null && IsNewPeriod(TimeFrames.MN1, last, tick))
                            PayRefund(account, refund, ref refundFrom, last.Datetime);
                        if (withdrawal != TimeFrames.none && IsNewPeriod(withdrawal, last, tick))
                            Withdraw(rule, account, last.Datetime);
                    }
                    // Open orders are settled against the new prices before the account updates
                    // and before the advisor sees the tick.
                    OrderManager.ProcessOpenOrders(account, instrument, tick);
                    account.ExecuteNewTick();
                    runtime.ProcessTick(tick);
                    last = tick;
                    play.ExecutedDataCount++;
                    if ((DateTime.Now - reported).TotalMilliseconds >= 500)
                    {
                        reported = DateTime.Now;
                        Fill(play, account);
                        play.DataCurrentDate = tick.Datetime;
                        // With 4 files, at file index 1 after 250 of 1000 ticks: 100 × (1 + 0.25)
                        // / 4 = 31.25 percent.
                        rule.ProgressPercentage = 100d * (f + (i + 1d) / ticks.Length) / files.Count;
                        rule.ProgressCountPerSec = play.ExecutedDataCount / (reported - started).TotalSeconds;
                        OnStateChanged(rule);
                    }
                }
            }
            runtime.DeinitHandler.Invoke();
            // Orders still open are closed here, so they appear in ClosedOrders for the final
            // refund and the saved order list.
            account.CloseAllOrders();
            runtime.FlushLog();
            // Null when no file had a tick; DataCurrentDate then stays at the data start.
            if (last != null)
            {
                play.DataCurrentDate = last.Datetime;
                // The lots of the last month are paid with the data's end.
                if (refund != null)
                    PayRefund(account, refund, ref refundFrom, last.Datetime);
            }

            Fill(play, account);
            play.TheaterFinishDate = DateTime.Now;
            // Only market orders get a group number from their comment.
            foreach (SPOrder order in account.ClosedOrders)
                if (order.IsMarket)
                    order.GroupID = ReadGroupNumber(order.Comment);
            play.OrderList = account.ClosedOrders;
            play.GroupList = play.OrderList.ToGroups();
            rule.ProgressPercentage = 100;
        }

        private static readonly TimeFrames[] WithdrawalFrames = { TimeFrames.none, TimeFrames.D1, TimeFrames.W1, TimeFrames.MN1 };

        private static bool IsNewPeriod(TimeFrames period, PriceTick last, PriceTick tick)
        {
            // Ticks in the same period share a begin date; with MN1, ticks on January 31 and
            // February 1 differ.
            return period.ToBeginDate(last.Datetime) != period.ToBeginDate(tick.Datetime);
        }

        /// <summary>
        /// Pays the refund rule's money for the lots of the trades closed since the last payment.
        /// </summary>
        private static void PayRefund(ForexAccount account, RefundRule refund, ref int refundFrom, DateTime date)
        {
            double lots = 0;
            // refundFrom is passed by reference, so the next payment starts after the orders
            // already counted; non-market entries are skipped over without adding lots.
            for (; refundFrom < account.ClosedOrders.Count; refundFrom++)
                if (account.ClosedOrders[refundFrom].IsMarket)
                    lots += account.ClosedOrders[refundFrom].Lot;
            // Nothing is added when the lots earn no money.
            double money = RefundRuleCache.GetMoneyForLots(refund, lots);
            if (money > 0)
                account.AddRefund(money, date, refund.Name);
        }

        private static void Withdraw(ScriptRule rule, ForexAccount account, DateTime date)
        {
            // With a maximum of 500, a balance of 10,300 and a minimum of 10,000, 300 is
            // withdrawn; a balance of 9,800 gives a negative amount and nothing moves.
            double amount = Math.Min(rule.WithdrawalMaxAmount, account.Balance - rule.WithdrawalMinBalance);
            if (amount > 0)
                account.WithdrawToMoneyBox(amount, date);
        }

        private static void Fill(ScriptPlay play, ForexAccount account)
        {
            play.CurrentBalance = account.Balance;
            play.CurrentEquity = account.Equity;
            play.CurrentMoneyBox = account.MoneyBox;
            play.TotalSpread = account.BrokerSpread;
            play.EquityMaximum = account.EquityMaximum;
            play.EquityMinimum = account.EquityMinimum;
            play.EquityDrawdown = account.EquityDrawdownValue;
            play.EquityDrawdownPerc = account.EquityDrawdownPerc;
            play.OpenedPosCount = account.OpenedOrders.Count;
            play.ClosedPosCount = account.ClosedOrders.Count(o => o.IsMarket);
        }

        /// <summary>
        /// DortavikEA writes the group number after the group tag, left-padded with its pad text;
        /// 0 when the comment has no tag.
        /// </summary>
        private static int ReadGroupNumber(string comment)
        {
            // A null comment counts as having no tag; the search is ordinal.
            int position = comment == null ? -1 : comment.IndexOf(LogMessages.GroupTag, StringComparison.Ordinal);
            if (position < 0)
                return 0;
            string text = comment.Substring(position + LogMessages.GroupTag.Length);
            // Every repeat of the pad text is stripped, not just one.
            while (text.StartsWith(StringTable.GetString235(), StringComparison.Ordinal))
                text = text.Substring(StringTable.GetString235().Length);
            // Digits are read up to the first non-digit, so "42 rest" gives 42.
            string digits = new string(text.TakeWhile(char.IsDigit).ToArray());
            return digits.Length > 0 ? int.Parse(digits) : 0;
        }

        private static void OnStateChanged(ScriptRule rule)
        {
            // The sender is null because the player is static.
            StateChanged?.Invoke(null, new ScriptRuleEventArgs(rule));
        }
    }
}
