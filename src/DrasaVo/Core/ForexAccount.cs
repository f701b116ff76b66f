/*
 * Simulates a trading account kept in one deposit currency, tracking balance, floating profit, buy
 * and sell margin, and equity extremes and drawdown. Orders come in through AddOrder. A caller
 * marks an order closed, then ExecuteNewTick moves it to the closed list, settles it into the
 * balance, and rebuilds profit and margin from the orders still open. Deposits, refunds and
 * withdrawals become closed balance entries that take their IDs and closing ranks from the same
 * counters as trades. Buy and sell margins offset each other, so only their net difference is
 * held.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DrasaVo.Core.MQ4;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Models;

namespace DrasaVo.Core
{
	public class ForexAccount
	{
		private DateTime m_openTime;
		private CurrencyEnums m_symbol;
		private int m_leverage;
		private bool m_endlessMargin;
		private double m_deposit = 0;
		private List<SPOrder> m_openedOrders;
		private List<SPOrder> m_closedOrders;
		public double MoneyBox = 0;
		public double Balance = 0;
		public double Profit = 0;
		public double BrokerSpread = 0;
		public double EquityMaximum = 0;
		public double EquityMinimum = 0;
		public double EquityDrawdownValue = 0;
		public double EquityDrawdownPerc = 0;
		/// <summary>
		/// Two slots indexed by the order type value, buy and sell; an order type outside those two
		/// indexes is out of range.
		/// </summary>
		private double[] m_margin;
		/// <summary>
		/// Closing sequence number for each entry added to the closed list; starts at 1 and rises
		/// by one for each entry.
		/// </summary>
		private int m_lastClosedRank;
		private int m_freeOrderID = 1;

		public ForexAccount (CurrencyEnums symbol, int leverage, bool endlessMargin)
		{
			m_openTime = DateTime.Now;
			m_symbol = symbol;
			m_leverage = leverage;
			m_endlessMargin = endlessMargin;
			m_freeOrderID = 1;
			m_margin = new double[2];

			this.EquityDrawdownValue = 0;
			this.EquityDrawdownPerc = 0;
			m_openedOrders = new List<SPOrder> ();
			m_closedOrders = new List<SPOrder> ();
			m_lastClosedRank = 1;
		}

		public DateTime OpenTime {
			get { return m_openTime; }
		}

		public CurrencyEnums Symbol {
			get { return m_symbol; }
		}

		public int Leverage {
			get { return m_leverage; }
		}

		public List<SPOrder> OpenedOrders {
			get { return m_openedOrders; }
			set { m_openedOrders = value; }
		}

		public List<SPOrder> ClosedOrders {
			get { return m_closedOrders; }
			set { m_closedOrders = value; }
		}

		public double TotalMoney {
			get { return this.Balance + this.MoneyBox; }
		}

		public double Equity {
			get { return Balance + Profit; }
		}

		public double Margin {
			// Net of both sides: for example buy 300 and sell 100 gives 200, so hedged positions
			// hold only the difference.
			get { return Math.Abs (m_margin [(int)EnmOrderType.OP_BUY] - m_margin [(int)EnmOrderType.OP_SELL]); }
		}

		public double FreeMargin {
			get { return m_endlessMargin ? double.MaxValue : Equity - Margin; }
		}

		public double MarginLevel {
			// With no net margin held, this double division gives infinity, or NaN when equity is
			// also zero.
			get { return Equity / Margin; }
		}

		/// <summary>
		/// Contract value divided by leverage, in the base currency. If the deposit currency is the
		/// counter currency, it is converted at the ask. Example: 0.1 lot × 100000 / 100 = 100, and
		/// at ask 1.2 that is 120. Any other pair throws.
		/// </summary>
		public double CalculateMargin (Instrument instrument, PriceTick tick, double lot)
		{
			double result = lot * instrument.LotSize / m_leverage;

			if (instrument.SymbolBase == m_symbol) {
				return result;
			}

			if (instrument.SymbolCounter == m_symbol) {
				return result * tick.Ask;
			}

			throw new ClientSideException (ClientSideTypes.WrongSymbolForData);
		}

		/// <summary>
		/// Equity left after adding the new order's margin to its side and netting against the
		/// other side. Pending buy and sell types count toward the same side as market orders.
		/// Unknown types throw.
		/// </summary>
		public double FreeMarginCheck (Instrument instrument, PriceTick tick, int dir, double lot)
		{
			if (m_endlessMargin) {
				return double.MaxValue;
			}

			if (dir == (int)EnmOrderType.OP_BUY || dir == (int)EnmOrderType.OP_BUYLIMIT || dir == (int)EnmOrderType.OP_BUYSTOP) {
				double margin = CalculateMargin (instrument, tick, lot);
				return Equity - Math.Abs (margin + m_margin [(int)EnmOrderType.OP_BUY] - m_margin [(int)EnmOrderType.OP_SELL]);
			}

			if (dir == (int)EnmOrderType.OP_SELL || dir == (int)EnmOrderType.OP_SELLLIMIT || dir == (int)EnmOrderType.OP_SELLSTOP) {
				double margin = CalculateMargin (instrument, tick, lot);
				return Equity - Math.Abs (margin + m_margin [(int)EnmOrderType.OP_SELL] - m_margin [(int)EnmOrderType.OP_BUY]);
			}

			throw new ClientSideException (ClientSideTypes.WrongSymbolForData);
		}

		public bool IsFreeMarginEnoughForNewOrder (Instrument instrument, PriceTick tick, int dir, double lot)
		{
			if (m_endlessMargin) return true;

			if (dir == (int)EnmOrderType.OP_BUY || dir == (int)EnmOrderType.OP_BUYLIMIT || dir == (int)EnmOrderType.OP_BUYSTOP) {
				double diff = m_margin [(int)EnmOrderType.OP_BUY] - m_margin [(int)EnmOrderType.OP_SELL];
				// When the opposite side is larger, a new order in this direction first offsets
				// it, so it is allowed without any further check if it fits within that offset.
				double margin = CalculateMargin (instrument, tick, lot);
				// Example: buy margin 100 and sell margin 300 give diff -200, so a new buy needing
				// 150 fits inside the offset.
				if (diff < 0 && margin <= -diff) return true;
				// Otherwise the net margin after the order must stay strictly below equity.
				return Equity - Math.Abs (margin + diff) > 0;
			}

			if (dir == (int)EnmOrderType.OP_SELL || dir == (int)EnmOrderType.OP_SELLLIMIT || dir == (int)EnmOrderType.OP_SELLSTOP) {
				double diff = m_margin [(int)EnmOrderType.OP_SELL] - m_margin [(int)EnmOrderType.OP_BUY];
				double margin = CalculateMargin (instrument, tick, lot);
				if (diff < 0 && margin <= -diff) return true;
				return Equity - Math.Abs (margin + diff) > 0;
			}

			throw new ClientSideException (ClientSideTypes.WrongSymbolForData);
		}

		public int GetFreeOrderID ()
		{
			// Post-increment: the first ID handed out is 1, and deposits, refunds and withdrawals
			// use up IDs too.
			return m_freeOrderID ++;
		}

		public void AddBrokerSpread (double value)
		{
			this.BrokerSpread += value;
		}

		public void AddDeposit (double value, DateTime date)
		{
			// Only deposits accumulate here; refunds and withdrawals do not.
			m_deposit += value;
			Balance += value;
			this.EquityMaximum = Math.Max (this.EquityMaximum, this.Equity);
			// The minimum is shifted by the deposit rather than compared, so new money does not
			// hide an earlier low.
			this.EquityMinimum += value;

			SPOrder newSPOrder = new SPOrder () {
				OrderID = this.GetFreeOrderID (),
				OpenedDatetime = date,
				OrderType = (int)EnmOrderType.OP_BALANCE,
				IsClosed = true,
				ClosedRank = m_lastClosedRank ++,
				ClosedDatetime = date,
				ProfitAmount = value,
				LastMoneyBox = this.MoneyBox,
				LastBalance = this.Balance,
				Comment = "Deposit"
			};

			m_closedOrders.Add (newSPOrder);
		}

		public void AddOrder (SPOrder order)
		{
			if (order.IsClosed) {
				order.ClosedRank = m_lastClosedRank ++;
				m_closedOrders.Add (order);

				// A closed order is settled at once; its net profit moves out of floating Profit
				// and into the rounded balance.
				Balance = CurrencyUtils.CorrectMoney(Balance + order.NetProfitAmount);
				Profit -= order.NetProfitAmount;

				// Snapshots are taken after the balance update, so they show the state right after
				// this entry.
				order.LastMoneyBox = this.MoneyBox;
				order.LastBalance = this.Balance;

			} else {
				OpenedOrders.Add (order);

				// Only market orders carry floating profit, margin and spread; pending orders just
				// wait in the open list.
				if (order.IsMarket) {
					Profit += order.NetProfitAmount;
					m_margin [order.OrderType] += order.Margin;
					this.BrokerSpread += order.SpreadAmount;
					this.EquityMaximum = Math.Max (this.EquityMaximum, this.Equity);
					this.EquityMinimum = Math.Min (this.EquityMinimum, this.Equity);
					this.EquityDrawdownValue = Math.Max (this.EquityDrawdownValue, this.EquityMaximum - this.Equity);
					// Fractional drawdown from the peak: equity 900 under a maximum of 1000 gives
					// 0.1.
					this.EquityDrawdownPerc = Math.Max (this.EquityDrawdownPerc, 1 - this.Equity / this.EquityMaximum);
				}
			}
		}

		public void AddRefund (double value, DateTime date, string refundName)
		{
			// Unlike AddDeposit, the refund is not added to the deposit total, and the minimum
			// uses Math.Min instead of a shift.
			Balance += value;
			EquityMaximum = Math.Max (EquityMaximum, Equity);
			EquityMinimum = Math.Min (EquityMinimum, Equity);

			SPOrder newSPOrder = new SPOrder () {
				OrderID = GetFreeOrderID (),
				OpenedDatetime = date,
				OrderType = (int)EnmOrderType.OP_BALANCE,
				IsClosed = true,
				ClosedRank = m_lastClosedRank ++,
				ClosedDatetime = date,
				ProfitAmount = value,
				LastMoneyBox = this.MoneyBox,
				LastBalance = this.Balance,
				Comment = string.IsNullOrEmpty(refundName) ? "Refund" : string.Format("Refund [{0}]", refundName)
			};

			m_closedOrders.Add (newSPOrder);
		}

		public bool WithdrawToMoneyBox (double value, DateTime date)
		{
			// Strict comparison: withdrawing the whole balance fails and changes nothing.
			if (Balance > value) {
				Balance -= value;
				MoneyBox += value;
				// Both equity extremes drop by the amount moved, so the withdrawal is not counted
				// as drawdown.
				EquityMaximum -= value;
				EquityMinimum -= value;

				SPOrder newSPOrder = new SPOrder () {
					OrderID = GetFreeOrderID (),
					OpenedDatetime = date,
					OrderType = (int)EnmOrderType.OP_BALANCE,
					IsClosed = true,
					ClosedRank = m_lastClosedRank ++,
					ClosedDatetime = date,
					ProfitAmount = -value,
					LastMoneyBox = this.MoneyBox,
					LastBalance = this.Balance,
					Comment = "Withdrawal"
				};
				m_closedOrders.Add (newSPOrder);
				return true;
			}
			else {
				return false;
			}
		}

		public List<SPOrder> ExecuteNewTick ()
		{
			List<SPOrder> closedList = new List<SPOrder> ();

			int i = 0;
			while (i < m_openedOrders.Count) {
				SPOrder spOrder = m_openedOrders [i];

				// Removing shifts the later items down, so the index only advances past orders
				// that stay open.
				if (spOrder.IsClosed) {
					// remove closed order from opened list

					m_openedOrders.Remove (spOrder);

					// Closed orders whose IsBalanced is false leave the open list without touching
					// balance or the closed list.
					if (spOrder.IsBalanced) {
						// balance closed order

						Balance = CurrencyUtils.CorrectMoney(Balance + spOrder.NetProfitAmount);

						// add the order to closed list

						spOrder.ClosedRank = m_lastClosedRank ++;
						spOrder.LastMoneyBox = this.MoneyBox;
						spOrder.LastBalance = this.Balance;
						m_closedOrders.Add (spOrder);

						// add to the outer closed list

						closedList.Add (spOrder);
					}
				} else {
					i ++ ;
				}
			}

			// Profit and both margins are rebuilt from scratch each time rather than adjusted, so
			// they always match the open market orders.
			Profit = 0;
			m_margin [(int)EnmOrderType.OP_BUY] = 0;
			m_margin [(int)EnmOrderType.OP_SELL] = 0;
			foreach (SPOrder spOrder in m_openedOrders) {
				if (spOrder.IsMarket) {
					if (spOrder.ProfitSymbol != m_symbol) {
						// Every open market order must report profit in the account's currency;
						// otherwise the whole tick throws.
						throw new ClientSideException (ClientSideTypes.WrongSymbolForData);
					}

					Profit += spOrder.NetProfitAmount;
					m_margin [spOrder.OrderType] += spOrder.Margin;
				}
			}

			this.EquityMaximum = Math.Max (this.EquityMaximum, this.Equity);
			this.EquityMinimum = Math.Min (this.EquityMinimum, this.Equity);
			this.EquityDrawdownValue = Math.Max (this.EquityDrawdownValue, this.EquityMaximum - this.Equity);
			this.EquityDrawdownPerc = Math.Max (this.EquityDrawdownPerc, 1 - this.Equity / this.EquityMaximum);

			return closedList;
		}

		public List<SPOrder> CloseAllOrders (string reason = null)
		{
			// The reason is appended as "[reason]" to each comment, and the orders are then
			// settled together through ExecuteNewTick.
			foreach (SPOrder order in m_openedOrders) {
				if (!string.IsNullOrEmpty (reason)) {
					order.Comment += "[" + reason + "]";
				}
				order.IsClosed = true;
			}

			return ExecuteNewTick ();
		}

		public void CloseOrder (SPOrder order)
		{
			order.IsClosed = true;
			// The list of settled orders is discarded; any other orders already marked closed are
			// settled in the same pass.
			ExecuteNewTick ();
		}

		public override string ToString ()
		{
			var sb = new StringBuilder ();

			sb.Append ("Balance: ");
			sb.Append (Balance.ToString ("n2"));

			sb.Append ("  Equity: ");
			sb.Append (Equity.ToString ("n2"));

			sb.Append ("  Margin: ");
			sb.Append (Margin.ToString ("n2"));

			sb.Append ("  Free Margin: ");
			sb.Append (FreeMargin.ToString ("n2"));

			// The money box is shown only once something has been withdrawn into it.
			if (MoneyBox > 0) {
				sb.Append ("  Money Box: ");
				sb.Append (MoneyBox.ToString ("n2"));
			}

			return sb.ToString ();
		}
	}
}
