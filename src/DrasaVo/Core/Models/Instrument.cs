/*
 * Describes a tradable currency pair: its identifiers, lot limits, spread, digits, swaps and user
 * flags, plus price helpers. The helpers round prices to the pair's digits, format them, convert
 * between price distance and ticks, and give a lot's value per tick in the deposit currency.
 * TickSize and DepositCurrencyIsCounter are left out of XML serialization, so they read 0 and
 * false after loading until a caller sets them. CreateNew gives a fresh ID and a local creation
 * time.
 */
using System;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Interfaces;
using System.Drawing.Drawing2D;
using DrasaVo.Core.Account;
using DrasaVo.Core.MQ4;
using System.Xml.Serialization;

namespace DrasaVo.Core.Models
{
	public class Instrument : ICurrencyPair, IEquatable<ICurrencyPair>
	{
		private Guid m_instrumentID;
		private CurrencyEnums m_symbolBase;
		private CurrencyEnums m_symbolCounter;
		private string m_description;
		private int m_listOrder;
		private double m_lotSize;
		private double m_lotMin;
		private double m_lotStep;
		private double m_lotMax;
		private int m_spread;
		private int m_digits;
		private int m_stopLevel;
		private double m_swapLong;
		private double m_swapShort;
		private bool m_isFavorite;
		private bool m_isEdited;
		private DateTime m_createdDate;

		[XmlIgnore]
		public double TickSize { get; set; }
		[XmlIgnore]
		public bool DepositCurrencyIsCounter { get; set; }

		public Instrument ()
		{
		}

		public Guid InstrumentID {
			get { return m_instrumentID; }
			set { m_instrumentID = value; }
		}

		public CurrencyEnums SymbolBase {
			get { return m_symbolBase; }
			set { m_symbolBase = value; }
		}

		public CurrencyEnums SymbolCounter {
			get { return m_symbolCounter; }
			set { m_symbolCounter = value; }
		}

		public string Symbol { get { return this.PairName (); } }

		public string Description {
			get { return m_description; }
			set { m_description = value; }
		}

		public int ListOrder {
			get { return m_listOrder; }
			set { m_listOrder = value; }
		}

		public double LotSize {
			get { return m_lotSize; }
			set { m_lotSize = value; }
		}

		public double LotMin {
			get { return m_lotMin; }
			set { m_lotMin = value; }
		}

		public double LotStep {
			get { return m_lotStep; }
			set { m_lotStep = value; }
		}

		public double LotMax {
			get { return m_lotMax; }
			set { m_lotMax = value; }
		}

		public int Spread {
			get { return m_spread; }
			set { m_spread = value; }
		}

		public int Digits {
			get { return m_digits; }
			set { m_digits = value; }
		}

		public int StopLevel {
			get { return m_stopLevel; }
			set { m_stopLevel = value; }
		}

		public double SwapLong {
			get { return m_swapLong; }
			set { m_swapLong = value; }
		}

		public double SwapShort {
			get { return m_swapShort; }
			set { m_swapShort = value; }
		}

		public bool IsFavorite {
			get { return m_isFavorite; }
			set { m_isFavorite = value; }
		}

		public bool IsEdited {
			get { return m_isEdited; }
			set { m_isEdited = value; }
		}

		public DateTime CreatedDate {
			get { return m_createdDate; }
			set { m_createdDate = value; }
		}

		public double CorrectPrice (double price)
		{
			return Math.Round (price, this.Digits);
		}

		public string ToPriceString (double price)
		{
			// Zero is shown as "---" rather than as a number.
			if (price == 0) {
				return "---";
			}

			// Digits 5 gives the format "0.00000", so 1.2345 prints as "1.23450".
			string format = "0." + new string ('0', this.Digits);

			return price.ToString (format);
		}

		public double PriceToPip (double firstPrice, double lastPrice)
		{
			// Signed: a falling price gives a negative tick count.
			return this.PriceToPip (lastPrice - firstPrice);
		}

		public double PriceToPip (double price)
		{
			// Example: a distance of 0.0015 with TickSize 0.0001 gives 15, rounded to two
			// decimals.
			return Math.Round (price / this.TickSize, 2);
		}

		public double PipToPrice (double pip)
		{
			return Math.Round (pip * this.TickSize, this.Digits);
		}

		public double TickValue (PriceTick tick)
		{
			// With the deposit in the counter currency, the value is LotSize × TickSize, for
			// example 100000 × 0.0001 = 10. Otherwise that figure is divided by the bid, so 10 at
			// bid 1.25 becomes 8.
			if (this.DepositCurrencyIsCounter) {
				return LotSize * TickSize;
			}

			return LotSize * TickSize / tick.Bid;
		}

		public override string ToString ()
		{
			return CurrencyUtils.PairName (this.SymbolBase, this.SymbolCounter);
		}

		public bool Equals (ICurrencyPair other)
		{
			return this.CurrencyPairEquals (other);
		}

		public static Instrument CreateNew ()
		{
			return new Instrument () {
				m_instrumentID = Guid.NewGuid (),
				m_createdDate = DateTime.Now
			};
		}
	}
}
