using System;

namespace App.Security
{
	/// <summary>
	/// The header of an MT4 history (.hst) file, as PriceRecordParser.ReadHeader reads it; a plain
	/// data holder, no field is validated or cross-checked.
	/// </summary>
	public class OrderRecord
	{
		public OrderRecord()
		{

		}

		/// <summary>
		/// The file format version
		/// </summary>
		private long version;

		/// <summary>
		/// The file format version
		/// </summary>
		public long Version
		{
			get { return version; }
			set { version = value; }
		}

		private string copyright;

		public string Copyright
		{
			get { return copyright; }
			set { copyright = value; }
		}

		private string symbol;

		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}

		private int period;

		public int Period
		{
			get { return period; }
			set { period = value; }
		}

		/// <summary>
		/// Defaults to TimeSpan.Zero until set.
		/// </summary>
		private TimeSpan duration;

		public TimeSpan Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		private int digits;

		public int Digits
		{
			get { return digits; }
			set { digits = value; }
		}

		private int timeSign;

		public int TimeSign
		{
			get { return timeSign; }
			set { timeSign = value; }
		}

		private int lastSync;

		public int LastSync
		{
			get { return lastSync; }
			set { lastSync = value; }
		}
	}
}
