/*
 * Turns delimited text lines into price ticks or bars, either from explicit column indexes or from
 * the column fields of a TransferState layout. It also reads binary price history files, either
 * the header alone or the header followed by every bar record. Text parsing returns null for a
 * line whose first field equals one of four table strings, and wraps any parse failure in an
 * Exception carrying the line text. ReadHeader raises Bar_Corrupted for an out-of-range digits
 * value, and ReadBars turns any failure into that type.
 */
using System;
using System.ComponentModel;
using DrasaVo.Core.Models;
using System.Globalization;
using DrasaVo.Core;
using Text;
using System.IO;
using System.Text;
using System.Collections.Generic;
using DrasaVo.Core.Exceptions;
using App.Security;
using DrasaVo.Support;

namespace Trading.DataParsing
{
    /// <summary>
    /// Returns the name given to its constructor; the base is built without a name, so this
    /// override is what supplies the text.
    /// </summary>
    public class CustomDisplayNameAttribute : DisplayNameAttribute
    {
        private string displayName;
        public CustomDisplayNameAttribute(string displayName)
        {
            this.displayName = displayName;
        }

        public override string DisplayName
        {
            get
            {
                return this.displayName;
            }
        }
    }
    public static class PriceRecordParser
    {
        // Without volume
        public static PriceTick ParseTick(string line, string separator, int dateIndex, int timeIndex, int bidIndex)
        {
            // Empty fields are kept, so column indexes match positions in the line: "a;;b" split
            // on ";" gives three items.
            string[] items = line.Split(new string[] { separator }, StringSplitOptions.None);
            // Callers must skip the null returned for lines whose first field equals any of the
            // four table strings.
            if (items[0] == StringTable.GetString527() || items[0] == StringTable.GetString570() || items[0] == StringTable.GetString432() || items[0] == StringTable.GetString571())
                return null;
            try
            {
                DateTime dt;
                // Equal indexes mean one field holds both date and time; otherwise the time field
                // is a TimeSpan added to the parsed date, so "13:45" adds 13 hours 45 minutes.
                if (dateIndex == timeIndex)
                    dt = DateTime.Parse(items[dateIndex], CultureInfo.InvariantCulture);
                else
                {
                    DateTime dtdate = DateTime.Parse(items[dateIndex], CultureInfo.InvariantCulture);
                    TimeSpan ttime = TimeSpan.Parse(items[timeIndex], CultureInfo.InvariantCulture);
                    dt = dtdate.Add(ttime);
                }
                double bid = Double.Parse(items[bidIndex], CultureInfo.InvariantCulture);
                return new PriceTick { Bid = bid, Datetime = dt };
            }
            catch (Exception ex)
            {
                // Any failure, including an index past the end of the split line, becomes a plain
                // Exception with the line between two table strings and the original as inner
                // exception.
                string errMsg = StringTable.GetString266() + line + StringTable.GetString68();
                throw new Exception(errMsg, ex);
            }
        }
        /// <summary>
        /// Works like ParseTick with open, high, low, close and an integer volume; a volume of
        /// "1.5" fails Int32.Parse and comes back as the wrapped exception.
        /// </summary>
        public static PriceBar ParseBar(string line, string separator, int dateIndex, int timeIndex, int openIndex, int highIndex, int lowIndex, int closeIndex, int volumeIndex)
        {
            string[] items = line.Split(new string[] { separator }, StringSplitOptions.None);
            if (items[0] == StringTable.GetString527() || items[0] == StringTable.GetString570() || items[0] == StringTable.GetString432() || items[0] == StringTable.GetString571())
                return null;
            try
            {
                DateTime dt;
                if (dateIndex == timeIndex)
                    dt = DateTime.Parse(items[dateIndex], CultureInfo.InvariantCulture);
                else
                {
                    DateTime dtdate = DateTime.Parse(items[dateIndex], CultureInfo.InvariantCulture);
                    TimeSpan ttime = TimeSpan.Parse(items[timeIndex], CultureInfo.InvariantCulture);
                    dt = dtdate.Add(ttime);
                }
                double op = Double.Parse(items[openIndex], CultureInfo.InvariantCulture);
                double hi = Double.Parse(items[highIndex], CultureInfo.InvariantCulture);
                double lo = Double.Parse(items[lowIndex], CultureInfo.InvariantCulture);
                double cl = Double.Parse(items[closeIndex], CultureInfo.InvariantCulture);
                int vo = Int32.Parse(items[volumeIndex], CultureInfo.InvariantCulture);
                return new PriceBar { Datetime = dt, Open = op, High = hi, Low = lo, Close = cl, Volume = vo };
            }
            catch (Exception ex)
            {
                string err = StringTable.GetString266() + line + StringTable.GetString68();
                throw new Exception(err, ex);
            }
        }
        /// <summary>
        /// layout.Path is the separator and layout.Retries the bid column; the time comes from
        /// ParseOpenTime.
        /// </summary>
        public static PriceTick ParseTickByLayout(string line, TransferState layout)
        {
            string[] items = line.Split(new string[] { layout.Path }, StringSplitOptions.None);
            if (items[0] == StringTable.GetString527() || items[0] == StringTable.GetString570() || items[0] == StringTable.GetString432() || items[0] == StringTable.GetString571())
                return null;
            try
            {
                DateTime dt = ParseOpenTime(layout, items);
                double bid = Double.Parse(items[layout.Retries], CultureInfo.InvariantCulture);
                return new PriceTick { Bid = bid, Datetime = dt};
            }
            catch (Exception ex)
            {
                string errMsg = StringTable.GetString266() + line + StringTable.GetString68();
                throw new Exception(errMsg, ex);
            }
        }
        /// <summary>
        /// Open, high, low, close and volume come from the layout's Offset, Size, Flags, Limit and
        /// Count columns.
        /// </summary>
        public static PriceBar ParseBarByLayout(string line, TransferState layout)
        {
            string[] items = line.Split(new string[] { layout.Path }, StringSplitOptions.None);
            if (items[0] == StringTable.GetString527() || items[0] == StringTable.GetString570() || items[0] == StringTable.GetString432() || items[0] == StringTable.GetString571())
                return null;
            try
            {
                DateTime dt = ParseOpenTime(layout, items);
                double op = Double.Parse(items[layout.Offset], CultureInfo.InvariantCulture);
                double hi = Double.Parse(items[layout.Size], CultureInfo.InvariantCulture);
                double lo = Double.Parse(items[layout.Flags], CultureInfo.InvariantCulture);
                double cl = Double.Parse(items[layout.Limit], CultureInfo.InvariantCulture);
                int vo = Int32.Parse(items[layout.Count], CultureInfo.InvariantCulture);
                return new PriceBar { Datetime=dt, Open = op, High = hi, Low=lo, Close=cl, Volume=vo};
            }
            catch (Exception ex)
            {
                string errMsg = StringTable.GetString266() + line + StringTable.GetString68();
                throw new Exception(errMsg, ex);
            }
        }
        /// <summary>
        /// When IsComplete is true the whole time comes from the Done column; otherwise Done gives
        /// the date and only the time of day from the Total column is added. A column is parsed
        /// with ParseExact when its format text is present, ErrorText for Done and WarningText for
        /// Total, and must then match that format exactly.
        /// </summary>
        private static DateTime ParseOpenTime(TransferState layout, string[] items)
        {
            DateTime dt;
            if (layout.IsComplete())
            {
                if (layout.HasErrorText())
                    dt = DateTime.ParseExact(items[layout.Done], layout.ErrorText, CultureInfo.InvariantCulture);
                else
                    dt = DateTime.Parse(items[layout.Done], CultureInfo.InvariantCulture);
            }
            else
            {
                DateTime dtdate;
                if (layout.HasErrorText())
                    dtdate = DateTime.ParseExact(items[layout.Done], layout.ErrorText, CultureInfo.InvariantCulture);
                else
                    dtdate = DateTime.Parse(items[layout.Done], CultureInfo.InvariantCulture);
                DateTime ttime;
                if (layout.HasWarningText())
                    ttime = DateTime.ParseExact(items[layout.Total], layout.WarningText, CultureInfo.InvariantCulture);
                else
                    ttime = DateTime.Parse(items[layout.Total], CultureInfo.InvariantCulture);
                dt = dtdate.Add(ttime.TimeOfDay);
            }
            return dt;
        }
        /// <summary>
        /// Reads a 96-byte header: version, 64 characters of text, a 12-character symbol, then
        /// period in minutes, digits and two more 32-bit integers. With ASCII each character takes
        /// one byte, and the text fields lose trailing NUL characters.
        /// </summary>
        public static OrderRecord ReadHeader(string filePath)
        {
            OrderRecord header;
            try
            {
                using (FileStream streamdata = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    header = new OrderRecord();
                    BinaryReader binreaderdata = new BinaryReader(streamdata, Encoding.ASCII);
                    header.Version = binreaderdata.ReadInt32();
                    header.Copyright = new string(binreaderdata.ReadChars(64)).TrimEnd(new char[1]);
                    header.Symbol = new string(binreaderdata.ReadChars(12)).TrimEnd(new char[1]);
                    header.Period = binreaderdata.ReadInt32();
                    // The period in minutes is also kept as a TimeSpan.
                    header.Duration = TimeSpan.FromMinutes(header.Period);
                    header.Digits = binreaderdata.ReadInt32();
                    header.TimeSign = binreaderdata.ReadInt32();
                    header.LastSync = binreaderdata.ReadInt32();
                    // Files whose digits are outside 1 to 6 are rejected as invalid price
                    // files.
                    if (header.Digits<1 || header.Digits>6)
                        throw new ClientSideException(ClientSideTypes.Bar_Corrupted);
                    return header;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Skips the header and padding, then reads bar records until the end; any failure comes
        /// back as an Bar_Corrupted exception.
        /// </summary>
        public static BarCollection ReadBars(string filePath)
        {
            BarCollection data;
            try
            {
                data = new BarCollection();
                int MaxBars = 0;
                int rowcount = 0;

                using (FileStream streamdata = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader binreaderdata = new BinaryReader(streamdata, Encoding.ASCII);
                    // Of these header fields only Digits feeds the records, as the rounding
                    // precision; unlike ReadHeader, no 1 to 6 range check is made.
                    int Version = binreaderdata.ReadInt32();
                    string Copyright = new string(binreaderdata.ReadChars(64)).TrimEnd(new char[1]);
                    string CurrencyBase = new string(binreaderdata.ReadChars(12)).TrimEnd(new char[1]);
                    TimeSpan Period = TimeSpan.FromMinutes(binreaderdata.ReadInt32());
                    int Digits = binreaderdata.ReadInt32();
                    int TimeCurrent = binreaderdata.ReadInt32();
                    int TimeLastUpdate = binreaderdata.ReadInt32();
                    // After the 96-byte header 13 bytes are skipped, then up to 39 more while the
                    // next character is NUL, so records start between offsets 109 and 148.
                    binreaderdata.ReadBytes(13); //padding filling 
                    List<byte> bt = new List<byte>();
                    int z = 0;
                    while (binreaderdata.PeekChar() == '\0' && z < 39)
                    {
                        z++;
                        bt.Add(binreaderdata.ReadByte());
                    }
                    // Each record is a 32-bit count of seconds since the Unix epoch plus five
                    // doubles, 44 bytes, so a count of 3600 is one hour past the epoch. The loop
                    // runs while at least two bytes remain; a short final record throws
                    // EndOfStreamException, which the catch turns into Bar_Corrupted.
                    while (streamdata.Position < (streamdata.Length - 1))
                    {
                        rowcount += 1;
                        int ctm = binreaderdata.ReadInt32(); // since 01/01/1970.
                        DateTime? time = new DateTime(1970, 1, 1).AddSeconds(ctm);//This will be current bar open time.
                        // Values arrive in the order open, low, high, close, volume, and each is
                        // rounded as a decimal to Digits places, so with 5 digits 1.123456 becomes
                        // 1.12346; a NaN or huge double throws on the decimal cast.
                        decimal Open = Math.Round((decimal)binreaderdata.ReadDouble(), Digits); // open
                        decimal Low = Math.Round((decimal)binreaderdata.ReadDouble(), Digits);  // low
                        decimal High = Math.Round((decimal)binreaderdata.ReadDouble(), Digits); // high
                        decimal Close = Math.Round((decimal)binreaderdata.ReadDouble(), Digits); // close
                        decimal Volume = Math.Round((decimal)binreaderdata.ReadDouble(), Digits); // volume
                        // Convert.ToInt32 rounds the volume to the nearest integer and throws
                        // beyond Int32 range; rowcount and MaxBars both count the records read.
                        data.Add(new PriceBar() { Datetime = time.GetValueOrDefault(), Open = Convert.ToDouble(Open), High = Convert.ToDouble(High), Low=Convert.ToDouble(Low), Close= Convert.ToDouble(Close), Volume= Convert.ToInt32(Volume)});
                        MaxBars++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, from opening the file to a bad record, is rethrown as
                // Bar_Corrupted with the original as inner exception.
                throw new ClientSideException(ClientSideTypes.Bar_Corrupted, ex);
            }
            return data;
        }
    }
}
