/*
 * Declares the MQL4 function set as one abstract class whose virtual members return neutral
 * values: zero, null, false, an empty DateTime, or -1 where MQL4 returns an invalid handle, ticket
 * or index. A context therefore overrides only the calls it can answer. Control enters through the
 * hooks: scripts attach delegates to the init, start and deinit handlers through the OnInit,
 * OnSignal and OnTick events, and Start runs the start chain once per tick. The short MQL4 price
 * names forward to Get* methods, so overriding the Get* form serves both spellings. The helper
 * functions are abstract, so a concrete context must provide them all.
 */
using System;
using AccountServices;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core.MQ4;
using Trading.DataParsing;

namespace App.Security
{
    /// <summary>
    /// The MQL4 function set that expert advisors and indicators call, under MQL4's names. A
    /// context (the back-test runtime, the bridge to the terminal, a bar feed) overrides the
    /// functions it can answer; the others keep a neutral default. The helper functions (arrays,
    /// conversions, strings, maths, time parts) are written once, in Mql4FunctionBase.
    /// </summary>
    public abstract class MqlContext
    {
        #region Hooks

        /// <summary>
        /// init, start and deinit handlers. Indicators join them through OnInit, OnSignal and
        /// OnTick; as they are attached before the expert advisor, they run first.
        /// </summary>
        public abstract PriceSeries InitHandler { get; set; }

        /// <summary>
        /// The subclass stores the start chain. OnSignal, OnTick, EventOnTick and Start all read or
        /// write it through this property, so a getter and setter that do not keep the same
        /// delegate would lose attached handlers.
        /// </summary>
        public abstract PriceSeries StartHandler { get; set; }

        /// <summary>
        /// Nothing in this class invokes the init or deinit chains; only the start chain has a
        /// runner here, in EventOnTick and Start.
        /// </summary>
        public abstract PriceSeries DeinitHandler { get; set; }

        /// <summary>
        /// Adding a handler reads InitHandler, combines the new delegate with it and writes the
        /// result back, so several subscribers build one multicast chain. Removing the last one
        /// leaves the property null.
        /// </summary>
        public event PriceSeries OnInit
        {
            add { InitHandler += value; }
            remove { InitHandler -= value; }
        }

        /// <summary>
        /// OnSignal and OnTick are two names for the same start chain. A handler subscribed through
        /// both runs twice per Start, and it must be removed twice, through either name.
        /// </summary>
        public event PriceSeries OnSignal
        {
            add { StartHandler += value; }
            remove { StartHandler -= value; }
        }

        public event PriceSeries OnTick
        {
            add { StartHandler += value; }
            remove { StartHandler -= value; }
        }

        /// <summary>
        /// The per-tick chain; a no-op when nothing is attached.
        /// </summary>
        public PriceSeries EventOnTick()
        {
            // When the chain is null, NoHandler takes its place, so a context with nothing
            // attached can still be ticked and reports 0 instead of throwing.
            return StartHandler ?? NoHandler;
        }

        /// <summary>
        /// Invoking a multicast chain calls each handler in the order it was attached and returns
        /// only the last handler's value. With two indicators and an expert advisor attached, Start
        /// returns the advisor's result.
        /// </summary>
        public int Start()
        {
            return EventOnTick().Invoke();
        }

        /// <summary>
        /// Matches the PriceSeries shape so it can stand in for an empty chain.
        /// </summary>
        private static int NoHandler()
        {
            return 0;
        }

        #endregion

        #region Bars and prices

        /// <summary>
        /// SetTimeFrame is ignored by default, and CurrentTimeFrame then reports PERIOD_CURRENT
        /// whatever was set.
        /// </summary>
        public virtual void SetTimeFrame(TIME_FRAMES timeFrame) { }
        public virtual TIME_FRAMES CurrentTimeFrame() { return TIME_FRAMES.PERIOD_CURRENT; }
        /// <summary>
        /// With a bar count of 0, the series readers below still answer any shift, including
        /// negative or out-of-range ones, with 0 or an empty time rather than an error.
        /// </summary>
        public virtual int GetBarCount() { return 0; }
        public virtual double OpenAt(int shift) { return 0; }
        public virtual double HighAt(int shift) { return 0; }
        public virtual double LowAt(int shift) { return 0; }
        public virtual double CloseAt(int shift) { return 0; }
        public virtual DateTime TimeAt(int shift) { return default(DateTime); }
        public virtual int VolumeAt(int shift) { return 0; }
        public virtual double GetAsk() { return 0; }
        public virtual double GetBid() { return 0; }
        public virtual int GetDigits() { return 0; }
        public virtual double GetTickSize() { return 0; }
        public virtual DateTime CurrentTime() { return default(DateTime); }
        /// <summary>
        /// Symbol is null by default, so callers that pass it on to the symbol-taking indicator or
        /// trading calls pass null unless a context overrides it.
        /// </summary>
        public virtual string Symbol() { return null; }

        /// <summary>
        /// Bars a context needs before its first full calculation; none unless it says so.
        /// </summary>
        public virtual int GetMinBarsRequired() { return 0; }

        /// <summary>
        /// These MQL4 spellings forward to the Get* forms. Overriding GetAsk changes both Ask and
        /// GetAsk, while overriding Ask alone leaves code that calls GetAsk on the default.
        /// </summary>
        public virtual double Ask() { return GetAsk(); }
        public virtual double Bid() { return GetBid(); }
        public virtual int Bars() { return GetBarCount(); }
        public virtual int Digits() { return GetDigits(); }
        /// <summary>
        /// Point is the tick size here. With the defaults both are 0, so a script dividing by Point
        /// gets infinity or NaN rather than an exception, as double division does.
        /// </summary>
        public virtual double Point() { return GetTickSize(); }

        #endregion

        #region Account, checkup and common functions

        /// <summary>
        /// Account queries report 0 or null until a context overrides them, so a script that sizes
        /// lots from balance or equity computes with 0.
        /// </summary>
        public virtual double AccountBalance() { return 0; }
        public virtual double AccountCredit() { return 0; }
        public virtual string AccountCompany() { return null; }
        public virtual string AccountCurrency() { return null; }
        public virtual double GetEquity() { return 0; }
        public virtual double GetFreeMargin() { return 0; }
        /// <summary>
        /// The margin check returns the same default of 0 for any symbol, direction and volume.
        /// </summary>
        public virtual double AccountFreeMarginCheck(string symbol, SignalDirection cmd, double volume) { return 0; }
        public virtual double AccountFreeMarginMode() { return 0; }
        public virtual int AccountLeverage() { return 0; }
        public virtual double AccountMargin() { return 0; }
        public virtual string AccountName() { return null; }
        public virtual int AccountNumber() { return 0; }
        public virtual double AccountProfit() { return 0; }
        public virtual string AccountServer() { return null; }
        public virtual int AccountStopoutLevel() { return 0; }
        public virtual int AccountStopoutMode() { return 0; }

        /// <summary>
        /// GetLastError reports 0 by default, the MQL4 value for no error, so failures from the
        /// default trading calls below leave no error code behind.
        /// </summary>
        public virtual int GetLastError() { return 0; }
        public virtual bool IsTesting() { return false; }
        /// <summary>
        /// IsTradeAllowed and RefreshRates answer false unless overridden, so scripts that check
        /// them before trading skip their orders in a context that does not say otherwise.
        /// </summary>
        public virtual bool IsTradeAllowed() { return false; }
        public virtual bool RefreshRates() { return false; }

        /// <summary>
        /// Comment, PlaySound and Print discard their arguments by default.
        /// </summary>
        public virtual void Comment(params object[] prmts) { }
        public virtual double MarketInfo(string symbol, SymbolProperty type) { return 0; }
        public virtual void PlaySound(string fileName) { }
        public virtual void Print(params object[] prmts) { }

        #endregion

        #region Date and time

        /// <summary>
        /// The current-time parts are 0 and TimeLocal is DateTime.MinValue by default. They are
        /// separate from the abstract TimeDay, TimeHour and similar helpers, which take an explicit
        /// date.
        /// </summary>
        public virtual int Day() { return 0; }
        public virtual System.DayOfWeek DayOfWeek() { return default(System.DayOfWeek); }
        public virtual int DayOfYear() { return 0; }
        public virtual int Hour() { return 0; }
        public virtual int Minute() { return 0; }
        public virtual int Month() { return 0; }
        public virtual int Seconds() { return 0; }
        public virtual DateTime TimeLocal() { return default(DateTime); }
        public virtual int Year() { return 0; }

        #endregion

        #region Global variables and files

        /// <summary>
        /// By default no global variable exists: checks and deletes fail, reads return 0, names are
        /// null and the total is 0.
        /// </summary>
        public virtual bool GlobalVariableCheck(string name) { return false; }
        public virtual bool GlobalVariableDel(string name) { return false; }
        public virtual double GlobalVariableGet(string name) { return 0; }
        public virtual string GlobalVariableName(int index) { return null; }
        /// <summary>
        /// The DateTime overload calls this double overload, so overriding this one also covers
        /// stored times.
        /// </summary>
        public virtual DateTime GlobalVariableSet(string name, double value) { return default(DateTime); }

        /// <summary>
        /// A time is stored as its MQL4 datetime seconds.
        /// </summary>
        public virtual DateTime GlobalVariableSet(string name, DateTime value) { return GlobalVariableSet(name, (double)new datetime(value)); }

        /// <summary>
        /// The conditional set reports false by default, as if the check value never matched.
        /// </summary>
        public virtual bool GlobalVariableSetOnCondition(string name, double value, double checkValue) { return false; }
        public virtual int GlobalVariablesDeleteAll(string prefix_name = null) { return 0; }
        public virtual int GlobalVariablesTotal() { return 0; }

        /// <summary>
        /// FileOpen returns -1, an invalid handle, and the other file calls then fail quietly with
        /// false, 0 or no action.
        /// </summary>
        public virtual int FileOpen(string fileName, BarSelector mode, int delimiter) { return -1; }
        public virtual bool FileSeek(int handle, int offset, LogLevel origin) { return false; }
        public virtual int FileWrite(int handle, params object[] prmts) { return 0; }
        public virtual void FileClose(int handle) { }

        #endregion

        #region Technical indicators

        /// <summary>
        /// Each built-in indicator returns 0 for every argument until a context computes it, so a
        /// script cannot tell an unsupported indicator from a true zero reading.
        /// </summary>
        public virtual double iAC(string symbol, TIME_FRAMES timeframe, int shift) { return 0; }
        public virtual double iAD(string symbol, TIME_FRAMES timeframe, int shift) { return 0; }
        public virtual double iAlligator(string symbol, TIME_FRAMES timeframe, int jaw_period, int jaw_shift, int teeth_period, int teeth_shift, int lips_period, int lips_shift, MA_METHODS ma_method, APPLY_PRICES applied_price, LineKind mode, int shift) { return 0; }
        public virtual double iADX(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, IndicatorSource mode, int shift) { return 0; }
        public virtual double iATR(string symbol, TIME_FRAMES timeframe, int period, int shift) { return 0; }
        public virtual double iAO(string symbol, TIME_FRAMES timeframe, int shift) { return 0; }
        public virtual double iBearsPower(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iBands(string symbol, TIME_FRAMES timeframe, int period, int deviation, int bands_shift, APPLY_PRICES applied_price, BufferMode mode, int shift) { return 0; }
        public virtual double iBullsPower(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iCCI(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, int shift) { return 0; }
        /// <summary>
        /// The four iCustom overloads differ only in how many custom parameters they pass before
        /// mode and shift. A context that supports custom indicators must override each arity it
        /// expects to be called with.
        /// </summary>
        public virtual double iCustom(string symbol, TIME_FRAMES timeframe, string name, object param1, int mode, int shift) { return 0; }
        public virtual double iCustom(string symbol, TIME_FRAMES timeframe, string name, object param1, object param2, int mode, int shift) { return 0; }
        public virtual double iCustom(string symbol, TIME_FRAMES timeframe, string name, object param1, object param2, object param3, int mode, int shift) { return 0; }
        public virtual double iCustom(string symbol, TIME_FRAMES timeframe, string name, object param1, object param2, object param3, object param4, int mode, int shift) { return 0; }
        public virtual double iDeMarker(string symbol, TIME_FRAMES timeframe, int period, int shift) { return 0; }
        public virtual double iEnvelopes(string symbol, TIME_FRAMES timeframe, int ma_period, MA_METHODS ma_method, int ma_shift, APPLY_PRICES applied_price, double deviation, BufferMode mode, int shift) { return 0; }
        public virtual double iForce(string symbol, TIME_FRAMES timeframe, int period, MA_METHODS ma_method, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iFractals(string symbol, TIME_FRAMES timeframe, BufferMode mode, int shift) { return 0; }
        public virtual double iGator(string symbol, TIME_FRAMES timeframe, int jaw_period, int jaw_shift, int teeth_period, int teeth_shift, int lips_period, int lips_shift, MA_METHODS ma_method, APPLY_PRICES applied_price, BufferMode mode, int shift) { return 0; }
        public virtual double iIchimoku(string symbol, TIME_FRAMES timeframe, int tenkan_sen, int kijun_sen, int senkou_span_b, ComponentMode mode, int shift) { return 0; }
        public virtual double iBWMFI(string symbol, TIME_FRAMES timeframe, int shift) { return 0; }
        public virtual double iMomentum(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iMFI(string symbol, TIME_FRAMES timeframe, int period, int shift) { return 0; }
        public virtual double iMA(string symbol, TIME_FRAMES timeframe, int ma_period, int ma_shift, MA_METHODS ma_method, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iOsMA(string symbol, TIME_FRAMES timeframe, int fast_ema_period, int slow_ema_period, int signal_period, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iMACD(string symbol, TIME_FRAMES timeframe, int fast_ema_period, int slow_ema_period, int signal_period, APPLY_PRICES applied_price, SignalMode mode, int shift) { return 0; }
        public virtual double iOBV(string symbol, TIME_FRAMES timeframe, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iSAR(string symbol, TIME_FRAMES timeframe, double step, double maximum, int shift) { return 0; }
        public virtual double iRSI(string symbol, TIME_FRAMES timeframe, int period, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iRVI(string symbol, TIME_FRAMES timeframe, int period, SignalMode mode, int shift) { return 0; }
        public virtual double iStdDev(string symbol, TIME_FRAMES timeframe, int ma_period, int ma_shift, MA_METHODS ma_method, APPLY_PRICES applied_price, int shift) { return 0; }
        public virtual double iStochastic(string symbol, TIME_FRAMES timeframe, int k_period, int d_period, int slowing, MA_METHODS ma_method, PriceField price_field, SignalMode mode, int shift) { return 0; }
        public virtual double iWPR(string symbol, TIME_FRAMES timeframe, int period, int shift) { return 0; }
        /// <summary>
        /// iHighest and iLowest return -1 rather than a bar index by default; count and start
        /// default to 0.
        /// </summary>
        public virtual int iHighest(string symbol, TIME_FRAMES timeframe, SeriesType type, int count = 0, int start = 0) { return -1; }
        public virtual int iLowest(string symbol, TIME_FRAMES timeframe, SeriesType type, int count = 0, int start = 0) { return -1; }
        /// <summary>
        /// iVolume forwards to VolumeAt, so a context that supplies bar volumes gets this indicator
        /// without overriding it.
        /// </summary>
        public virtual double iVolume(string symbol, TIME_FRAMES timeframe, int shift) { return VolumeAt(shift); }

        #endregion

        #region Trading

        /// <summary>
        /// Every close, delete and modify call reports failure by default. Arrow colours default to
        /// CLR_NONE, the LineSettings value for no arrow.
        /// </summary>
        public virtual bool OrderClose(int ticket, double lots, double price, int slippage, LineSettings arrow_color = LineSettings.CLR_NONE) { return false; }
        public virtual bool OrderCloseBy(int ticket, int opposite, LineSettings arrow_color = LineSettings.CLR_NONE) { return false; }
        public virtual double OrderClosePrice() { return 0; }
        public virtual DateTime OrderCloseTime() { return default(DateTime); }
        public virtual string OrderComment() { return null; }
        public virtual double OrderCommission() { return 0; }
        public virtual bool OrderDelete(int ticket, LineSettings arrow_color = LineSettings.CLR_NONE) { return false; }
        public virtual DateTime OrderExpiration() { return default(DateTime); }
        public virtual double OrderLots() { return 0; }
        public virtual int OrderMagicNumber() { return 0; }
        public virtual bool OrderModify(int ticket, double price, double stoploss, double takeprofit, DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE) { return false; }
        public virtual double OrderOpenPrice() { return 0; }
        public virtual DateTime OrderOpenTime() { return default(DateTime); }
        public virtual void OrderPrint() { }
        public virtual double OrderProfit() { return 0; }
        /// <summary>
        /// OrderSelect fails by default, so the order readers that follow a selection, such as
        /// OrderTicket, OrderLots and OrderProfit, report 0, null or an empty time.
        /// </summary>
        public virtual bool OrderSelect(int index, OrderStatus select, OrderFilter pool = OrderFilter.MODE_TRADES) { return false; }
        /// <summary>
        /// OrderSend returns -1, meaning no ticket, by default. The comment, magic number,
        /// expiration and arrow colour are optional and default to an empty comment, 0, an empty
        /// time and CLR_NONE.
        /// </summary>
        public virtual int OrderSend(string symbol, SignalDirection cmd, double volume, double price, int slippage, double stoploss, double takeprofit, string comment = "", int magic = 0, DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE) { return -1; }
        public virtual int OrdersHistoryTotal() { return 0; }
        public virtual double OrderStopLoss() { return 0; }
        public virtual int OrdersTotal() { return 0; }
        public virtual double OrderSwap() { return 0; }
        public virtual string OrderSymbol() { return null; }
        public virtual double OrderTakeProfit() { return 0; }
        public virtual int OrderTicket() { return 0; }
        /// <summary>
        /// With no order selected, the type is NoSignal.
        /// </summary>
        public virtual SignalDirection OrderType() { return SignalDirection.NoSignal; }

        #endregion

        #region Helpers (written in Mql4FunctionBase)

        /// <summary>
        /// From here every member is abstract, with no fallback value. Unlike the virtual calls
        /// above, a subclass that leaves any of them out cannot be instantiated.
        /// </summary>
        public abstract double GetAppliedPrice(int shift, APPLY_PRICES appliedPrice);

        /// <summary>
        /// ArrayCopy's start offsets and count default to 0.
        /// </summary>
        public abstract int ArrayCopy(double[] dest, double[] source, int start_dest = 0, int start_source = 0, int count = 0);
        public abstract int ArrayInitialize(double[] array, double value);
        public abstract int ArrayInitialize(Series<double> array, double value);
        public abstract int ArrayMaximum(double[] array, int count = 0, int start = 0);
        public abstract int ArrayMinimum(double[] array, int count = 0, int start = 0);
        /// <summary>
        /// The ArrayResize overloads take the array by reference, so an implementation can hand
        /// back a new, resized array in the caller's variable.
        /// </summary>
        public abstract int ArrayResize(ref int[] array, int newSize);
        public abstract int ArrayResize(ref double[] array, int newSize);
        public abstract int ArraySize(int[] array);
        public abstract int ArraySize(double[] array);
        public abstract double iMAOnArray(Series<double> array, int total, int period, int ma_shift, MA_METHODS ma_method, int shift);

        public abstract string CharToStr(int charCode);
        public abstract string DoubleToStr(double value, int digits);
        public abstract double NormalizeDouble(double value, int digits);
        public abstract double StrToDouble(string value);
        public abstract int StrToInteger(string value);
        public abstract DateTime StrToTime(string value);
        /// <summary>
        /// TimeToStr's mode defaults to the TIME_DATE and TIME_MINUTES flags combined with a
        /// bitwise or.
        /// </summary>
        public abstract string TimeToStr(DateTime value, AccountField mode = AccountField.TIME_DATE | AccountField.TIME_MINUTES);
        public abstract int RGB(int red, int green, int blue);
        public abstract bool CompareDoubles(double number1, double number2);
        public abstract string DoubleToStrMorePrecision(double number, int precision);
        public abstract string IntegerToHexString(int integer_number);
        public abstract string ErrorDescription(int errorCode);

        /// <summary>
        /// StringConcatenate takes any number of values of any type as a params array.
        /// </summary>
        public abstract string StringConcatenate(params object[] prmts);
        public abstract int StringFind(string text, string matched_text, int start = 0);
        public abstract int StringGetChar(string text, int pos);
        public abstract int StringLen(string text);
        public abstract string StringSetChar(string text, int pos, int value);
        public abstract string StringSubstr(string text, int start, int length = 0);
        public abstract string StringTrimLeft(string text);
        public abstract string StringTrimRight(string text);

        /// <summary>
        /// TimeCurrent is abstract, unlike the virtual CurrentTime above. Each of the Time* parts
        /// takes the date to split instead of reading the current bar.
        /// </summary>
        public abstract DateTime TimeCurrent();
        public abstract int TimeDay(DateTime date);
        public abstract System.DayOfWeek TimeDayOfWeek(DateTime date);
        public abstract int TimeDayOfYear(DateTime date);
        public abstract int TimeHour(DateTime date);
        public abstract int TimeMinute(DateTime date);
        public abstract int TimeMonth(DateTime date);
        public abstract int TimeSeconds(DateTime date);
        public abstract int TimeYear(DateTime date);

        /// <summary>
        /// MathMax and MathMin have both int and double overloads, so integer arguments resolve to
        /// the int forms and return int.
        /// </summary>
        public abstract double MathAbs(double value);
        public abstract double MathArccos(double value);
        public abstract double MathArcsin(double value);
        public abstract double MathArctan(double value);
        public abstract double MathCeil(double value);
        public abstract double MathCos(double value);
        public abstract double MathExp(double value);
        public abstract double MathFloor(double value);
        public abstract double MathLog(double value);
        public abstract int MathMax(int value1, int value2);
        public abstract double MathMax(double value1, double value2);
        public abstract int MathMin(int value1, int value2);
        public abstract double MathMin(double value1, double value2);
        public abstract double MathPow(double base_number, double exponent);
        public abstract int MathRand();
        public abstract double MathRound(double value);
        public abstract double MathSin(double value);
        public abstract double MathSqrt(double value);
        public abstract double MathTan(double value);

        #endregion
    }
}
