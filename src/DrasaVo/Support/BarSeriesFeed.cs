/*
 * Serves price data for one instrument to the Mql4FunctionBase machinery from a BarArrays store.
 * Bar accessors index straight into its Open, High, Low, Close, Datetime and Volume arrays by
 * shift, and digits and tick size come from the instrument. iHighest, iLowest and iMA hand the
 * same arrays to IndicatorCalculator. OnPriceTick feeds each tick into the store and then runs
 * Start.
 */
using System;
using AccountServices;
using DrasaVo.BLL.MQLConstants;
using DrasaVo.Core;
using DrasaVo.Core.Models;

namespace DrasaVo.Support
{
    public class BarSeriesFeed : Mql4FunctionBase
    {
        Instrument m_instrument;
        BarArrays m_ba;

        /// <summary>
        /// Copies each bar of the collection into a new BarArrays, in enumeration order.
        /// </summary>
        public BarSeriesFeed(Instrument instrument, BarCollection barCollection)
        {
            m_instrument = instrument;

            m_ba = new BarArrays();
            foreach (var bar in barCollection)
            {
                m_ba.AddNewBar(bar);
            }
        }

        /// <summary>
        /// Keeps the given BarArrays itself, so ticks accepted here also change the caller's
        /// object.
        /// </summary>
        public BarSeriesFeed(Instrument instrument, BarArrays barArrays)
        {
            m_instrument = instrument;
            m_ba = barArrays;
        }

        /// <summary>
        /// The tick is added to the store before Start runs, so Start already sees it.
        /// </summary>
        public void OnPriceTick(PriceTick tick)
        {
            m_ba.AcceptNewTick(tick.Bid, tick.Datetime, tick.Vol);
            Start();
        }

        #region Mql4FunctionBase

        /// <summary>
        /// Left empty: the data always comes from the single store, and the helpers below likewise
        /// ignore their symbol and timeframe arguments.
        /// </summary>
        public override void SetTimeFrame(TIME_FRAMES timeframe)
        {
        }

        public override int GetBarCount()
        {
            return m_ba.Count;
        }

        public override double CloseAt(int shift)
        {
            return m_ba.Close[shift];
        }

        public override int GetDigits()
        {
            return m_instrument.Digits;
        }

        public override double HighAt(int shift)
        {
            return m_ba.High[shift];
        }

        public override double LowAt(int shift)
        {
            return m_ba.Low[shift];
        }

        public override double OpenAt(int shift)
        {
            return m_ba.Open[shift];
        }

        public override double GetTickSize()
        {
            return m_instrument.TickSize;
        }

        public override DateTime TimeAt(int shift)
        {
            return m_ba.Datetime[shift];
        }

        public override int VolumeAt(int shift)
        {
            return m_ba.Volume[shift];
        }

        public override int iHighest(string symbol, TIME_FRAMES timeframe, SeriesType kind, int count = 0, int start = 0)
        {
            return IndicatorCalculator.GetHighest(m_ba, kind, count, start);
        }

        public override int iLowest(string symbol, TIME_FRAMES timeframe, SeriesType kind, int count = 0, int start = 0)
        {
            return IndicatorCalculator.GetLowest(m_ba, kind, count, start);
        }

        public override double iMA(string symbol, TIME_FRAMES timeframe, int ma_period, int ma_shift, MA_METHODS ma_method, APPLY_PRICES applied_price, int shift)
        {
            return IndicatorCalculator.GetMovingAverage(m_ba, ma_period, ma_shift, ma_method, applied_price, shift);
        }
        #endregion
    }
}
