/*
 * Loads closed orders from a delimited text file into a list of SPOrder objects. ReadOrders reads
 * the file line by line. Two kinds of header line set the productionDigits and declaredPair
 * outputs; they are recognised by prefixes from StringTable. Every other line goes to
 * ParseOrderLine, which returns an order, or null for a line to skip. Filtering by symbol and by
 * deposit type happens during parsing, and a line that fails to parse stops the whole read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DrasaVo.Core.Models;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Interfaces;
using Text;

namespace AccountServices
{
    public static class OrderFileReader
    {
        public static List<SPOrder> ReadOrders(
            string fileName, string truePair, bool forceMode, 
            out int productionDigits, out string declaredPair)
        {
            // The out parameters are set first, so they stay 0 and null when the file has no
            // matching header lines.
            productionDigits = 0;
            declaredPair = null;
            List<SPOrder> result = new List<SPOrder>();
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing. Both the stream and the reader are disposed at the end of their using
            // blocks, even when parsing throws.
            using (FileStream fs = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader reader = new StreamReader(fs, Encoding.Default))
                {
                    while (!reader.EndOfStream)
                    {
                        string orderLine = reader.ReadLine();

                        if (orderLine.StartsWith(StringTable.GetString81()))
                        {
                            // The digits are the text after the first 15 characters. If this
                            // header appears more than once, the last one wins. Non-numeric text
                            // throws a FormatException from Convert.ToInt32, and that exception is
                            // not wrapped the way order-line errors are.
                            productionDigits = Convert.ToInt32(orderLine.Substring(15));
                            continue;
                        }

                        if (orderLine.StartsWith(StringTable.GetString82()))
                        {
                            // declaredPair is returned exactly as read and is not compared with
                            // truePair here.
                            declaredPair = orderLine.Substring(13);
                            continue;
                        }


                        SPOrder item = ParseOrderLine(truePair, orderLine, forceMode);

                        // A null result means ParseOrderLine chose to skip the line.
                        if (item != null) result.Add(item);
                    }
                }
            }

            return result;
        }

        private static SPOrder ParseOrderLine(
            string truePair, string orderLine, bool forceMode)
        {
            const char csvSeperator = ',';
            const char csvSeperator_OLD = ';';
            // Either separator is accepted, so a file using commas and one using semicolons both
            // parse. A comma or semicolon inside the comment field would also split that field.
            string[] parsed = orderLine.Split(new char[] { csvSeperator, csvSeperator_OLD });

            // A line whose first field equals this StringTable string is skipped before any field
            // is parsed.
            if (parsed[0] == StringTable.GetString83())
                return null;

            try
            {
                // Only fields 0 to 4 are read before the filters below, so a line that gets
                // rejected never has its later fields parsed and cannot throw on them. Dates are
                // parsed with the current culture, while numbers use the invariant culture.
                int orderID = int.Parse(parsed[0]);
                DateTime openTime = DateTime.Parse(parsed[1]);
                int type = int.Parse(parsed[2]);
                double lot = double.Parse(parsed[3], System.Globalization.CultureInfo.InvariantCulture);
                string symbol = parsed[4];

                // A deposit line is kept only in forceMode, with no symbol check. Any other type
                // is kept when truePair is null or empty, or when it equals the symbol exactly;
                // the comparison is case-sensitive, so "EURUSD" against "eurusd" skips the line.
                if (MQ4Utils.DirIsDeposit(type))
                {
                    if (forceMode == false)
                        return null;
                }
                else
                {
                    if (!string.IsNullOrEmpty(truePair) && symbol != truePair)
                    {
                        return null;
                    }
                }
                
                
                double openPrice = double.Parse(parsed[5], System.Globalization.CultureInfo.InvariantCulture);
                double stoploss = double.Parse(parsed[6], System.Globalization.CultureInfo.InvariantCulture);
                double takeprofit = double.Parse(parsed[7], System.Globalization.CultureInfo.InvariantCulture);

                DateTime closeTime = DateTime.Parse(parsed[8]);
                double closePrice = double.Parse(parsed[9], System.Globalization.CultureInfo.InvariantCulture);
                double comm = double.Parse(parsed[10], System.Globalization.CultureInfo.InvariantCulture);
                double swap = double.Parse(parsed[11], System.Globalization.CultureInfo.InvariantCulture);
                double profit = double.Parse(parsed[12], System.Globalization.CultureInfo.InvariantCulture);
                string comment = parsed[13];

                // Every order read from the file is marked IsClosed.
                SPOrder order = new SPOrder()
                {
                    OrderID = orderID,
                    OpenedDatetime = openTime,
                    OpenedPrice = openPrice,
                    OrderType = type,
                    Lot = lot,
                    TakeProfitPrice = takeprofit,
                    StopLossPrice = stoploss,
                    IsClosed = true,
                    ClosedDatetime = closeTime,
                    ClosedPrice = closePrice,
                    Commission = comm,
                    Swap = swap,
                    ProfitAmount = profit,
                    Comment = comment
                };


                // The symbol is attached only to market orders; other order types never get
                // WearPair called.
                if (order.IsMarket)
                {
                    order.WearPair(symbol);
                }

                return order;
            }
			catch (Exception exc)
			{
				// Any failure is rethrown with the line text in the message and the original as
				// the inner exception. This includes an IndexOutOfRangeException when a line has
				// fewer than 14 fields. ReadOrders then returns nothing, not a partial list.
				string excMsg =
					StringTable.GetString266()
					+ orderLine
					+ StringTable.GetString68();
				throw new Exception(excMsg, exc);
			}
        }
    }
}
