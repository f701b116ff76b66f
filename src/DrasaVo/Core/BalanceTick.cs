/*
 * Plain data holder that pairs a timestamp with an account balance and an equity value, each
 * exposed through a get/set property over a private field.
 */
using System;

namespace DrasaVo.Core
{
	public class BalanceTick
	{
		#region ++++++++++ Membres ++++++++++

		private DateTime m_datetime;

		private double m_balance;

		private double m_equity;

		#endregion

		public DateTime Datetime
		{
			get { return m_datetime; }
			set { m_datetime = value; }
		}

		public double Balance
		{
			get { return m_balance; }
			set { m_balance = value; }
		}

		public double Equity
		{
			get { return m_equity; }
			set { m_equity = value; }
		}
	}
}
