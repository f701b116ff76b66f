/*
 * A list of price bars tagged with a time frame and a currency pair, so a series can be matched to
 * both its period and its pair. WearPair copies the base and counter currencies from any
 * ICurrencyPair, and equality against another pair is handed to the CurrencyPairEquals extension.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Models;

namespace DrasaVo.Core
{
	public class BarCollection : List<PriceBar>, ICurrencyPair, IEquatable<ICurrencyPair>
	{
		#region ***** Constructors *****

		public BarCollection ()
			: base ()
		{
		}

		public BarCollection ( TimeFrames timeframe )
			: this ()
		{
			TimeFrame = timeframe;
		}

		#endregion

		#region ******* Properties *******

		public TimeFrames TimeFrame { get; set; }

		/// <summary>
		/// The index of whole bars (in bank)
		/// that is shown as the first bar's index in the chart
		/// </summary>
		public int VisualStartIndex { get; set; }

		public CurrencyEnums SymbolBase { get; set; }

		public CurrencyEnums SymbolCounter { get; set; }

		#endregion

		#region ****** Public Methods ******

		public void WearPair ( ICurrencyPair pair )
		{
			SymbolBase = pair.SymbolBase;
			SymbolCounter = pair.SymbolCounter;
		}

		public bool Equals ( ICurrencyPair other )
		{
			return this.CurrencyPairEquals ( other );
		}

		#endregion

		#region ****** Override Methods ******

		public override string ToString ()
		{
			// List does not override ToString, so this yields the type name followed by the time
			// frame in brackets.
			return string.Format ( "{0} [{1}]", base.ToString (), TimeFrame.ToString () );
		}

		#endregion
	}
}
