/*
 * Holds the metadata for one month of price data for a symbol: identity, folder, year and month,
 * record count, first and last timestamps, digits, tick flag, version, completeness, creation date
 * and enabled flag. An instance is either filled from a database row through the WearDataRow
 * override or built fresh by CreateNew. Purchased is read only when the row has an extra fifteenth
 * column, and it is left out of XML serialization. The class also gives the covered span as a
 * DateRange and tests whether a moment falls in its month.
 */
using System;
using Dortavik.Library.DbEntity;
using DrasaVo.Core.Account;
using DrasaVo.Core.Interfaces;
using System.Xml.Serialization;

namespace DrasaVo.Core.DbObjects
{
    public class PriceDataFile : DataWearable, IPriceDataFile
    {
        private Guid m_priceDataFileID;
        private string m_folder;
        private string m_symbol;
        private int m_yearIndex;
        private int m_monthIndex;
        private int m_dataCount;
        private DateTime m_firstDate;
        private DateTime m_lastDate;
        private int m_digits;
        private bool m_hasTick;
        private int m_version;
        private bool m_isComplete;
        private DateTime m_createdDate;
        private bool m_enabled;
        [XmlIgnore]
        public bool Purchased { get; set; }

        public PriceDataFile() : base() { }

        public Guid PriceDataFileID { get { return m_priceDataFileID; } set { m_priceDataFileID = value; } }
        public string Folder { get { return m_folder; } set { m_folder = value; } }
        public string Symbol { get { return m_symbol; } set { m_symbol = value; } }
        public int YearIndex { get { return m_yearIndex; } set { m_yearIndex = value; } }
        public int MonthIndex { get { return m_monthIndex; } set { m_monthIndex = value; } }
        public int DataCount { get { return m_dataCount; } set { m_dataCount = value; } }
        public DateTime FirstDate { get { return m_firstDate; } set { m_firstDate = value; } }
        public DateTime LastDate { get { return m_lastDate; } set { m_lastDate = value; } }
        public int Digits { get { return m_digits; } set { m_digits = value; } }
        public bool HasTick { get { return m_hasTick; } set { m_hasTick = value; } }
        public int Version { get { return m_version; } set { m_version = value; } }
        public bool IsComplete { get { return m_isComplete; } set { m_isComplete = value; } }
        public DateTime CreatedDate { get { return m_createdDate; } set { m_createdDate = value; } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; } }

        // extensions
        public DateRange DateRange
        {
            // A new DateRange is built from the first and last dates on every read, so later
            // changes to either date show up in it.
            get { return new DateRange(m_firstDate, m_lastDate); }
        }

        /// <summary>
        /// Only the calendar year and month are compared; day and time are ignored, so a match
        /// needs YearIndex as a full year and MonthIndex as 1 to 12.
        /// </summary>
        public bool IsInMonth(DateTime datetime)
        {
            return datetime.Year == m_yearIndex && datetime.Month == m_monthIndex;
        }

        /// <summary>
        /// The year is padded to four digits and the month to two, so month 3 prints as "03",
        /// followed by the record count in brackets.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}-{1} {2:0000}-{3:00} [{4}]", m_folder, m_symbol, m_yearIndex, m_monthIndex, m_dataCount);
        }

        /// <summary>
        /// Columns are read by fixed position 0 to 13, so the query feeding this row must return
        /// them in exactly this order.
        /// </summary>
        protected override void WearDataRow()
        {
            m_priceDataFileID = GetGuid(0);
            m_folder = GetString(1);
            m_symbol = GetString(2);
            m_yearIndex = GetInt(3);
            m_monthIndex = GetInt(4);
            m_dataCount = GetInt(5);
            m_firstDate = GetDateTime(6);
            m_lastDate = GetDateTime(7);
            m_digits = GetInt(8);
            m_hasTick = GetBool(9);
            m_version = GetInt(10);
            m_isComplete = GetBool(11);
            m_createdDate = GetDateTime(12);
            m_enabled = GetBool(13);
            // Rows without the fifteenth column still load; in that case Purchased keeps its
            // current value, which is false on a new instance.
            if (RowLength > 14) Purchased = GetBool(14);
        }

        /// <summary>
        /// Only the id, version 1 and local creation time are set; strings stay null, numbers zero
        /// and Enabled and IsComplete false until assigned.
        /// </summary>
        public static PriceDataFile CreateNew()
        {
            return new PriceDataFile() { m_priceDataFileID = Guid.NewGuid(), m_version = 1, m_createdDate = DateTime.Now };
        }
    }
}
