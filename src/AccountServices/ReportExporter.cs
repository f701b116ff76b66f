/*
 * Writes lists of grouped and single trading orders to delimited text files in the temp folder and
 * returns the path of each file. All three methods take the same steps: get a fixed temp path from
 * a StringTable name, delete any old file there, write one header row, then write one row per
 * group or per order. Within a row, the fields are joined by the value of StringTable.GetString72.
 * In each method the header has as many entries as each row has fields, so a change to one needs
 * the same change to the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Models;
using DrasaVo.Support;
using Text;

namespace AccountServices 
{
    public static class ReportExporter 
    {
   
        //For Group of Order
        public static string ExportGroupsSummary(List<SPGroup> aggOrders) 
        {
            // The summary has a ten-field header, then one row per group: name, start and stop
            // dates, duration, order type, total lots, order count, total spread, total profit and
            // last balance. An empty list gives a file with only the header, and a null list
            // throws at the foreach after the file already exists.
            string outputPath;
            outputPath = AppPaths.GetTempFilePath(StringTable.GetString267());

            // File.OpenWrite does not truncate an existing file, so without this delete a shorter
            // new export would keep the trailing bytes of the previous one.
            if (File.Exists(outputPath)) 
            {
                File.Delete(outputPath);
            }

            using (FileStream fs = File.OpenWrite(outputPath)) 
            {
                // Disposing the writer flushes the buffered rows before the stream closes, so the
                // file at the returned path is complete only after both using blocks end.
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    StringBuilder sb = new StringBuilder();
                    // The header labels come from StringTable, and their order must match, column
                    // for column, the fields appended in the loop below.
                    sb.Append(StringTable.GetString268());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString269());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString270());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString271());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString272()); 
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString273());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString274());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString275());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString276());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString277());
                    sw.WriteLine(sb.ToString());


                    // Each group gets a new StringBuilder, so header text is not carried into the
                    // data rows.
                    foreach (SPGroup aggOrder in aggOrders) 
                    {
                        sb = new StringBuilder();
                        sb.Append(aggOrder.Name);
                        sb.Append(StringTable.GetString72());
                        // DateTime.ToString() and Append on numeric values use the current
                        // culture, so date and number formats in the file follow the machine that
                        // runs the export.
                        sb.Append(aggOrder.StartDate.ToString());
                        sb.Append(StringTable.GetString72());
                        sb.Append(aggOrder.StopDate.ToString());
                        sb.Append(StringTable.GetString72());
                        sb.Append(aggOrder.Duration.ToString());
                        sb.Append(StringTable.GetString72());
                        sb.Append(MQ4Utils.OrderTypeToString(aggOrder.OrderType));
                        sb.Append(StringTable.GetString72()); 
                        sb.Append(aggOrder.TotalLots);
                        sb.Append(StringTable.GetString72());
                        // This is a count, not a sum: a group holding 4 orders writes 4 here.
                        sb.Append(aggOrder.Orders.Count);
                        sb.Append(StringTable.GetString72());
                        sb.Append(aggOrder.TotalSpread);
                        sb.Append(StringTable.GetString72());
                        // TotalProfit and LastBalance are written as the group holds them; nothing
                        // is added up here.
                        sb.Append(aggOrder.TotalProfit);
                        sb.Append(StringTable.GetString72());
                        sb.Append(aggOrder.LastBalance);                     
                        sw.WriteLine(sb.ToString());
                    }
                }
            }

            return outputPath;
        }

        //For detail by Group
        public static string ExportGroupOrders(List<SPGroup> aggOrders) 
        {
            // The detail export writes one row per order inside each group, eleven fields each,
            // starting with the owning group's name. Groups with no orders add no rows, so groups
            // holding 3 and 0 orders give a header plus 3 rows.
            string outputPath;
            outputPath = AppPaths.GetTempFilePath(StringTable.GetString278());

            if (File.Exists(outputPath)) 
            {
                File.Delete(outputPath);
            }

            using (FileStream fs = File.OpenWrite(outputPath)) 
            {
                using (StreamWriter sw = new StreamWriter(fs)) 
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(StringTable.GetString268());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString272());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString269());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString270());
                    sb.Append(StringTable.GetString72());
                    // GetString269 and GetString270 each appear twice, heading both the
                    // opened/closed date columns and the opened/closed price columns of each row.
                    sb.Append(StringTable.GetString269());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString270());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString273());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString279());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString276());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString277());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString280());
                    sw.WriteLine(sb.ToString());


                    foreach (SPGroup aggOrder in aggOrders) 
                    {
                        // The inner loop reads aggOrder.Orders, so a group whose Orders is null
                        // throws here, after the earlier rows have been written.
                        foreach (SPOrder detailOrder in aggOrder.Orders) 
                        {
                            sb = new StringBuilder();
                            // The group name is repeated on every detail row, so rows from
                            // different groups can be told apart in one flat file.
                            sb.Append(aggOrder.Name);
                            sb.Append(StringTable.GetString72());
                            sb.Append(MQ4Utils.OrderTypeToString(detailOrder.OrderType));
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.OpenedDatetime.ToString());
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.ClosedDatetime.ToString());
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.OpenedPrice);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.ClosedPrice);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.Lot);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.ProfitPip);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.ProfitAmount);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.LastBalance);
                            sb.Append(StringTable.GetString72());
                            sb.Append(detailOrder.Comment);
                            sw.WriteLine(sb.ToString());
                        }
                    }
                }
            }

            return outputPath;
        }

        //For Detail all
        public static string ExportGroupsSummary(List<SPOrder> orders) 
        {
            // This overload takes a flat order list. It writes the same fields as the detail
            // export without the group name: ten header entries and ten fields per row, to a temp
            // file named from StringTable.GetString580.
            string outputPath;
            outputPath = AppPaths.GetTempFilePath(StringTable.GetString580());

            if (File.Exists(outputPath))
            {
                File.Delete(outputPath);
            }

            using (FileStream fs = File.OpenWrite(outputPath)) 
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    StringBuilder sb = new StringBuilder();
                    // The header starts at GetString272, the order-type column, because this
                    // export has no group column.
                    sb.Append(StringTable.GetString272());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString269());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString270());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString269());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString270());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString273());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString279());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString276());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString277());
                    sb.Append(StringTable.GetString72());
                    sb.Append(StringTable.GetString280());
                    sw.WriteLine(sb.ToString());


                    // Orders are written in list order, one row each, and an empty list gives a
                    // file with only the header.
                    foreach (SPOrder order in orders) 
                    {
                       
                            sb = new StringBuilder();
                            sb.Append(MQ4Utils.OrderTypeToString(order.OrderType));
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.OpenedDatetime.ToString());
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.ClosedDatetime.ToString());
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.OpenedPrice);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.ClosedPrice);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.Lot);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.ProfitPip);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.ProfitAmount);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.LastBalance);
                            sb.Append(StringTable.GetString72());
                            sb.Append(order.Comment);
                            sw.WriteLine(sb.ToString());
  
                    }
                }
            }

            // The caller gets the path of a file that is already closed.
            return outputPath;
        }
    }
}
