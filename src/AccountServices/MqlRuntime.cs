/*
 * Plays the role of the MQL4 function set in a back-test over one instrument and one account,
 * answering price, bar, time, order and global-variable calls from state held here. Initialize
 * must run first, because SetAccount reads the instrument set just before it. AddTimeFrame creates
 * bar series, and SetTimeFrame picks the one that the bar accessors, iMA, iHighest and iLowest
 * read. Each ProcessTick stores the tick, feeds it to every series, clears the selected order and
 * then invokes the tick event. Orders go through the account and OrderManager, failures are left
 * in _lastError for GetLastError, and Print output is buffered and can be appended to a file.
 */
using System;
using System.Collections.Generic;
using App.Security;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Core.MQ4;
using DrasaVo.Support;
using Text;
using Trading.DataParsing;
using FT = DrasaVo.BLL.MQLConstants;

namespace AccountServices
{
    [System.Diagnostics.DebuggerStepThrough]
    public sealed class MqlRuntime : Mql4FunctionBase
    {
        /// <summary>
        /// Set by OrderSend when OpenOrder returns null.
        /// </summary>
        private const int ERR_NOT_ENOUGH_MONEY = 134;
        /// <summary>
        /// Set when OrderClose, OrderDelete or OrderModify find no open order with the given
        /// ticket.
        /// </summary>
        private const int ERR_INVALID_TICKET = 4108;
        /// <summary>
        /// 0 means no error; each failing call overwrites it, and GetLastError clears it when read.
        /// </summary>
        private int _lastError = 0;
        /// <summary>
        /// Last text passed to Comment; GetComment returns it, and each Comment call replaces it.
        /// </summary>
        private string _currentFiredCommand = null;
        /// <summary>
        /// Print lines held in memory. FlushLog writes and empties them only when a log file is
        /// set; otherwise they accumulate and stay readable through GetLogLines.
        /// </summary>
        private List<string> _outputText = new List<string>();
        /// <summary>
        /// Global variable names, kept parallel to _varsValues: the value for _vars[i] is
        /// _varsValues[i], so every add and removal touches both lists at the same index.
        /// </summary>
        private List<string> _vars = new List<string>();
        private List<double> _varsValues = new List<double>();
        private bool _printToFile = false;
        private string _printFilePath = null;
        /// <summary>
        /// When a log file is set, Print flushes once this many lines are buffered.
        /// </summary>
        private int _printBufferSize = 100;

        private Instrument _currentInstrument;
        private ForexAccount _currentAccount;
        private bool _depositCurrencyIsCounter;
        /// <summary>
        /// Tick value per lot, LotSize times TickSize; for example 100000 × 0.00001 = 1.0.
        /// MarketInfo turns it into MODE_TICKVALUE.
        /// </summary>
        private double _point2Lot;
        /// <summary>
        /// Starts as an empty tick, so time and price calls made before the first ProcessTick don't
        /// dereference null.
        /// </summary>
        private PriceTick _currentTick = new PriceTick();
        private List<BarArrays> _bars = new List<BarArrays>();
        /// <summary>
        /// Series chosen by SetTimeFrame, null until then. Every bar accessor, indicator call and
        /// the MODE_LOW and MODE_HIGH lookups read it.
        /// </summary>
        private BarArrays _selectedBars;
        /// <summary>
        /// Set by OrderSelect. A failed select by ticket sets it to null, while a failed select by
        /// position leaves it as it was.
        /// </summary>
        private SPOrder _selectedOrder;

        public MqlRuntime()
        {
        }

        public List<BarArrays> GetBarSeries()
        {
            return _bars;
        }

        /// <summary>
        /// Order matters here: SetAccount compares the account currency with the instrument's
        /// counter currency and reads its lot and tick size, so the instrument has to be set first.
        /// </summary>
        public void Initialize(ForexAccount account, Instrument instrument)
        {
            this.SetInstrument(instrument);
            this.SetAccount(account);
        }

        /// <summary>
        /// MQL4 timeframe values go through TimeFramesHelper.FromMQ4, the same conversion
        /// SetTimeFrame uses, so a period added here can later be selected there.
        /// </summary>
        public void AddTimeFrame(FT.TIME_FRAMES timeFrame)
        {
            TimeFrames tf = TimeFramesHelper.FromMQ4((int)timeFrame);
            this._bars.GetOrCreateByPeriod(tf);
        }

        public void ProcessTick(PriceTick tick)
        {
            // Stored before anything else, so handlers run by the tick event read the new prices
            // and time. Every series is updated from the bid, not the ask. The order selection is
            // then dropped so that a selection from an earlier tick can't carry over.
            this.SetCurrentTick(tick);
            foreach (BarArrays bars in this._bars)
            {
                bars.AcceptNewTick(tick.Bid, tick.Datetime, tick.Vol);
            }
            this._selectedOrder = null;
            this.EventOnTick().Invoke();
        }

        public string GetComment()
        {
            return this._currentFiredCommand;
        }

        public List<string> GetLogLines()
        {
            return this._outputText;
        }

        /// <summary>
        /// A null or empty path turns file output off, and Print then keeps every line in memory.
        /// </summary>
        public void SetLogFile(string filePath)
        {
            this._printFilePath = filePath;
            this._printToFile = !string.IsNullOrEmpty(this._printFilePath);
        }

        /// <summary>
        /// Appends rather than overwrites: OpenOrCreate keeps existing content, and the seek moves
        /// to its end before the writer writes. FileShare.Read lets other readers open the log
        /// meanwhile. The buffer is cleared only after all lines are written, and disposing the
        /// writer pushes them to the file. With file output off this call does nothing.
        /// </summary>
        public void FlushLog()
        {
            if (this._printToFile)
            {
                // Save to file
                using (var fs = new System.IO.FileStream(this._printFilePath,
                    System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                {
                    using (var sw = new System.IO.StreamWriter(fs))
                    {
                        fs.Seek(0, System.IO.SeekOrigin.End);
                        foreach (var item in this._outputText)
                        {
                            sw.WriteLine(item);
                        }
                        this._outputText.Clear();
                    }
                }
            }
        }

        private void SetInstrument(Instrument value)
        {
            this._currentInstrument = value;
        }

        private void SetAccount(ForexAccount value)
        {
            this._currentAccount = value;
            // Whether the deposit currency is the instrument's counter currency is stored both on
            // the instrument and in _depositCurrencyIsCounter, where MarketInfo reads it for
            // MODE_TICKVALUE.
            this._currentInstrument.DepositCurrencyIsCounter = (this._currentAccount.Symbol == this._currentInstrument.SymbolCounter);
            this._depositCurrencyIsCounter = (this._currentAccount.Symbol == this._currentInstrument.SymbolCounter);
            this._point2Lot = this._currentInstrument.LotSize * this._currentInstrument.TickSize;
        }

        private void SetCurrentTick(PriceTick value)
        {
            this._currentTick = value;
        }

        /// <summary>
        /// Scans the series in order and selects the first one with the converted period. If none
        /// matches, the selection stays as it was and an ApplicationException is thrown, so
        /// AddTimeFrame must have added that period beforehand.
        /// </summary>
        public override void SetTimeFrame(FT.TIME_FRAMES timeFrame)
        {
            TimeFrames tf = TimeFramesHelper.FromMQ4((int)timeFrame);
            foreach (BarArrays bars in this._bars)
            {
                if (bars.TimeFrame == tf)
                {
                    this._selectedBars = bars;
                    return;
                }
            }
            throw new ApplicationException(string.Format(StringTable.GetString382(), tf));
        }

        public override double GetAsk()
        {
            return this._currentTick.Ask;
        }

        public override int GetBarCount()
        {
            return this._selectedBars.Count;
        }

        public override double GetBid()
        {
            return this._currentTick.Bid;
        }

        public override double CloseAt(int position)
        {
            return this._selectedBars.Close[position];
        }

        public override int GetDigits()
        {
            return this._currentInstrument.Digits;
        }

        public override double HighAt(int position)
        {
            return this._selectedBars.High[position];
        }

        public override double LowAt(int position)
        {
            return this._selectedBars.Low[position];
        }

        public override double OpenAt(int position)
        {
            return this._selectedBars.Open[position];
        }

        public override double GetTickSize()
        {
            return this._currentInstrument.TickSize;
        }

        public override DateTime TimeAt(int position)
        {
            return this._selectedBars.Datetime[position];
        }

        public override int VolumeAt(int position)
        {
            return this._selectedBars.Volume[position];
        }

        public override double AccountBalance()
        {
            return this._currentAccount.Balance;
        }

        public override string AccountCurrency()
        {
            return this._currentAccount.Symbol.ToString();
        }

        public override double GetEquity()
        {
            return this._currentAccount.Equity;
        }

        public override double GetFreeMargin()
        {
            return this._currentAccount.FreeMargin;
        }

        public override double AccountFreeMarginCheck(string symbol, SignalDirection cmd, double volume)
        {
            return this._currentAccount.FreeMarginCheck(this._currentInstrument,
                this._currentTick, (int)cmd, volume);
        }

        public override int AccountLeverage()
        {
            return this._currentAccount.Leverage;
        }

        public override double AccountMargin()
        {
            return this._currentAccount.Margin;
        }

        public override double AccountProfit()
        {
            return this._currentAccount.Profit;
        }

        public override int Day()
        {
            return this._currentTick.Datetime.Day;
        }

        public override System.DayOfWeek DayOfWeek()
        {
            return this._currentTick.Datetime.DayOfWeek;
        }

        public override int DayOfYear()
        {
            return this._currentTick.Datetime.DayOfYear;
        }

        public override int Hour()
        {
            return this._currentTick.Datetime.Hour;
        }

        public override int Minute()
        {
            return this._currentTick.Datetime.Minute;
        }

        public override int Month()
        {
            return this._currentTick.Datetime.Month;
        }

        public override int Seconds()
        {
            return this._currentTick.Datetime.Second;
        }

        public override DateTime CurrentTime()
        {
            return this._currentTick.Datetime;
        }

        /// <summary>
        /// DateTime.ToLocalTime treats a tick time of unspecified kind as UTC and converts it with
        /// this machine's time zone; a time already marked local is returned unchanged.
        /// </summary>
        public override DateTime TimeLocal()
        {
            return this._currentTick.Datetime.ToLocalTime();
        }

        public override int Year()
        {
            return this._currentTick.Datetime.Year;
        }

        public override bool GlobalVariableCheck(string name)
        {
            return this._vars.Contains(name);
        }

        /// <summary>
        /// Removes the name and its value at the same index to keep the two lists aligned; returns
        /// false when the name is absent.
        /// </summary>
        public override bool GlobalVariableDel(string name)
        {
            int i = this._vars.IndexOf(name);
            if (i > -1)
            {
                this._vars.RemoveAt(i);
                this._varsValues.RemoveAt(i);
                return true;
            }
            return false;
        }

        public override double GlobalVariableGet(string name)
        {
            int i = this._vars.IndexOf(name);
            if (i > -1)
            {
                return this._varsValues[i];
            }
            // A missing name reads as 0, the same as a stored 0. Use GlobalVariableCheck to tell
            // the two apart.
            return 0;
        }

        /// <summary>
        /// The index is the position in the name list, which follows insertion order with removals
        /// closing the gaps. An index outside 0 to GlobalVariablesTotal() - 1 makes the list
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public override string GlobalVariableName(int index)
        {
            return this._vars[index];
        }

        /// <summary>
        /// Overwrites an existing value in place, or else appends name and value together; returns
        /// the current tick time as the time of the set.
        /// </summary>
        public override DateTime GlobalVariableSet(string name, double value)
        {
            int i = this._vars.IndexOf(name);
            if (i > -1)
            {
                this._varsValues[i] = value;
            }
            else
            {
                this._vars.Add(name);
                this._varsValues.Add(value);
            }
            return this._currentTick.Datetime;
        }

        /// <summary>
        /// Without a prefix, every variable is dropped and the former count is returned. With a
        /// prefix, matching indexes are collected first and removed from last to first so earlier
        /// indexes don't shift. With matches at 1 and 3, removing 3 and then 1 hits both, whereas
        /// removing 1 first would move the second match to 2. An empty prefix matches every name.
        /// </summary>
        public override int GlobalVariablesDeleteAll(string prefix_name = null)
        {
            if (prefix_name == null)
            {
                var res = this._vars.Count;
                this._vars.Clear();
                this._varsValues.Clear();
                return res;
            }
            else
            {
                var toRemove = new List<int>();
                for (int i = 0; i < _vars.Count; i++)
                {
                    if (_vars[i].StartsWith(prefix_name))
                    {
                        toRemove.Add(i);
                    }
                }
                // Delete all selected by prefix_name
                for (int i = toRemove.Count - 1; i >= 0; i--)
                {
                    this._vars.RemoveAt(toRemove[i]);
                    this._varsValues.RemoveAt(toRemove[i]);
                }

                return toRemove.Count;
            }
        }

        public override int GlobalVariablesTotal()
        {
            return _vars.Count;
        }

        /// <summary>
        /// Always reads the series last chosen by SetTimeFrame, whatever symbol and timeframe are
        /// passed; iLowest and iMA follow the same rule, and IndicatorCalculator does the work.
        /// </summary>
        public override int iHighest(string symbol, FT.TIME_FRAMES timeframe, SeriesType type, int count = 0, int start = 0)
        {
            return IndicatorCalculator.GetHighest(this._selectedBars, type, count, start);
        }

        public override int iLowest(string symbol, FT.TIME_FRAMES timeframe, SeriesType type, int count = 0, int start = 0)
        {
            return IndicatorCalculator.GetLowest(this._selectedBars, type, count, start);
        }

        /// <summary>
        /// Only full closes are handled: the lots must equal the order's lot exactly, compared as
        /// doubles, or NotSupportedException is thrown. Only open orders are searched, so a ticket
        /// that is already closed counts as invalid.
        /// </summary>
        public override bool OrderClose(int ticket, double lots, double price, int slippage,
            LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            var order = this._currentAccount.OpenedOrders.Find(o => o.OrderID == ticket);
            if (order != null)
            {
                if (order.Lot == lots)
                {
                    this._currentAccount.CloseOrder(order);
                    return true;
                }
                throw new NotSupportedException();
            }
            this._lastError = ERR_INVALID_TICKET;
            return false;
        }

        public override double OrderClosePrice()
        {
            // This and the other selected-order accessors need a successful OrderSelect
            // during the current tick, because ProcessTick resets the selection to null.
            return this._selectedOrder.ClosedPrice;
        }

        public override DateTime OrderCloseTime()
        {
            return this._selectedOrder.ClosedDatetime;
        }

        public override string OrderComment()
        {
            return this._selectedOrder.Comment;
        }

        public override double OrderCommission()
        {
            return this._selectedOrder.Commission;
        }

        /// <summary>
        /// Looks the ticket up among open orders and returns whatever
        /// OrderManager.RemovePendingOrder reports; only a missing ticket sets an error here.
        /// </summary>
        public override bool OrderDelete(int ticket, LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            var order = this._currentAccount.OpenedOrders.Find(o => o.OrderID == ticket);
            if (order != null)
            {
                return OrderManager.RemovePendingOrder(this._currentAccount, order);
            }
            this._lastError = ERR_INVALID_TICKET;
            return false;
        }

        public override double OrderLots()
        {
            return this._selectedOrder.Lot;
        }

        public override int OrderMagicNumber()
        {
            return this._selectedOrder.MagicNumber;
        }

        /// <summary>
        /// Returns true whenever the ticket is open. The log line is written before the change, and
        /// UpdateStops receives take-profit before stop-loss, the reverse of this method's
        /// parameter order.
        /// </summary>
        public override bool OrderModify(int ticket, double price, double stoploss, double takeprofit,
            DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            var order = this._currentAccount.OpenedOrders.Find(o => o.OrderID == ticket);
            if (order != null)
            {
                Print(string.Format(StringTable.GetString383(),
                    order.OrderID,
                    MQ4Utils.OrderTypeToString(order.OrderType),
                    order.Lot,
                    this._currentInstrument.Symbol,
                    order.ClosedPrice,
                    order.StopLossPrice,
                    order.TakeProfitPrice
                    ));

                // A pending order moves to the new price; a market order keeps its open price.
                if (!order.IsMarket)
                    order.OpenedPrice = price;
                OrderManager.UpdateStops(this._currentInstrument,
                    order, takeprofit, stoploss);

                return true;
            }
            this._lastError = ERR_INVALID_TICKET;
            return false;
        }

        public override double OrderOpenPrice()
        {
            return this._selectedOrder.OpenedPrice;
        }

        public override DateTime OrderOpenTime()
        {
            return this._selectedOrder.OpenedDatetime;
        }

        public override double OrderProfit()
        {
            return this._selectedOrder.ProfitAmount;
        }

        /// <summary>
        /// The pool picks open or closed orders; any other pool or select mode throws
        /// NotSupportedException. By position, the index is checked against the list count; by
        /// ticket, the list is searched for the matching ID.
        /// </summary>
        public override bool OrderSelect(int index, OrderStatus select, OrderFilter pool = OrderFilter.MODE_TRADES)
        {
            List<SPOrder> cOrders = null;
            switch (pool)
            {
                case OrderFilter.MODE_TRADES:
                    cOrders = this._currentAccount.OpenedOrders;
                    break;
                case OrderFilter.MODE_HISTORY:
                    cOrders = this._currentAccount.ClosedOrders;
                    break;
                default:
                    throw new NotSupportedException();
            }
            switch (select)
            {
                case OrderStatus.SELECT_BY_POS:
                    if (index < cOrders.Count)
                    {
                        this._selectedOrder = cOrders[index];
                        return true;
                    }
                    return false;
                case OrderStatus.SELECT_BY_TICKET:
                    this._selectedOrder = cOrders.Find(o => o.OrderID == index);
                    return (this._selectedOrder != null);
                default :
                    throw new NotSupportedException();
            }
        }

        public override int OrderSend(string symbol, SignalDirection cmd, double volume, double price,
            int slippage, double stoploss, double takeprofit, string comment = "", int magic = 0,
            DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            // cmd is passed to OpenOrder as its integer value. The magic number and comment are
            // stamped on the order only after OpenOrder has created it.
            var newOrder = OrderManager.OpenOrder(this._currentAccount, _currentInstrument, _currentTick,
                (int)cmd, volume, price, takeprofit, stoploss);
            // A null result from OpenOrder means free margin was short: the order was not opened,
            // and it is reported as -1 with MQL4's error 134 (not enough money).
            if (newOrder != null)
            {
                newOrder.MagicNumber = magic;
                newOrder.Comment = comment;
                Print(string.Format(StringTable.GetString384(),
                    newOrder.OrderID,
                    MQ4Utils.OrderTypeToString(newOrder.OrderType),
                    newOrder.Lot,
                    this._currentInstrument.Symbol,
                    newOrder.OpenedPrice,
                    newOrder.StopLossPrice,
                    newOrder.TakeProfitPrice
                    ));
                return newOrder.OrderID;
            }
            this._lastError = ERR_NOT_ENOUGH_MONEY;
            return -1;
        }

        public override int OrdersHistoryTotal()
        {
            return this._currentAccount.ClosedOrders.Count;
        }

        public override double OrderStopLoss()
        {
            return this._selectedOrder.StopLossPrice;
        }

        public override int OrdersTotal()
        {
            return this._currentAccount.OpenedOrders.Count;
        }

        public override double OrderSwap()
        {
            return this._selectedOrder.Swap;
        }

        /// <summary>
        /// The runtime trades one instrument, so every order is on its symbol.
        /// </summary>
        public override string OrderSymbol()
        {
            return this._currentInstrument.Symbol;
        }

        public override double OrderTakeProfit()
        {
            return this._selectedOrder.TakeProfitPrice;
        }

        public override int OrderTicket()
        {
            return this._selectedOrder.OrderID;
        }

        public override SignalDirection OrderType()
        {
            return (SignalDirection)this._selectedOrder.OrderType;
        }

        public override double iMA(string symbol, FT.TIME_FRAMES timeframe, int ma_period, int ma_shift,
            FT.MA_METHODS ma_method, FT.APPLY_PRICES applied_price, int shift)
        {
            return IndicatorCalculator.GetMovingAverage(this._selectedBars, ma_period, ma_shift, ma_method, applied_price, shift);
        }

        public override bool IsTradeAllowed()
        {
            return true;
        }

        /// <summary>
        /// Answers from the current tick, the instrument and the selected series; unsupported
        /// properties throw NotSupportedException.
        /// </summary>
        public override double MarketInfo(string symbol, SymbolProperty type)
        {
            double res;
            switch (type)
            {
                case SymbolProperty.MODE_LOW:
                    return this._selectedBars.Low[0];
                case SymbolProperty.MODE_HIGH:
                    return this._selectedBars.High[0];
                case SymbolProperty.MODE_TIME:
                    // Seconds, as the MQL4 datetime type counts them.
                    return new datetime(this._currentTick.Datetime);
                case SymbolProperty.MODE_BID:
                    return this._currentTick.Bid;
                case SymbolProperty.MODE_ASK:
                    return this._currentTick.Ask;
                case SymbolProperty.MODE_POINT:
                    return this._currentInstrument.TickSize;
                case SymbolProperty.MODE_DIGITS:
                    return this._currentInstrument.Digits;
                case SymbolProperty.MODE_SPREAD:
                    // Spread in points: for a spread of 0.00015 and a tick size of 0.00001 the
                    // quotient is about 15, and rounding removes floating-point error such as
                    // 14.9999.
                    return Math.Round(_currentTick.GetSpread() / this._currentInstrument.TickSize);
                case SymbolProperty.MODE_STOPLEVEL:
                    return this._currentInstrument.StopLevel;
                case SymbolProperty.MODE_LOTSIZE:
                    return this._currentInstrument.LotSize;
                case SymbolProperty.MODE_TICKVALUE:
                    // When the deposit currency isn't the counter currency, the tick value is
                    // divided by the bid: with _point2Lot at 1.0 and a bid of 1.25 this gives 0.8.
                    if (this._depositCurrencyIsCounter == false)
                        return this._point2Lot / _currentTick.Bid;
                    return this._point2Lot;
                case SymbolProperty.MODE_TICKSIZE:
                    return this._currentInstrument.TickSize;
                case SymbolProperty.MODE_SWAPLONG:
                    return this._currentInstrument.SwapLong;
                case SymbolProperty.MODE_SWAPSHORT:
                    return this._currentInstrument.SwapShort;
                case SymbolProperty.MODE_TRADEALLOWED:
                    return 1;
                case SymbolProperty.MODE_MINLOT:
                    return this._currentInstrument.LotMin;
                case SymbolProperty.MODE_LOTSTEP:
                    return this._currentInstrument.LotStep;
                case SymbolProperty.MODE_MAXLOT:
                    return this._currentInstrument.LotMax;
                case SymbolProperty.MODE_MARGINREQUIRED:
                    // Margin for one lot is LotSize over leverage, for example 100000 / 100 = 1000
                    // when the deposit currency is the base. When it is the counter currency this
                    // is multiplied by the ask, giving 1000 × 1.25 = 1250. Any other deposit
                    // currency throws.
                    res = (this._currentInstrument.LotSize / this._currentAccount.Leverage);
                    if (this._currentInstrument.SymbolBase == this._currentAccount.Symbol)
                        return res;
                    if (this._currentInstrument.SymbolCounter == this._currentAccount.Symbol)
                        return res * this._currentTick.Ask;
                    throw new NotSupportedException();
                default :
                    throw new NotSupportedException();
            }
        }

        public override void Print(params object[] prmts)
        {
            // Each line is the tick time, a separator from the string table and the arguments
            // joined with nothing between them. The buffer is flushed once it reaches
            // _printBufferSize lines, and only when a log file is set.
            this._outputText.Add(this._currentTick.Datetime.ToString() + StringTable.GetString1() + String.Concat(prmts));
            if (this._printToFile && this._outputText.Count >= this._printBufferSize)
                this.FlushLog();
        }

        public override string Symbol()
        {
            return this._currentInstrument.Symbol;
        }

        /// <summary>
        /// This runtime is the back-test, so expert advisors skip what only a terminal does.
        /// </summary>
        public override bool IsTesting()
        {
            return true;
        }

        public override void Comment(params object[] prmts)
        {
            this._currentFiredCommand = String.Concat(prmts);
        }

        /// <summary>
        /// Read-and-clear: the stored code is returned once and reset, so a second call with no new
        /// failure in between returns 0.
        /// </summary>
        public override int GetLastError()
        {
            if (this._lastError == 0)
            {
                return 0;
            }
            var e = this._lastError;
            this._lastError = 0;
            return e;
        }
    }
}
