using System;

namespace AccountServices
{
    /// <summary>
    /// Represents base class for all Indicator functions.
    /// </summary>
    public abstract partial class Mql4FunctionBase
    {
        /// <summary>
        /// 
        /// </summary>
        public int DayOf(DateTime date)
        {
            return date.Day;
        }

        /// <summary>
        /// 
        /// </summary>
        public DayOfWeek DayOfWeekOf(DateTime date)
        {
            return date.DayOfWeek;
        }

        /// <summary>
        /// 
        /// </summary>
        public int DayOfYearOf(DateTime date)
        {
            return date.DayOfYear;
        }

        /// <summary>
        /// 
        /// </summary>
        public int HourOf(DateTime date)
        {
            return date.Hour;
        }

        /// <summary>
        /// 
        /// </summary>
        public int MinuteOf(DateTime date)
        {
            return date.Minute;
        }

        /// <summary>
        /// 
        /// </summary>
        public int MonthOf(DateTime date)
        {
            return date.Month;
        }

        /// <summary>
        /// 
        /// </summary>
        public int SecondOf(DateTime date)
        {
            return date.Second;
        }

        /// <summary>
        /// 
        /// </summary>
        public int YearOf(DateTime date)
        {
            return date.Year;
        }

        /// <summary>
        /// Returns the current time.
        /// </summary>
        public DateTime Now()
        {
            // Delegates to CurrentTime, so the result follows the context's clock rather than
            // reading the system clock directly.
            return CurrentTime();
        }
    }
}
