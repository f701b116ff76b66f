/*
 * Trades the chart symbol in groups of orders. A start signal opens a market order, and with
 * martingale on, further limit orders ("tosses") go in at the stop-loss distance with lots from a
 * multiplier table until the group is closed as a whole. OnTick runs ProcessDirection for one
 * signal-led side, or once per side with slot 0 for buys and slot 1 for sells, each slot with its
 * own magic number. ProcessDirection rebuilds the group's state from the open orders on every
 * tick, then closes or extends the group; when no market order is left, CanOpenNewGroup first
 * settles the finished group through OnGroupClosed and then gates the next one. Many helpers read
 * whichever order the Executor has selected last, so the order of OrderSelect calls decides what
 * they see. Day and group money limits, fouls, recovery, shared lots and a cross-instance lock are
 * kept in fields and in terminal global variables.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using AccountServices;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.Core.Enums;
using DrasaVo.Support;
using Text;
using Trading.DataParsing;

namespace DrasaVo.BLL.ExpertAdvisor
{
    /// <summary>
    /// Settings are exposed as property-grid properties, many of them hidden (Browsable false). The
    /// trading code reads the backing fields directly, and only after SetAndValidateParameters has
    /// fixed their signs.
    /// </summary>
    public class DortavikEA : EABase
    {
        /// <summary>
        /// ApplyDefaults runs first so that the assignments below win over it. Field initializers
        /// have already run by then, so _tickLogEnabled, _soundEnabled and _useSymbolMagic end up
        /// false here even though they are declared true.
        /// </summary>
        public DortavikEA()
        {
            base.ApplyDefaults();
            
            #region Disable Optional Features

            _tickLogEnabled = false;
            _logEnabled = true;
            _soundEnabled = false;
            // With this off, GetMagicBase returns 101 and GetNextGroupNumber numbers groups from
            // an in-memory counter instead of reading order comments.
            _useSymbolMagic = false;

            #endregion
            
            #region Init Variables

            this.ResetLotMultipliers();

            // Stays empty until BuildMultipliers sizes it, which happens only when martingale is
            // enabled.
            _multipliers = new double[0];

            // Abandoned groups are tracked only in memory, so a fresh instance starts with none.
            _abandonedGroups = new int[0];

            // GetIndicators adds TradeStartIndicators unconditionally and the signal helpers pass
            // these lists to SignalCombiner, so each list starts non-null.
            this.TradeStartIndicators = new List<Indicator>();

            this.DoubleLotIndicators = new List<Indicator>();

            this.InstantCloseIndicators = new List<Indicator>();

            this.MartingaleIndicators = new List<Indicator>();

            this.FoulCancelIndicators = new List<Indicator>();

            #endregion
        }
        #region Varables and Properties

        /// <summary>
        /// Gates the terminal-wide lock used by CheckGlobalLock and IsGlobalLocked. _globalLockToss
        /// is the 1-based toss count at which a group takes the lock.
        /// </summary>
        bool _globalLockEnabled;
        int _globalLockToss;
        /// <summary>
        /// When set, start lots come from GetSharedLot and stop-loss pips from _sharedStopLossPip
        /// instead of the level table.
        /// </summary>
        bool _sharedLotMode;
        bool _scaleSharedStopLoss;
        /// <summary>
        /// A negative pip distance like the level stops. GetSharedLot and OnInit set it, and
        /// GetSharedStopLossPip returns it for every toss.
        /// </summary>
        int _sharedStopLossPip;
        bool _recoveryEnabled;
        /// <summary>
        /// Blocks only the opening of new groups in CanOpenNewGroup; groups that are already open
        /// are still managed each tick.
        /// </summary>
        bool _stopTrading;
        bool _tradeDouble;
        bool _oneBuyOneSell;
        /// <summary>
        /// With OneBuyOneSell, a losing group sets _lastDirection to its own side in OnGroupClosed,
        /// so the next group may repeat that side.
        /// </summary>
        bool _sameDirWhenLoss;
        /// <summary>
        /// Threshold passed to CombineWithThreshold for start signals only; the other indicator
        /// sets use 0.
        /// </summary>
        int _signalPowerForStartTrade;
        bool _doubleLotEnabled;
        bool _instantCloseEnabled;
        /// <summary>
        /// Hours a group must be open before instant close checks it. At 0 the check runs from the
        /// first tick, and with its own indicator set it also filters the entry signal in
        /// GetTradeSignal.
        /// </summary>
        double _instantCloseWaitHour;
        bool _foulsEnabled;
        bool _martingaleEnabled;
        /// <summary>
        /// Maximum number of market orders in a group. BuildMultipliers turns 0, or anything above
        /// _maxToss, into _maxToss.
        /// </summary>
        int _limitToss;
        bool _multiplierAsLots;
        MartingaleConditions _martingaleCondition;
        int _martingaleAfterToss;
        int _martingaleGainPip;
        double _martingaleGainPerc;
        int _trailingStopPip;
        /// <summary>
        /// After validation the profit limits are at least 0 and the loss limits at most 0; a value
        /// of 0 switches that limit off.
        /// </summary>
        int _maxProfitMoneyForGroup;
        int _maxProfitMoneyForDay;
        int _maxLossMoneyForGroup;
        int _maxLossMoneyForDay;
        bool _tradingHoursEnabled;
        int _tradingStartHour;
        bool _weekendProtection;
        int _mondayStartHour;
        bool _openFirstLimitInstantly;
        bool _disableLastSL;
        bool _leaveToFortune;
        /// <summary>
        /// Left at its default of 0, so GetProfitPips and GetPipsToTakeProfit round to whole
        /// points.
        /// </summary>
        int _pipDigits;
        double _minLot;
        double _maxLot;
        /// <summary>
        /// Slot i holds the lot for the order opened while i + 1 orders are open. It holds either a
        /// running product from _startLot or, with MultiplierAsLots, the raw table values.
        /// </summary>
        double[] _multipliers;
        /// <summary>
        /// Cached by GetMagicBase on first use; 0 means not computed yet.
        /// </summary>
        int _magicBase;
        int _groupCounter;
        /// <summary>
        /// Realized net profit for the day. CanOpenNewGroup reloads it from history when a day
        /// limit is set, and CloseSelectedOrder adds each close to it.
        /// </summary>
        double _dayProfit;
        // The last sum GetDayProfit read from the history, with the day and history size it holds
        // for.
        double _dayHistoryProfit;
        DateTime _dayHistoryDate;
        /// <summary>
        /// -1 can never equal a history size, so the first GetDayProfit call always reads the
        /// history.
        /// </summary>
        int _dayHistoryCount = -1;
        /// <summary>
        /// Group numbers whose orders ProcessDirection, HasOpenOrders, ModifyOrders and
        /// CloseMarketOrders skip, but only while DisableLastSL and LeaveToFortune are both on.
        /// </summary>
        int[] _abandonedGroups;
        List<Indicator> _tradeStartIndicators;
        List<Indicator> _instantCloseIndicators;
        List<Indicator> _doubleLotIndicators;
        List<Indicator> _martingaleIndicators;
        List<Indicator> _foulCancelIndicators;

        /// <summary>
        /// Chooses between GetGroupedProfitForDays (sums winning groups only) and GetProfitForDays
        /// (plain net) when the shared-lot profit is published.
        /// </summary>
        bool _sumGroupProfits = true;
        int _profitDays = 7;
        /// <summary>
        /// A recovery order's lots are the lots of the losing group's history order times this
        /// value, e.g. 0.2 × 5 = 1.0 before CheckLot.
        /// </summary>
        double _recoveryLotMultiplier = 5d;
        /// <summary>
        /// Per slot: the losing group that recovery will reopen, its summed loss, and whether a
        /// recovery order is currently open.
        /// </summary>
        int[] _recoveryGroup = new int[2];
        double[] _recoveryLoss = new double[2];
        bool[] _recoveryActive = new bool[2];
        /// <summary>
        /// Slippage in points, passed to every OrderSend and OrderClose.
        /// </summary>
        int _slippage = 10;
        /// <summary>
        /// Points added to a take profit or taken off a stop loss when a caller asks for the
        /// margin.
        /// </summary>
        int _spreadMargin = 15;
        bool _tickLogEnabled = true;
        bool _logEnabled = true;
        bool _soundEnabled = true;
        bool _tradeLong = true;
        bool _tradeShort = true;
        double _startLot = 0.1;
        int _riskPercentage = 100;
        int _doubleLotMultiplier = 2;
        bool _instantCloseByStartIndicators = true;
        int _foulExecuteCount = 1;
        FoulCancelRules _foulCancelRule = FoulCancelRules.ByIndicators;
        int _foulCancelEcurieToss = 2;
        int _foulCancelAfterHour = 1;
        /// <summary>
        /// Indexed by toss; a toss past the end reuses the last entry. The TakeProfitPip and
        /// StopLossPip setters replace each table with a single level.
        /// </summary>
        int[] _takeProfitLevels = new int[] { 100 };
        int[] _stopLossLevels = new int[] { 100 };
        int _tradingStopHour = 24;
        int _fridayStopHour = 24;
        bool _useSymbolMagic = true;
        bool _setInitialStops = true;
        /// <summary>
        /// Slot 0 is used by the buy side in two-sided mode and by the only side otherwise; slot 1
        /// is used by the sell side. IsOwnMagic accepts both.
        /// </summary>
        int[] _magicNumbers = new int[] { 2012071601, 2012071602 };
        /// <summary>
        /// Width the group number is padded to in BuildComment and the count of characters
        /// GetGroupNumber reads back.
        /// </summary>
        int _groupDigits = 7;
        int _lotDigits = 2;
        /// <summary>
        /// Upper bound for LimitToss and the value that replaces a LimitToss of 0.
        /// </summary>
        int _maxToss = 15;
        string _logPrefix = StringTable.GetString37();
        string _logFilePrefix = StringTable.GetString38();
        string _closeSound = StringTable.GetString137();
        string _openSound = StringTable.GetString39();
        string _martingaleSound = StringTable.GetString39();
        /// <summary>
        /// Names of terminal global variables shared by every instance in the terminal, so only one
        /// lock exists at a time.
        /// </summary>
        string _globalLockKey = StringTable.GetString138();
        string _globalLockFlagKey = StringTable.GetString139();
        string _globalLockMagicKey = StringTable.GetString140();
        string _globalLockMagicNumberKey = StringTable.GetString141();
        string _globalLockGroupKey = StringTable.GetString142();
        string _globalLockTossKey = StringTable.GetString143();
        string _globalLockTimeKey = StringTable.GetString144();
        /// <summary>
        /// Prefixes to which each instance appends its symbol to publish its profit and lot for
        /// GetSharedLot.
        /// </summary>
        string _groupProfitKeyPrefix = StringTable.GetString145();
        string _groupLotKeyPrefix = StringTable.GetString146();
        /// <summary>
        /// Group seen on the previous tick per slot. A nonzero value tells CanOpenNewGroup that
        /// OnGroupClosed still has to run for that group.
        /// </summary>
        int[] _lastGroup = new int[2];
        /// <summary>
        /// Order count seen on the previous tick per slot. A drop means an order left the group,
        /// and a rise means a limit filled.
        /// </summary>
        int[] _lastTossCount = new int[2];
        /// <summary>
        /// Side the next group may take under OneBuyOneSell; NoSignal allows either side.
        /// </summary>
        SignalDirection _lastDirection = SignalDirection.NoSignal;
        /// <summary>
        /// Set by GetBaseLot when the start lot was doubled, so GetMartingaleLot scales later
        /// tosses too.
        /// </summary>
        bool[] _doubledLot = new bool[2];
        bool[] _martingaleAllowed = new bool[2];
        /// <summary>
        /// Lowest profit in pips seen since the last toss. It starts at 0, so only a loss lowers
        /// it.
        /// </summary>
        double[] _worstPips = new double[2];
        /// <summary>
        /// Foul state per slot: losses counted, whether new groups are blocked, and the day of year
        /// and time the block began.
        /// </summary>
        int[] _foulCount = new int[2];
        bool[] _foulActive = new bool[2];
        int[] _foulDay = new int[2];
        DateTime[] _foulTime = new DateTime[] { DateTime.MinValue, DateTime.MinValue };
        /// <summary>
        /// Trailing state per slot: whether trailing has started and the highest pip profit seen
        /// since.
        /// </summary>
        bool[] _trailingActive = new bool[2];
        double[] _trailingPeak = new double[2];

        string _name = StringTable.GetString136();
        public override string Name
        {
            get { return _name; }
        }

        string _desc;
        public override string Description
        {
            get
            {
                // The description is built lazily, once an executor is attached. Building it also
                // runs validation, which normalizes the settings.
                if (string.IsNullOrEmpty(_desc) && Executor != null)
                {
                    // Validation has to run before SetDescription because it flips signs and
                    // builds _multipliers, and the text shows both.
                    this.SetAndValidateParameters();
                    this.SetDescription();
                }

                return _desc;
            }
        }

        /// <summary>
        /// When set, OnTick runs the buy side in slot 0 and the sell side in slot 1 as separate
        /// groups, and validation clears OneBuyOneSell and SameDirWhenLoss.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Trading Both Direction Same Time")]
        [Category("Starting Trading")]
        public bool TradeDouble { get { return _tradeDouble; } set { _tradeDouble = value; } }

        [DefaultValue(true)]
        [DisplayName("Trading Long Positions")]
        [Category("Starting Trading")]
        public bool TradeLong { get { return _tradeLong; } set { _tradeLong = value; } }

        [DefaultValue(true)]
        [DisplayName("Trading Short Positions")]
        [Category("Starting Trading")]
        public bool TradeShort { get { return _tradeShort; } set { _tradeShort = value; } }

        [Category("Starting Trading")]
        [DisplayName("Trade Start Indicators")]
        [Editor(typeof(IndicatorCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListTypeConverter))]
        public List<Indicator> TradeStartIndicators { get { return _tradeStartIndicators; } set { _tradeStartIndicators = value; } }

        /// <summary>
        /// Acts only in one-sided mode: once a group opens, GetTradeSignal accepts only the
        /// opposite side for the next group.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("One Buy One Sell")]
        [Category("Starting Trading")]
        [RefreshProperties(RefreshProperties.All)]
        public bool OneBuyOneSell { get { return _oneBuyOneSell; } set { _oneBuyOneSell = value; } }

        [DefaultValue(false)]
        [DisplayName("Same Direction When Loss")]
        [Browsable(false)]
        [Category("Starting Trading")]
        public bool SameDirWhenLoss { get { return _sameDirWhenLoss; } set { _sameDirWhenLoss = value; } }

        [DefaultValue(0)]
        [DisplayName("Signal Power For Start Trade")]
        [Browsable(false)]
        [Category("Starting Trading")]
        public int SignalPowerForStartTrade { get { return _signalPowerForStartTrade; } set { _signalPowerForStartTrade = value; } }

        [DefaultValue(false)]
        [DisplayName("Enable Instant Close")]
        [Category("Instant Close")]
        [RefreshProperties(RefreshProperties.All)]
        public bool InstantCloseEnabled { get { return _instantCloseEnabled; } set { _instantCloseEnabled = value; } }

        /// <summary>
        /// When true, instant close reuses the start indicators, so a group closes once its side is
        /// no longer signalled.
        /// </summary>
        [DefaultValue(true)]
        [DisplayName("Check With Start Indicators")]
        [Category("Instant Close")]
        [Browsable(false)]
        public bool InstantCloseByStartIndicators { get { return _instantCloseByStartIndicators; } set { _instantCloseByStartIndicators = value; } }

        [DisplayName("Instant Close Indicators")]
        [Category("Instant Close")]
        [Browsable(false)]
        [Editor(typeof(IndicatorCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListTypeConverter))]
        public List<Indicator> InstantCloseIndicators { get { return _instantCloseIndicators; } set { _instantCloseIndicators = value; } }

        [DefaultValue(0.0)]
        [DisplayName("Check After x Hours")]
        [Category("Instant Close")]
        [Browsable(false)]
        public double InstantCloseWaitHour { get { return _instantCloseWaitHour; } set { _instantCloseWaitHour = value; } }

        [Category("Trading Volume")]
        [DisplayName("Start Lot")]
        [DefaultValue(0.1)]
        public override double StartLot { get { return _startLot; } set { _startLot = value; } }

        [DefaultValue(100)]
        [DisplayName("Risk Of Balance")]
        [Category("Trading Volume")]
        public int Risk { get { return _riskPercentage; } set { _riskPercentage = value; } }

        [DefaultValue(false)]
        [DisplayName("Enable Double Lot")]
        [Category("Trading Volume")]
        [RefreshProperties(RefreshProperties.All)]
        public bool DoubleLotEnabled { get { return _doubleLotEnabled; } set { _doubleLotEnabled = value; } }

        [Category("Trading Volume")]
        [DisplayName("Double Lot Indicators")]
        [Browsable(false)]
        [Editor(typeof(IndicatorCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListTypeConverter))]
        public List<Indicator> DoubleLotIndicators { get { return _doubleLotIndicators; } set { _doubleLotIndicators = value; } }

        /// <summary>
        /// Factor applied to the start lot, and to every later martingale lot of that group, when
        /// the double-lot indicators agree with the side.
        /// </summary>
        [DefaultValue(2)]
        [DisplayName("Double Lot Multiplier")]
        [Category("Trading Volume")]
        [Browsable(false)]
        public int DoubleLotMultiplier { get { return _doubleLotMultiplier; } set { _doubleLotMultiplier = value; } }

        [DefaultValue(false)]
        [DisplayName("Use Martingale")]
        [Category("Martingale")]
        [RefreshProperties(RefreshProperties.All)]
        public bool MartingaleEnabled { get { return _martingaleEnabled; } set { _martingaleEnabled = value; } }

        [DefaultValue(0)]
        [DisplayName("Limit Toss")]
        [Category("Martingale")]
        [Browsable(false)]
        [RefreshProperties(RefreshProperties.All)]
        public int LimitToss { get { return _limitToss; } set { _limitToss = value; } }

        /// <summary>
        /// With this on, table values are used as lots directly, e.g. {0.1, 0.3} gives 0.1 and then
        /// 0.3 for every later toss. Otherwise they are multiplied onto the start lot cumulatively.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Multiplier As Lots")]
        [Category("Martingale")]
        [Browsable(false)]
        public bool MultiplierAsLots { get { return _multiplierAsLots; } set { _multiplierAsLots = value; } }

        /// <summary>
        /// Validation makes every entry positive. A toss past the end of the table reuses the last
        /// entry.
        /// </summary>
        double[] _lotMultipliers = { 1, 2 };
        [DisplayName("Lot Multipliers")]
        [Category("Martingale")]
        [Browsable(false)]
        [TypeConverter(typeof(MultiplierTypeConverter))]
        public double[] LotMultipliers { get { return _lotMultipliers; } set { _lotMultipliers = value; } }
        /// <summary>
        /// Restores the default multipliers {1, 2}; the constructor calls it after the base
        /// ApplyDefaults, and the property grid for its reset.
        /// </summary>
        public void ResetLotMultipliers()
        {
            _lotMultipliers = new double[] { 1, 2 };
        }
        /// <summary>
        /// Returns true only when the multipliers differ from the default {1, 2}, so the XML and
        /// the property grid leave out the default.
        /// </summary>
        public bool ShouldSerializeLotMultipliers()
        {
            // {1, 3} counts as changed by value and {1, 2, 4} by length; an empty array also
            // counts as changed.
            if (_lotMultipliers.Length == 2)
            {
                if (_lotMultipliers[0] != 1) return true;
                if (_lotMultipliers[1] != 2) return true;
                return false;
            }
            return true;
        }

        [DefaultValue(MartingaleConditions.Always)]
        [DisplayName("Martingale Conditions")]
        [Category("Martingale")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(false)]
        public MartingaleConditions MartingaleCondition { get { return _martingaleCondition; } set { _martingaleCondition = value; } }

        [DisplayName("Martingale Indicators")]
        [Category("Martingale")]
        [Browsable(false)]
        [Editor(typeof(IndicatorCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListTypeConverter))]
        public List<Indicator> MartingaleIndicators { get { return _martingaleIndicators; } set { _martingaleIndicators = value; } }

        /// <summary>
        /// While fewer orders than this are open, the next toss is allowed at once; from then on
        /// the gain rule of the condition decides.
        /// </summary>
        [DefaultValue(0)]
        [DisplayName("Martingale After Toss")]
        [Category("Martingale")]
        [Browsable(false)]
        public int MartingaleAfterToss { get { return _martingaleAfterToss; } set { _martingaleAfterToss = value; } }

        [DefaultValue(0)]
        [DisplayName("Martingale Gain Pip")]
        [Category("Martingale")]
        [Browsable(false)]
        public int MartingaleGainPip { get { return _martingaleGainPip; } set { _martingaleGainPip = value; } }

        [DefaultValue(0.0)]
        [DisplayName("Martingale Gain Percentage (%)")]
        [Category("Martingale")]
        [Browsable(false)]
        public double MartingaleGainPerc { get { return _martingaleGainPerc; } set { _martingaleGainPerc = value; } }

        /// <summary>
        /// The take profit and stop loss of every toss, as one level each (stop loss given
        /// positive).
        /// </summary>
        [DefaultValue(100)]
        [DisplayName("Take Profit (pip)")]
        [Category("Take Profit")]
        public int TakeProfitPip { get { return _takeProfitLevels[0]; } set { _takeProfitLevels = new int[] { value }; } }

        /// <summary>
        /// Entered positive in the grid but stored negative by validation, so after OnInit the
        /// getter reports -100 for an input of 100.
        /// </summary>
        [DefaultValue(100)]
        [DisplayName("Stop Loss (pip)")]
        [Category("Stop Loss")]
        public int StopLossPip { get { return _stopLossLevels[0]; } set { _stopLossLevels = new int[] { value }; } }

        /// <summary>
        /// When above 0, the first order gets no broker take profit; instead ProcessDirection
        /// starts trailing once the level's pips are reached and closes after the given pullback.
        /// </summary>
        [DefaultValue(0)]
        [DisplayName("Trailing Stop (pip)")]
        [Category("Take Profit")]
        [Browsable(false)]
        public int TrailingStopPip { get { return _trailingStopPip; } set { _trailingStopPip = value; } }

        /// <summary>
        /// Money targets replace the pip targets. PriceForMoney turns them into prices, and
        /// ProcessDirection closes the group when floating profit crosses them.
        /// </summary>
        [DefaultValue(0)]
        [DisplayName("Max Profit Per Group ($)")]
        [Category("Take Profit")]
        [Browsable(false)]
        public int MaxProfitMoneyForGroup { get { return _maxProfitMoneyForGroup; } set { _maxProfitMoneyForGroup = value; } }

        [DefaultValue(0)]
        [DisplayName("Max Profit Per Day ($)")]
        [Category("Take Profit")]
        [Browsable(false)]
        public int MaxProfitMoneyForDay { get { return _maxProfitMoneyForDay; } set { _maxProfitMoneyForDay = value; } }

        [DefaultValue(0)]
        [DisplayName("Max Loss Per Profit ($)")]
        [Category("Stop Loss")]
        [Browsable(false)]
        public int MaxLossMoneyForGroup { get { return _maxLossMoneyForGroup; } set { _maxLossMoneyForGroup = value; } }

        [DefaultValue(0)]
        [DisplayName("Max Loss Per Day ($)")]
        [Category("Stop Loss")]
        [Browsable(false)]
        public int MaxLossMoneyForDay { get { return _maxLossMoneyForDay; } set { _maxLossMoneyForDay = value; } }

        [DefaultValue(false)]
        [DisplayName("Enable Trading Hours")]
        [Category("Dating and Timing")]
        [RefreshProperties(RefreshProperties.All)]
        public bool TradingHoursEnabled { get { return _tradingHoursEnabled; } set { _tradingHoursEnabled = value; } }

        /// <summary>
        /// If the stop hour is above the start hour, trading is allowed from start up to but not
        /// including stop. Otherwise the window wraps past midnight; see CanOpenNewGroup.
        /// </summary>
        [DefaultValue(0)]
        [DisplayName("Trading Start Hour")]
        [Category("Dating and Timing")]
        [Browsable(false)]
        public int TradingStartHour { get { return _tradingStartHour; } set { _tradingStartHour = value; } }

        [DefaultValue(24)]
        [DisplayName("Trading Stop Hour")]
        [Category("Dating and Timing")]
        [Browsable(false)]
        public int TradingStopHour { get { return _tradingStopHour; } set { _tradingStopHour = value; } }

        [DefaultValue(false)]
        [DisplayName("Enable Weekend Protection")]
        [Category("Dating and Timing")]
        [RefreshProperties(RefreshProperties.All)]
        public bool WeekendProtection { get { return _weekendProtection; } set { _weekendProtection = value; } }

        /// <summary>
        /// Monday before this hour, Friday from the stop hour on, and all of Saturday and Sunday
        /// block new groups.
        /// </summary>
        [DefaultValue(0)]
        [DisplayName("Monday Start Hour")]
        [Category("Dating and Timing")]
        [Browsable(false)]
        public int MondayStartHour { get { return _mondayStartHour; } set { _mondayStartHour = value; } }

        [DefaultValue(24)]
        [DisplayName("Friday Stop Hour")]
        [Category("Dating and Timing")]
        [Browsable(false)]
        public int FridayStopHour { get { return _fridayStopHour; } set { _fridayStopHour = value; } }

        /// <summary>
        /// Places the second toss's limit right after the first market order opens instead of on
        /// the next tick.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Open First Limit Instantly")]
        [Category("Grouping")]
        public bool OpenFirstLimitInstantly { get { return _openFirstLimitInstantly; } set { _openFirstLimitInstantly = value; } }

        /// <summary>
        /// When set, groups get no last stop loss. At the stop level ProcessDirection abandons the
        /// group instead of closing it.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Disable Last SL (Risky) !!!")]
        [Category("Grouping")]
        [RefreshProperties(RefreshProperties.All)]
        public bool DisableLastSL { get { return _disableLastSL; } set { _disableLastSL = value; } }

        /// <summary>
        /// Only with DisableLastSL: abandoned groups are then ignored by every order scan, leaving
        /// their orders untouched.
        /// </summary>
        [DefaultValue(false)]
        [DisplayName("Leave Group To Its Fortune")]
        [Category("Grouping")]
        [Browsable(false)]
        public bool LeaveToFortune { get { return _leaveToFortune; } set { _leaveToFortune = value; } }

        [DefaultValue(false)]
        [DisplayName("Enable Trading Fouls")]
        [Category("Trading Fouls (On/Off)")]
        public bool FoulsEnabled { get { return _foulsEnabled; } set { _foulsEnabled = value; } }

        /// <summary>
        /// Number of losing groups, counted in OnGroupClosed, after which new groups in that slot
        /// stop until the cancel rule lifts the block.
        /// </summary>
        [DefaultValue(1)]
        [DisplayName("Stop After Foul Count")]
        [Category("Trading Fouls (On/Off)")]
        [Browsable(false)]
        public int FoulExecuteCount { get { return _foulExecuteCount; } set { _foulExecuteCount = value; } }

        [DefaultValue(FoulCancelRules.ByIndicators)]
        [DisplayName("Foul Cancel Rule")]
        [Category("Trading Fouls (On/Off)")]
        [Browsable(false)]
        public FoulCancelRules FoulCancelRule { get { return _foulCancelRule; } set { _foulCancelRule = value; } }

        [DisplayName("Foul Cancel Indicators")]
        [Category("Trading Fouls (On/Off)")]
        [Browsable(false)]
        [Editor(typeof(IndicatorCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ListTypeConverter))]
        public List<Indicator> FoulCancelIndicators { get { return _foulCancelIndicators; } set { _foulCancelIndicators = value; } }

        /// <summary>
        /// Under this rule the block lifts once the other slot's last group has reached this many
        /// orders.
        /// </summary>
        [DefaultValue(2)]
        [DisplayName("Foul Cancel at Ecurie Toss")]
        [Category("Trading Fouls (On/Off)")]
        [Browsable(false)]
        public int FoulCancelEcurieToss { get { return _foulCancelEcurieToss; } set { _foulCancelEcurieToss = value; } }

        [DefaultValue(1)]
        [DisplayName("Foul Cancel After Hours")]
        [Category("Trading Fouls (On/Off)")]
        [Browsable(false)]
        public int FoulCancelAfterHour { get { return _foulCancelAfterHour; } set { _foulCancelAfterHour = value; } }

        #endregion

        #region Private Methods

        /// <summary>
        /// Collects only the indicator sets the current settings consult: the start set always,
        /// each other set only when its feature and rule use it.
        /// </summary>
        public override List<IndicatorItem> GetIndicators()
        {
            List<IndicatorItem> ind = new List<IndicatorItem>();

            ind.AddRange(TradeStartIndicators);

            if (_doubleLotEnabled)
            {
                ind.AddRange(DoubleLotIndicators);
            }

            if (_instantCloseEnabled && !_instantCloseByStartIndicators)
            {
                ind.AddRange(InstantCloseIndicators);
            }

            if (_martingaleEnabled && _martingaleCondition == MartingaleConditions.ByIndicators)
            {
                ind.AddRange(MartingaleIndicators);
            }

            if (_foulsEnabled && _foulCancelRule == FoulCancelRules.ByIndicators)
            {
                ind.AddRange(FoulCancelIndicators);
            }

            return ind;
        }

        /// <summary>
        /// Makes signs consistent: take-profit levels, trailing and profit limits become positive;
        /// stop-loss levels and loss limits become negative. Running it twice gives the same result
        /// as once, which matters because both OnInit and the Description getter call it.
        /// </summary>
        private void SetAndValidateParameters()
        {
            #region Validations

            if (_tradeDouble)
            {
                _oneBuyOneSell = false;
                _sameDirWhenLoss = false;
            }

            // E.g. multiplier -2 becomes 2 and take profit -50 becomes 50, while stop loss 100
            // becomes -100, so PriceAtPips puts stops on the losing side.
            for (int i = 0; i < Executor.ArraySize(_lotMultipliers); i++)
                if (_lotMultipliers[i] < 0) _lotMultipliers[i] *= (-1);

            for (int i = 0; i < Executor.ArraySize(_takeProfitLevels); i++)
                if (_takeProfitLevels[i] < 0) _takeProfitLevels[i] *= (-1);

            if (_trailingStopPip < 0) _trailingStopPip *= (-1);

            for (int i = 0; i < Executor.ArraySize(_stopLossLevels); i++)
                if (_stopLossLevels[i] > 0) _stopLossLevels[i] *= (-1);

            if (_maxProfitMoneyForGroup < 0) _maxProfitMoneyForGroup *= (-1);

            if (_maxProfitMoneyForDay < 0) _maxProfitMoneyForDay *= (-1);

            // A loss limit entered as 200 becomes -200, the form CheckGroupClose and
            // ProcessDirection compare against.
            if (_maxLossMoneyForGroup > 0) _maxLossMoneyForGroup *= (-1);

            if (_maxLossMoneyForDay > 0) _maxLossMoneyForDay *= (-1);

            // Rebuilt here because _limitToss or _lotMultipliers may have changed since the last
            // run.
            if (_martingaleEnabled) this.BuildMultipliers();

            #endregion
        }

        /// <summary>
        /// Builds the status text that ShowStatus and OnInit show, one section per enabled feature
        /// in a fixed order. It reads the validated fields, so limits and stops appear with their
        /// normalized signs.
        /// </summary>
        private void SetDescription()
        {
            _desc = _name + StringTable.GetString159() + Executor.DoubleToStr(_startLot, 2) + StringTable.GetString172();
            _desc = _desc + StringTable.GetString161() + _riskPercentage + StringTable.GetString172();
            _desc += StringTable.GetString174();
            if (_tradeDouble)
            {
                if (_tradeLong && _tradeShort) _desc += StringTable.GetString163();
                else if (_tradeLong) _desc += StringTable.GetString176();
                else if (_tradeShort) _desc += StringTable.GetString165();
            }
            else
            {
                _desc += StringTable.GetString178();
            }
            _desc += StringTable.GetString172();
            _desc += StringTable.GetString167();
            for (int i = 0; i < Executor.ArraySize(_takeProfitLevels); i++)
            {
                if (i > 0) _desc += StringTable.GetString180();
                _desc += _takeProfitLevels[i];
            }
            _desc += StringTable.GetString172();

            if (_trailingStopPip > 0)
            {
                _desc = _desc + StringTable.GetString169() + _trailingStopPip + StringTable.GetString172();
            }

            _desc += StringTable.GetString182();

            for (int i = 0; i < Executor.ArraySize(_stopLossLevels); i++)
            {
                if (i > 0) _desc += StringTable.GetString180();
                _desc += _stopLossLevels[i];
            }

            _desc += StringTable.GetString172();

            if (_doubleLotEnabled)
            {
                _desc = _desc + StringTable.GetString171() + _doubleLotMultiplier + StringTable.GetString184();
            }

            if (_instantCloseEnabled)
            {
                _desc += StringTable.GetString173();
                if (_instantCloseByStartIndicators)
                {
                    _desc += StringTable.GetString186();
                }
                if (_instantCloseWaitHour > 0)
                {
                    _desc = _desc + StringTable.GetString175() + Executor.DoubleToStr(_instantCloseWaitHour, 1) + StringTable.GetString188();
                }

                _desc += StringTable.GetString172();
            }

            if (_foulsEnabled)
            {
                _desc = _desc + StringTable.GetString177() + _foulExecuteCount + StringTable.GetString172();
                _desc += StringTable.GetString190();

                if (_foulCancelRule == FoulCancelRules.ByIndicators)
                {
                    _desc += StringTable.GetString179();
                }
                else if (_foulCancelRule == FoulCancelRules.ByEcurieToss)
                {
                    _desc = _desc + StringTable.GetString192() + _foulCancelEcurieToss;
                }
                else if (_foulCancelRule == FoulCancelRules.OnTomorrow)
                {
                    _desc += StringTable.GetString181();
                }
                else if (_foulCancelRule == FoulCancelRules.HoursAfter)
                {
                    _desc = _desc + StringTable.GetString194() + _foulCancelAfterHour + StringTable.GetString183();
                }

                _desc += StringTable.GetString172();
            }

            if (_martingaleEnabled)
            {
                _desc = _desc + StringTable.GetString196() + _limitToss + StringTable.GetString172();
                _desc += StringTable.GetString185();

                // At most five multiplier entries are listed; at the sixth a marker string is
                // appended and the loop stops.
                for (int i = 0; i < Executor.ArraySize(_multipliers); i++)
                {
                    if (i > 0) _desc += StringTable.GetString8();

                    if (i < 5)
                        _desc += Executor.DoubleToStr(_multipliers[i], _lotDigits);
                    else
                    {
                        _desc += StringTable.GetString198();
                        break;
                    }
                }

                _desc += StringTable.GetString172();

                _desc += StringTable.GetString187();

                if (_martingaleCondition == MartingaleConditions.Always)
                {
                    _desc += StringTable.GetString200();
                }
                else if (_martingaleCondition == MartingaleConditions.ByIndicators)
                {
                    _desc += StringTable.GetString179();
                }
                else if (_martingaleCondition == MartingaleConditions.GainPipFromMin)
                {
                    _desc = _desc + StringTable.GetString189() + _martingaleGainPip + StringTable.GetString202() + _martingaleAfterToss;
                }
                else if (_martingaleCondition == MartingaleConditions.GainPercToTarget)
                {
                    _desc = _desc + StringTable.GetString191() + Executor.DoubleToStr(_martingaleGainPerc, 2) + StringTable.GetString204() + _martingaleAfterToss;
                }

                _desc += StringTable.GetString172();
            }
            else
            {
                _desc += StringTable.GetString193();
            }

            if (_oneBuyOneSell)
            {
                if (_sameDirWhenLoss)
                {
                    _desc += StringTable.GetString206();
                }
                else
                {
                    _desc += StringTable.GetString195();
                }
            }

            if (_maxProfitMoneyForGroup > 0)
            {
                _desc = _desc + StringTable.GetString208() + _maxProfitMoneyForGroup + StringTable.GetString172();
            }
            if (_maxLossMoneyForGroup < 0)
            {
                _desc = _desc + StringTable.GetString209() + _maxLossMoneyForGroup + StringTable.GetString172();
            }

            if (_maxProfitMoneyForDay > 0)
            {
                _desc = _desc + StringTable.GetString210() + _maxProfitMoneyForDay + StringTable.GetString172();
            }
            if (_maxLossMoneyForDay < 0)
            {
                _desc = _desc + StringTable.GetString211() + _maxLossMoneyForDay + StringTable.GetString172();
            }

            if (_tradingHoursEnabled)
            {
                _desc = _desc + StringTable.GetString212() + _tradingStartHour + StringTable.GetString8() + _tradingStopHour + StringTable.GetString172();
            }
            if (_weekendProtection)
            {
                _desc = _desc + StringTable.GetString213() + _mondayStartHour + StringTable.GetString8() + _fridayStopHour + StringTable.GetString172();
            }

            if (_globalLockEnabled)
            {
                _desc = _desc + StringTable.GetString214() + _globalLockToss + StringTable.GetString172();
            }

            if (_recoveryEnabled)
            {
                _desc = _desc + StringTable.GetString215() + Executor.DoubleToStr(_recoveryLotMultiplier, 2) + StringTable.GetString172();
            }

            if (_openFirstLimitInstantly)
            {
                _desc += StringTable.GetString216();
            }

            if (_disableLastSL)
            {
                _desc += StringTable.GetString217();

                if (_leaveToFortune)
                {
                    _desc += StringTable.GetString218();
                }

                _desc += StringTable.GetString172();
            }

            if (_soundEnabled)
            {
                _desc += StringTable.GetString219();
            }

            if (_stopTrading)
            {
                _desc += StringTable.GetString220();
            }
        }

        /// <summary>
        /// Appends one CSV row per tick (date, time, bid) to a per-symbol, per-day file. It is
        /// skipped in the tester, and a file that cannot be opened is only logged.
        /// </summary>
        private void WriteTickLog()
        {
            if (Executor.IsTesting()) return;

            if (_tickLogEnabled)
            {
                string fileName = Executor.Symbol() + StringTable.GetString13() + Executor.TimeToStr(Executor.TimeCurrent(), AccountField.Date) + StringTable.GetString14();
                string path = _logFilePrefix + fileName;
                int handle = Executor.FileOpen(path, BarSelector.CsvWrite, 59);

                if (handle > -1)
                {
                    // Seeking to the end makes each write append rather than overwrite the earlier
                    // rows.
                    Executor.FileSeek(handle, 0, LogLevel.End);
                    Executor.FileWrite(handle, new object[]
                    {
                        Executor.TimeToStr(Executor.TimeCurrent(), AccountField.Date),
                        Executor.TimeToStr(Executor.TimeCurrent(), AccountField.Seconds),
                        Executor.Bid()
                    });
                    Executor.FileClose(handle);
                    return;
                }

                int error = Executor.GetLastError();
                Log(FormatText(LogMessages.TickLogFileError, error, Executor.ErrorDescription(error)));
            }
        }

        /// <summary>
        /// Joins the parts with no separator and prints them after the log prefix.
        /// </summary>
        private void Log(params object[] prmts)
        {
            Executor.Print(new object[] { _logPrefix, string.Concat(prmts) });
        }

        /// <summary>
        /// Writes to the chart comment only when logging is on; the description is shown above the
        /// message.
        /// </summary>
        private void ShowStatus(string message)
        {
            if (_logEnabled)
            {
                Executor.Comment(new object[] { _desc, StringTable.GetString221(), message });
            }
        }

        /// <summary>
        /// Returns null for NoSignal and any other value without a name.
        /// </summary>
        private string DirectionName(SignalDirection direction)
        {
            switch (direction)
            {
                case SignalDirection.Buy:
                    return StringTable.GetString222();
                case SignalDirection.Sell:
                    return StringTable.GetString223();
                case SignalDirection.BuyLimit:
                    return StringTable.GetString224();
                case SignalDirection.SellLimit:
                    return StringTable.GetString225();
                case SignalDirection.BuyStop:
                    return StringTable.GetString226();
                case SignalDirection.SellStop:
                    return StringTable.GetString227();
                default:
                    return null;
            }
        }

        private SignalDirection OppositeDirection(SignalDirection direction)
        {
            if (direction == SignalDirection.Buy) return SignalDirection.Sell;
            if (direction == SignalDirection.Sell) return SignalDirection.Buy;
            return SignalDirection.NoSignal;
        }

        /// <summary>
        /// Returns -1 for anything but 0 or 1; IsFoulActive calls it only with a slot index.
        /// </summary>
        private int OppositeIndex(int index)
        {
            if (index == 0) return 1;
            if (index == 1) return 0;
            return -1;
        }

        /// <summary>
        /// Truncates toward zero, e.g. -112.7 gives -112.
        /// </summary>
        private int ToInt(double value)
        {
            return (int)value;
        }

        /// <summary>
        /// Positive pips move a buy price up and a sell price down, so a negative stop-loss level
        /// lands on the losing side. E.g. buy 1.2000, -100 pips, Point 0.0001 gives 1.1900. Other
        /// directions return -1.
        /// </summary>
        private double PriceAtPips(double price, SignalDirection direction, int pips)
        {
            if (direction == SignalDirection.Buy)
                return Executor.NormalizeDouble(price + pips * Executor.Point(), Executor.Digits());
            if (direction == SignalDirection.Sell)
                return Executor.NormalizeDouble(price - pips * Executor.Point(), Executor.Digits());
            return -1d;
        }

        private bool ContainsValue(int[] values, int value)
        {
            for (int i = Executor.ArraySize(values) - 1; i >= 0; i--)
                if (values[i] == value) return true;
            return false;
        }

        /// <summary>
        /// Plain substring test: true when match occurs anywhere in text.
        /// </summary>
        private bool ContainsText(string text, string match)
        {
            return Executor.StringFind(text, match, 0) > -1;
        }

        private string FormatText(string format, params object[] prmts)
        {
            return string.Format(format, prmts);
        }

        private void LogProfit(string message)
        {
            Executor.Print(new object[] { StringTable.GetString234(), message });
        }

        /// <summary>
        /// Calls NotifyOrder once for each open order of the group, with that order selected.
        /// </summary>
        private void NotifyGroup(int group, string message)
        {
            for (int i = 0; i < Executor.OrdersTotal(); i++)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && GetGroupNumber() == group)
                {
                    this.NotifyOrder(message);
                }
            }
        }

        private void NotifyOrder(string message)
        {
        }

        /// <summary>
        /// Symbol mode weights each character code by its 1-based position and caches the sum, e.g.
        /// "AB" gives 65×1 + 66×2 = 197. Without symbol mode it returns 101.
        /// </summary>
        private int GetMagicBase()
        {
            if (_useSymbolMagic)
            {
                if (_magicBase == 0)
                {
                    string symbol = Executor.Symbol();
                    for (int i = 0; i < Executor.StringLen(symbol); i++)
                        _magicBase += Executor.StringGetChar(symbol, i) * (i + 1);
                }
                return _magicBase;
            }
            return 101;
        }

        /// <summary>
        /// Toss 0 marks a first order and toss 100 a recovery order; any other toss is written
        /// 1-based with its stop-loss pips. The padded group number goes last, where GetGroupNumber
        /// expects it.
        /// </summary>
        private string BuildComment(int group, int toss, int stopLossPip)
        {
            string groupText = Executor.DoubleToStr(group, 0);
            while (Executor.StringLen(groupText) < _groupDigits)
                groupText = StringTable.GetString235() + groupText;

            string comment;
            if (toss == 0)
            {
                comment = LogMessages.FirstTossText;
            }
            else if (toss == 100)
            {
                comment = LogMessages.RecoveryTossText;
            }
            else
            {
                comment = Executor.StringConcatenate(new object[] { toss + 1, LogMessages.TossText, StringTable.GetString236(), stopLossPip, StringTable.GetString172() });
            }

            comment = comment + StringTable.GetString237() + groupText;
            return comment;
        }

        /// <summary>
        /// Prices the point at which the given lots reach a money target from the current profit.
        /// E.g. target 50, profit 20, tick value 1, 0.1 lots gives 300 points, so a buy at 1.2000
        /// with Point 0.0001 targets 1.2300. A negative target lands on the losing side.
        /// </summary>
        private double PriceForMoney(SignalDirection direction, double money, double currentProfit, double lots, double price)
        {
            double tickValue = Executor.MarketInfo(Executor.Symbol(), SymbolProperty.TickValue);
            double remaining = money - currentProfit;
            double perPoint = tickValue * lots;
            // Ceiling rounds a positive distance outward, but a negative one toward zero, e.g.
            // -500.4 becomes -500.
            double points = Executor.MathCeil(remaining / perPoint);
            int sign = 1;
            if (direction == SignalDirection.Sell) sign = -1;
            double target = price + sign * points * Executor.Point();
            return Executor.NormalizeDouble(target, Executor.Digits());
        }

        /// <summary>
        /// Net profit of the own orders closed since the start of the current day. It is asked for
        /// on every tick without a group, so the history is read again only when a day has begun
        /// or an order has closed since the last read.
        /// </summary>
        private double GetDayProfit()
        {
            DateTime today = Executor.TimeCurrent().Date;
            int total = Executor.OrdersHistoryTotal();
            // E.g. with the same date and 120 history records as the last read, the stored sum is
            // returned without selecting any order.
            if (today == _dayHistoryDate && total == _dayHistoryCount) return _dayHistoryProfit;

            double profit = 0d;
            for (int i = total - 1; i >= 0; i--)
            {
                // Counts own-symbol, own-magic market orders closed at or after midnight of the
                // current server date.
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History) && IsOwnMarketOrder() && IsOwnMagic() && Executor.OrderCloseTime() >= today)
                    profit += GetOrderNetProfit();
            }
            _dayHistoryDate = today;
            _dayHistoryCount = total;
            _dayHistoryProfit = profit;
            return profit;
        }

        /// <summary>
        /// A rolling window of days × 24 hours back from now, not aligned to midnight. It logs the
        /// sum and returns it.
        /// </summary>
        private double GetProfitForDays(int days)
        {
            double profit = 0d;
            DateTime since = Executor.TimeCurrent().AddDays(-days);

            for (int i = Executor.OrdersHistoryTotal() - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History) && IsOwnMarketOrder() && IsOwnMagic() && Executor.OrderCloseTime() > since)
                    profit += GetOrderNetProfit();
            }

            Log(FormatText(LogMessages.ProfitForDays, Executor.Symbol(), days, Executor.DoubleToStr(profit, 2)));
            return profit;
        }

        /// <summary>
        /// Walks history newest first and treats consecutive records with the same group number as
        /// one group, adding only groups that netted a gain. E.g. runs of +30, -10 and +5 give 35;
        /// a group split by other records is judged per run.
        /// </summary>
        private double GetGroupedProfitForDays(int days)
        {
            double profit = 0d;
            DateTime since = Executor.TimeCurrent().AddDays(-days);
            int lastGroup = 0;
            double groupProfit = 0d;

            for (int i = Executor.OrdersHistoryTotal() - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History) && IsOwnMarketOrder() && IsOwnMagic() && Executor.OrderCloseTime() > since)
                {
                    int group = GetGroupNumber();
                    if (group != lastGroup)
                    {
                        if (groupProfit > 0d)
                        {
                            profit += groupProfit;
                            LogProfit(string.Concat(StringTable.GetString238(), Executor.Symbol(), StringTable.GetString239(), lastGroup, StringTable.GetString240(), Executor.DoubleToStr(groupProfit, 2)));
                        }
                        lastGroup = group;
                        groupProfit = 0d;
                    }
                    groupProfit += GetOrderNetProfit();
                }
            }

            if (groupProfit > 0d)
            {
                profit += groupProfit;
                LogProfit(string.Concat(StringTable.GetString238(), Executor.Symbol(), StringTable.GetString239(), lastGroup, StringTable.GetString240(), Executor.DoubleToStr(groupProfit, 2)));
            }

            Log(FormatText(LogMessages.ProfitForDays, Executor.Symbol(), days, Executor.DoubleToStr(profit, 2)));
            return profit;
        }

        /// <summary>
        /// Scans history newest first and stops after the 16th record that does not belong to the
        /// group, so only a group near the end of history is fully summed.
        /// </summary>
        private double GetGroupProfit(int magic, int group)
        {
            double profit = 0d;
            int misses = 15;
            int total = Executor.OrdersHistoryTotal();

            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History))
                {
                    if (IsOwnMarketOrder() && Executor.OrderMagicNumber() == magic && GetGroupNumber() == group)
                    {
                        profit += GetOrderNetProfit();
                    }
                    else
                    {
                        misses--;
                        if (misses < 0) break;
                    }
                }
            }
            return profit;
        }

        /// <summary>
        /// Accepts both slots' magic numbers, so either side's orders match.
        /// </summary>
        private bool IsOwnMagic()
        {
            if (Executor.OrderMagicNumber() == _magicNumbers[0] || Executor.OrderMagicNumber() == _magicNumbers[1]) return true;
            return false;
        }

        /// <summary>
        /// Unlike IsOwnMarketOrder, this ignores the symbol; GetNextGroupNumber relies on that to
        /// see groups from every symbol that share these magic numbers.
        /// </summary>
        private bool IsMarketOrder()
        {
            if (Executor.OrderType() == SignalDirection.Buy || Executor.OrderType() == SignalDirection.Sell) return true;
            return false;
        }

        private bool IsOwnMarketOrder()
        {
            if (Executor.OrderType() == SignalDirection.Buy || Executor.OrderType() == SignalDirection.Sell)
            {
                if (Executor.OrderSymbol() == Executor.Symbol()) return true;
            }
            return false;
        }

        /// <summary>
        /// Only limit orders count as pending here; stop orders are ignored.
        /// </summary>
        private bool IsOwnPendingOrder()
        {
            if (Executor.OrderType() == SignalDirection.BuyLimit || Executor.OrderType() == SignalDirection.SellLimit)
            {
                if (Executor.OrderSymbol() == Executor.Symbol()) return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the close price, which for an open order is the price it would close at. E.g. buy
        /// opened 1.2000, bid 1.1950, Point 0.0001 gives -50.
        /// </summary>
        private double GetProfitPips()
        {
            if (Executor.OrderType() == SignalDirection.Buy)
                return Executor.NormalizeDouble((Executor.OrderClosePrice() - Executor.OrderOpenPrice()) / Executor.Point(), _pipDigits);
            if (Executor.OrderType() == SignalDirection.Sell)
                return Executor.NormalizeDouble((Executor.OrderOpenPrice() - Executor.OrderClosePrice()) / Executor.Point(), _pipDigits);
            return 0d;
        }

        /// <summary>
        /// E.g. a sell with take profit 1.1850 and ask 1.2000 gives 150 pips still to go.
        /// </summary>
        private double GetPipsToTakeProfit()
        {
            if (Executor.OrderType() == SignalDirection.Buy)
                return Executor.NormalizeDouble((Executor.OrderTakeProfit() - Executor.OrderClosePrice()) / Executor.Point(), _pipDigits);
            if (Executor.OrderType() == SignalDirection.Sell)
                return Executor.NormalizeDouble((Executor.OrderClosePrice() - Executor.OrderTakeProfit()) / Executor.Point(), _pipDigits);
            return 0d;
        }

        private double GetOrderNetProfit()
        {
            return Executor.OrderProfit() + Executor.OrderSwap() + Executor.OrderCommission();
        }

        /// <summary>
        /// Leaves the last matching order selected, and ProcessDirection then reads that order's
        /// group, type, lots and prices.
        /// </summary>
        private bool HasOpenOrders(int magic)
        {
            int total = Executor.OrdersTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && IsOwnMarketOrder() && Executor.OrderMagicNumber() == magic && !IsAbandonedGroup())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves the matching history order selected, and OnGroupClosed and the recovery branch
        /// read its profit, type and lots.
        /// </summary>
        private bool GroupExistsInHistory(int magic, int group)
        {
            int total = Executor.OrdersHistoryTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History) && IsOwnMarketOrder() && Executor.OrderMagicNumber() == magic && GetGroupNumber() == group)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The stop-loss pips are negative, so price + pips × Point lies below a buy and price -
        /// pips × Point above a sell. A take-profit of 0 pips or a stop of 0 or more leaves that
        /// price at 0.
        /// </summary>
        private bool OpenMarketOrderByPips(SignalDirection direction, double lots, int takeProfitPips, int stopLossPips, int magic, string comment = "")
        {
            if (Executor.IsTradeAllowed())
            {
                double price = 0d;
                double takeProfit = 0d;
                double stopLoss = 0d;

                if (direction == SignalDirection.Buy)
                {
                    price = Executor.Ask();
                    if (takeProfitPips > 0) takeProfit = Executor.NormalizeDouble(price + takeProfitPips * Executor.Point(), Executor.Digits());
                    if (stopLossPips < 0) stopLoss = Executor.NormalizeDouble(price + stopLossPips * Executor.Point(), Executor.Digits());
                }
                else if (direction == SignalDirection.Sell)
                {
                    price = Executor.Bid();
                    if (takeProfitPips > 0) takeProfit = Executor.NormalizeDouble(price - takeProfitPips * Executor.Point(), Executor.Digits());
                    if (stopLossPips < 0) stopLoss = Executor.NormalizeDouble(price - stopLossPips * Executor.Point(), Executor.Digits());
                }
                else
                {
                    return false;
                }

                // On success the new order is selected, so callers can read its open price right
                // away.
                int ticket = Executor.OrderSend(Executor.Symbol(), direction, lots, price, _slippage, stopLoss, takeProfit, comment, magic, default(DateTime), LineSettings.None);
                if (ticket < 0)
                {
                    int error = Executor.GetLastError();
                    Log(FormatText(LogMessages.OrderSendFailed, error, Executor.ErrorDescription(error)));
                    return false;
                }

                Executor.OrderSelect(ticket, OrderStatus.ByTicket, OrderFilter.Trades);
                return true;
            }

            ShowStatus(LogMessages.TradeNotAllowed);
            return false;
        }

        /// <summary>
        /// Takes finished take-profit and stop-loss prices. On success it selects the new ticket;
        /// ProcessDirection's instant first limit depends on that for OrderOpenPrice.
        /// </summary>
        private bool OpenMarketOrder(SignalDirection direction, double lots, double takeProfit, double stopLoss, int magic, string comment = "")
        {
            if (Executor.IsTradeAllowed())
            {
                double price = 0d;
                if (direction == SignalDirection.Buy) price = Executor.Ask();
                else if (direction == SignalDirection.Sell) price = Executor.Bid();

                int ticket = Executor.OrderSend(Executor.Symbol(), direction, lots, price, _slippage, stopLoss, takeProfit, comment, magic, default(DateTime), LineSettings.None);
                if (ticket < 0)
                {
                    int error = Executor.GetLastError();
                    Log(FormatText(LogMessages.OrderSendFailed, error, Executor.ErrorDescription(error)));
                    return false;
                }

                Executor.OrderSelect(ticket, OrderStatus.ByTicket, OrderFilter.Trades);
                return true;
            }

            ShowStatus(LogMessages.TradeNotAllowed);
            return false;
        }

        private bool OpenLimitOrder(SignalDirection direction, double price, double lots, double takeProfit, double stopLoss, int magic, string comment = "")
        {
            if (Executor.IsTradeAllowed())
            {
                // Buy and Sell are turned into their limit types; the new order is not selected
                // afterwards.
                if (direction == SignalDirection.Buy) direction = SignalDirection.BuyLimit;
                else if (direction == SignalDirection.Sell) direction = SignalDirection.SellLimit;

                int ticket = Executor.OrderSend(Executor.Symbol(), direction, lots, price, _slippage, stopLoss, takeProfit, comment, magic, default(DateTime), LineSettings.None);
                if (ticket < 0)
                {
                    int error = Executor.GetLastError();
                    Log(FormatText(LogMessages.LimitOrderFailed, error, Executor.ErrorDescription(error)));
                    return false;
                }
                return true;
            }

            ShowStatus(LogMessages.TradeNotAllowed);
            return false;
        }

        /// <summary>
        /// Closes the selected order and adds its net profit to the day total. Error code 2 also
        /// adds the profit but returns false. Error code 129 with retry set refreshes rates and
        /// tries exactly once more.
        /// </summary>
        private bool CloseSelectedOrder(bool retry = false)
        {
            if (Executor.OrderClose(Executor.OrderTicket(), Executor.OrderLots(), Executor.OrderClosePrice(), _slippage, LineSettings.None))
            {
                _dayProfit += GetOrderNetProfit();
                return true;
            }

            int error = Executor.GetLastError();
            if (error == 2)
            {
                _dayProfit += GetOrderNetProfit();
                return false;
            }

            Log(FormatText(LogMessages.OrderCloseFailed, Executor.OrderTicket(), error, Executor.ErrorDescription(error)));

            if (error == 129)
            {
                if (retry)
                {
                    Log(FormatText(LogMessages.RetryClose, Executor.OrderTicket()));
                    if (Executor.RefreshRates()) return CloseSelectedOrder(false);
                }
            }
            return false;
        }

        /// <summary>
        /// Scans open orders from the end and modifies only those whose normalized take profit or
        /// stop loss differs, so a repeat call with the same targets sends nothing. A failure whose
        /// last error reads 0 does not count.
        /// </summary>
        private bool ModifyOrders(int magic, double takeProfit, double stopLoss)
        {
            bool result = true;
            int total = Executor.OrdersTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && IsOwnMarketOrder() && Executor.OrderMagicNumber() == magic && !IsAbandonedGroup())
                {
                    if (Executor.NormalizeDouble(Executor.OrderTakeProfit(), Executor.Digits()) != takeProfit || Executor.NormalizeDouble(Executor.OrderStopLoss(), Executor.Digits()) != stopLoss)
                    {
                        if (!Executor.OrderModify(Executor.OrderTicket(), Executor.OrderClosePrice(), stopLoss, takeProfit, default(DateTime), LineSettings.None))
                        {
                            int error = Executor.GetLastError();
                            if (error != 0)
                            {
                                Log(FormatText(LogMessages.OrderModifyFailed, Executor.OrderTicket(), Executor.OrderTakeProfit(), takeProfit, Executor.OrderStopLoss(), stopLoss, error, Executor.ErrorDescription(error)));
                                result = false;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Iterates from the highest position down, so closing an order does not shift the
        /// positions still to be visited. The close sound plays only if every close succeeded.
        /// </summary>
        private bool CloseMarketOrders(int magic)
        {
            bool result = true;
            int total = Executor.OrdersTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && IsOwnMarketOrder() && Executor.OrderMagicNumber() == magic && !IsAbandonedGroup() && !CloseSelectedOrder(true))
                    result = false;
            }

            if (result && _soundEnabled) Executor.PlaySound(_closeSound);

            return result;
        }

        /// <summary>
        /// Removes pending limits of this magic, abandoned groups included.
        /// </summary>
        private bool DeletePendingOrders(int magic)
        {
            bool result = true;
            int total = Executor.OrdersTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && IsOwnPendingOrder() && Executor.OrderMagicNumber() == magic && !Executor.OrderDelete(Executor.OrderTicket(), LineSettings.None))
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Runs both steps even when closing fails, and reports false if either failed.
        /// </summary>
        private bool CloseAllOrders(int magic)
        {
            bool result = true;
            if (!CloseMarketOrders(magic)) result = false;
            if (!DeletePendingOrders(magic)) result = false;
            return result;
        }

        /// <summary>
        /// Either path goes through CheckLot, which returns 0 when margin is short; the caller
        /// treats a result of 0 or below as no trade.
        /// </summary>
        private double GetStartLot(SignalDirection direction, int index)
        {
            if (_sharedLotMode) return CheckLot(direction, GetSharedLot(direction, index));
            return CheckLot(direction, GetBaseLot(direction, index));
        }

        /// <summary>
        /// Shared mode multiplies the previous lots by the table entry for the toss. Otherwise the
        /// prebuilt lot is used, e.g. toss 1 gives _multipliers[0], times DoubleLotMultiplier if
        /// the group started doubled.
        /// </summary>
        private double GetMartingaleLot(double lots, int toss, int index)
        {
            if (_sharedLotMode)
            {
                double multiplier;
                if (toss - 1 < Executor.ArraySize(_lotMultipliers)) multiplier = _lotMultipliers[toss - 1];
                else multiplier = _lotMultipliers[Executor.ArraySize(_lotMultipliers) - 1];
                return lots * multiplier;
            }

            double result = _multipliers[toss - 1];
            // A group that started on a doubled lot scales every martingale toss by the lot multiplier.
            if (_doubledLot[index]) result *= _doubleLotMultiplier;
            return result;
        }

        /// <summary>
        /// Returns the lots rounded to _lotDigits unless free margin after the trade would be 0 or
        /// less, or the last error reads 134; then it returns 0. Margin between the stop-out level
        /// and zero still passes.
        /// </summary>
        private double CheckLot(SignalDirection direction, double lots)
        {
            double freeMargin = Executor.AccountFreeMarginCheck(Executor.Symbol(), direction, lots);
            if (freeMargin > Executor.AccountStopoutLevel()) return Executor.NormalizeDouble(lots, _lotDigits);
            if (freeMargin <= 0d || Executor.GetLastError() == 134) return 0d;
            return Executor.NormalizeDouble(lots, _lotDigits);
        }

        /// <summary>
        /// Sizes the table to LimitToss - 1 entries, one per toss after the first. E.g. start lot
        /// 0.1 and multipliers {1, 2} give 0.1, 0.2, 0.4, 0.8..., since the last multiplier repeats
        /// on a running product.
        /// </summary>
        private void BuildMultipliers()
        {
            if (_limitToss == 0 || _limitToss > _maxToss) _limitToss = _maxToss;

            Executor.ArrayResize(ref _multipliers, _limitToss - 1);

            if (_multiplierAsLots)
            {
                for (int i = 0; i < _limitToss - 1; i++)
                {
                    if (i < Executor.ArraySize(_lotMultipliers)) _multipliers[i] = _lotMultipliers[i];
                    else _multipliers[i] = _lotMultipliers[Executor.ArraySize(_lotMultipliers) - 1];
                }
                return;
            }

            double lots = _startLot;
            for (int i = 0; i < _limitToss - 1; i++)
            {
                double multiplier;
                if (i < Executor.ArraySize(_lotMultipliers)) multiplier = _lotMultipliers[i];
                else multiplier = _lotMultipliers[Executor.ArraySize(_lotMultipliers) - 1];
                lots *= multiplier;
                _multipliers[i] = Executor.NormalizeDouble(lots, _lotDigits);
            }
        }

        /// <summary>
        /// Resets the doubled flag on every call, so the flag always reflects the latest start lot
        /// for this slot.
        /// </summary>
        private double GetBaseLot(SignalDirection direction, int index)
        {
            double lots = _startLot;
            _doubledLot[index] = false;

            if (_doubleLotEnabled)
            {
                SignalDirection signal = GetDoubleLotSignal(direction);
                if (signal == direction)
                {
                    lots *= _doubleLotMultiplier;
                    _doubledLot[index] = true;
                }
            }
            return lots;
        }

        /// <summary>
        /// Spreads lots across instances by their published profit. A symbol with no positive
        /// profit gets the base lot. Each positive symbol's share is its profit over the average,
        /// and its raw lot is the base lot divided by that share. Raw lots at or under the base lot
        /// keep the base lot. The gap they leave is handed to the symbols above it in proportion to
        /// their raw lots.
        /// </summary>
        private double GetSharedLot(SignalDirection direction, int index)
        {
            string name;
            int count = 0;
            double total = 0d;
            double ownProfit = 0d;

            for (int i = 0; i < Executor.GlobalVariablesTotal(); i++)
            {
                name = Executor.GlobalVariableName(i);
                if (ContainsText(name, _groupProfitKeyPrefix))
                {
                    double value = Executor.GlobalVariableGet(name);
                    if (value > 0d)
                    {
                        count++;
                        total += value;
                    }
                    if (name == _groupProfitKeyPrefix + Executor.Symbol())
                        ownProfit = Executor.GlobalVariableGet(name);
                }
            }

            double baseLot = GetBaseLot(direction, index);
            if (ownProfit <= 0d)
            {
                SetGroupLotVariable(baseLot);
                _sharedStopLossPip = GetLevelStopLossPip(0, false, false);
                return baseLot;
            }

            int lowCount = 0;
            double lowSum = 0d;
            int highCount = 0;
            double highSum = 0d;
            double ownLot = 0d;

            for (int i = 0; i < Executor.GlobalVariablesTotal(); i++)
            {
                name = Executor.GlobalVariableName(i);
                if (ContainsText(name, _groupProfitKeyPrefix))
                {
                    double value = Executor.GlobalVariableGet(name);
                    if (value > 0d)
                    {
                        // E.g. profits 10, 20 and 30 have an average of 20, so shares are 0.5, 1
                        // and 1.5, and raw lots with base 0.1 are 0.2, 0.1 and 0.0667.
                        double share = value / total * count;
                        double lot = baseLot / share;
                        if (lot <= baseLot)
                        {
                            lowCount++;
                            lowSum += lot;
                        }
                        else
                        {
                            highCount++;
                            highSum += lot;
                        }
                        if (name == _groupProfitKeyPrefix + Executor.Symbol())
                            ownLot = lot;
                    }
                }
            }

            if (ownLot <= baseLot)
            {
                SetGroupLotVariable(baseLot);
                // Both ratio and level are signed, e.g. 0.1 / 0.0667 × -100 gives -150, widening
                // the stop for the raw lot under the base.
                _sharedStopLossPip = ToInt(baseLot / ownLot * GetLevelStopLossPip(0, false, false));
                return baseLot;
            }

            // Continuing the example for the 10-profit symbol: surplus 0.2 - 0.1667 = 0.0333,
            // ratio 0.0333 / 0.2 = 0.1667, lots 0.1 + 0.2 × 0.1667 = 0.1333.
            double surplus = baseLot * lowCount - lowSum;
            double ratio = surplus / highSum;
            double lots = baseLot + ownLot * ratio;

            if (_scaleSharedStopLoss)
                _sharedStopLossPip = ToInt(baseLot / lots * GetLevelStopLossPip(0, false, false));
            else
                _sharedStopLossPip = GetLevelStopLossPip(0, false, false);

            SetGroupLotVariable(lots);
            return lots;
        }

        private void SetGroupProfitVariable(double value)
        {
            string name = _groupProfitKeyPrefix + Executor.Symbol();
            Executor.GlobalVariableSet(name, value);
        }

        private void SetGroupLotVariable(double value)
        {
            string name = _groupLotKeyPrefix + Executor.Symbol();
            Executor.GlobalVariableSet(name, value);
        }

        /// <summary>
        /// Gets the start signal, optionally filters it through the instant-close set, and in
        /// one-sided mode enforces OneBuyOneSell. In two-sided mode the signal must match the
        /// slot's side.
        /// </summary>
        private SignalDirection GetTradeSignal(SignalDirection direction)
        {
            SignalDirection signal = GetStartSignal(direction);
            if (signal == SignalDirection.NoSignal) return SignalDirection.NoSignal;

            if (_instantCloseEnabled && _instantCloseWaitHour == 0d && !_instantCloseByStartIndicators)
                signal = GetInstantCloseSignal(signal, true);

            if (direction == SignalDirection.NoSignal)
            {
                if (signal == SignalDirection.NoSignal)
                {
                    ShowStatus(LogMessages.NoSignal);
                    return SignalDirection.NoSignal;
                }
                // E.g. after a buy group opened, _lastDirection is Sell, so a further buy signal
                // is ignored until a sell group opens.
                if (_oneBuyOneSell && _lastDirection != SignalDirection.NoSignal && _lastDirection != signal)
                    return SignalDirection.NoSignal;
            }
            else if (signal != direction)
            {
                ShowStatus(FormatText(LogMessages.SignalMismatch, DirectionName(direction)));
                return SignalDirection.NoSignal;
            }
            return signal;
        }

        /// <summary>
        /// Settles the previous group first, even if the checks below then refuse a new one. It
        /// then tests the stop flag, hours, weekend, day money limits, the global lock and fouls in
        /// that order.
        /// </summary>
        private bool CanOpenNewGroup(int index)
        {
            if (_lastGroup[index] > 0)
            {
                OnGroupClosed(index, _lastGroup[index]);
                _lastGroup[index] = 0;
            }

            if (_stopTrading)
            {
                ShowStatus(LogMessages.TradingStopped);
                return false;
            }

            if (_tradingHoursEnabled)
            {
                int hour = Executor.Hour();
                // E.g. start 8, stop 20 allows hours 8 to 19. Start 22, stop 6 blocks only hours 6
                // to 21. If start equals stop, no hour is blocked.
                if (_tradingStopHour > _tradingStartHour)
                {
                    if (hour < _tradingStartHour || hour >= _tradingStopHour)
                    {
                        ShowStatus(LogMessages.OutsideTradingHours);
                        return false;
                    }
                }
                else if (hour < _tradingStartHour && hour >= _tradingStopHour)
                {
                    ShowStatus(LogMessages.OutsideTradingHours);
                    return false;
                }
            }

            if (_weekendProtection)
            {
                DayOfWeek day = Executor.DayOfWeek();
                if (day == DayOfWeek.Monday && Executor.Hour() < _mondayStartHour)
                {
                    ShowStatus(LogMessages.WeekendBreak);
                    return false;
                }
                if (day == DayOfWeek.Friday && Executor.Hour() >= _fridayStopHour)
                {
                    ShowStatus(LogMessages.WeekendBreak);
                    return false;
                }
                if (day == DayOfWeek.Saturday || day == DayOfWeek.Sunday)
                {
                    ShowStatus(LogMessages.WeekendBreak);
                    return false;
                }
            }

            // With a day limit set, the day total is refreshed from today's closed orders before a
            // new group; within a group it runs on with each close.
            if (_maxProfitMoneyForDay > 0 || _maxLossMoneyForDay < 0) _dayProfit = GetDayProfit();

            if (_maxProfitMoneyForDay > 0 && _dayProfit >= _maxProfitMoneyForDay)
            {
                ShowStatus(LogMessages.DayProfitReached);
                return false;
            }

            if (_maxLossMoneyForDay < 0 && _dayProfit <= _maxLossMoneyForDay)
            {
                ShowStatus(LogMessages.DayLossReached);
                return false;
            }

            // Checked with this slot's magic number, and that check also releases a lock held by
            // this instance for this magic.
            if (IsGlobalLocked(_magicNumbers[index]))
            {
                ShowStatus(LogMessages.GlobalLockActive);
                return false;
            }

            if (IsFoulActive(index))
            {
                ShowStatus(LogMessages.FoulActive);
                return false;
            }

            return true;
        }

        /// <summary>
        /// True while a foul blocks the slot. Each call tests the cancel rule; when the rule is
        /// met, the block and the loss count are cleared and false is returned.
        /// </summary>
        private bool IsFoulActive(int index)
        {
            if (_foulsEnabled && _foulActive[index])
            {
                bool canceled = false;

                if (_foulCancelRule == FoulCancelRules.ByIndicators)
                {
                    SignalDirection direction = index == 0 ? SignalDirection.Buy : SignalDirection.Sell;
                    if (direction == GetFoulCancelSignal(direction))
                    {
                        Log(FormatText(LogMessages.FoulCanceledByIndicators, _magicNumbers[index]));
                        canceled = true;
                    }
                }
                else if (_foulCancelRule == FoulCancelRules.ByEcurieToss)
                {
                    // E.g. with the threshold at 2, a buy-side foul lifts once the sell slot's
                    // last group reached two orders.
                    if (_lastTossCount[OppositeIndex(index)] >= _foulCancelEcurieToss)
                    {
                        Log(FormatText(LogMessages.FoulCanceledByToss, _magicNumbers[index], _lastTossCount[OppositeIndex(index)]));
                        canceled = true;
                    }
                }
                else if (_foulCancelRule == FoulCancelRules.OnTomorrow)
                {
                    // Compares day-of-year numbers, so any later day of the same year lifts the
                    // block.
                    int day = Executor.TimeDayOfYear(Executor.TimeCurrent());
                    if (day > _foulDay[index])
                    {
                        Log(FormatText(LogMessages.FoulCanceledByDay, _magicNumbers[index]));
                        canceled = true;
                    }
                }
                else if (_foulCancelRule == FoulCancelRules.HoursAfter)
                {
                    DateTime now = Executor.TimeCurrent();
                    if (TimeConverter.TimeSpanToSeconds(now - _foulTime[index]) > _foulCancelAfterHour * 3600)
                    {
                        Log(FormatText(LogMessages.FoulExpired, _magicNumbers[index], _foulCancelAfterHour));
                        canceled = true;
                    }
                }

                if (canceled)
                {
                    _foulActive[index] = false;
                    _foulCount[index] = 0;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Day limits add the whole account's floating profit to the realized day total. The
        /// instant-close check uses the type of the order HasOpenOrders left selected.
        /// </summary>
        private bool CheckGroupClose(int index, int group, DateTime openTime, double profit)
        {
            if (_maxProfitMoneyForDay > 0 && _dayProfit + Executor.AccountProfit() >= _maxProfitMoneyForDay)
            {
                Log(FormatText(LogMessages.GroupDayProfitReached, group, profit));
                return true;
            }

            if (_maxLossMoneyForDay < 0 && _dayProfit + Executor.AccountProfit() <= _maxLossMoneyForDay)
            {
                Log(FormatText(LogMessages.GroupDayLossReached, group, profit));
                return true;
            }

            if (CheckInstantClose(Executor.OrderType(), openTime))
            {
                Log(FormatText(LogMessages.InstantClose, group, profit));
                NotifyGroup(group, StringTable.GetString241());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Once the wait has passed (or at once when it is 0), the group closes if the chosen
        /// indicator set no longer returns the group's side.
        /// </summary>
        private bool CheckInstantClose(SignalDirection direction, DateTime openTime)
        {
            if (_instantCloseEnabled)
            {
                if (_instantCloseWaitHour == 0d || TimeConverter.TimeSpanToSeconds(Executor.TimeCurrent() - openTime) >= _instantCloseWaitHour * 3600d)
                {
                    if (_instantCloseByStartIndicators)
                        return !(direction == GetStartSignal(direction));
                    return !(direction == GetInstantCloseSignal(direction, false));
                }
            }
            return false;
        }

        /// <summary>
        /// E.g. levels {100, 80} give 100 for toss 0, 80 for toss 1 and 80 for every later toss;
        /// the margin adds 15.
        /// </summary>
        private int GetTakeProfitPip(int toss, bool withMargin)
        {
            int pip = 0;
            if (toss >= Executor.ArraySize(_takeProfitLevels)) pip = _takeProfitLevels[Executor.ArraySize(_takeProfitLevels) - 1];
            else pip = _takeProfitLevels[toss];

            if (withMargin) pip += _spreadMargin;
            return pip;
        }

        private int GetStopLossPip(int toss, bool withSpread, bool withMargin)
        {
            if (_sharedLotMode) return GetSharedStopLossPip(toss, withSpread, withMargin);
            return GetLevelStopLossPip(toss, withSpread, withMargin);
        }

        /// <summary>
        /// Levels are negative, so margin and spread push the stop further out, e.g. -100 with a
        /// spread of 12 gives -112.
        /// </summary>
        private int GetLevelStopLossPip(int toss, bool withSpread, bool withMargin)
        {
            int pip = 0;
            if (toss >= Executor.ArraySize(_stopLossLevels)) pip = _stopLossLevels[Executor.ArraySize(_stopLossLevels) - 1];
            else pip = _stopLossLevels[toss];

            if (withMargin) pip -= _spreadMargin;
            if (withSpread) pip -= ToInt(Executor.MarketInfo(Executor.Symbol(), SymbolProperty.Spread));
            return pip;
        }

        private int GetSharedStopLossPip(int toss, bool withSpread, bool withMargin)
        {
            return _sharedStopLossPip;
        }

        /// <summary>
        /// With a money target the price comes from PriceForMoney. With trailing on there is no
        /// broker take profit; otherwise the first level is used.
        /// </summary>
        private double GetFirstTakeProfit(SignalDirection direction, double lots)
        {
            if (_setInitialStops)
            {
                double price = 0d;
                if (direction == SignalDirection.Buy) price = Executor.Ask();
                else if (direction == SignalDirection.Sell) price = Executor.Bid();

                if (_maxProfitMoneyForGroup > 0) return PriceForMoney(direction, _maxProfitMoneyForGroup, 0d, lots, price);
                if (_trailingStopPip != 0) return 0d;
                return PriceAtPips(price, direction, GetTakeProfitPip(0, false));
            }
            return 0d;
        }

        /// <summary>
        /// With martingale on, the first order gets no stop because further tosses take over the
        /// losing side; with a money loss limit the stop is priced from it.
        /// </summary>
        private double GetFirstStopLoss(SignalDirection direction, double lots)
        {
            if (_disableLastSL) return 0d;

            double price = 0d;
            if (direction == SignalDirection.Buy) price = Executor.Ask();
            else if (direction == SignalDirection.Sell) price = Executor.Bid();

            if (_setInitialStops)
            {
                if (_maxLossMoneyForGroup < 0) return PriceForMoney(direction, _maxLossMoneyForGroup, 0d, lots, price);
                if (_martingaleEnabled) return 0d;
                return PriceAtPips(price, direction, GetStopLossPip(0, true, false));
            }
            return 0d;
        }

        private double GetLimitTakeProfit(SignalDirection direction, double price, double lots, int toss)
        {
            if (_setInitialStops)
            {
                if (_maxProfitMoneyForGroup > 0) return 0d;
                if (_trailingStopPip != 0) return 0d;
                return PriceAtPips(price, direction, GetTakeProfitPip(toss + 1, false));
            }
            return 0d;
        }

        private double GetLimitStopLoss(SignalDirection direction, double price, double lots, int toss)
        {
            if (_setInitialStops)
            {
                if (_maxLossMoneyForGroup < 0) return 0d;
                // With martingale, only the limit that will be the last allowed order gets a stop.
                // E.g. LimitToss 5: limits placed at toss 0 to 2 get none, and the one placed at
                // toss 3 (the fifth order) does.
                if (_martingaleEnabled && toss + 2 < _limitToss) return 0d;
                if (_disableLastSL) return 0d;
                return PriceAtPips(price, direction, GetStopLossPip(toss + 1, true, false));
            }
            return 0d;
        }

        /// <summary>
        /// Uses the selected order's open price for pip targets, or its current close price with
        /// the group's summed profit and lots for money targets.
        /// </summary>
        private double GetGroupTakeProfit(double lots, double profit, int toss)
        {
            if (_maxProfitMoneyForGroup > 0)
                return PriceForMoney(Executor.OrderType(), _maxProfitMoneyForGroup, profit, lots, Executor.OrderClosePrice());
            if (_trailingStopPip != 0) return 0d;
            return PriceAtPips(Executor.OrderOpenPrice(), Executor.OrderType(), GetTakeProfitPip(toss, false));
        }

        private double GetGroupStopLoss(double lots, double profit, int toss, bool hasPending)
        {
            if (_maxLossMoneyForGroup < 0)
                return PriceForMoney(Executor.OrderType(), _maxLossMoneyForGroup, profit, lots, Executor.OrderClosePrice());
            // While a limit is pending, the group has no pip stop; the pending limit sits at the
            // stop level without the spread allowance.
            if (hasPending) return 0d;
            if (_disableLastSL) return 0d;
            return PriceAtPips(Executor.OrderOpenPrice(), Executor.OrderType(), GetStopLossPip(toss, true, false));
        }

        private bool UpdateGroupStops(int magic, int toss, bool hasPending, double profit, double lots)
        {
            double takeProfit = GetGroupTakeProfit(lots, profit, toss);
            double stopLoss = GetGroupStopLoss(lots, profit, toss, hasPending);
            return ModifyOrders(magic, takeProfit, stopLoss);
        }

        /// <summary>
        /// Reads the digits starting three characters after the group tag in the selected order's
        /// comment, and returns -1 when the tag is absent.
        /// </summary>
        private int GetGroupNumber()
        {
            int position = Executor.StringFind(Executor.OrderComment(), LogMessages.GroupTag, 0);
            if (position > -1)
                return Executor.StrToInteger(Executor.StringSubstr(Executor.OrderComment(), position + 3, _groupDigits));
            return -1;
        }

        /// <summary>
        /// In symbol mode the next number is one more than the highest found on an open order and
        /// in the 19 newest history records of either magic. Otherwise it counts up from 1 in
        /// memory.
        /// </summary>
        private int GetNextGroupNumber()
        {
            if (!_useSymbolMagic)
            {
                _groupCounter++;
                return _groupCounter;
            }

            int group = 0;
            int position;
            int total = Executor.OrdersTotal();
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && IsMarketOrder() && IsOwnMagic())
                {
                    position = Executor.StringFind(Executor.OrderComment(), LogMessages.GroupTag, 0);
                    if (position > -1)
                    {
                        group = GetGroupNumber();
                        break;
                    }
                }
            }

            total = Executor.OrdersHistoryTotal();
            // The counter is decremented before the test, so the 20th and older records are never
            // examined.
            int remaining = 20;
            for (int i = total - 1; i >= 0; i--)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.History))
                {
                    remaining--;
                    if (remaining > 0 && IsMarketOrder() && IsOwnMagic())
                    {
                        position = Executor.StringFind(Executor.OrderComment(), LogMessages.GroupTag, 0);
                        if (position > -1) group = Executor.MathMax(group, GetGroupNumber());
                    }
                }
            }
            return group + 1;
        }

        /// <summary>
        /// Duplicate calls for the same group add nothing.
        /// </summary>
        private void AbandonGroup(int group)
        {
            if (ContainsValue(_abandonedGroups, group)) return;

            int size = Executor.ArraySize(_abandonedGroups) + 1;
            Executor.ArrayResize(ref _abandonedGroups, size);
            _abandonedGroups[size - 1] = group;

            Log(FormatText(LogMessages.GroupAbandoned, group));
            NotifyGroup(group, StringTable.GetString242());
        }

        /// <summary>
        /// A listed group counts as abandoned only while both DisableLastSL and LeaveToFortune are
        /// on.
        /// </summary>
        private bool IsAbandonedGroup()
        {
            if (_disableLastSL && _leaveToFortune && ContainsValue(_abandonedGroups, GetGroupNumber())) return true;
            return false;
        }

        /// <summary>
        /// Resets per-slot state for the new group. Martingale starts allowed under Always and
        /// otherwise waits for the gain rule, with the worst pips reset to 0.
        /// </summary>
        private void OnGroupOpened(int index, SignalDirection direction, int group)
        {
            LogProfit(string.Concat(StringTable.GetString243(), group, StringTable.GetString9()));
            _lastGroup[index] = group;
            _lastTossCount[index] = 1;

            if (_oneBuyOneSell) _lastDirection = OppositeDirection(direction);

            if (_martingaleEnabled)
            {
                if (_martingaleCondition == MartingaleConditions.Always)
                {
                    _martingaleAllowed[index] = true;
                }
                else
                {
                    _martingaleAllowed[index] = false;
                    _worstPips[index] = 0d;
                }
            }

            _trailingActive[index] = false;
            _trailingPeak[index] = 0d;
            _recoveryActive[index] = false;
        }

        /// <summary>
        /// Judges win or loss by the profit of the one history order GroupExistsInHistory selects,
        /// not by the group total. A first loss with recovery on stores the group and its loss and
        /// returns early, skipping fouls and the shared-profit update.
        /// </summary>
        private void OnGroupClosed(int index, int group)
        {
            LogProfit(string.Concat(StringTable.GetString244(), group, StringTable.GetString9()));

            bool won = true;
            if (GroupExistsInHistory(_magicNumbers[index], group) && Executor.OrderProfit() < 0d) won = false;

            // Uses the type of that same selected history order as the side the next group may
            // take.
            if (_oneBuyOneSell && _sameDirWhenLoss && !won) _lastDirection = Executor.OrderType();

            if (_recoveryEnabled)
            {
                if (!_recoveryActive[index] && !won)
                {
                    _recoveryGroup[index] = group;
                    _recoveryLoss[index] = GetGroupProfit(_magicNumbers[index], group);
                    return;
                }
                _recoveryActive[index] = false;
            }

            if (_foulsEnabled && !_foulActive[index] && !won)
            {
                _foulCount[index]++;
                if (_foulCount[index] >= _foulExecuteCount)
                {
                    _foulActive[index] = true;
                    _foulDay[index] = Executor.TimeDayOfYear(Executor.TimeCurrent());
                    _foulTime[index] = Executor.TimeCurrent();
                    Log(FormatText(LogMessages.FoulStarted, _magicNumbers[index], _foulCount[index]));
                }
            }

            // Republishes this symbol's profit so other instances' GetSharedLot sees the latest
            // figure.
            if (_sharedLotMode)
            {
                double profit = 0d;
                if (_sumGroupProfits) profit = GetGroupedProfitForDays(_profitDays);
                else profit = GetProfitForDays(_profitDays);
                SetGroupProfitVariable(profit);
            }
        }

        private bool IsGlobalLockSet()
        {
            return Executor.GlobalVariableCheck(_globalLockFlagKey);
        }

        /// <summary>
        /// The owner is stored as the magic base, which only tells instances apart in symbol mode.
        /// </summary>
        private bool IsGlobalLockOwner()
        {
            int magic = ToInt(Executor.GlobalVariableGet(_globalLockMagicKey));
            return GetMagicBase() == magic;
        }

        private bool IsGlobalLockMagic(int magic)
        {
            int lockMagic = ToInt(Executor.GlobalVariableGet(_globalLockMagicNumberKey));
            return magic == lockMagic;
        }

        private bool SetGlobalLock(int magic, int group, int toss, SignalDirection direction)
        {
            Executor.GlobalVariableSet(_globalLockFlagKey, 1d);
            Executor.GlobalVariableSet(_globalLockMagicKey, GetMagicBase());
            Executor.GlobalVariableSet(_globalLockMagicNumberKey, magic);
            Executor.GlobalVariableSet(_globalLockGroupKey, group);
            Executor.GlobalVariableSet(_globalLockTossKey, toss);
            Executor.GlobalVariableSet(_globalLockTimeKey, Executor.TimeCurrent());

            Log(FormatText(LogMessages.GlobalLockSet, Executor.Symbol(), group, toss));
            return true;
        }

        /// <summary>
        /// Deletes only the flag variable; the other lock variables stay but are ignored once the
        /// flag is gone.
        /// </summary>
        private bool ReleaseGlobalLock()
        {
            int group = ToInt(Executor.GlobalVariableGet(_globalLockGroupKey));
            Executor.GlobalVariableDel(_globalLockFlagKey);

            Log(FormatText(LogMessages.GlobalLockReleased, Executor.Symbol(), group));
            return true;
        }

        /// <summary>
        /// Takes the lock once the group reaches the configured order count, e.g. at lock toss 3
        /// when the third order is open. An existing lock is left as it is.
        /// </summary>
        private void CheckGlobalLock(int magic, int group, int toss)
        {
            if (_globalLockEnabled)
            {
                if (IsGlobalLockSet()) return;
                if (toss + 1 >= _globalLockToss) SetGlobalLock(magic, group, toss + 1, Executor.OrderType());
            }
        }

        /// <summary>
        /// Another owner's lock blocks new groups. The owner itself is never blocked, and it
        /// releases the lock when asked about the same magic that took it.
        /// </summary>
        private bool IsGlobalLocked(int magic)
        {
            if (_globalLockEnabled && IsGlobalLockSet())
            {
                if (IsGlobalLockOwner())
                {
                    if (IsGlobalLockMagic(magic)) ReleaseGlobalLock();
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validation must run before the description and before any order is placed. The day total
        /// and shared profit are seeded from history so limits hold from the first tick.
        /// </summary>
        protected override int OnInit()
        {
            PrepareIndicators();
            WriteTickLog();
            SetAndValidateParameters();

            if (_logEnabled)
            {
                SetDescription();
                Log(Executor.Symbol(), StringTable.GetString245(), GetMagicBase(), StringTable.GetString246(), _desc);
            }

            _minLot = Executor.MarketInfo(Executor.Symbol(), SymbolProperty.MinLot);
            _maxLot = Executor.MarketInfo(Executor.Symbol(), SymbolProperty.MaxLot);
            _dayProfit = GetDayProfit();

            if (_sharedLotMode)
            {
                double profit = 0d;
                if (_sumGroupProfits) profit = GetGroupedProfitForDays(_profitDays);
                else profit = GetProfitForDays(_profitDays);
                SetGroupProfitVariable(profit);
                _sharedStopLossPip = GetLevelStopLossPip(0, false, false);
            }

            string message = string.Concat(StringTable.GetString247(), Executor.MarketInfo(Executor.Symbol(), SymbolProperty.TickValue));
            if (Executor.IsTradeAllowed())
                ShowStatus(message);
            else
                ShowStatus(message + StringTable.GetString27() + LogMessages.TradeNotAllowed);

            return 0;
        }

        /// <summary>
        /// The per-direction processing runs on each tick.
        /// </summary>
        protected override int OnTick()
        {
            WriteTickLog();

            if (Executor.IsTradeAllowed())
            {
                // Each slot is handled independently; in one-sided mode slot 0 waits for whichever
                // side the signal gives.
                if (_tradeDouble)
                {
                    if (_tradeLong) ProcessDirection(0, SignalDirection.Buy);
                    if (_tradeShort) ProcessDirection(1, SignalDirection.Sell);
                }
                else
                {
                    ProcessDirection(0, SignalDirection.NoSignal);
                }
            }
            else
            {
                ShowStatus(LogMessages.TradeNotAllowed);
            }
            return 0;
        }

        protected override int OnDeinit()
        {
            return 0;
        }

        /// <summary>
        /// Rebuilds the group from this magic's open orders, then either manages the open group or,
        /// when no market order is left, tries to start a recovery or a new group. Each path
        /// returns after one action per tick.
        /// </summary>
        private void ProcessDirection(int index, SignalDirection direction)
        {
            int magic = _magicNumbers[index];
            int openCount = 0;
            int pendingCount = 0;
            int group = 0;
            int toss = 0;
            DateTime openTime = DateTime.MinValue;
            double profit = 0d;
            double lots = 0d;
            double newLots = 0d;
            int stopLossPip = 0;
            double limitPrice = 0d;
            double takeProfit = 0d;
            double stopLoss = 0d;

            int total = Executor.OrdersTotal();
            // Counts market and pending orders of this magic on the chart symbol, summing net
            // profit and lots; openTime ends up as that of the matching market order at the
            // highest position.
            for (int i = 0; i < total; i++)
            {
                if (Executor.OrderSelect(i, OrderStatus.ByPosition, OrderFilter.Trades) && Executor.OrderMagicNumber() == magic && Executor.OrderSymbol() == Executor.Symbol() && !IsAbandonedGroup())
                {
                    if (IsMarketOrder())
                    {
                        openCount++;
                        openTime = Executor.OrderOpenTime();
                        profit += GetOrderNetProfit();
                        lots += Executor.OrderLots();
                    }
                    else
                    {
                        pendingCount++;
                    }
                }
            }

            if (openCount > 0)
            {
                if (_recoveryActive[index])
                {
                    // During recovery only stops are kept up, with the stored loss added to the
                    // floating profit. E.g. loss -40 and floating +10 are passed as -30, so a
                    // money target must also win back the loss.
                    if (HasOpenOrders(magic))
                        UpdateGroupStops(magic, 0, false, profit + _recoveryLoss[index], Executor.OrderLots());
                    return;
                }

                if (HasOpenOrders(magic))
                {
                    // HasOpenOrders left a group order selected; the group number and the pip and
                    // price reads below come from it.
                    group = GetGroupNumber();

                    // Fewer orders than on the last tick means a toss was closed by its take
                    // profit or stop, so the remaining orders are closed too.
                    if (_lastTossCount[index] > openCount)
                    {
                        Log(FormatText(LogMessages.GroupTossDecreased, group));
                        CloseAllOrders(magic);
                        return;
                    }

                    if (CheckGroupClose(index, group, openTime, profit))
                    {
                        CloseAllOrders(magic);
                        return;
                    }

                    // The toss index is zero-based: one open order is toss 0.
                    toss = openCount - 1;
                    double pips = GetProfitPips();

                    if (_trailingStopPip > 0)
                    {
                        if (_trailingActive[index])
                        {
                            // E.g. take profit 100 pips, trailing 30: trailing starts at 100 pips,
                            // the peak rises to 140, and a fall to 110 closes the group.
                            _trailingPeak[index] = Executor.MathMax(_trailingPeak[index], pips);
                            if (_trailingPeak[index] - pips >= _trailingStopPip)
                            {
                                Log(FormatText(LogMessages.TrailingStopHit, group, profit));
                                CloseAllOrders(magic);
                                return;
                            }
                        }
                        else if (pips >= GetTakeProfitPip(toss, false))
                        {
                            Log(FormatText(LogMessages.TrailingStarted, group));
                            _trailingActive[index] = true;
                            _trailingPeak[index] = pips;
                            NotifyOrder(StringTable.GetString248());
                        }
                    }
                    else if (_maxProfitMoneyForGroup > 0)
                    {
                        if (profit >= _maxProfitMoneyForGroup)
                        {
                            Log(FormatText(LogMessages.GroupProfitReached, group, profit));
                            CloseAllOrders(magic);
                            return;
                        }
                    }
                    else if (pips >= GetTakeProfitPip(toss, false))
                    {
                        Log(FormatText(LogMessages.TakeProfitReached, group, profit));
                        CloseAllOrders(magic);
                        return;
                    }

                    // The pip stop applies only with no limit pending; at the stop level the group
                    // is abandoned under DisableLastSL, otherwise closed.
                    if (_maxLossMoneyForGroup < 0)
                    {
                        if (profit <= _maxLossMoneyForGroup)
                        {
                            Log(FormatText(LogMessages.GroupLossReached, group, profit));
                            CloseAllOrders(magic);
                            return;
                        }
                    }
                    else if (pendingCount == 0 && pips <= GetStopLossPip(toss, true, false))
                    {
                        if (_disableLastSL)
                        {
                            AbandonGroup(group);
                            return;
                        }

                        Log(FormatText(LogMessages.StopLossReached, group, profit));
                        CloseAllOrders(magic);
                        return;
                    }

                    CheckGlobalLock(magic, group, toss);

                    // A new toss is considered only when no limit is pending and the group is
                    // below its order limit.
                    if (_martingaleEnabled && pendingCount == 0 && openCount < _limitToss)
                    {
                        // A rise in order count means the last limit filled, so the gain rule
                        // starts over for the next toss.
                        if (_lastTossCount[index] < openCount)
                        {
                            _martingaleAllowed[index] = false;
                            _worstPips[index] = 0d;
                        }

                        if (!_martingaleAllowed[index])
                        {
                            // Under ByIndicators the flag is left as it is here.
                            if (_martingaleCondition == MartingaleConditions.Always)
                            {
                                _martingaleAllowed[index] = true;
                            }
                            else if (_martingaleCondition != MartingaleConditions.ByIndicators)
                            {
                                if (_martingaleCondition == MartingaleConditions.GainPipFromMin)
                                {
                                    if (openCount < _martingaleAfterToss)
                                    {
                                        _martingaleAllowed[index] = true;
                                    }
                                    else
                                    {
                                        // E.g. worst -80, now -50 gives a move of 30; with a gain
                                        // of 25 pips the next toss is allowed.
                                        _worstPips[index] = Executor.MathMin(_worstPips[index], pips);
                                        double move = pips - _worstPips[index];
                                        if (move >= _martingaleGainPip)
                                        {
                                            Log(FormatText(LogMessages.MartingalePipMove, group, openCount, pips, _worstPips[index], move));
                                            _martingaleAllowed[index] = true;
                                        }
                                    }
                                }
                                else if (_martingaleCondition == MartingaleConditions.GainPercToTarget)
                                {
                                    if (openCount < _martingaleAfterToss)
                                    {
                                        _martingaleAllowed[index] = true;
                                    }
                                    else
                                    {
                                        _worstPips[index] = Executor.MathMin(_worstPips[index], pips);
                                        double targetPips = GetPipsToTakeProfit();
                                        // E.g. pips -50, worst -80 and 150 pips to the take profit
                                        // give 30 / 150 × 100 = 20 percent.
                                        double percent = (pips - _worstPips[index]) / targetPips * 100d;
                                        if (percent >= _martingaleGainPerc)
                                        {
                                            Log(FormatText(LogMessages.MartingalePercentMove, group, openCount, pips, _worstPips[index], percent));
                                            _martingaleAllowed[index] = true;
                                        }
                                    }
                                }
                            }
                        }

                        if (_martingaleAllowed[index])
                        {
                            direction = Executor.OrderType();
                            // The lot is keyed by toss + 1, which equals the current order count,
                            // and uses the selected order's side and lots.
                            newLots = CheckLot(direction, GetMartingaleLot(Executor.OrderLots(), toss + 1, index));
                            if (newLots > 0d)
                            {
                                stopLossPip = GetStopLossPip(toss, false, false);
                                // The limit goes at the stop level measured from the selected
                                // order's open price, e.g. buy open 1.2000 and -100 pips gives
                                // 1.1900.
                                limitPrice = PriceAtPips(Executor.OrderOpenPrice(), Executor.OrderType(), stopLossPip);
                                takeProfit = GetLimitTakeProfit(direction, limitPrice, newLots, toss);
                                stopLoss = GetLimitStopLoss(direction, limitPrice, newLots, toss);
                                if (OpenLimitOrder(direction, limitPrice, newLots, takeProfit, stopLoss, magic, BuildComment(group, toss + 1, stopLossPip)))
                                {
                                    pendingCount++;
                                    if (_soundEnabled) Executor.PlaySound(_martingaleSound);
                                }
                            }
                            else
                            {
                                ShowStatus(LogMessages.NotEnoughMoney);
                                Log(FormatText(LogMessages.MartingaleLotZero, group));
                            }
                        }
                    }

                    // Stops are synced on every tick using the group totals, and the tick's group
                    // and order count are recorded for the next comparison.
                    UpdateGroupStops(magic, toss, pendingCount > 0, profit, lots);
                    _lastGroup[index] = group;
                    _lastTossCount[index] = openCount;
                    return;
                }
            }
            else
            {
                // Leftover limits of a finished group are removed before anything else.
                if (pendingCount > 0) DeletePendingOrders(magic);

                if (!CanOpenNewGroup(index)) return;

                // A stored recovery group takes the place of a signal: one market order in the
                // losing side's direction with scaled lots and no stops. The stored group is
                // cleared whether or not it opens.
                if (_recoveryGroup[index] > 0)
                {
                    group = _recoveryGroup[index];
                    if (GroupExistsInHistory(magic, group))
                    {
                        toss = 100;
                        // GroupExistsInHistory left one of the group's history orders selected;
                        // its type and lots set the recovery order.
                        newLots = CheckLot(Executor.OrderType(), Executor.OrderLots() * _recoveryLotMultiplier);
                        if (newLots > 0d)
                        {
                            if (OpenMarketOrderByPips(Executor.OrderType(), newLots, 0, 0, magic, BuildComment(group, toss, 0)))
                            {
                                _recoveryActive[index] = true;
                                Log(FormatText(LogMessages.RecoveryOpened, group));
                            }
                            else
                            {
                                Log(LogMessages.RecoveryFailed);
                            }
                        }
                        else
                        {
                            Log(FormatText(LogMessages.RecoveryLotZero, group));
                        }
                    }
                    _recoveryGroup[index] = 0;
                    return;
                }

                direction = GetTradeSignal(direction);
                if (direction != SignalDirection.NoSignal)
                {
                    newLots = GetStartLot(direction, index);
                    if (newLots <= 0d)
                    {
                        ShowStatus(FormatText(LogMessages.LotZero, DirectionName(direction)));
                        Log(FormatText(LogMessages.LotZero, DirectionName(direction)));
                        return;
                    }

                    toss = 0;
                    // The number is taken only after the lot check, so a refused lot uses no
                    // number from the in-memory counter.
                    group = GetNextGroupNumber();
                    takeProfit = GetFirstTakeProfit(direction, newLots);
                    stopLoss = GetFirstStopLoss(direction, newLots);

                    if (OpenMarketOrder(direction, newLots, takeProfit, stopLoss, magic, BuildComment(group, toss, 0)))
                    {
                        if (_soundEnabled) Executor.PlaySound(_openSound);

                        openCount++;
                        // The new order is still selected after OpenMarketOrder, so the instant
                        // limit below is priced from its open price.
                        OnGroupOpened(index, direction, group);

                        // The flag is true here only under Always, since OnGroupOpened has just
                        // set it.
                        if (_martingaleEnabled && _openFirstLimitInstantly && openCount < _limitToss && _martingaleAllowed[index])
                        {
                            newLots = CheckLot(direction, GetMartingaleLot(newLots, toss + 1, index));
                            if (newLots > 0d)
                            {
                                stopLossPip = GetStopLossPip(toss, false, false);
                                limitPrice = PriceAtPips(Executor.OrderOpenPrice(), direction, stopLossPip);
                                takeProfit = GetLimitTakeProfit(direction, limitPrice, newLots, toss);
                                stopLoss = GetLimitStopLoss(direction, limitPrice, newLots, toss);
                                if (OpenLimitOrder(direction, limitPrice, newLots, takeProfit, stopLoss, magic, BuildComment(group, toss + 1, stopLossPip)))
                                    return;
                            }
                            else
                            {
                                ShowStatus(LogMessages.NotEnoughMoney);
                                Log(FormatText(LogMessages.MartingaleLotZero, group));
                                return;
                            }
                        }
                    }
                    else
                    {
                        // The failure is logged and the group is tried again on a later tick.
                        Log(LogMessages.OrderOpenFailed);
                    }
                }
            }
        }

        private void PrepareIndicators()
        {
        }

        /// <summary>
        /// Threshold-based combining of the start set with the configured signal power.
        /// </summary>
        private SignalDirection GetStartSignal(SignalDirection direction)
        {
            return SignalCombiner.CombineWithThreshold(TradeStartIndicators, direction, _signalPowerForStartTrade);
        }

        private SignalDirection GetDoubleLotSignal(SignalDirection direction)
        {
            return SignalCombiner.CombineWithThreshold(DoubleLotIndicators, direction, 0);
        }

        private SignalDirection GetFoulCancelSignal(SignalDirection direction)
        {
            return SignalCombiner.CombineWithThreshold(FoulCancelIndicators, direction, 0);
        }

        /// <summary>
        /// The entry filter uses threshold combining; the close check uses CombineAgreeing on the
        /// same set.
        /// </summary>
        private SignalDirection GetInstantCloseSignal(SignalDirection direction, bool useThreshold)
        {
            if (useThreshold)
                return SignalCombiner.CombineWithThreshold(InstantCloseIndicators, direction, 0);
            return SignalCombiner.CombineAgreeing(InstantCloseIndicators, direction);
        }

        #endregion
    }
}
