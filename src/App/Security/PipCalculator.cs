using DrasaVo.Core.Models;
using DrasaVo.Core.Languages;
using System;
using Text;

namespace App.Security
{
	public static class PipCalculator
	{
		/// <summary>
		/// Computes the after trade closed pips.
		/// </summary>
		/// <param name="order">The order.</param>
		public static int CountPips(SPOrder order)
		{
			return
				CalculatePips(order.OrderType, order.OpenedPrice, order.ClosedPrice, order.TickSize);
		}

		/// <summary>
		/// Computes the after trade closed pips.
		/// </summary>
		/// <param name="orderType">The order type.</param>
		/// <param name="openPrice">The open price.</param>
		/// <param name="closePrice">The close price.</param>
		/// <param name="tickSize">The tick size.</param>
		public static int CalculatePips(int orderType, double openPrice, double closePrice, double tickSize)
		{
			int type = orderType;
			switch (type)
			{
				// (1) OP_BUY
				case 0:
				// Types 0, 2 and 4 are measured as buys, profiting when the close price is above
				// the open price.
				case 2:
				case 4:
					return
						(int) System.Math.Round(
							(closePrice - openPrice) / tickSize);

				// (2) OP_SELL
				case 1:
				// Types 1, 3 and 5 are measured as sells, with the sign reversed.
				case 3:
				case 5:
					return
						(int) System.Math.Round(
							(openPrice - closePrice) / tickSize);

				// (3) BALANCE
				case 6:
					return
						0;

				// Any other type code throws rather than returning a count.
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets the string of the pips after the trade was closed.
		/// </summary>
		/// <param name="order">The order.</param>
		public static string FormatOrderPips(SPOrder order)
		{
			// (1) IsMarket?
			if (order.IsMarket)
			{
				// (1/2) prepare parameters
				return
					FormatPips(order.OrderType,
						 order.OpenedPrice,
						 order.ClosedPrice,
						 order.TickSize);
			}
			else
			{
				// (2/2) return
				return
					LangHelper.EmptyValue;
			}
		}

		/// <summary>
		/// Gets the string of the pips after the trade was closed.
		/// </summary>
		/// <param name="orderType">The order type.</param>
		/// <param name="openPrice">The open price.</param>
		/// <param name="closePrice">The close price.</param>
		/// <param name="tickSize">The tick size.</param>
		public static string FormatPips(int orderType, double openPrice, double closePrice, double tickSize)
		{
			// (1) return
			return
				FormatPipCount(
					CalculatePips(orderType, openPrice, closePrice, tickSize));
		}

		/// <summary>
		/// Gets the string of the pips after the trade was closed.
		/// </summary>
		/// <param name="pips">The pips.</param>
		public static string FormatPipCount(int pips)
		{
			return
				pips.ToString(StringTable.GetString71());
		}
	}
}
