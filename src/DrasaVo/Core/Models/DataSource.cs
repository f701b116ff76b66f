/*
 * Holds the description of one price data source, with its symbol, folder, date span, spread,
 * currency and audit fields, as plain get/set properties over private fields. CreateNew builds an
 * unsaved record, and ToString formats a one-line summary.
 */
using System;

namespace DrasaVo.Core.Models
{
    public class DataSource
    {
        private global::System.Guid m_dataSourceID;
        private bool m_isImported;
        private string m_folder;
        private string m_symbol;
        private int m_spreadPip;
        private DateTime m_dataStartDate;
        /// <summary>
        /// No value means no end date, which ToString shows as ---.
        /// </summary>
        private DateTime? m_dataEndDate;
        private string m_currency;
        private int m_pipCorrection;
        private string m_comment;
        private string m_createdBy;
        private DateTime m_createdDate;
        public global::System.Guid DataSourceID
        {
            get { return m_dataSourceID; }
            set { m_dataSourceID = value; }
        }
        public bool IsImported
        {
            get { return m_isImported; }
            set { m_isImported = value; }
        }
        public string Folder
        {
            get { return m_folder; }
            set { m_folder = value; }
        }
        public string Symbol
        {
            get { return m_symbol; }
            set { m_symbol = value; }
        }
        public int SpreadPip
        {
            get { return m_spreadPip; }
            set { m_spreadPip = value; }
        }
        public DateTime DataStartDate
        {
            get { return m_dataStartDate; }
            set { m_dataStartDate = value; }
        }
        public DateTime? DataEndDate
        {
            get { return m_dataEndDate; }
            set { m_dataEndDate = value; }
        }
        public string Currency
        {
            get { return m_currency; }
            set { m_currency = value; }
        }
        public int PipCorrection
        {
            get { return m_pipCorrection; }
            set { m_pipCorrection = value; }
        }
        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }
        public string CreatedBy
        {
            get { return m_createdBy; }
            set { m_createdBy = value; }
        }
        public DateTime CreatedDate
        {
            get { return m_createdDate; }
            set { m_createdDate = value; }
        }

        public override string ToString()
        {
            // Dates use the current culture's short date format. The comment follows the closing
            // bracket with no separator, and a null folder or comment formats as empty text.
            return string.Format("{0}\t[{1}-{2}] - [{3}]{4}", m_symbol, m_dataStartDate.ToShortDateString(), m_dataEndDate.HasValue ? m_dataEndDate.Value.ToShortDateString() : "---", m_folder, m_comment);
        }

        public static DataSource CreateNew(string createdBy)
        {
            // The object initializer sets private fields directly, which is allowed inside the
            // class. The ID starts as Guid.Empty and the creation time is local DateTime.Now;
            // every other field keeps its default, such as null strings, zero numbers,
            // DateTime.MinValue as the start date and no end date.
            return new DataSource()
            {
                m_dataSourceID = Guid.Empty,
                m_createdBy = createdBy,
                m_createdDate = DateTime.Now
            };
        }
    }
}
