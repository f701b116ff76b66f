/*
 * Represents one price bar (open, high, low, close, volume) that FileHelpers reads and writes as a
 * tab-delimited record, with helpers to read a chosen price and to build a bar from a stream of
 * values. CreateFromNewValue seeds a bar from the first value, AcceptNewValue folds in each later
 * value, and AcceptDateRange stamps the period, such as a range from TimeFramesHelper.ToDateRange.
 */
using System;
using System.Linq;
using DrasaVo.Core.Enums;
using Dortavik.Library.DbEntity;
using Dortavik.Library.Extensions;
using FileHelpers;

namespace DrasaVo.Core.Models
{
    [DelimitedRecord("\t")]
    public class PriceBar
    {
        /// <summary>
        /// FileHelpers maps columns to these private fields in declaration order, so the column
        /// layout is date, open, high, low, close, volume. The date text must match this exact
        /// format.
        /// </summary>
        [FieldConverter(ConverterKind.Date, "yyyy-MM-dd HH:mm")]
        private DateTime m_datetime;
        private double m_open;
        private double m_high;
        private double m_low;
        private double m_close;
        private int m_volume;

        /// <summary>
        /// Not part of the record, so it is neither read from the file nor written to it.
        /// </summary>
        [FieldIgnored()]
        public DateTime EndTime;

        public PriceBar()
        {
        }

        public PriceBar(DateTime datetime, double open, double high, double low, double close, int volume)
        {
            this.m_datetime = datetime;
            this.m_open = open;
            this.m_high = high;
            this.m_low = low;
            this.m_close = close;
            this.m_volume = volume;
        }


        public DateTime Datetime
        {
            get { return this.m_datetime; }
            set { this.m_datetime = value; }
        }
        public double Open
        {
            get { return this.m_open; }
            set { this.m_open = value; }
        }
        public double High
        {
            get { return this.m_high; }
            set { this.m_high = value; }
        }
        public double Low
        {
            get { return this.m_low; }
            set { this.m_low = value; }
        }
        public double Close
        {
            get { return this.m_close; }
            set { this.m_close = value; }
        }
        public int Volume
        {
            get { return this.m_volume; }
            set { this.m_volume = value; }
        }

        public double Median
        {
            get { return (High + Low) / 2d; }
        }

        /// <summary>
        /// Integer selector: 0 close, 1 open, 2 high, 3 low, 4 median, 5 typical and 6 weighted,
        /// which counts close twice. For H 14, L 6 and C 13, codes 4 to 6 give 10, 11 and 11.5; any
        /// other number throws.
        /// </summary>
        public double GetValue(int applied_price)
        {
            switch (applied_price)
            {
                case 1:
                    return Open;
                case 2:
                    return High;
                case 3:
                    return Low;
                case 0:
                    return Close;
                case 4:
                    return (High + Low) / 2d;
                case 5:
                    return (High + Low + Close) / 3d;
                case 6:
                    return (High + Low + Close + Close) / 4d;
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Same formulas as the integer overload, chosen by the BarPrices name instead of a number.
        /// </summary>
        public double GetValue(BarPrices barPrice)
        {
            switch (barPrice)
            {
                case BarPrices.Open: return Open;
                case BarPrices.High: return High;
                case BarPrices.Low: return Low;
                case BarPrices.Close: return Close;
                case BarPrices.Median: return (High + Low) / 2d;
                case BarPrices.Typical: return (High + Low + Close) / 3d;
                case BarPrices.Weighted: return (High + Low + Close + Close) / 4d;
                default:
                    throw new NotSupportedException();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}  O:{1}, H:{2}, L:{3}, C:{4}, V:{5}", m_datetime, this.m_open, this.m_high, this.m_low, this.m_close, this.m_volume);
        }

        /// <summary>
        /// Widens High and Low, moves Close and adds one to Volume for each value, leaving Open as
        /// it was. Start from CreateFromNewValue: on a bar from the parameterless constructor, High
        /// and Low begin at 0, so Low would stay 0 for positive values.
        /// </summary>
        public void AcceptNewValue(double val)
        {
            this.High = Math.Max(this.High, val);
            this.Low = Math.Min(this.Low, val);
            this.Close = val;
            this.Volume += 1;
        }

        public void AcceptDateRange(DateRange dateRange)
        {
            // Datetime takes the period start and EndTime the period end, so the bar covers the
            // range's begin-to-next span.
            Datetime = dateRange.BeginDate;
            EndTime = dateRange.EndDate;
        }

        public static PriceBar CreateFromNewValue(double val)
        {
            return new PriceBar()
            {
                Open = val,
                High = val,
                Low = val,
                Close = val,
                Volume = 1
            };
        }


    }
}
