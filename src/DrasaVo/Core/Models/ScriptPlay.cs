/*
 * Plain record of one script run: the linked rule and data source IDs, the run's date span and
 * progress counts, position counts, spread, the money box, balance and equity figures, and a state
 * and comment. Every property is a bare get/set over its field, with no checks. The order list,
 * group list and IsNewPlayed flag are public fields marked XmlIgnore. Those fields are left out of
 * the XML, so after loading they are null or false until filled in.
 */
using System;
using System.Collections.Generic;
using DrasaVo.Core.Interfaces;
using System.Xml.Serialization;

namespace DrasaVo.Core.Models
{
	public class ScriptPlay
	{
		private Guid m_scriptPlayID;
		private Guid m_scriptRuleID;
		private Guid m_dataSourceID;
		private DateTime m_theaterStartDate;
		private DateTime m_theaterFinishDate;
		private DateTime m_dataCurrentDate;
		private int m_totalDataCount;
		private int m_executedDataCount;
		private int m_openedPosCount;
		private int m_closedPosCount;
		private double m_totalSpread;
		private double m_currentMoneyBox;
		private double m_currentBalance;
		private double m_currentEquity;
		private double m_equityMaximum;
		private double m_equityMinimum;
		private double m_equityDrawdown;
		private double m_equityDrawdownPerc;
		/// <summary>
		/// A raw integer; no allowed values are checked here.
		/// </summary>
		private int m_state;
		private string m_comment;
		[XmlIgnore]
		public List<SPOrder> OrderList;
		[XmlIgnore]
		public List<SPGroup> GroupList;
		[XmlIgnore]
		public bool IsNewPlayed;

		public ScriptPlay ()
		{
		}

		public Guid ScriptPlayID {
			get { return m_scriptPlayID; }
			set { m_scriptPlayID = value; }
		}

		public Guid ScriptRuleID {
			get { return m_scriptRuleID; }
			set { m_scriptRuleID = value; }
		}

		public Guid DataSourceID {
			get { return m_dataSourceID; }
			set { m_dataSourceID = value; }
		}

		public DateTime TheaterStartDate {
			get { return m_theaterStartDate; }
			set { m_theaterStartDate = value; }
		}

		public DateTime TheaterFinishDate {
			get { return m_theaterFinishDate; }
			set { m_theaterFinishDate = value; }
		}

		public DateTime DataCurrentDate {
			get { return m_dataCurrentDate; }
			set { m_dataCurrentDate = value; }
		}  

		public int TotalDataCount {
			get { return m_totalDataCount; }
			set { m_totalDataCount = value; }
		}

		public int ExecutedDataCount {
			get { return m_executedDataCount; }
			set { m_executedDataCount = value; }
		}

		public int OpenedPosCount {
			get { return m_openedPosCount; }
			set { m_openedPosCount = value; }
		}

		public int ClosedPosCount {
			get { return m_closedPosCount; }
			set { m_closedPosCount = value; }
		}

		public double TotalSpread {
			get { return m_totalSpread; }
			set { m_totalSpread = value; }
		}

		public double CurrentMoneyBox {
			get { return m_currentMoneyBox; }
			set { m_currentMoneyBox = value; }
		}

		public double CurrentBalance {
			get { return m_currentBalance; }
			set { m_currentBalance = value; }
		}

		public double CurrentEquity {
			get { return m_currentEquity; }
			set { m_currentEquity = value; }
		}

		public double EquityMaximum {
			get { return m_equityMaximum; }
			set { m_equityMaximum = value; }
		}

		public double EquityMinimum {
			get { return m_equityMinimum; }
			set { m_equityMinimum = value; }
		}

		public double EquityDrawdown {
			get { return m_equityDrawdown; }
			set { m_equityDrawdown = value; }
		}

		public double EquityDrawdownPerc {
			get { return m_equityDrawdownPerc; }
			set { m_equityDrawdownPerc = value; }
		}

		public int State {
			get { return m_state; }
			set { m_state = value; }
		}

		public string Comment {
			get { return m_comment; }
			set { m_comment = value; }
		}
	}
}
