using System;
using DrasaVo.BLL.Indicators;

namespace DrasaVo.BLL.IndicatorBase
{
    /// <summary>
    /// The indicators an expert advisor's lists may hold: the XML serializer needs them as known
    /// types to write and read a list of Indicator, and the list editor offers them.
    /// </summary>
    public static class SerializationTypes
    {
        private static readonly Type[] knownTypes =
        {
            typeof(AC), typeof(Accumulation), typeof(ADX), typeof(Alligator), typeof(ASI), typeof(ATR),
            typeof(Awesome), typeof(Bulls), typeof(CCI), typeof(DeMarker), typeof(Envelopes),
            typeof(ForceIndex), typeof(Gator), typeof(MA), typeof(MACD), typeof(MarketFacilitationIndex),
            typeof(MaxMinBands), typeof(MFI), typeof(Momentum), typeof(OBV), typeof(PreviousBarComparer),
            typeof(PSAR), typeof(RSI), typeof(RVI), typeof(StdDev), typeof(Stochastic), typeof(TTR),
            typeof(Volumes), typeof(ZigZag)
        };

        public static Type[] GetKnownTypes()
        {
            return knownTypes;
        }
    }
}
