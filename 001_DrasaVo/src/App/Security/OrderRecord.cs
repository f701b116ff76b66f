using System;

namespace App.Security
{
	/// <summary>
	/// A plain data holder; no field is validated or cross-checked.
	/// </summary>
	public class OrderRecord
	{
		public OrderRecord()
		{

		}

		/// <summary>
		/// The order ticket
		/// </summary>
		private long ticket;

		/// <summary>
		/// The order ticket
		/// </summary>
		public long Ticket
		{
			get { return ticket; }
			set { ticket = value; }
		}

		private string symbol;

		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}

		private string comment;

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		private int orderType;

		public int OrderType
		{
			get { return orderType; }
			set { orderType = value; }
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

		private int slippage;

		public int Slippage
		{
			get { return slippage; }
			set { slippage = value; }
		}

		private int retries;

		public int Retries
		{
			get { return retries; }
			set { retries = value; }
		}

		private int magic;

		public int Magic
		{
			get { return magic; }
			set { magic = value; }
		}
	}
}
