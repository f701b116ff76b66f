/*
 * Implements the MqlExecutionBase members by turning each call into one ExecuteCommand request.
 * The request is a command string taken from StringTable plus an object array of arguments, and
 * ValueConverters parses the text reply into the return type. Most enum arguments are cast to int
 * before they are placed in the array; other values go in as passed. Account identity, symbol and
 * digits are read once and kept in fields, with null or -1 meaning not yet read; every other
 * member asks afresh on each call. No member checks a reply before parsing it, so ValueConverters
 * alone decides what an unexpected reply turns into.
 */
using System;
using System.Runtime.CompilerServices;
using AccountServices;
using App.Security;
using Text;
using Trading.DataParsing;

#region Sabitler
namespace DrasaVo.Support
{
    /// <summary>
    /// Holds no connection of its own. Every member calls the inherited ExecuteCommand, so how a
    /// request travels and what happens when it fails are settled in MqlExecutionBase, not here.
    /// </summary>
    public class MqlBridge : MqlExecutionBase
    {
        #region Değişkenler
        /// <summary>
        /// The five string fields below cache replies that are read only once; null means not read
        /// yet. A null reply leaves the field null, so the next call sends the command again, while
        /// an empty string counts as read and is kept.
        /// </summary>
        private string _accountCompany;
        private string _accountCurrency;
        private string _accountName;
        private string _accountServer;
        private string _symbol;
        /// <summary>
        /// The four numeric caches start at -1 as their not-yet-read mark. A real reply of -1 can't
        /// be told apart from that mark, so such a value is fetched again on every call. Any other
        /// value, including 0, is kept from the first read on.
        /// </summary>
        private double _accountCredit = -1d;
        private int _accountLeverage = -1;
        private int _accountNumber = -1;
        private int _digits = -1;
        #endregion

        /// <summary>
        /// Ask and Bid are sent anew on every call and nothing is kept between calls, so two reads
        /// are two separate requests.
        /// </summary>
        [SpecialName]
        public override double GetAsk() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString426(), new object[] { })); }
        /// <summary>
        /// The count is parsed with ParseInt, while VolumeAt parses a double and then casts it.
        /// </summary>
        [SpecialName]
        public override int GetBarCount() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString74(), new object[] { })); }
        [SpecialName]
        public override double GetBid() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString427(), new object[] { })); }
        /// <summary>
        /// The bar index is the only argument. HighAt, LowAt, OpenAt, TimeAt and VolumeAt share
        /// this one-element layout and differ only in command and parser. No symbol or timeframe is
        /// sent, so the series they read is not chosen in this class.
        /// </summary>
        public override double CloseAt(int index) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString270(), new object[] { index })); }
        /// <summary>
        /// Read once and then reused, unlike GetTickSize below, which asks every time. Example: the
        /// first call parses a reply of 5 into _digits, and later calls return 5 without sending a
        /// request.
        /// </summary>
        [SpecialName]
        public override int GetDigits() { if (_digits == -1) _digits = ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString428(), new object[] { })); return _digits; }
        public override double HighAt(int index) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString429(), new object[] { index })); }
        public override double LowAt(int index) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString430(), new object[] { index })); }
        public override double OpenAt(int index) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString269(), new object[] { index })); }
        /// <summary>
        /// Not cached, although GetDigits is, so each call costs one request.
        /// </summary>
        [SpecialName]
        public override double GetTickSize() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString431(), new object[] { })); }
        /// <summary>
        /// The bar time goes through ParseDateTime, which sets which text layouts are accepted.
        /// </summary>
        public override DateTime TimeAt(int index) { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString432(), new object[] { index })); }
        /// <summary>
        /// The reply is parsed as a double and then cast to int, which drops any fraction toward
        /// zero: 1234.9 becomes 1234 and -2.7 becomes -2.
        /// </summary>
        public override int VolumeAt(int index) { return (int)ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString433(), new object[] { index })); }
        /// <summary>
        /// Never cached, unlike AccountCredit.
        /// </summary>
        public override double AccountBalance() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString434(), new object[] { })); }
        /// <summary>
        /// Only the first reply is cached, so later calls return that first value for the lifetime
        /// of this instance. If the first reply
        /// parses to -1, nothing is cached and the next call asks again. Two threads calling this
        /// at the same time may both send the command, and the later write wins.
        /// </summary>
        public override double AccountCredit() { if (_accountCredit == -1d) _accountCredit = ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString435(), new object[] { })); return _accountCredit; }
        /// <summary>
        /// The raw reply is cached with no parsing. An empty reply is stored and returned from then
        /// on, because only null counts as unread.
        /// </summary>
        public override string AccountCompany() { if (_accountCompany == null) _accountCompany = ExecuteCommand(StringTable.GetString436(), new object[] { }); return _accountCompany; }
        /// <summary>
        /// Same caching scheme as AccountCompany: read once, then returned from _accountCurrency.
        /// </summary>
        public override string AccountCurrency() { if (_accountCurrency == null) _accountCurrency = ExecuteCommand(StringTable.GetString437(), new object[] { }); return _accountCurrency; }
        /// <summary>
        /// Equity, free margin, margin and profit are read live on every call, while the identity
        /// values around them are cached.
        /// </summary>
        public override double GetEquity() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString438(), new object[] { })); }
        public override double GetFreeMargin() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString439(), new object[] { })); }
        /// <summary>
        /// cmd is placed in the array as the enum itself, not cast to int as in OrderSend. Its
        /// formatting therefore depends on how ExecuteCommand turns an enum into text.
        /// </summary>
        public override double AccountFreeMarginCheck(string symbol, SignalDirection cmd, double volume) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString440(), new object[] { symbol, cmd, volume })); }
        /// <summary>
        /// Sends no arguments and parses the reply as a double, while the stop-out members below
        /// parse theirs with ParseInt.
        /// </summary>
        public override double AccountFreeMarginMode() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString441(), new object[] { })); }
        /// <summary>
        /// Cached with -1 as the unread mark. Example: a reply of 100 gives 100 on this call and on
        /// every later one, with no further request.
        /// </summary>
        public override int AccountLeverage() { if (_accountLeverage == -1) _accountLeverage = ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString442(), new object[] { })); return _accountLeverage; }
        public override double AccountMargin() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString443(), new object[] { })); }
        /// <summary>
        /// Cached in _accountName; a null reply is retried on the next call.
        /// </summary>
        public override string AccountName() { if (_accountName == null) _accountName = ExecuteCommand(StringTable.GetString444(), new object[] { }); return _accountName; }
        /// <summary>
        /// The number is read once and kept. GetLastError, just below, is not cached and asks each
        /// time.
        /// </summary>
        public override int AccountNumber() { if (_accountNumber == -1) _accountNumber = ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString445(), new object[] { })); return _accountNumber; }
        /// <summary>
        /// Not cached; each call sends the command again.
        /// </summary>
        public override double AccountProfit() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString446(), new object[] { })); }
        /// <summary>
        /// Cached in _accountServer under the same null-means-unread rule as the other strings.
        /// </summary>
        public override string AccountServer() { if (_accountServer == null) _accountServer = ExecuteCommand(StringTable.GetString447(), new object[] { }); return _accountServer; }
        /// <summary>
        /// Level and mode are both read live, each with its own command.
        /// </summary>
        public override int AccountStopoutLevel() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString448(), new object[] { })); }
        public override int AccountStopoutMode() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString449(), new object[] { })); }
        public override int GetLastError() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString450(), new object[] { })); }
        /// <summary>
        /// The reply becomes a bool through IsDefaultSetting, as for every bool member here; that
        /// helper alone decides which replies count as true.
        /// </summary>
        public override bool IsTradeAllowed() { return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString451(), new object[] { })); }
        /// <summary>
        /// The caller's params array is handed on as the argument array without a copy, and the
        /// reply is thrown away. Calling Comment((object[])null) passes a null array on to
        /// ExecuteCommand.
        /// </summary>
        public override void Comment(params object[] prmts) { ExecuteCommand(StringTable.GetString280(), prmts); }
        /// <summary>
        /// prop_id is sent as its int value after the symbol, and the reply is parsed as a double
        /// for every property.
        /// </summary>
        public override double MarketInfo(string symbol, SymbolProperty prop_id) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString452(), new object[] { symbol, (int)prop_id })); }
        /// <summary>
        /// Same as Comment: the caller's params array becomes the command arguments directly and
        /// the reply is ignored.
        /// </summary>
        public override void Print(params object[] prmts) { ExecuteCommand(StringTable.GetString453(), prmts); }
        /// <summary>
        /// Day through Year each send their own command, so reading several date parts makes
        /// several requests. Nothing here reads them together as one moment.
        /// </summary>
        public override int Day() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString454(), new object[] { })); }
        /// <summary>
        /// The return type is written as System.DayOfWeek because, inside this class, the bare name
        /// DayOfWeek refers to this method. ParseDayOfWeek maps the reply to the enum.
        /// </summary>
        public override System.DayOfWeek DayOfWeek() { return ValueConverters.ParseDayOfWeek(ExecuteCommand(StringTable.GetString455(), new object[] { })); }
        public override int DayOfYear() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString456(), new object[] { })); }
        public override int Hour() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString457(), new object[] { })); }
        public override int Minute() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString458(), new object[] { })); }
        public override int Month() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString459(), new object[] { })); }
        public override int Seconds() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString460(), new object[] { })); }
        /// <summary>
        /// CurrentTime and TimeLocal send different commands, so they can differ by the gap
        /// between the two clocks involved.
        /// </summary>
        public override DateTime CurrentTime() { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString461(), new object[] { })); }
        public override DateTime TimeLocal() { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString462(), new object[] { })); }
        public override int Year() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString463(), new object[] { })); }
        /// <summary>
        /// Check, delete and get send the name as their only argument. Check and delete turn the
        /// reply into a bool, and get parses it as a double.
        /// </summary>
        public override bool GlobalVariableCheck(string name) { return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString464(), new object[] { name })); }
        public override bool GlobalVariableDel(string name) { return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString465(), new object[] { name })); }
        public override double GlobalVariableGet(string name) { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString466(), new object[] { name })); }
        /// <summary>
        /// Returns the raw reply without parsing, so whatever text comes back, empty or null, is
        /// handed to the caller as it is.
        /// </summary>
        public override string GlobalVariableName(int index) { return ExecuteCommand(StringTable.GetString467(), new object[] { index }); }
        /// <summary>
        /// The reply is parsed as a DateTime, not as a bool or double, so a set returns a time
        /// value.
        /// </summary>
        public override DateTime GlobalVariableSet(string name, double value) { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString468(), new object[] { name, value })); }
        /// <summary>
        /// The array order is name, from, to; swapping from and to changes the request.
        /// </summary>
        public override bool GlobalVariableSetOnCondition(string name, double from, double to) { return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString469(), new object[] { name, from, to })); }
        /// <summary>
        /// A null prefix_name is still sent as one null element, so the command always carries
        /// exactly one argument.
        /// </summary>
        public override int GlobalVariablesDeleteAll(string prefix_name = null) { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString470(), new object[] { prefix_name })); }
        /// <summary>
        /// The total is parsed as an int.
        /// </summary>
        public override int GlobalVariablesTotal() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString471(), new object[] { })); }
        /// <summary>
        /// Every indicator member sends symbol first, the timeframe cast to int second and shift
        /// last. The indicator's own settings sit between them in the order of the parameter list.
        /// </summary>
        public override double iAC(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString472(), new object[] { symbol, (int)timeframe, shift }));
        }
        public override double iAD(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString473(), new object[] { symbol, (int)timeframe, shift }));
        }
        /// <summary>
        /// Twelve values are sent, with every enum cast to int. iGator below sends the same twelve
        /// in the same order under a different command, with a BufferMode in the place of LineKind.
        /// </summary>
        public override double iAlligator(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int jaw_period, int jaw_shift, int teeth_period, int teeth_shift, int lips_period, int lips_shift, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, LineKind mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString474(), new object[] { symbol, (int)timeframe, jaw_period, jaw_shift, teeth_period, teeth_shift, lips_period, lips_shift, (int)ma_method, (int)applied_price, (int)mode, shift }));
        }
        /// <summary>
        /// Both applied_price and prices are cast to int and sent, six values in all.
        /// </summary>
        public override double iADX(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, IndicatorSource prices, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString475(), new object[] { symbol, (int)timeframe, period, (int)applied_price, (int)prices, shift }));
        }
        /// <summary>
        /// Four values: symbol, timeframe, period, shift.
        /// </summary>
        public override double iATR(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString476(), new object[] { symbol, (int)timeframe, period, shift }));
        }
        public override double iAO(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString477(), new object[] { symbol, (int)timeframe, shift }));
        }
        public override double iBearsPower(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString478(), new object[] { symbol, (int)timeframe, period, (int)applied_price, shift }));
        }
        /// <summary>
        /// deviation is an int here, while iEnvelopes sends a double deviation. The
        /// receiver sees whichever numeric form each method supplies.
        /// </summary>
        public override double iBands(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, int deviation, int bands_shift, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, BufferMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString479(), new object[] { symbol, (int)timeframe, period, deviation, bands_shift, (int)applied_price, (int)mode, shift }));
        }
        public override double iBullsPower(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString480(), new object[] { symbol, (int)timeframe, period, (int)applied_price, shift }));
        }
        public override double iCCI(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString481(), new object[] { symbol, (int)timeframe, period, (int)applied_price, shift }));
        }
        /// <summary>
        /// The four iCustom overloads share one command string and differ only in how many mode
        /// objects sit between name and the two trailing ints. The arrays hold 6, 7, 8 or 9
        /// elements, and that length is all that sets them apart. The mode objects are sent as
        /// given, not cast.
        /// </summary>
        public override double iCustom(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, string name, object mode, int isExternalEAorEx, int rcode)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString482(), new object[] { symbol, (int)timeframe, name, mode, isExternalEAorEx, rcode }));
        }
        /// <summary>
        /// Seven elements: one more mode object than the overload above.
        /// </summary>
        public override double iCustom(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, string name, object mode, object mode1, int isExternalEAorEx, int rcode)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString482(), new object[] { symbol, (int)timeframe, name, mode, mode1, isExternalEAorEx, rcode }));
        }
        /// <summary>
        /// Eight elements, with mode, mode1 and mode2 in that order.
        /// </summary>
        public override double iCustom(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, string name, object mode, object mode1, object mode2, int isExternalEAorEx, int rcode)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString482(), new object[] { symbol, (int)timeframe, name, mode, mode1, mode2, isExternalEAorEx, rcode }));
        }
        /// <summary>
        /// Nine elements, the longest of the four layouts.
        /// </summary>
        public override double iCustom(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, string name, object mode, object mode1, object mode2, object mode3, int isExternalEAorEx, int rcode)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString482(), new object[] { symbol, (int)timeframe, name, mode, mode1, mode2, mode3, isExternalEAorEx, rcode }));
        }
        /// <summary>
        /// Four values, with the period as the only setting.
        /// </summary>
        public override double iDeMarker(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString483(), new object[] { symbol, (int)timeframe, period, shift }));
        }
        /// <summary>
        /// Nine values. deviation goes as a double, and ma_method comes before ma_shift here, the
        /// reverse of iMA, so the two layouts are not interchangeable.
        /// </summary>
        public override double iEnvelopes(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int ma_period, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, int ma_shift, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, double deviation, BufferMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString484(), new object[] { symbol, (int)timeframe, ma_period, (int)ma_method, ma_shift, (int)applied_price, deviation, (int)mode, shift }));
        }
        public override double iForce(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString485(), new object[] { symbol, (int)timeframe, period, (int)ma_method, (int)applied_price, shift }));
        }
        /// <summary>
        /// There is no period; mode picks the buffer and is sent as an int.
        /// </summary>
        public override double iFractals(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, BufferMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString486(), new object[] { symbol, (int)timeframe, (int)mode, shift }));
        }
        public override double iGator(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int jaw_period, int jaw_shift, int teeth_period, int teeth_shift, int lips_period, int lips_shift, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, BufferMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString487(), new object[] { symbol, (int)timeframe, jaw_period, jaw_shift, teeth_period, teeth_shift, lips_period, lips_shift, (int)ma_method, (int)applied_price, (int)mode, shift }));
        }
        /// <summary>
        /// The three line periods are sent in the order tenkan_sen, kijun_sen, senkou_span_b,
        /// followed by the mode as an int.
        /// </summary>
        public override double iIchimoku(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int tenkan_sen, int kijun_sen, int senkou_span_b, ComponentMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString488(), new object[] { symbol, (int)timeframe, tenkan_sen, kijun_sen, senkou_span_b, (int)mode, shift }));
        }
        /// <summary>
        /// Only shift is sent, with no period, unlike iMomentum and iWPR.
        /// </summary>
        public override double iBWMFI(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString489(), new object[] { symbol, (int)timeframe, shift }));
        }
        public override double iMomentum(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString490(), new object[] { symbol, (int)timeframe, period, (int)applied_price, shift }));
        }
        public override double iMFI(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString491(), new object[] { symbol, (int)timeframe, period, shift }));
        }
        /// <summary>
        /// Unlike iForce, this sends ma_shift before ma_method. The two array
        /// layouts are not interchangeable.
        /// </summary>
        public override double iMA(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int ma_period, int ma_shift, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString492(), new object[] { symbol, (int)timeframe, ma_period, ma_shift, (int)ma_method, (int)applied_price, shift }));
        }
        /// <summary>
        /// Same seven values as the first seven of iMACD, without a mode; iMACD inserts its mode
        /// just before shift.
        /// </summary>
        public override double iOsMA(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int fast_ema_period, int slow_ema_period, int signal_period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString493(), new object[] { symbol, (int)timeframe, fast_ema_period, slow_ema_period, signal_period, (int)applied_price, shift }));
        }
        public override double iMACD(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int fast_ema_period, int slow_ema_period, int signal_period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, SignalMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString494(), new object[] { symbol, (int)timeframe, fast_ema_period, slow_ema_period, signal_period, (int)applied_price, (int)mode, shift }));
        }
        public override double iOBV(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString495(), new object[] { symbol, (int)timeframe, (int)applied_price, shift }));
        }
        /// <summary>
        /// step and maximum go as doubles, and nothing else is sent besides symbol, timeframe and
        /// shift.
        /// </summary>
        public override double iSAR(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, double step, double maximum, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString496(), new object[] { symbol, (int)timeframe, step, maximum, shift }));
        }
        public override double iRSI(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString497(), new object[] { symbol, (int)timeframe, period, (int)applied_price, shift }));
        }
        /// <summary>
        /// Five values; mode is cast to int and placed before shift.
        /// </summary>
        public override double iRVI(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, SignalMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString498(), new object[] { symbol, (int)timeframe, period, (int)mode, shift }));
        }
        /// <summary>
        /// Same layout as iMA, with ma_shift sent before ma_method.
        /// </summary>
        public override double iStdDev(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int ma_period, int ma_shift, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, DrasaVo.BLL.MQLConstants.APPLY_PRICES applied_price, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString499(), new object[] { symbol, (int)timeframe, ma_period, ma_shift, (int)ma_method, (int)applied_price, shift }));
        }
        /// <summary>
        /// Nine values. ma_method, price_field and mode are each cast to int.
        /// </summary>
        public override double iStochastic(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int k_period, int d_period, int slowing, DrasaVo.BLL.MQLConstants.MA_METHODS ma_method, PriceField price_field, SignalMode mode, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString500(), new object[] { symbol, (int)timeframe, k_period, d_period, slowing, (int)ma_method, (int)price_field, (int)mode, shift }));
        }
        public override double iWPR(string symbol, DrasaVo.BLL.MQLConstants.TIME_FRAMES timeframe, int period, int shift)
        {
            return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString501(), new object[] { symbol, (int)timeframe, period, shift }));
        }
        /// <summary>
        /// arrow_color defaults to CLR_NONE and is always sent as its int value, so a caller that
        /// leaves it out still fills the colour slot. Five values in all.
        /// </summary>
        public override bool OrderClose(int ticket, double lots, double price, int slippage, LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString502(), new object[] { ticket, lots, price, slippage, (int)arrow_color }));
        }
        /// <summary>
        /// The array holds ticket, slippage and colour, three values in all.
        /// </summary>
        public override bool OrderCloseBy(int ticket, int slippage, LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString503(), new object[] { ticket, slippage, (int)arrow_color }));
        }
        /// <summary>
        /// The order getters from here on send no arguments and so carry no ticket or index. Which
        /// order they describe is not set anywhere in this class.
        /// </summary>
        public override double OrderClosePrice() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString504(), new object[] { })); }
        public override DateTime OrderCloseTime() { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString505(), new object[] { })); }
        public override string OrderComment() { return ExecuteCommand(StringTable.GetString506(), new object[] { }); }
        public override double OrderCommission() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString507(), new object[] { })); }
        /// <summary>
        /// Two values: the ticket and the colour cast to int.
        /// </summary>
        public override bool OrderDelete(int ticket, LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString508(), new object[] { ticket, (int)arrow_color }));
        }
        public override DateTime OrderExpiration() { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString509(), new object[] { })); }
        public override double OrderLots() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString510(), new object[] { })); }
        public override int OrderMagicNumber() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString511(), new object[] { })); }
        /// <summary>
        /// expiration defaults to default(DateTime) and is placed in the array as a DateTime, not
        /// converted. How it is written out is left to ExecuteCommand.
        /// </summary>
        public override bool OrderModify(int ticket, double price, double stoploss, double takeprofit, DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString512(), new object[] { ticket, price, stoploss, takeprofit, expiration, (int)arrow_color }));
        }
        public override double OrderOpenPrice() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString513(), new object[] { })); }
        public override DateTime OrderOpenTime() { return ValueConverters.ParseDateTime(ExecuteCommand(StringTable.GetString514(), new object[] { })); }
        /// <summary>
        /// The reply is ignored, as it is for Comment and Print.
        /// </summary>
        public override void OrderPrint() { ExecuteCommand(StringTable.GetString515(), new object[] { }); }
        public override double OrderProfit() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString516(), new object[] { })); }
        /// <summary>
        /// select and pool are sent as ints, and pool defaults to MODE_TRADES when omitted.
        /// IsDefaultSetting turns the reply into the result.
        /// </summary>
        public override bool OrderSelect(int index, OrderStatus select, OrderFilter pool = OrderFilter.MODE_TRADES)
        {
            return ValueConverters.IsDefaultSetting(ExecuteCommand(StringTable.GetString517(), new object[] { index, (int)select, (int)pool }));
        }
        /// <summary>
        /// Eleven values. cmd is cast to int here, unlike in AccountFreeMarginCheck. The defaults,
        /// an empty comment, magic 0, default expiration and CLR_NONE, are always sent. The reply
        /// is parsed as an int.
        /// </summary>
        public override int OrderSend(string symbol, SignalDirection cmd, double volume, double price, int slippage, double stoploss, double takeprofit, string comment = "", int magic = 0, DateTime expiration = default(DateTime), LineSettings arrow_color = LineSettings.CLR_NONE)
        {
            return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString518(), new object[] { symbol, (int)cmd, volume, price, slippage, stoploss, takeprofit, comment, magic, expiration, (int)arrow_color }));
        }
        /// <summary>
        /// The number of orders in the history.
        /// </summary>
        public override int OrdersHistoryTotal() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString519(), new object[] { })); }
        public override double OrderStopLoss() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString520(), new object[] { })); }
        /// <summary>
        /// The open-order count uses its own command, apart from OrdersHistoryTotal.
        /// </summary>
        public override int OrdersTotal() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString521(), new object[] { })); }
        public override double OrderSwap() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString522(), new object[] { })); }
        public override string OrderSymbol() { return ExecuteCommand(StringTable.GetString523(), new object[] { }); }
        public override double OrderTakeProfit() { return ValueConverters.ParseDouble(ExecuteCommand(StringTable.GetString524(), new object[] { })); }
        public override int OrderTicket() { return ValueConverters.ParseInt(ExecuteCommand(StringTable.GetString525(), new object[] { })); }
        /// <summary>
        /// ParseSignalDirection maps the reply into the same enum that OrderSend takes as cmd.
        /// </summary>
        public override SignalDirection OrderType() { return ValueConverters.ParseSignalDirection(ExecuteCommand(StringTable.GetString526(), new object[] { })); }
        /// <summary>
        /// Cached like the account strings: once a non-null reply is read, this instance returns
        /// that symbol for its whole life.
        /// </summary>
        public override string Symbol() { if (_symbol == null) _symbol = ExecuteCommand(StringTable.GetString527(), new object[] { }); return _symbol; }
        /// <summary>
        /// The reply goes through ParseTimeFrame.
        /// </summary>
        public override DrasaVo.BLL.MQLConstants.TIME_FRAMES CurrentTimeFrame() { return ValueConverters.ParseTimeFrame(ExecuteCommand(StringTable.GetString528(), new object[] { })); }
    }
}
#endregion
