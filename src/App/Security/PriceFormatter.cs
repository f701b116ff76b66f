using DrasaVo.Core.Models;
using System;
using Text;

namespace App.Security
{
	public static class PriceFormatter
	{
		/// <summary>
		/// Rounds to the order's digit count, e.g. 1.234567 with 5 digits gives 1.23457.
		/// </summary>
		public static double RoundToDigits(SPOrder order, double price)
		{
			return
				System.Math.Round(price, order.Digits);
		}

		/// <summary>
		/// Gets a 'Price Level' as string, with the order's digits
		/// </summary>
		/// <param name="order"></param>
		/// <param name="price"></param>
		public static string FormatPrice(SPOrder order, double price)
		{
			// (1) some checks
			if (price == 0.0d)
			{
				return
					StringTable.GetString64();
			}
			else
			{
				// The format is a prefix plus one '0' per digit, so exactly order.Digits decimals
				// are printed.
				string format =
					StringTable.GetString2() +
					new String('0', order.Digits);
				return
					price.ToString(format);
			}
		}

		/// <summary>
		/// Gets a 'Price Level' as string
		/// </summary>
		/// <param name="price"></param>
		/// <param name="digits"></param>
		public static string FormatDigits(double price, int digits)
		{
			// (1) some checks
			if (price == 0.0d)
			{
				return
					StringTable.GetString64();
			}
			else
			{
				// Same format rule as FormatPrice, with the digit count passed directly.
				string format =
					StringTable.GetString2() +
					new String('0', digits);
				return
					price.ToString(format);
			}
		}
	}
}
