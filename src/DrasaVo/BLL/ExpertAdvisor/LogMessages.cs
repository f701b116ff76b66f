/*
 * Only text lives here: compile-time constants plus GroupTag, the one field filled at run time
 * when the class is first used. The constants split into plain status texts and formats with
 * numbered placeholders. Each const string is copied into the code that uses it when that code is
 * compiled, so an edit takes effect only after the callers are rebuilt, while GroupTag is read at
 * run time.
 */
using Text;

namespace DrasaVo.BLL.ExpertAdvisor
{
    /// <summary>
    /// The log lines, status texts and order-comment parts DortavikEA writes. Formats take their
    /// values through string.Format.
    /// </summary>
    public static class LogMessages
    {
        /// <summary>
        /// The tag BuildComment writes before the group number, a hidden text of three characters:
        /// GetGroupNumber reads the number from three characters after it.
        /// </summary>
        public static readonly string GroupTag = StringTable.GetString237();

        /// <summary>
        /// Order-comment parts: FirstTossText carries its own number, while TossText begins with a
        /// dot and ends with a space, so it reads as "3. toss " only with a number before it and
        /// more text after.
        /// </summary>
        public const string FirstTossText = "1. toss";
        public const string RecoveryTossText = "Recovery";
        public const string TossText = ". toss ";

        /// <summary>
        /// Status texts without placeholders; a brace added here would have to be doubled if the
        /// text is ever passed through string.Format.
        /// </summary>
        public const string DayLossReached = "Day loss limit reached, no new group today.";
        public const string DayProfitReached = "Day profit limit reached, no new group today.";
        public const string FoulActive = "Foul active, no new group on this side.";
        public const string GlobalLockActive = "Another instrument holds the global lock.";
        public const string NoSignal = "Waiting for a signal.";
        public const string NotEnoughMoney = "Not enough money for the next lot.";
        public const string OrderOpenFailed = "The first order of a group could not be opened.";
        public const string OutsideTradingHours = "Outside trading hours.";
        public const string RecoveryFailed = "Recovery order could not be opened.";
        public const string TradeNotAllowed = "Trading is not allowed.";
        public const string TradingStopped = "Trading stopped.";
        public const string WeekendBreak = "Weekend break.";

        /// <summary>
        /// From here on, each {n} is filled by the nth argument, and string.Format throws a
        /// FormatException when an index has no argument; string.Format(FoulStarted, 7, 3) gives
        /// "Foul of magic 7 started after 3 lost groups."
        /// </summary>
        public const string FoulCanceledByDay = "Foul of magic {0} canceled: a new day began.";
        public const string FoulCanceledByIndicators = "Foul of magic {0} canceled by the indicators.";
        public const string FoulCanceledByToss = "Foul of magic {0} canceled: the other side reached toss {1}.";
        public const string FoulExpired = "Foul of magic {0} expired after {1} hours.";
        public const string FoulStarted = "Foul of magic {0} started after {1} lost groups.";
        public const string GlobalLockReleased = "Global lock of {0} released, group {1}.";
        public const string GlobalLockSet = "Global lock set by {0}, group {1}, toss {2}.";
        public const string GroupAbandoned = "Group {0} left to its fortune.";
        /// <summary>
        /// The group number comes first, then the profit; without a format provider, string.Format
        /// writes numbers in the current culture, so 3.5 may show as 3,5.
        /// </summary>
        public const string GroupDayLossReached = "Group {0} closed at the day loss limit, profit {1}.";
        public const string GroupDayProfitReached = "Group {0} closed at the day profit limit, profit {1}.";
        public const string GroupLossReached = "Group {0} closed at its loss limit, profit {1}.";
        public const string GroupProfitReached = "Group {0} closed at its profit limit, profit {1}.";
        public const string GroupTossDecreased = "Group {0} lost an order, closing the rest.";
        public const string InstantClose = "Group {0} closed instantly, profit {1}.";
        public const string LimitOrderFailed = "Limit order failed, error {0}: {1}";
        public const string LotZero = "No lot can be afforded for {0}.";
        public const string MartingaleLotZero = "No martingale lot can be afforded for group {0}.";
        /// <summary>
        /// Both take five values; {4} is shown as given, with no scaling, so a move of 1.5 reads
        /// "1.5%" in the percent form, not 150%.
        /// </summary>
        public const string MartingalePercentMove = "Group {0}, toss {1}: pips {2}, worst {3}, move {4}% allows martingale.";
        public const string MartingalePipMove = "Group {0}, toss {1}: pips {2}, worst {3}, move {4} pips allows martingale.";
        public const string OrderCloseFailed = "Order {0} close failed, error {1}: {2}";
        /// <summary>
        /// Takes seven values in this order: order, old TP, new TP, old SL, new SL, error code,
        /// error text.
        /// </summary>
        public const string OrderModifyFailed = "Order {0} modify failed (TP {1} to {2}, SL {3} to {4}), error {5}: {6}";
        public const string OrderSendFailed = "Order send failed, error {0}: {1}";
        public const string ProfitForDays = "{0} profit for {1} days: {2}";
        public const string RecoveryLotZero = "No recovery lot can be afforded for group {0}.";
        public const string RecoveryOpened = "Recovery opened for group {0}.";
        public const string RetryClose = "Retrying close of order {0}.";
        public const string SignalMismatch = "Signal is not {0}.";
        public const string StopLossReached = "Group {0} closed at stop loss, profit {1}.";
        public const string TakeProfitReached = "Group {0} closed at take profit, profit {1}.";
        public const string TickLogFileError = "Tick log file error {0}: {1}";
        public const string TrailingStarted = "Trailing stop started for group {0}.";
        public const string TrailingStopHit = "Group {0} closed by the trailing stop, profit {1}.";
    }
}
