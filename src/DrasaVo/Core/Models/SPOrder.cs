/*
 * Holds an order record that FileHelpers reads from and writes to tab-delimited text. The private
 * fields, in declaration order, form the columns, and the two date columns use a fixed pattern
 * with milliseconds. Fields marked FieldIgnored are kept only in memory. The integer order type
 * decides which of the stored buy and sell symbols and amounts count as base or counter and as own
 * or other side, so OrderType must be set before those accessors are used; unknown types throw.
 * OrderExtensions filters, looks up, prunes and counts lists of these orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FileHelpers;
using Dortavik.Library.Extensions;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Interfaces;
using Dortavik.Library.DbEntity;

namespace DrasaVo.Core.Models
{
   /// <summary>
   /// MQ4 Martingale Scale Order for FileHelpers classes
   /// </summary>
   [DelimitedRecord("\t")]
   public class SPOrder : ICurrencyPair, IEquatable<ICurrencyPair>
   {
      private int m_orderID;
      private int m_groupID;

      private int m_openedTickID;

      /// <summary>
      /// The same pattern is used for writing, so a read-write round trip keeps milliseconds.
      /// </summary>
      [FieldConverter(ConverterKind.Date, "yyyy-MM-dd HH:mm:ss.fff")]
      private DateTime m_openedDatetime;

      private double m_openedPrice;

      /// <summary>
      /// Stored as a raw int and compared against EnmOrderType values by cast. It drives
      /// SymbolBase, SymbolCounter, the amount accessors and the ToString direction.
      /// </summary>
      private int m_orderType;
      /// <summary>
      /// Holds the raw buy and sell sides; which one is the base depends on OrderType.
      /// </summary>
      private CurrencyEnums m_buySymbol;
      private CurrencyEnums m_sellSymbol;

      private double m_lot;
      private double m_buyAmount;
      private double m_sellAmount;
      private double m_spreadAmount;

      private double m_takeProfitPrice;
      private double m_stopLossPrice;
      private double m_maxProfit;
      private double m_minProfit;

      private bool m_isClosed;
      private int m_closedRank;
      private int m_closedTickID;

      [FieldConverter(ConverterKind.Date, "yyyy-MM-dd HH:mm:ss.fff")]
      private DateTime m_closedDatetime;
      private double m_closedPrice;

      private CurrencyEnums m_backSymbol;
      private double m_backAmount;

      private CurrencyEnums m_profitSymbol;
      private double m_profitAmount;
      private int m_profitPip;

      private double m_commission;
      private double m_swap;
      private double m_lastMoneyBox;
      private double m_lastBalance;

      private string m_comment;

      /// <summary>
      /// Not a column, so it is zero after reading until Digits is assigned.
      /// </summary>
      [FieldIgnored]
      private int m_digits;

      [FieldIgnored]
      private double m_tickSize;


      public int Digits
      {
         get { return m_digits; }
         // Derives the tick size as 10^-digits for 1..6; for example, 5 gives 0.00001. Any other
         // value leaves the previous tick size, which is 0 on a new order, and the bracketed pip
         // figures in ToString then come out as infinity or NaN.
         set
         {
            m_digits = value;
            if (m_digits == 1) m_tickSize = 0.1d;
            if (m_digits == 2) m_tickSize = 0.01d;
            if (m_digits == 3) m_tickSize = 0.001d;
            if (m_digits == 4) m_tickSize = 0.0001d;
            if (m_digits == 5) m_tickSize = 0.00001d;
            if (m_digits == 6) m_tickSize = 0.000001d;
         }
      }
      public double TickSize { get { return m_tickSize; } }

      [FieldIgnored]
      public int MagicNumber;

      [FieldIgnored]
      public double Margin;

      /// <summary>
      /// Should be set by after work by Executer.
      /// </summary>
      [FieldIgnored]
      public double TakeProfitAmount;

      /// <summary>
      /// Should be set by after work by Executer.
      /// </summary>
      [FieldIgnored]
      public double StopLossAmount;

      public SPOrder()
      {
      }

      #region public properties ...

      public int OrderID { get { return m_orderID; } set { m_orderID = value; } }
      public int GroupID { get { return m_groupID; } set { m_groupID = value; } }

      public int OpenedTickID { get { return m_openedTickID; } set { m_openedTickID = value; } }
      public DateTime OpenedDatetime { get { return m_openedDatetime; } set { m_openedDatetime = value; } }
      public double OpenedPrice { get { return m_openedPrice; } set { m_openedPrice = value; } }

      public int OrderType { get { return m_orderType; } set { m_orderType = value; } }

      public CurrencyEnums BuySymbol { get { return m_buySymbol; } set { m_buySymbol = value; } }
      public CurrencyEnums SellSymbol { get { return m_sellSymbol; } set { m_sellSymbol = value; } }

      public double Lot { get { return m_lot; } set { m_lot = value; } }
      public double BuyAmount { get { return m_buyAmount; } set { m_buyAmount = value; } }
      public double SellAmount { get { return m_sellAmount; } set { m_sellAmount = value; } }
      public double SpreadAmount { get { return m_spreadAmount; } set { m_spreadAmount = value; } }

      public double TakeProfitPrice { get { return m_takeProfitPrice; } set { m_takeProfitPrice = value; } }
      public double StopLossPrice { get { return m_stopLossPrice; } set { m_stopLossPrice = value; } }
      public double MaxProfit { get { return m_maxProfit; } set { m_maxProfit = value; } }
      public double MinProfit { get { return m_minProfit; } set { m_minProfit = value; } }

      public bool IsClosed { get { return m_isClosed; } set { m_isClosed = value; } }
      public int ClosedRank { get { return m_closedRank; } set { m_closedRank = value; } }
      public int ClosedTickID { get { return m_closedTickID; } set { m_closedTickID = value; } }
      public DateTime ClosedDatetime { get { return m_closedDatetime; } set { m_closedDatetime = value; } }
      public double ClosedPrice { get { return m_closedPrice; } set { m_closedPrice = value; } }

      public CurrencyEnums BackSymbol { get { return m_backSymbol; } set { m_backSymbol = value; } }
      public double BackAmount { get { return m_backAmount; } set { m_backAmount = value; } }

      public CurrencyEnums ProfitSymbol { get { return m_profitSymbol; } set { m_profitSymbol = value; } }
      public double ProfitAmount { get { return m_profitAmount; } set { m_profitAmount = value; } }

      public int ProfitPip { get { return m_profitPip; } set { m_profitPip = value; } }

      public double Commission { get { return m_commission; } set { m_commission = value; } }
      public double Swap { get { return m_swap; } set { m_swap = value; } }

      public double LastMoneyBox { get { return m_lastMoneyBox; } set { m_lastMoneyBox = value; } }
      public double LastBalance { get { return m_lastBalance; } set { m_lastBalance = value; } }

      public string Comment { get { return m_comment; } set { m_comment = value; } }

      public double AmountByType
      {
         // Buy-type orders return the buy amount and sell-type orders the sell amount; any other
         // OrderType throws.
         get
         {
            switch (m_orderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  return m_buyAmount;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  return m_sellAmount;
            }
            throw new NotSupportedException();
         }
      }

      public double AmountByOtherType
      {
         // Mirror of AmountByType: buy types return the sell amount and sell types the buy amount.
         get
         {
            switch (m_orderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  return m_sellAmount;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  return m_buyAmount;
            }
            throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Classification is delegated to MQ4Utils on the raw order type.
      /// </summary>
      public bool IsMarket { get { return MQ4Utils.DirIsMarket(m_orderType); } }

      public bool IsLimit { get { return MQ4Utils.DirIsLimit(m_orderType); } }

      public bool IsBalanced { get { return MQ4Utils.DirIsBalanced(m_orderType); } }

      /// <summary>
      /// A zero price means no take-profit. ToString tests &gt; 0 instead, so a negative price
      /// counts here but is not printed.
      /// </summary>
      public bool HasTakeProfit { get { return m_takeProfitPrice != 0d; } }

      public bool HasStopLoss { get { return m_stopLossPrice != 0d; } }

      /// <summary>
      /// Charges are added as stored. For example, profit 12.5, commission -1.0 and swap -0.3 give
      /// 11.2.
      /// </summary>
      public double NetProfitAmount { get { return m_profitAmount + m_commission + m_swap; } }

      /// <summary>
      /// Strictly positive, so a net result of exactly zero is not a plus profit.
      /// </summary>
      public bool HasPlusProfit { get { return this.NetProfitAmount > 0d; } }

      #endregion

      public override string ToString()
      {
         // dir is -1 for sell types and +1 for everything else, so pip distances are measured in
         // the order's favour. For example, a sell opened at 1.2000 and closed at 1.1990 with
         // TickSize 0.0001 gives (-0.0010 / 0.0001) × -1 = 10.
         int dir = (OrderType == (int)EnmOrderType.OP_SELL || OrderType == (int)EnmOrderType.OP_SELLLIMIT || OrderType == (int)EnmOrderType.OP_SELLSTOP) ? (-1) : (1);
         StringBuilder sb = new StringBuilder();
         sb.Append("Type: ");
         sb.Append(MQ4Utils.OrderTypeToString(m_orderType));
         sb.Append("  Lot: ");
         sb.Append(m_lot);
         sb.Append("  OP: ");
         sb.Append(this.OpenedPrice);
         // Uses ClosedPrice as stored, so an order that is still open shows its distance against
         // whatever that field holds.
         sb.Append("[" + (((m_closedPrice - m_openedPrice) / this.TickSize) * dir).ToString("0") + "]");
         if (m_takeProfitPrice > 0d)
         {
            sb.Append("  TP: ");
            sb.Append(m_takeProfitPrice);
            sb.Append("[" + (((m_takeProfitPrice - m_openedPrice) / this.TickSize) * dir).ToString("0") + "]");
         }
         if (m_stopLossPrice > 0d)
         {
            sb.Append("  SL: ");
            sb.Append(m_stopLossPrice);
            sb.Append("[" + (((m_stopLossPrice - m_openedPrice) / this.TickSize) * dir).ToString("0") + "]");
         }
         sb.Append("  Profit: ");
         sb.Append(this.NetProfitAmount);
         sb.Append("  Comment: " + this.Comment);
         if (IsClosed) sb.Append("  [Closed]");
         return sb.ToString();
      }

      //ICurrencyPary

      /// <summary>
      /// Base of currency order. Type için puanı artar memla. Karşı tipte aslında kaybediyordur. BuySymbol veya SellSymbol olarak döner.
      /// </summary>
      public CurrencyEnums SymbolBase
      {
         // Buy types report the buy symbol as base and sell types the sell symbol; SymbolCounter
         // returns the other one.
         get
         {
            switch (OrderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  return m_buySymbol;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  return m_sellSymbol;
            }
            throw new NotSupportedException();
         }
         // Writes into whichever field the current OrderType selects. Changing OrderType later
         // swaps which stored symbol reads as base.
         set
         {
            switch (OrderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  m_buySymbol = value;
                  break;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  m_sellSymbol = value;
                  break;
               default:
                  throw new NotSupportedException();
            }
         }
      }
      public CurrencyEnums SymbolCounter
      {
         // Mirror of SymbolBase: buy types report the sell symbol and sell types the buy symbol.
         get
         {
            switch (OrderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  return m_sellSymbol;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  return m_buySymbol;
            }
            throw new NotSupportedException();
         }
         // Like the base setter, the target field depends on the current OrderType, and unknown
         // types throw.
         set
         {
            switch (OrderType)
            {
               case (int)EnmOrderType.OP_BUY:
               case (int)EnmOrderType.OP_BUYLIMIT:
               case (int)EnmOrderType.OP_BUYSTOP:
                  m_sellSymbol = value;
                  break;

               case (int)EnmOrderType.OP_SELL:
               case (int)EnmOrderType.OP_SELLLIMIT:
               case (int)EnmOrderType.OP_SELLSTOP:
                  m_buySymbol = value;
                  break;
               default:
                  throw new NotSupportedException();
            }
         }
      }

      /// <summary>
      /// Only market orders get pair text. All others get a literal "---", which is separate from
      /// LangHelper.EmptyValue.
      /// </summary>
      public string Symbol { get { return this.IsMarket ? SymbolUtils.GetTextByCurrencyPairs(SymbolBase, SymbolCounter) : "---"; } }

      public bool Equals(ICurrencyPair other)
      {
         // Compares only the direction-resolved base and counter symbols, so orders with different
         // IDs and amounts can be equal. Equals(object) and GetHashCode are not overridden here.
         return this.CurrencyPairEquals(other);
      }
   }

   #region ################################################

   public static class OrderExtensions
   {
      public static List<SPOrder> GetByDaterange(this List<SPOrder> list, DateTime startDate, DateTime endDate)
      {
         // Keeps orders whose open-to-close span overlaps the range, with both bounds strict. An
         // order whose ClosedDatetime is still the default MinValue never passes the first test.
         return list.FindAll(x => x.ClosedDatetime > startDate && x.OpenedDatetime < endDate);
      }

      public static SPOrder GetByOrderID(this List<SPOrder> list, int orderID)
      {
         // Linear scan that returns the first match, so with duplicate IDs the earliest in the
         // list wins; returns null when none matches.
         foreach (var item in list)
         {
            if (item.OrderID == orderID) return item;
         }
         return null;
      }
      public static void DeleteClosed(this List<SPOrder> list)
      {
         // The index advances only when nothing is removed, because RemoveAt shifts the next item
         // into slot i. For example, [closed, closed, open] removes twice at 0, then steps past
         // the open order; the list is changed in place.
         for (int i = 0; i < list.Count; )
         {
            if (list[i].IsClosed)
            {
               list.RemoveAt(i);
            }
            else i++;
         }
      }

      public static List<SPOrder> OnlyOpened(this List<SPOrder> list)
      {
         // Returns a new list and leaves the original untouched; OnlyClosed does the same.
         return list.FindAll(x => !x.IsClosed);
      }
      public static List<SPOrder> OnlyClosed(this List<SPOrder> list)
      {
         return list.FindAll(x => x.IsClosed);
      }

      public static int OpenedCount(this List<SPOrder> list)
      {
         // Counts without building a list, using LINQ's Count with a predicate.
         return list.Count(x => x.IsClosed == false);
      }
      public static int ClosedCount(this List<SPOrder> list)
      {
         return list.Count(x => x.IsClosed);
      }
   }
   #endregion
}
