using System.Collections.Generic;
using DrasaVo.BLL.IndicatorBase;
using App.Security;

namespace DrasaVo.Support
{
    /// <summary>
    /// Contains various static utility methodes. 
    /// </summary>
    public static class SignalCombiner
    {
        // Static Methods

        private static bool IsNotOrderSafe(Indicator indicator)
        {
            // An indicator counts as blocking whenever it does not report itself as
            // order-safe-or-empty.
            return !indicator.IsOrderTypeIsSafeOrEmpty;
        }
        /// <summary>
        /// Returns the total SignalPower of indicators which are not 
        /// order safe. If an order safe indicator is found, its SignalPower 
        /// is not added to sum.
        /// </summary>
        public static int SumBlockingPower(List<Indicator> indicators)
        {
            // Only non-order-safe indicators add power. An empty list gives 0.
            int totalPower = 0;
            foreach (Indicator indicator in indicators)
            {
                if (IsNotOrderSafe(indicator))
                {
                    totalPower += indicator.SignalPower;
                }
            }
            return totalPower;
        }
        public static SignalDirection CombineWithThreshold(List<Indicator> indicators, SignalDirection direction, int threshold = 0)
        {
            // A positive threshold switches to power voting. Zero or a negative value switches to
            // strict agreement among all indicators.
            if (threshold > 0)
            {
                int buyPower = 0; int sellPower = 0; int bothPower = 0;
                foreach (Indicator indicator in indicators)
                {
                    // ProcessSignal runs on each indicator in list order until an early return, so
                    // indicators after a veto are never processed.
                    SignalDirection signal = indicator.ProcessSignal(direction);
                    if (IsNotOrderSafe(indicator))
                    {
                        // A signal whose underlying enum value is zero is counted as buy power.
                        if (signal == 0) buyPower += indicator.SignalPower;
                        if (signal == SignalDirection.Sell) sellPower += indicator.SignalPower;
                        if (signal == SignalDirection.Both) bothPower += indicator.SignalPower;
                    }
                    else
                    {
                        // An order-safe indicator cannot add power, but its NoSignal vetoes the whole
                        // combination at once.
                        if (signal == SignalDirection.NoSignal) return SignalDirection.NoSignal;
                    }
                }
                // Both power counts toward each side. Buy is tested first, so if buy and sell both
                // reach the threshold, Buy wins. For example, with threshold 5, buy 3 and both 2
                // gives Buy.
                if (buyPower + bothPower >= threshold) return SignalDirection.Buy;
                if (sellPower + bothPower >= threshold) return SignalDirection.Sell;
                return SignalDirection.NoSignal;

            }
            else
            {

                // This starts from the requested direction. If that is NoSignal, the first signal
                // that is not Both sets the direction.
                SignalDirection send = direction;

                #region For
                foreach (Indicator indicator in indicators)
                {
                    SignalDirection signal = indicator.ProcessSignal(direction);

                    // In this mode any NoSignal from any indicator vetoes the result.
                    if (signal == SignalDirection.NoSignal)
                        return SignalDirection.NoSignal;
                    if (signal != SignalDirection.Both)
                    {

                        if (send == SignalDirection.NoSignal)
                        {
                            send = signal;
                        }

                        // Any signal that differs from the direction already fixed makes the
                        // result NoSignal.
                        if (signal != send)
                        {
                            return SignalDirection.NoSignal;
                        }
                    }
                }
                // If every indicator said Both, or the list is empty, the requested direction is
                // returned unchanged.
                return send;
                #endregion

            }
        }
        /// <summary>
        /// This is like strict agreement, except that NoSignal signals are skipped rather than
        /// vetoing. Only conflicting Buy and Sell signals give NoSignal.
        /// </summary>
        public static SignalDirection CombineAgreeing(List<Indicator> indicators, SignalDirection direction)
        {
            SignalDirection combined = direction;
            foreach (Indicator indicator in indicators)
            {
                SignalDirection signal = indicator.ProcessSignal(direction);
                if (signal != SignalDirection.NoSignal && signal != SignalDirection.Both)
                {
                    if (combined == SignalDirection.NoSignal)
                    {
                        combined = signal;
                    }
                    if (signal != combined)
                    {
                        return SignalDirection.NoSignal;
                    }
                }
            }
            // The requested direction is returned when no indicator gave a Buy or Sell signal.
            return combined;
        }
    }
}
