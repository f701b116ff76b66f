using System;

namespace Dortavik.Library.DbEntity
{
    /// <summary>
    /// A span of time from BeginDate to EndDate; both ends count as inside the range.
    /// </summary>
    public class DateRange
    {
        private readonly DateTime m_beginDate;
        private readonly DateTime m_endDate;

        public DateRange(DateTime beginDate, DateTime endDate)
        {
            m_beginDate = beginDate;
            m_endDate = endDate;
        }

        public DateTime BeginDate { get { return m_beginDate; } }
        public DateTime EndDate { get { return m_endDate; } }

        public bool Contains(DateTime datetime)
        {
            return m_beginDate <= datetime && datetime <= m_endDate;
        }

        /// <summary>
        /// True when the two ranges share at least one moment, so a month file that starts before
        /// this range but reaches into it counts as contained.
        /// </summary>
        public bool Contains(DateRange range)
        {
            return range.BeginDate <= m_endDate && m_beginDate <= range.EndDate;
        }
    }
}
