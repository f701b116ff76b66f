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
        public override int TimeDay(DateTime date)
        {
            return date.Day;
        }

        /// <summary>
        /// 
        /// </summary>
        public override System.DayOfWeek TimeDayOfWeek(DateTime date)
        {
            return date.DayOfWeek;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeDayOfYear(DateTime date)
        {
            return date.DayOfYear;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeHour(DateTime date)
        {
            return date.Hour;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeMinute(DateTime date)
        {
            return date.Minute;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeMonth(DateTime date)
        {
            return date.Month;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeSeconds(DateTime date)
        {
            return date.Second;
        }

        /// <summary>
        /// 
        /// </summary>
        public override int TimeYear(DateTime date)
        {
            return date.Year;
        }

        /// <summary>
        /// Returns the current time.
        /// </summary>
        public override DateTime TimeCurrent()
        {
            // Delegates to CurrentTime, so the result follows the context's clock rather than
            // reading the system clock directly.
            return CurrentTime();
        }
    }
}
