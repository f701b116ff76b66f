using System;
using System.Collections.Generic;

namespace Dortavik.Library.DbEntity
{
    public static class DateUtils
    {
        /// <summary>
        /// The Monday on or before the date, at midnight; a Monday returns its own date.
        /// </summary>
        public static DateTime FirstMondayOfTheWeek(DateTime datetime)
        {
            int daysAfterMonday = ((int)datetime.DayOfWeek + 6) % 7;
            return datetime.Date.AddDays(-daysAfterMonday);
        }

        public static DateTime FirstDayOfTheYear(DateTime datetime)
        {
            return new DateTime(datetime.Year, 1, 1);
        }

        /// <summary>
        /// One range per calendar month, from the month of from up to the month that holds to; each
        /// range ends where the next one begins.
        /// </summary>
        public static IEnumerable<DateRange> GetEnumeratorMonthly(this DateTime from, DateTime to)
        {
            DateTime begin = new DateTime(from.Year, from.Month, 1);
            while (begin <= to)
            {
                DateTime next = begin.AddMonths(1);
                yield return new DateRange(begin, next);
                begin = next;
            }
        }

        /// <summary>
        /// One range per calendar year, from the year of from up to the year that holds to.
        /// </summary>
        public static IEnumerable<DateRange> GetEnumeratorYearly(this DateTime from, DateTime to)
        {
            DateTime begin = FirstDayOfTheYear(from);
            while (begin <= to)
            {
                DateTime next = begin.AddYears(1);
                yield return new DateRange(begin, next);
                begin = next;
            }
        }
    }
}
