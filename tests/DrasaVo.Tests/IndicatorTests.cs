/*
 * Checks that trading indicators, run on a back-test runtime over eighty made bars, fill their
 * buffers with the values of formulas computed here from the same bars, and that each signal logic
 * answers Buy, Sell, Safe or NoSignal as its lines, levels and closes require. The static
 * constructor builds the bars once, and every test plays them through Play. Play loads all but the
 * two newest bars as history, runs init, then feeds those two as four ticks each. Theory rows come
 * from Formulas and Lines, and Expected turns a logic's name into the answer it should give.
 * Separate facts cover PSAR, ZigZag, tick-by-tick replays against a stored pass, the Alligator's
 * shifted lines, the ATR/TTR range filters and the previous-bar comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccountServices;
using App.Security;
using DrasaVo.BLL.IndicatorBase;
using DrasaVo.BLL.Indicators;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Xunit;

namespace DrasaVo.Tests
{
    public class IndicatorTests
    {
        /// <summary>
        /// Eighty bars leave room for the longest window used, since AO's 34-bar SMA averaged over
        /// 5 more bars at bar 30 still reaches only bar 67.
        /// </summary>
        const int N = 80;
        /// <summary>
        /// Matches the instrument's TickSize at five digits. Results in points (ATR, TTR, MFI-style
        /// ratios) divide by it, and the signal margin is a fifth of it.
        /// </summary>
        const double Point = 0.00001;
        /// <summary>
        /// Time of the oldest bar; bar i opens N-1-i minutes later.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2012, 3, 7, 10, 0, 0);

        // Made bars, index 0 the newest as in Series.
        static readonly double[] O = new double[N], H = new double[N], L = new double[N], C = new double[N];
        /// <summary>
        /// Volumes are always between 10 and 22, so no formula divides by a zero volume.
        /// </summary>
        static readonly int[] V = new int[N];
        /// <summary>
        /// Order open, high, low, close, the order Play reads from bars[0] to bars[3].
        /// </summary>
        static readonly double[][] Made = { O, H, L, C };

        /// <summary>
        /// Builds deterministic bars from sines. k counts from the oldest bar (k = 0 at index N-1),
        /// so each open can follow the close of the bar before it.
        /// </summary>
        static IndicatorTests()
        {
            for (int k = 0; k < N; k++)
            {
                // Maps k = 0 to index 79, keeping index 0 the newest.
                int i = N - 1 - k;
                C[i] = Math.Round(1.3 + 0.004 * Math.Sin(k / 5.0) + 0.0015 * Math.Sin(k * 1.7), 5);
                // The oldest bar has no earlier close, so its open is fixed at 1.3.
                O[i] = k == 0 ? 1.3 : Math.Round(C[i + 1] + 0.0002 * Math.Sin(k * 2.3), 5);
                // High and low sit at least 0.0003 beyond the body, which is far more than the
                // 0.000005 rounding can take back. So H > L on every bar, and divisions by H - L
                // (A/D, RVI) never see zero.
                H[i] = Math.Round(Math.Max(O[i], C[i]) + 0.0003 + 0.0004 * Math.Abs(Math.Sin(k * 0.7)), 5);
                L[i] = Math.Round(Math.Min(O[i], C[i]) - 0.0003 - 0.0004 * Math.Abs(Math.Cos(k * 0.9)), 5);
                // Reads as (k * 7) % 13, so for k = 2 the volume is 10 + 14 % 13 = 11.
                V[i] = 10 + k * 7 % 13;
            }
        }

        /// <summary>
        /// Attaches the indicators to a back-test runtime over the made bars: the history is
        /// loaded, init runs, and the last two bars come as ticks (open, high, low, close), so the
        /// buffers see a full pass, a new bar and repeated ticks.
        /// </summary>
        internal static MqlRuntime Play(params Indicator[] indicators)
        {
            // Plays the made bars through to the newest bar.
            return Play(Made, 0, indicators);
        }

        /// <summary>
        /// As Play, over other bars (open, high, low, close), with the bars newer than the given
        /// one left out.
        /// </summary>
        static MqlRuntime Play(double[][] bars, int end, params Indicator[] indicators)
        {
            // These locals hide the static arrays, so the same loop can play scaled or other bar
            // sets.
            double[] O = bars[0], H = bars[1], L = bars[2], C = bars[3];
            // The account and the five-digit EUR/USD instrument are what Initialize takes; the M1
            // frame is added and selected before bars are loaded into it.
            var account = new ForexAccount(CurrencyEnums.USD, 100, false);
            account.AddDeposit(10000, T0);
            var runtime = new MqlRuntime();
            runtime.Initialize(account, new Instrument { SymbolBase = CurrencyEnums.EUR, SymbolCounter = CurrencyEnums.USD, LotSize = 100000, Digits = 5, TickSize = Point });
            runtime.AddTimeFrame(TIME_FRAMES.PERIOD_M1);
            runtime.SetTimeFrame(TIME_FRAMES.PERIOD_M1);
            // Loads the history from the oldest bar down to end+2. With end = 0 that is bars 79 to
            // 2, which is 78 bars.
            for (int i = N - 1; i >= end + 2; i--)
                runtime.GetBarSeries()[0].AddNewBar(new PriceBar(T0.AddMinutes(N - 1 - i), O[i], H[i], L[i], C[i], V[i]));
            // Indicators are given the frame and attached before InitHandler, so init sees them
            // with the loaded history.
            foreach (var indicator in indicators)
            {
                indicator.TimeFrame = TIME_FRAMES.PERIOD_M1;
                indicator.SetMQLExecuter(runtime, true);
            }
            runtime.InitHandler();
            // Bar end+1 comes first and bar end last, so the last bar opened is the newest and the
            // indicator meets a new bar and then repeated ticks on it.
            for (int i = end + 1; i >= end; i--)
            {
                // Ticks at 0, 10, 20 and 30 seconds carry open, high, low and close as the bid,
                // with the ask 0.0002 above.
                var prices = new[] { O[i], H[i], L[i], C[i] };
                // The first three ticks count 1 each and the last counts V[i] - 3, so the four
                // tick volumes add up to the bar's volume.
                for (int t = 0; t < 4; t++)
                    runtime.ProcessTick(new PriceTick { Datetime = T0.AddMinutes(N - 1 - i).AddSeconds(10 * t), Bid = prices[t], Ask = prices[t] + 0.0002, Vol = t < 3 ? 1 : V[i] - 3 });
            }
            return runtime;
        }

        #region Formulas over the made bars

        /// <summary>
        /// Median, typical and close prices, the applied prices the formulas feed to the averages.
        /// </summary>
        static double Med(int i) { return (H[i] + L[i]) / 2; }
        static double Typ(int i) { return (H[i] + L[i] + C[i]) / 3; }
        static double Cl(int i) { return C[i]; }
        /// <summary>
        /// True range against the previous close; the oldest bar has none and uses its own
        /// high-low.
        /// </summary>
        static double Tr(int i) { return i == N - 1 ? H[i] - L[i] : Math.Max(H[i], C[i + 1]) - Math.Min(L[i], C[i + 1]); }

        /// <summary>
        /// Simple average over bar i and the n-1 older bars (indexes i to i+n-1).
        /// </summary>
        static double Sma(Func<int, double> f, int n, int i) { return Enumerable.Range(i, n).Average(f); }

        // EMA starts at the oldest value, SMMA at the simple average of the oldest n, as in MQL4;
        // the runtime's averages give 0 where fewer than n values remain.
        static double Ema(Func<int, double> f, int n, int i)
        {
            // For n = 14 and i = 67, 67 + 14 = 81 > 80, so the result is 0.
            if (i + n > N) return 0;
            double r = f(N - 1);
            // Walks from the oldest bar toward i with weight 2/(n+1), which is 2/13 for n = 12.
            for (int j = N - 2; j >= i; j--) r = f(j) * 2 / (n + 1) + r * (1 - 2.0 / (n + 1));
            return r;
        }

        static double Smma(Func<int, double> f, int n, int i)
        {
            // The seed is the SMA of the n oldest values, at index N-n. Bars older than that
            // return the seed unchanged, because the loop does not run.
            double r = Sma(f, n, N - n);
            for (int j = N - n - 1; j >= i; j--) r = (r * (n - 1) + f(j)) / n;
            return r;
        }

        static double Lwma(Func<int, double> f, int n, int i)
        {
            // Bar i weighs n and the oldest bar in the window weighs 1. For n = 14 the divisor is
            // 14 * 15 / 2 = 105.
            return Enumerable.Range(0, n).Sum(k => f(i + k) * (n - k)) / (n * (n + 1) / 2.0);
        }

        // Running sums from the oldest bar, the newest last.
        static Func<int, double> Sum(Func<int, double> first, Func<int, double> step)
        {
            // Returns a lookup into sums computed once, so each theory row does not rebuild them
            // per bar.
            var s = new double[N];
            s[N - 1] = first(N - 1);
            for (int i = N - 2; i >= 0; i--) s[i] = s[i + 1] + step(i);
            return i => s[i];
        }

        static double Flow(int i, bool up)
        {
            // Money flow over the 14 bars from i counts only bars whose typical price rose (up) or
            // fell against the bar before; an unchanged typical price counts on neither side.
            return Enumerable.Range(i, 14).Where(k => up ? Typ(k) > Typ(k + 1) : Typ(k) < Typ(k + 1)).Sum(k => V[k] * Typ(k));
        }

        static double Rsi(int i)
        {
            // Each change is measured between bar j and the older bar j+1, so the seed averages
            // the 14 oldest changes, at j = N-15 to N-2.
            Func<int, double> gain = j => Math.Max(C[j] - C[j + 1], 0), loss = j => Math.Max(C[j + 1] - C[j], 0);
            double g = Sma(gain, 14, N - 15), l = Sma(loss, 14, N - 15);
            // Smooths with 13/14 of the old average plus 1/14 of the new change, from N-16 down to
            // i.
            for (int j = N - 16; j >= i; j--) { g = (g * 13 + gain(j)) / 14; l = (l * 13 + loss(j)) / 14; }
            return 100 - 100 / (1 + g / l);
        }

        static double Di(int i, bool plus)
        {
            // Only the larger of the up move and the down move counts, and a tie gives 0 to both.
            // It is scaled to 100 per unit of true range, and the oldest bar has no move.
            Func<int, double> dm = j =>
            {
                if (j == N - 1) return 0;
                double p = Math.Max(H[j] - H[j + 1], 0), m = Math.Max(L[j + 1] - L[j], 0);
                return 100 * (plus ? (p > m ? p : 0) : (m > p ? m : 0)) / Tr(j);
            };
            return Ema(dm, 14, i);
        }

        static double Dx(int i)
        {
            double sum = Di(i, true) + Di(i, false);
            // When both DIs are zero the DX is taken as 0 rather than divided by zero.
            return sum == 0 ? 0 : 100 * Math.Abs(Di(i, true) - Di(i, false)) / sum;
        }

        static double SwingIndex(int i)
        {
            // k is the larger distance of this bar's high or low from the previous close. r is how
            // far the previous close lies outside this bar, or 0 inside it.
            double k = Math.Max(Math.Abs(H[i] - C[i + 1]), Math.Abs(L[i] - C[i + 1]));
            double r = C[i + 1] > H[i] ? C[i + 1] - H[i] : C[i + 1] < L[i] ? L[i] - C[i + 1] : 0;
            double low0 = Tr(i) - 0.5 * r + 0.25 * Math.Abs(C[i + 1] - O[i + 1]);
            // The swing is scaled by k over 300 points and divided by low0, built from the true
            // range, r and the previous body.
            return 50 * (C[i] - C[i + 1] + 0.5 * (C[i] - O[i]) + 0.25 * (C[i + 1] - O[i + 1])) * (k / (300 * Point)) / low0;
        }

        static double Rvi(int i)
        {
            // w is a 1-2-2-1 weighting over bar j and the three older bars, divided by 6.
            Func<int, Func<int, double>, double> w = (j, f) => (f(j) + 2 * f(j + 1) + 2 * f(j + 2) + f(j + 3)) / 6;
            return Enumerable.Range(i, 10).Sum(j => w(j, b => C[b] - O[b])) / Enumerable.Range(i, 10).Sum(j => w(j, b => H[b] - L[b]));
        }

        static double StochK(int i)
        {
            // Lowest low and highest high over five bars; %K sums the close's distance from the
            // low and the range over three bars before dividing.
            Func<int, double> low = j => Enumerable.Range(j, 5).Min(b => L[b]), high = j => Enumerable.Range(j, 5).Max(b => H[b]);
            return 100 * Enumerable.Range(i, 3).Sum(j => C[j] - low(j)) / Enumerable.Range(i, 3).Sum(j => high(j) - low(j));
        }

        #endregion

        /// <summary>
        /// Each row pairs an indicator, with default settings unless set here, and a buffer index
        /// with the value that buffer should hold at bar i.
        /// </summary>
        public static IEnumerable<object[]> Formulas()
        {
            // Awesome: SMA 5 minus SMA 34 of the median price. AC subtracts a 5-bar SMA of it, and
            // MACD is EMA 12 minus EMA 26 of the close with a 9-bar SMA signal.
            Func<int, double> ao = i => Sma(Med, 5, i) - Sma(Med, 34, i);
            Func<int, double> macd = i => Ema(Cl, 12, i) - Ema(Cl, 26, i);
            // DeMarker's up and down moves of high and low, 0 at the oldest bar.
            Func<int, double> deMax = i => i == N - 1 ? 0 : Math.Max(H[i] - H[i + 1], 0), deMin = i => i == N - 1 ? 0 : Math.Max(L[i + 1] - L[i], 0);
            // A/D adds the close-location value times volume from the oldest bar on. The oldest
            // bar counts itself in the same way.
            var ad = Sum(i => (C[i] - L[i] - (H[i] - C[i])) / (H[i] - L[i]) * V[i], i => (C[i] - L[i] - (H[i] - C[i])) / (H[i] - L[i]) * V[i]);
            // OBV starts with the oldest bar's volume and adds or subtracts volume as the close
            // rises or falls; an unchanged close adds nothing.
            var obv = Sum(i => V[i], i => Math.Sign(C[i] - C[i + 1]) * V[i]);
            // ASI starts from 0 at the oldest bar and adds each newer bar's swing index.
            var asi = Sum(i => 0, SwingIndex);
            // ATR, TTR and the facilitation index are compared in points, Envelopes at plus and
            // minus 0.1 %, and MaxMinBands' buffer 3 sits 5 points above the 20-bar lowest low.
            var rows = new List<object[]>
            {
                Row(new AC(), 2, i => ao(i) - Sma(ao, 5, i)),
                Row(new Accumulation(), 0, ad),
                Row(new ADX(), 0, i => Ema(Dx, 14, i)),
                Row(new ADX(), 1, i => Di(i, true)),
                Row(new Alligator(), 0, i => Smma(Med, 13, i)),
                Row(new Alligator(), 2, i => Smma(Med, 5, i)),
                Row(new ASI(), 0, asi),
                Row(new ATR(), 0, i => Sma(Tr, 14, i) / Point),
                Row(new Awesome(), 2, ao),
                Row(new Bulls(), 0, i => H[i] - Ema(Cl, 13, i)),
                Row(new CCI(), 0, i => (Typ(i) - Sma(Typ, 14, i)) / (0.015 * Enumerable.Range(i, 14).Average(j => Math.Abs(Typ(j) - Sma(Typ, 14, i))))),
                Row(new DeMarker(), 0, i => Sma(deMax, 14, i) / (Sma(deMax, 14, i) + Sma(deMin, 14, i))),
                Row(new Envelopes(), 0, i => Sma(Cl, 14, i) * 1.001),
                Row(new Envelopes(), 1, i => Sma(Cl, 14, i) * 0.999),
                Row(new ForceIndex(), 0, i => V[i] * (Sma(Cl, 13, i) - Sma(Cl, 13, i + 1))),
                Row(new Gator(), 0, i => Math.Abs(Smma(Med, 13, i + 3) - Smma(Med, 8, i))),
                Row(new Gator(), 3, i => -Math.Abs(Smma(Med, 8, i + 2) - Smma(Med, 5, i))),
                Row(new MA(), 0, i => Sma(Cl, 14, i)),
                Row(new MA { MA_Method = MA_METHODS.MODE_EMA }, 0, i => Ema(Cl, 14, i)),
                Row(new MA { MA_Method = MA_METHODS.MODE_SMMA }, 0, i => Smma(Cl, 14, i)),
                Row(new MA { MA_Method = MA_METHODS.MODE_LWMA, ApplyTo = APPLY_PRICES.PRICE_MEDIAN }, 0, i => Lwma(Med, 14, i)),
                Row(new MACD(), 0, macd),
                Row(new MACD(), 1, i => Sma(macd, 9, i)),
                Row(new MarketFacilitationIndex(), 0, i => (H[i] - L[i]) / (V[i] * Point)),
                Row(new MaxMinBands { SafePip = 5 }, 0, i => Enumerable.Range(i, 20).Max(j => H[j])),
                Row(new MaxMinBands { SafePip = 5 }, 3, i => Enumerable.Range(i, 20).Min(j => L[j]) + 5 * Point),
                Row(new MFI(), 0, i => 100 - 100 / (1 + Flow(i, true) / Flow(i, false))),
                Row(new Momentum(), 0, i => C[i] * 100 / C[i + 14]),
                Row(new OBV(), 0, obv),
                Row(new RSI(), 0, Rsi),
                Row(new RVI(), 0, Rvi),
                Row(new RVI(), 1, i => (Rvi(i) + 2 * Rvi(i + 1) + 2 * Rvi(i + 2) + Rvi(i + 3)) / 6),
                Row(new StdDev(), 0, i => Math.Sqrt(Enumerable.Range(i, 20).Average(j => Math.Pow(C[j] - Sma(Cl, 20, i), 2)))),
                Row(new Stochastic(), 0, StochK),
                Row(new Stochastic(), 1, i => Sma(StochK, 3, i)),
                Row(new TTR(), 0, i => (Enumerable.Range(i, 14).Max(j => H[j]) - Enumerable.Range(i, 14).Min(j => L[j])) / Point),
                Row(new Volumes(), 0, i => V[i]),
            };
            return rows;
        }

        static object[] Row(Indicator indicator, int buffer, Func<int, double> formula)
        {
            // The first element names the case, such as the indicator's short name with the buffer
            // in brackets, so cases of one indicator stay apart.
            return new object[] { indicator.ShortName + "[" + buffer + "]", indicator, buffer, formula };
        }

        [Theory, MemberData(nameof(Formulas))]
        public void Indicator_FillsItsBuffersWithItsFormula(string name, Indicator indicator, int buffer, Func<int, double> formula)
        {
            // The returned runtime is not needed; the indicator keeps its buffers.
            Play(indicator);
            // Bars 0 and 1 were built from ticks, bar 2 is the last history bar, and bar 30 is
            // deep in the full pass. The tolerance is 1e-9 relative to the expected value, with
            // 1e-9 absolute below 1, so a value of 1.3 must agree within 1.3e-9.
            foreach (int i in new[] { 0, 1, 2, 30 })
                Assert.True(Math.Abs(formula(i) - indicator.GetBufferValue(buffer, i)) < 1e-9 * Math.Max(1, Math.Abs(formula(i))), name + " at " + i + ": " + formula(i) + " != " + indicator.GetBufferValue(buffer, i));
        }

        /// <summary>
        /// On prices above a thousand, as gold's, TTR's range still runs from the window's lowest
        /// low to its highest high.
        /// </summary>
        [Fact]
        public void TTR_MeasuresTheRangeOfPricesAboveAThousand()
        {
            // Every price is multiplied by 1000 and the volumes are left as they are, so the
            // expected range is the made range times 1000 in points, compared to three decimals.
            var gold = Made.Select(prices => prices.Select(p => p * 1000).ToArray()).ToArray();
            var ttr = new TTR();
            Play(gold, 0, ttr);
            Assert.Equal((Enumerable.Range(0, 14).Max(j => H[j]) - Enumerable.Range(0, 14).Min(j => L[j])) * 1000 / Point, ttr.GetBufferValue(0, 0), 3);
        }

        /// <summary>
        /// Each row keeps a factory, not an instance, so every logic and end is played on a new
        /// indicator.
        /// </summary>
        public static IEnumerable<object[]> Lines()
        {
            // The indicator, the buffer of its own line (or upper band), of its signal line (or
            // lower band).
            return new[]
            {
                Line(() => new AC(), 2, 2), Line(() => new Accumulation(), 0, 0), Line(() => new ADX(), 0, 0),
                Line(() => new ASI(), 0, 0), Line(() => new Awesome(), 2, 2), Line(() => new Bulls(), 0, 0),
                Line(() => new CCI(), 0, 0), Line(() => new DeMarker(), 0, 0), Line(() => new ForceIndex(), 0, 0),
                Line(() => new MACD(), 0, 1), Line(() => new MarketFacilitationIndex(), 0, 0), Line(() => new MFI(), 0, 0),
                Line(() => new Momentum(), 0, 0), Line(() => new OBV(), 0, 0), Line(() => new RSI(), 0, 0),
                Line(() => new RVI(), 0, 1), Line(() => new StdDev(), 0, 0), Line(() => new Stochastic(), 0, 1),
                Line(() => new Volumes(), 0, 0), Line(() => new MA { MA_Period = 5 }, 0, 0), Line(() => new PSAR(), 0, 0),
                Line(() => new Envelopes(), 0, 1), Line(() => new MaxMinBands { SafePerc = 40 }, 2, 3),
            };
        }

        static object[] Line(Func<Indicator> make, int line, int signalLine)
        {
            // The factory is called once only to name the case.
            return new object[] { make().GetType().Name, make, line, signalLine };
        }

        static SignalDirection Pick(bool buy, bool sell)
        {
            // When both conditions hold, Buy wins.
            return buy ? SignalDirection.Buy : sell ? SignalDirection.Sell : SignalDirection.NoSignal;
        }

        /// <summary>
        /// A logic's answer from its name: x is the indicator's line (or upper band) at bars 0 to
        /// 2, s its signal line (or lower band), up and low the levels.
        /// </summary>
        static SignalDirection Expected(string name, double x0, double x1, double x2, double s0, double s1, double up, double low, double[] close)
        {
            // The checks run from the most specific name to the most general.
            // "PriceIsHigherThan..." and "...HigherThanLevel" must be caught before the plain
            // Contains("Higher"), and the level and direction crosses before the plain "Upward".
            const double d = Point * 0.2;
            if (name.StartsWith("PriceIsHigherThan")) return Pick(close[0] > x0 + d, close[0] < s0 - d);
            if (name.StartsWith("PriceIsLowerThan")) return Pick(close[0] < s0 - d, close[0] > x0 + d);
            // Safe only while the close is inside both bands by the margin; there is no Buy or
            // Sell here.
            if (name.EndsWith("InSafeArea")) return close[0] < x0 - d && close[0] > s0 + d ? SignalDirection.Safe : SignalDirection.NoSignal;
            if (name.StartsWith("PriceCrosses"))
            {
                // The crossed band is named; the other band gives the opposite answer.
                bool lower = name.Contains("Lower") || name.Contains("Min");
                // a holds the crossed band and b the other band.
                double a0 = lower ? s0 : x0, a1 = lower ? s1 : x1, b0 = lower ? x0 : s0, b1 = lower ? x1 : s1;
                // Upward: Buy when the close moves from at or below a by the margin to above it,
                // and Sell when it falls through b. Downward mirrors both.
                return name.EndsWith("Upward") ? Pick(close[0] > a0 + d && close[1] <= a1 - d, close[0] < b0 - d && close[1] >= b1 + d)
                    : Pick(close[0] < a0 - d && close[1] >= a1 + d, close[0] > b0 + d && close[1] <= b1 - d);
            }
            if (name.EndsWith("Rises")) return Pick(x0 > x1 + d, x0 < x1 - d);
            if (name.EndsWith("Falls")) return Pick(x0 < x1 - d, x0 > x1 + d);
            if (name.EndsWith("HigherThanLevel")) return Pick(x0 > up + d, x0 < low - d);
            if (name.EndsWith("LowerThanLevel")) return Pick(x0 < up - d, x0 > low + d);
            // Buy on crossing the upper level upward, Sell on crossing the lower level downward.
            // Both need the margin on each side.
            if (name.EndsWith("LevelUpward")) return Pick(x0 > up + d && x1 < up - d, x0 < low - d && x1 > low + d);
            if (name.EndsWith("LevelDownward")) return Pick(x0 < up - d && x1 > up + d, x0 > low + d && x1 < low - d);
            // A turn: x1 is a trough for Buy (x0 above x1, x1 below x2) and a peak for Sell.
            if (name.EndsWith("DirectionUpward")) return Pick(x0 > x1 + d && x1 < x2 - d, x0 < x1 - d && x1 > x2 + d);
            if (name.EndsWith("DirectionDownward")) return Pick(x0 < x1 - d && x1 > x2 + d, x0 > x1 + d && x1 < x2 - d);
            // The remaining names compare the line with its signal line, and the last case is a
            // downward cross of it.
            if (name.Contains("Higher")) return Pick(x0 > s0 + d, x0 < s0 - d);
            if (name.Contains("Lower")) return Pick(x0 < s0 - d, x0 > s0 + d);
            if (name.EndsWith("Upward")) return Pick(x0 > s0 + d && x1 < s1 - d, x0 < s0 - d && x1 > s1 + d);
            return Pick(x0 < s0 - d && x1 > s1 + d, x0 > s0 + d && x1 < s1 - d);
        }

        /// <summary>
        /// Each logic, by its name, against the indicator's own line: its direction over the last
        /// bars, the level (put between the last two values, so that a cross is seen), the signal
        /// line, or the close against the line (or the upper and lower band). What is within the
        /// margin of a fifth of a point gives no direction (NoSignal).
        /// </summary>
        [Theory, MemberData(nameof(Lines))]
        public void Logics_AnswerBuySellOrNoneAsTheLineMoves(string name, Func<Indicator> make, int line, int signalLine)
        {
            // Five ends of the made bars, to see the lines turn and cross.
            foreach (int end in new[] { 0, 3, 8, 14, 22 })
            foreach (object logic in Enum.GetValues(make().GetType().GetProperty("Logic").PropertyType))
            {
                // A new indicator for each end and logic, so no state from another run leaks in.
                var indicator = make();
                var type = indicator.GetType();
                // Indicators without a level property leave level null, and the levels then count
                // as 0.
                var level = type.GetProperty("LevelLineForLong") ?? type.GetProperty("LevelLine");
                type.GetProperty("Logic").SetValue(indicator, logic);
                Play(Made, end, indicator);
                // Hides the static closes, shifted so C[0] is the close of bar end, the newest bar
                // played.
                var C = IndicatorTests.C.Skip(end).ToArray();
                string logicName = logic.ToString();
                // Logics named after the signal line (Signal..., SlowD...) watch the signal buffer
                // as their own line.
                int b = logicName.StartsWith("Signal") || logicName.StartsWith("SlowD") ? signalLine : line;
                double x0 = indicator.GetBufferValue(b, 0), x1 = indicator.GetBufferValue(b, 1), x2 = indicator.GetBufferValue(b, 2);
                double s0 = indicator.GetBufferValue(signalLine, 0), s1 = indicator.GetBufferValue(signalLine, 1);
                // The level is set after the run, from the values it produced, midway between x0
                // and x1, so a level cross between the last two bars is present.
                if (level != null)
                    level.SetValue(indicator, Convert.ChangeType((x0 + x1) / 2, level.PropertyType));
                double up = level == null ? 0 : Convert.ToDouble(level.GetValue(indicator));
                // Without a separate short level, the one level serves both directions.
                double low = level == null ? 0 : Convert.ToDouble((type.GetProperty("LevelLineForShort") ?? level).GetValue(indicator));
                SignalDirection expected = Expected(logicName, x0, x1, x2, s0, s1, up, low, C);
                if (logicName.StartsWith("PriceTouches"))
                {
                    // Buffers 0 and 1 at the newest bar are the max and min, and the close must
                    // equal one exactly.
                    double max = indicator.GetBufferValue(0, 0), min = indicator.GetBufferValue(1, 0);
                    expected = logicName.EndsWith("Max") ? Pick(C[0] == max, C[0] == min) : Pick(C[0] == min, C[0] == max);
                }
                // The logic is asked with Buy and must give exactly the expected answer.
                Assert.True(expected == indicator.ProcessSignal(SignalDirection.Buy), name + "." + logicName + " at " + end);
            }
        }

        /// <summary>
        /// Wilder's parabolic SAR: from the first bar that rises or falls past the one before it,
        /// the SAR moves toward the extreme by a factor that grows by Step on each new extreme up
        /// to Maximum, stays behind the two bars before, and flips to the extreme when price
        /// crosses it.
        /// </summary>
        [Fact]
        public void Psar_FollowsTheTrendAndFlipsWhenPriceCrossesIt()
        {
            var psar = new PSAR();
            Play(psar);
            var sar = new double[N];
            // Walks from the second-oldest bar toward the newest until a bar has both high and low
            // above, or both below, the bar before it. It stops at bar 0 if none is found.
            int i = N - 2;
            while (i > 0 && !(H[i] > H[i + 1] && L[i] > L[i + 1]) && !(H[i] < H[i + 1] && L[i] < L[i + 1])) i--;
            // Counts as an uptrend unless that bar fell, including when no such bar was found.
            bool up = !(H[i] < H[i + 1] && L[i] < L[i + 1]);
            // The first SAR is the previous bar's low (up) or high (down), and the extreme is this
            // bar's high or low.
            sar[i] = up ? L[i + 1] : H[i + 1];
            double ep = up ? H[i] : L[i], af = 0.02;
            for (i--; i >= 0; i--)
            {
                // Moves toward the extreme by af. With a SAR of 1.3000, an extreme of 1.3040 and
                // af 0.02, next is 1.30008.
                double next = sar[i + 1] + af * (ep - sar[i + 1]);
                // In an uptrend the SAR may not rise above the lows of the two bars before; in a
                // downtrend it may not fall below their highs.
                next = up ? Math.Min(next, Math.Min(L[i + 1], L[i + 2])) : Math.Max(next, Math.Max(H[i + 1], H[i + 2]));
                // The reversal test for an uptrend compares the low with the larger of the new and
                // the previous SAR.
                if (up ? L[i] < Math.Max(next, sar[i + 1]) : H[i] > Math.Min(next, sar[i + 1]))
                {
                    // On a reversal the SAR jumps to the old extreme, and the extreme and af
                    // restart from this bar with no clamping.
                    sar[i] = ep;
                    up = !up;
                    ep = up ? H[i] : L[i];
                    af = 0.02;
                    continue;
                }
                if (up ? H[i] > ep : L[i] < ep)
                {
                    ep = up ? H[i] : L[i];
                    // Each new extreme adds 0.02, so after nine new extremes af reaches the 0.2
                    // cap.
                    af = Math.Min(af + 0.02, 0.2);
                }
                sar[i] = next;
            }
            // Only the 40 newest bars are compared.
            for (i = 0; i < 40; i++)
                Assert.True(Math.Abs(sar[i] - psar.GetBufferValue(0, i)) < 1e-9, "bar " + i + ": " + sar[i] + " != " + psar.GetBufferValue(0, i));
        }

        /// <summary>
        /// Over bars that swing 15 bars up and 15 down, the zigzag joins the swings' highs and
        /// lows (the oldest Depth bars are not searched). A newest bar that is no point gives no
        /// direction; a newest low gives Buy.
        /// </summary>
        [Fact]
        public void ZigZag_JoinsTheSwingPointsAndSignalsOnAPoint()
        {
            // With k = N-1-i, the close drifts up 0.0001 per bar and carries a 30-bar triangle of
            // height 0.01. Peaks fall at k = 15, 45, 75 (bars 64, 34, 4) and troughs at k = 0, 30,
            // 60 (bars 79, 49, 19).
            var c = Enumerable.Range(0, N).Select(i => 1.3 + 0.0001 * (N - 1 - i) + 0.01 * Math.Min((N - 1 - i) % 30, 30 - (N - 1 - i) % 30) / 15).ToArray();
            // Open and close are the path, with the high 0.0001 above it and the low 0.0001 below.
            var bars = new[] { c, c.Select(x => x + 0.0001).ToArray(), c.Select(x => x - 0.0001).ToArray(), c };
            var zigzag = new ZigZag();
            Play(bars, 0, zigzag);
            // The oldest trough, bar 79, is not among the points.
            Assert.Equal(new[] { 4, 19, 34, 49, 64 }, Enumerable.Range(0, N).Where(i => zigzag.GetBufferValue(0, i) != 0).ToArray());
            // A peak is drawn at the bar's high and a trough at its low.
            Assert.Equal(new[] { bars[1][4], bars[2][19] }, new[] { 4, 19 }.Select(i => zigzag.GetBufferValue(0, i)).ToArray());
            Assert.Equal(SignalDirection.NoSignal, zigzag.ProcessSignal(SignalDirection.Buy));
            // With end 22 the newest bar is k = 57, three bars into the fall before the trough at
            // k = 60. It is the lowest bar so far, so it is a low point, and its index here is 0.
            Play(bars, 22, zigzag = new ZigZag());
            Assert.Equal(bars[2][22], zigzag.GetBufferValue(0, 0));
            Assert.Equal(SignalDirection.Buy, zigzag.ProcessSignal(SignalDirection.Buy));
        }

        /// <summary>
        /// As the calculation test computes them: ZigZag and ASI over the stored bars (D) and over
        /// the same bars replayed tick by tick (M) give the same values. Rounded to three digits
        /// the bars repeat their highs and lows, and depths of 2 and 3 give many points to resume from.
        /// </summary>
        [Fact]
        public void ZigZagAndAsi_TickByTick_EqualTheirFullPass()
        {
            var instrument = new Instrument { Digits = 5, TickSize = Point };
            // Prices rounded to three digits are stored from the oldest bar, so many bars share
            // highs and lows.
            var bars = new BarCollection(TimeFrames.M1);
            for (int i = N - 1; i >= 0; i--)
                bars.Add(new PriceBar(T0.AddMinutes(N - 1 - i), Math.Round(O[i], 3), Math.Round(H[i], 3), Math.Round(L[i], 3), Math.Round(C[i], 3), V[i]));
            foreach (var make in new Func<Indicator>[] { () => new ZigZag { ExtDepth = 2 }, () => new ZigZag { ExtDepth = 3 }, () => new ASI() })
            {
                // The stored feed is attached, initialised, then started over the whole
                // collection; the tick feed starts empty and is fed the generated ticks.
                Indicator stored = make(), ticked = make();
                var storedFeed = new BarSeriesFeed(instrument, bars);
                stored.SetMQLExecuter(storedFeed, true);
                storedFeed.InitHandler();
                storedFeed.Start();
                var tickFeed = new BarSeriesFeed(instrument, new BarArrays(TimeFrames.M1));
                ticked.SetMQLExecuter(tickFeed, true);
                tickFeed.InitHandler();
                foreach (var tick in TickGenerator.GenerateTicks(instrument, bars))
                    tickFeed.OnPriceTick(tick);
                // All 80 bars must agree within one point (0.00001).
                for (int i = 0; i < N; i++)
                    Assert.True(Math.Abs(stored.GetBufferValue(0, i) - ticked.GetBufferValue(0, i)) <= 0.00001, stored.ShortName + " at " + i + ": " + stored.GetBufferValue(0, i) + " != " + ticked.GetBufferValue(0, i));
            }
        }

        /// <summary>
        /// The Alligator compares its lines as they are drawn, each moved by its shift.
        /// </summary>
        [Fact]
        public void Alligator_ComparesItsShiftedLines()
        {
            const double d = Point * 0.2;
            foreach (int end in new[] { 0, 3, 8, 14, 22 })
            foreach (Alligator_Logics logic in Enum.GetValues(typeof(Alligator_Logics)))
            {
                var alligator = new Alligator { Logic = logic };
                Play(Made, end, alligator);
                // A line is drawn shifted: jaws by 8 bars, teeth by 5, lips by 3. Its drawn value
                // at bar b is read from its buffer at b plus the shift.
                Func<string, int, double> drawn = (line, bar) => line == "Jaws" ? alligator.GetBufferValue(0, 8 + bar)
                    : line == "Teeth" ? alligator.GetBufferValue(1, 5 + bar) : alligator.GetBufferValue(2, 3 + bar);
                string name = logic.ToString();
                // Removing Upward and Downward and splitting on Crosses gives the two line names a
                // cross logic compares.
                var lines = name.Replace("Upward", "").Replace("Downward", "").Split(new[] { "Crosses" }, StringSplitOptions.None);
                double j = drawn("Jaws", 0), t = drawn("Teeth", 0), l = drawn("Lips", 0);
                // The ternary keeps JawsAreBelowOthers, whose name has no Crosses, from reaching
                // lines[1]. That logic wants the jaws below both other lines for Buy and above
                // both for Sell.
                var expected = logic == Alligator_Logics.JawsAreBelowOthers ? Pick(j < t - d && j < l - d, j > t + d && j > l + d)
                    : Expected(name, drawn(lines[0], 0), drawn(lines[0], 1), 0, drawn(lines[1], 0), drawn(lines[1], 1), 0, 0, null);
                Assert.True(expected == alligator.ProcessSignal(SignalDirection.Buy), name + " at " + end);
            }
        }

        /// <summary>
        /// ATR and TTR only let trades go ahead (Safe) or block them (NoSignal): inside the levels,
        /// or while the line rises (falls). Outside the levels a direction passes when the last
        /// close moved that way.
        /// </summary>
        [Theory, InlineData(typeof(ATR)), InlineData(typeof(TTR))]
        public void RangeFilters_LetTradesGoAheadOrBlockThem(Type type)
        {
            const double d = Point * 0.2;
            foreach (int end in new[] { 0, 3, 8 })
            foreach (object logic in Enum.GetValues(type.GetProperty("Logic").PropertyType))
            foreach (bool inside in new[] { true, false })
            {
                var filter = (Indicator)Activator.CreateInstance(type);
                type.GetProperty("Logic").SetValue(filter, logic);
                Play(Made, end, filter);
                double x0 = filter.GetBufferValue(0, 0), x1 = filter.GetBufferValue(0, 1);
                // Inside, the band is [(int)x0 - 1, (int)x0 + 1]. Outside it is [0, (int)x0 / 2],
                // so x0 = 37.4 gives 36 to 38 inside and 0 to 18 outside.
                type.GetProperty("Minimum").SetValue(filter, inside ? (int)x0 - 1 : 0);
                type.GetProperty("Maximum").SetValue(filter, inside ? (int)x0 + 1 : (int)x0 / 2);
                string name = logic.ToString();
                // Level logics are safe exactly inside the band; the others are safe while the
                // line rises (falls) past the margin.
                bool safe = name.EndsWith("Levels") ? inside : name.EndsWith("Rises") ? x0 > x1 + d : x0 < x1 - d;
                // Outside the levels a Buy passes only when the newest close is above the one
                // before.
                var expected = safe ? SignalDirection.Safe : name.EndsWith("Levels") && C[end] > C[end + 1] ? SignalDirection.Buy : SignalDirection.NoSignal;
                Assert.True(expected == filter.ProcessSignal(SignalDirection.Buy), name + " at " + end);
                if (name.EndsWith("Levels") && !inside)
                    Assert.Equal(C[end] < C[end + 1] ? SignalDirection.Sell : SignalDirection.NoSignal, filter.ProcessSignal(SignalDirection.Sell));
            }
        }

        [Fact]
        public void PreviousBarComparer_ComparesTheCloseWithTheBarBefore()
        {
            foreach (int end in new[] { 0, 1, 2 })
            {
                var higher = new PreviousBarComparer();
                var lower = new PreviousBarComparer { Logic = PBC_Logics.BarIsLowerThanPreviousBar };
                // Both comparers run on one runtime, the default logic asking for a higher close
                // and the other for a lower one.
                Play(Made, end, higher, lower);
                Assert.Equal(Pick(C[end] > C[end + 1], C[end] < C[end + 1]), higher.ProcessSignal(SignalDirection.Buy));
                Assert.Equal(Pick(C[end] < C[end + 1], C[end] > C[end + 1]), lower.ProcessSignal(SignalDirection.Buy));
            }
        }
    }
}
