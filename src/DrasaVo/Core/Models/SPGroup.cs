/*
 * Groups closed orders into summary rows and defines the market tick record. SPGroup holds one
 * group's totals, time span and the money box and balance snapshot from its last closed order.
 * GroupExtensions.ToGroups builds these groups from an order list, and GetByDaterange filters
 * groups by time overlap. PriceTick is a tab-delimited FileHelpers record that reads an ID, a
 * timestamp and a bid; Ask and Vol are not read from the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVo.Core.MQ4;
using System.Xml.Serialization;

namespace DrasaVo.Core.Models
{
	public class SPGroup
	{
		private int m_groupID = 0;
		private string m_name;
		private string m_symbol;
		private DateTime m_startDate;
		private DateTime m_stopDate;
		private int m_orderType;
		private int m_orderCount = 0;
		private double m_totalLots = 0;
		private double m_totalSpread = 0;
		private double m_totalSwap = 0;
		private double m_totalProfit = 0;
		private double m_lastMoneyBox = 0;
		private double m_lastBalance = 0;

		public List<SPOrder> Orders;

		public SPGroup ()
		{
		}

		public int GroupID {
			get { return m_groupID; }
			set { m_groupID = value; }
		}

		public string Name {
			get { return m_name; }
			set { m_name = value; }
		}

		public string Symbol {
			get { return m_symbol; }
			set { m_symbol = value; }
		}

		public DateTime StartDate {
			get { return m_startDate; }
			set { m_startDate = value; }
		}

		public DateTime StopDate {
			get { return m_stopDate; }
			set { m_stopDate = value; }
		}

		public int OrderType {
			get { return m_orderType; }
			set { m_orderType = value; }
		}

		public int OrderCount {
			get { return m_orderCount; }
			set { m_orderCount = value; }
		}

		public double TotalLots {
			get { return m_totalLots; }
			set { m_totalLots = value; }
		}

		public double TotalSpread {
			get { return m_totalSpread; }
			set { m_totalSpread = value; }
		}

		public double TotalSwap {
			get { return m_totalSwap; }
			set { m_totalSwap = value; }
		}

		public double TotalProfit {
			get { return m_totalProfit; }
			set { m_totalProfit = value; }
		}

		public double LastMoneyBox {
			get { return m_lastMoneyBox; }
			set { m_lastMoneyBox = value; }
		}

		public double LastBalance {
			get { return m_lastBalance; }
			set { m_lastBalance = value; }
		}

		public TimeSpan Duration {
			// Negative if StopDate was never moved past StartDate.
			get { return this.StopDate - this.StartDate; }
		}

		public bool IsMarket {
			get { return m_orderType == (int)EnmOrderType.OP_BUY || m_orderType == (int)EnmOrderType.OP_SELL; }
		}

		public bool IsBalanced {
			get {
				return m_orderType == (int)EnmOrderType.OP_BUY || m_orderType == (int)EnmOrderType.OP_SELL
					|| m_orderType == (int)EnmOrderType.OP_BALANCE;
			}
		}

		public override string ToString ()
		{
			// StopDate is argument {7} but is printed second, after the name.
			return string.Format ("{0}  Closed:{7}  Type:{1}  Count:{2}  Lots:{3}  Profit:{4}  MoneyBox:{5}  Balance:{6}",
                                   Name, MQ4Utils.OrderTypeToString (OrderType), OrderCount, TotalLots, TotalProfit, 
			                       LastMoneyBox, LastBalance, StopDate);
		}
	}

	public static class GroupExtensions
	{
		/// <summary>
		/// The orders' groups by GroupID, in the order they closed: each with its orders, their
		/// count and sums, the first order's type and symbol, and the money box and balance that
		/// its last closed order left. Each balance entry (deposit, refund, withdrawal) is a group
		/// of its own, named by its comment.
		/// </summary>
		public static List<SPGroup> ToGroups (this List<SPOrder> orders)
		{
			List<SPGroup> groups = new List<SPGroup> ();
			// Only trade orders are indexed here, so trade orders sharing a GroupID merge into one
			// group.
			Dictionary<int, SPGroup> tradeGroups = new Dictionary<int, SPGroup> ();
			foreach (SPOrder order in orders) {
				bool balance = MQ4Utils.DirIsDeposit (order.OrderType);
				SPGroup group;
				// A balance entry always gets a new group, even if another entry has the same
				// GroupID.
				if (balance || !tradeGroups.TryGetValue (order.GroupID, out group)) {
					group = new SPGroup { GroupID = order.GroupID, Name = balance ? order.Comment : order.GroupID.ToString (), Symbol = order.Symbol,
						OrderType = order.OrderType, StartDate = order.OpenedDatetime, Orders = new List<SPOrder> () };
					groups.Add (group);
					if (!balance)
						tradeGroups.Add (order.GroupID, group);
				}
				group.Orders.Add (order);
				group.OrderCount++;
				group.TotalLots += order.Lot;
				group.TotalSpread += order.SpreadAmount;
				group.TotalSwap += order.Swap;
				group.TotalProfit += order.NetProfitAmount;
				if (order.OpenedDatetime < group.StartDate)
					group.StartDate = order.OpenedDatetime;
				// A new group's StopDate starts at DateTime.MinValue, so the first order always
				// sets it. With >=, a later order in the list with the same closing time replaces
				// the snapshot.
				if (order.ClosedDatetime >= group.StopDate) {
					group.StopDate = order.ClosedDatetime;
					group.LastMoneyBox = order.LastMoneyBox;
					group.LastBalance = order.LastBalance;
				}
			}
			// OrderBy is stable, so groups with equal stop dates keep the order in which they were
			// first seen.
			return groups.OrderBy (g => g.StopDate).ToList ();
		}

		public static List<SPGroup> GetByDaterange (this List<SPGroup> list, DateTime startDate, DateTime endDate)
		{
			return list.FindAll (delegate(SPGroup x) {
				// Overlap test with exclusive ends: a group that stops exactly at startDate, or
				// starts exactly at endDate, is left out.
				return x.StopDate > startDate && x.StartDate < endDate;
			});
		}
	}

	// Price info on market
	[FileHelpers.DelimitedRecord ("\t")]
	public class PriceTick
	{
		private int m_priceTickID;

		/// <summary>
		/// FileHelpers reads fields in declaration order: ID, then a timestamp in this exact
		/// format, then the bid.
		/// </summary>
		[FileHelpers.FieldConverter (FileHelpers.ConverterKind.Date, "yyyy-MM-dd HH:mm:ss.fff")]
		private DateTime m_datetime;
		private double m_bid;

		/// <summary>
		/// Not read from the file; it stays 0 until set, and GetSpread then returns -Bid.
		/// </summary>
		[FileHelpers.FieldIgnored]
		public double Ask;
		[FileHelpers.FieldIgnored]
		public int Vol = 1;

		public PriceTick ()
		{
		}

		public int PriceTickID {
			get { return m_priceTickID; }
			set { m_priceTickID = value; }
		}

		public DateTime Datetime {
			get { return m_datetime; }
			set { m_datetime = value; }
		}

		public double Bid {
			get { return m_bid; }
			set { m_bid = value; }
		}

		public double GetSpread () { return this.Ask - this.Bid; }

		public override string ToString ()
		{
			return string.Format ("{0} / {1} [{2}]", this.Bid, this.Ask, this.Datetime.ToString ());
		}
	}
}
