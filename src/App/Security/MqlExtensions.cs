/*
 * Turns the MQL constant enums for applied price, moving-average method and timeframe into display
 * strings from StringTable, and sorts applied prices into single-price and combined kinds. Each
 * method is an extension on its enum and switches over the listed members only. Any other value,
 * such as an integer cast to the enum, throws NotSupportedException rather than falling back to a
 * default name.
 */
namespace App.Security
{
    using DrasaVo.BLL.MQLConstants;
    using System;
    using Text;

    public static class MqlExtensions
    {
        /// <summary>
        /// Maps each of the seven applied-price members to its own StringTable entry, with close
        /// through weighted taking the consecutive entries 109 to 115.
        /// </summary>
        public static string PriceToName(this APPLY_PRICES source)
        {
            switch (source)
            {
                case APPLY_PRICES.PRICE_CLOSE:
                    return StringTable.GetString109();

                case APPLY_PRICES.PRICE_OPEN:
                    return StringTable.GetString110();

                case APPLY_PRICES.PRICE_HIGH:
                    return StringTable.GetString111();

                case APPLY_PRICES.PRICE_LOW:
                    return StringTable.GetString112();

                case APPLY_PRICES.PRICE_MEDIAN:
                    return StringTable.GetString113();

                case APPLY_PRICES.PRICE_TYPICAL:
                    return StringTable.GetString114();

                case APPLY_PRICES.PRICE_WEIGHTED:
                    return StringTable.GetString115();

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns false for close, open, high and low, and true for median, typical and weighted;
        /// any other value reaches the default and throws, so callers get no answer for it.
        /// </summary>
        public static bool IsAveragedPrice(this APPLY_PRICES source)
        {
            switch (source)
            {
                case APPLY_PRICES.PRICE_CLOSE:
                    {
                        return false;
                    }
                case APPLY_PRICES.PRICE_OPEN:
                    {
                        return false;
                    }
                case APPLY_PRICES.PRICE_HIGH:
                    {
                        return false;
                    }
                case APPLY_PRICES.PRICE_LOW:
                    {
                        return false;
                    }
                case APPLY_PRICES.PRICE_MEDIAN:
                    {
                        return true;
                    }
                case APPLY_PRICES.PRICE_TYPICAL:
                    {
                        return true;
                    }
                case APPLY_PRICES.PRICE_WEIGHTED:
                    {
                        return true;
                    }
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gives the four moving-average methods SMA, EMA, SMMA and LWMA their StringTable names;
        /// only these four are handled.
        /// </summary>
        public static string MethodToName(this MA_METHODS source)
        {
            switch (source)
            {
                case MA_METHODS.MODE_SMA:
                    return StringTable.GetString116();

                case MA_METHODS.MODE_EMA:
                    return StringTable.GetString117();

                case MA_METHODS.MODE_SMMA:
                    return StringTable.GetString118();

                case MA_METHODS.MODE_LWMA:
                    return StringTable.GetString119();

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Covers UserByChart plus the nine fixed periods from M1 to MN1. UserByChart takes its
        /// name from a StringTable entry outside the consecutive run used by the fixed periods, so
        /// adding a period means adding a case here as well.
        /// </summary>
        public static string TimeFrameToName(this TIME_FRAMES source)
        {
            switch (source)
            {
                case TIME_FRAMES.UserByChart:
                    return StringTable.GetString64();

                case TIME_FRAMES.PERIOD_M1:
                    return StringTable.GetString120();

                case TIME_FRAMES.PERIOD_M5:
                    return StringTable.GetString121();

                case TIME_FRAMES.PERIOD_M15:
                    return StringTable.GetString122();

                case TIME_FRAMES.PERIOD_M30:
                    return StringTable.GetString123();

                case TIME_FRAMES.PERIOD_H1:
                    return StringTable.GetString124();

                case TIME_FRAMES.PERIOD_H4:
                    return StringTable.GetString125();

                case TIME_FRAMES.PERIOD_D1:
                    return StringTable.GetString126();

                case TIME_FRAMES.PERIOD_W1:
                    return StringTable.GetString127();

                case TIME_FRAMES.PERIOD_MN1:
                    return StringTable.GetString128();

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
