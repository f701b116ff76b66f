/*
 * Models an MQL4-style datetime as a wrapper around DateTime, converting to and from a count of
 * seconds measured from DateTime's zero tick. Integers and doubles convert in implicitly, and the
 * struct converts out to a Double seconds count or back to DateTime. Comparison and arithmetic
 * operators against datetime, DateTime, Int32 and Double let script-style code mix these types.
 * Arithmetic with a number returns a Double seconds count, not a new datetime.
 */
namespace DrasaVo.Core.MQ4 {
    using System;

    /// <summary>MQL4 Type datetime. Represents resolution in seconds.</summary>
    public struct datetime {
        /// <summary>
        /// DateTime ticks are 100 nanoseconds, so ten million of them make one second.
        /// </summary>
        private const Int32 TICKS_PER_SECOND = 10000000;

        private DateTime m_dt;


        public datetime(DateTime dt) {
            m_dt = dt;
        }

        public DateTime DateTime {
            get {
                return m_dt;
            }
            set {
                m_dt = value;
            }
        }


        #region Base Members


        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override bool Equals(object obj) {
            return base.Equals(obj);
        }

        public override string ToString() {
            return m_dt.ToString();
        }


        #endregion


        /// <summary>
        /// Widening to Int64 before multiplying keeps large values from overflowing Int32: 300
        /// seconds is 3,000,000,000 ticks, beyond Int32.MaxValue. Negative input gives negative
        /// ticks, which the DateTime constructor rejects with ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator datetime(Int32 value) {
            return new datetime(new DateTime((Int64)value * TICKS_PER_SECOND));
        }

        /// <summary>
        /// Fractions are kept down to one tick before truncation: 1.5 becomes 15,000,000 ticks.
        /// </summary>
        public static implicit operator datetime(Double value) {
            return new datetime(new DateTime((Int64)(value * TICKS_PER_SECOND)));
        }

        public static implicit operator datetime(DateTime value) {
            return new datetime(value);
        }

        /// <summary>
        /// Integer division of the Int64 ticks drops any fraction before the result becomes Double,
        /// so 15,000,000 ticks yields 1, not 1.5.
        /// </summary>
        public static implicit operator Double(datetime value) {
            return value.DateTime.Ticks / TICKS_PER_SECOND; // Seconds count.
        }

        public static implicit operator DateTime(datetime value) {
            return value.DateTime;
        }


        /// <summary>
        /// Overloads against DateTime compare the wrapped value directly, with no conversion to
        /// seconds.
        /// </summary>
        public static Boolean operator ==(datetime d1, DateTime d2) {
            return (d1.DateTime == d2);
        }

        public static Boolean operator !=(datetime d1, DateTime d2) {
            return (d1.DateTime != d2);
        }

        public static Boolean operator <(datetime d1, DateTime d2) {
            return (d1.DateTime < d2);
        }

        public static Boolean operator >(datetime d1, DateTime d2) {
            return (d1.DateTime > d2);
        }

        public static Boolean operator <=(datetime d1, DateTime d2) {
            return (d1.DateTime <= d2);
        }

        public static Boolean operator >=(datetime d1, DateTime d2) {
            return (d1.DateTime >= d2);
        }


        /// <summary>
        /// Unlike the number-based operators, the difference keeps fractions: two values 1.5
        /// seconds apart give 1.5.
        /// </summary>
        public static Double operator -(datetime d1, datetime d2) {
            return (d1.DateTime - d2.DateTime).TotalSeconds;
        }

        public static Boolean operator ==(datetime d1, datetime d2) {
            return (d1.DateTime == d2.DateTime);
        }

        public static Boolean operator !=(datetime d1, datetime d2) {
            return (d1.DateTime != d2.DateTime);
        }

        public static Boolean operator <(datetime d1, datetime d2) {
            return (d1.DateTime < d2.DateTime);
        }

        public static Boolean operator >(datetime d1, datetime d2) {
            return (d1.DateTime > d2.DateTime);
        }

        public static Boolean operator <=(datetime d1, datetime d2) {
            return (d1.DateTime <= d2.DateTime);
        }

        public static Boolean operator >=(datetime d1, datetime d2) {
            return (d1.DateTime >= d2.DateTime);
        }


        /// <summary>
        /// The whole seconds of d1 are added to d2 and the sum stays a Double: d1 at 100.7 seconds
        /// plus 0.5 gives 100 + 0.5 = 100.5.
        /// </summary>
        public static Double operator +(datetime d1, Double d2) {
            return (d1.DateTime.Ticks / TICKS_PER_SECOND + d2);
        }

        public static Double operator -(datetime d1, Double d2) {
            return (d1.DateTime.Ticks / TICKS_PER_SECOND - d2);
        }

        /// <summary>
        /// These comparisons scale d2 to ticks as a Double instead of truncating d1, so d1 at
        /// 15,000,000 ticks equals 1.5 even though converting d1 to Double gives 1.
        /// </summary>
        public static Boolean operator ==(datetime d1, Double d2) {
            return (d1.DateTime.Ticks == TICKS_PER_SECOND * d2);
        }

        public static Boolean operator !=(datetime d1, Double d2) {
            return !(d1.DateTime.Ticks == (TICKS_PER_SECOND * d2));
        }

        public static Boolean operator <(datetime d1, Double d2) {
            return (d1.DateTime.Ticks < (TICKS_PER_SECOND * d2));
        }

        public static Boolean operator >(datetime d1, Double d2) {
            return (d1.DateTime.Ticks > (TICKS_PER_SECOND * d2));
        }

        public static Boolean operator <=(datetime d1, Double d2) {
            return (d1.DateTime.Ticks <= (TICKS_PER_SECOND * d2));
        }

        public static Boolean operator >=(datetime d1, Double d2) {
            return (d1.DateTime.Ticks >= (TICKS_PER_SECOND * d2));
        }


        /// <summary>
        /// Same whole-second arithmetic as the Double overload; the Int64 sum widens to Double on
        /// return.
        /// </summary>
        public static Double operator +(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks / TICKS_PER_SECOND + d2);
        }

        public static Double operator -(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks / TICKS_PER_SECOND - d2);
        }

        /// <summary>
        /// As in the Int32 conversion, the Int64 cast keeps TICKS_PER_SECOND * d2 from overflowing
        /// Int32 for counts above 214 seconds.
        /// </summary>
        public static Boolean operator ==(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks == ((Int64)TICKS_PER_SECOND * d2));
        }

        public static Boolean operator !=(datetime d1, Int32 d2) {
            return !(d1.DateTime.Ticks == ((Int64)TICKS_PER_SECOND * d2));
        }

        public static Boolean operator <(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks < ((Int64)TICKS_PER_SECOND * d2));
        }

        public static Boolean operator >(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks > ((Int64)TICKS_PER_SECOND * d2));
        }

        public static Boolean operator <=(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks <= ((Int64)TICKS_PER_SECOND * d2));
        }

        public static Boolean operator >=(datetime d1, Int32 d2) {
            return (d1.DateTime.Ticks >= ((Int64)TICKS_PER_SECOND * d2));
        }


    }
}
