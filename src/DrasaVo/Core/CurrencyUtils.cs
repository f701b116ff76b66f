/*
 * Money and percentage helpers for display: rounding to cents, percentage change between two
 * rates, applying a percentage to a value, pair names, and number formatting.
 */
using DrasaVo.Core.Enums;
using System;
using System.Collections.Generic;

namespace DrasaVo.Core
{
	public enum CurrencyFormatType
	{
		Symbol
	}

	[System.Diagnostics.DebuggerStepThrough]
	public static class CurrencyUtils
	{
		public const string FORMAT_MONEY_BASE = "n2";
		/// <summary>
		/// Three sections: positive, negative, and zero shown as "---".
		/// </summary>
		public const string FORMAT_MONEY_BASE2 = "#,0.00;-#,0.00;---";
		/// <summary>
		/// Positive values get an explicit plus sign and zero prints as "0".
		/// </summary>
		public const string FORMAT_MONEY_SIGN = "+#,0.00;-#,0.00;0";

		/// <summary>
		/// Symbol is a price with five decimals, e.g. 1.34560.
		/// </summary>
		public static readonly Dictionary<CurrencyFormatType, string> Formats = new Dictionary<CurrencyFormatType, string> ()
		{
			{ CurrencyFormatType.Symbol, "0.00000" }
		};

		/// <summary>
		/// Composite format for list columns, so 1234.5 renders as 1,234.50 with the current
		/// culture's separators.
		/// </summary>
		public static string MoneyFormatForOLV
		{
			get { return "{0:" + FORMAT_MONEY_BASE2 + "}"; }
		}

		public static double CorrectMoney ( double money )
		{
			return Math.Round ( money, 2 );
		}

		public static double CalculateSpreadPerc ( double bid, double ask )
		{
			// Spread expressed as a percentage of the bid.
			return CalculateChangePerc ( bid, ask );
		}

		public static double CalculateChangePerc ( double beginRate, double endRate )
		{
			// Relative to beginRate, e.g. 1.2000 to 1.2060 gives 0.5; a zero beginRate yields
			// infinity or NaN, not an exception.
			return 100 * ( endRate - beginRate ) / beginRate;
		}

		public static double AddPercToValue ( double value, double percentage )
		{
			if ( percentage == 0 )
			{
				return value;
			}

			// E.g. value 200 with percentage 5 gives 210; negative percentages reduce the value.
			return value + ( percentage * value / 100 );
		}

		public static string PairName ( CurrencyEnums symbolBase, CurrencyEnums symbolCounter )
		{
			return string.Format ( "{0}{1}", symbolBase.ToString (), symbolCounter.ToString () );
		}

		public static string MoneyToString ( double value, bool showSign = false )
		{
			// Zero returns the placeholder whether or not showSign is set.
			if ( value == 0 )
			{
				return "---";
			}

			if ( showSign )
			{
				return value.ToString ( FORMAT_MONEY_SIGN );
			}

			return value.ToString ( FORMAT_MONEY_BASE );
		}

		public static string PercentageToString ( double value )
		{
			return value.ToString ( "+0.00;-0.00;0.00" );
		}
	}
}
