/*
 * Converts and interprets TimeFrames values: the enum's integer value is read as a number of
 * minutes, flag combinations are split and tested bit by bit, and a timeframe is turned into
 * calendar periods. ToPeriodicDate picks an anchor date, ToNextDate steps one period forward, and
 * ToBeginDate, ToDateRange and EnumerateDateRanges repeat that step to find or list periods. The
 * MQ4 region maps nine timeframes to and from fixed integer codes and PERIOD_ identifiers, and
 * throws NotSupportedException for anything else.
 */
using System;
using System.Collections.Generic;

namespace DrasaVo.Core.Enums
{
    [global::System.Diagnostics.DebuggerStepThrough()]
    public static class TimeFramesHelper
    {
        public static TimeFrames ToCode(int value)
        {
            return (TimeFrames)value;
        }

        public static int ToValue(this TimeFrames item)
        {
            return (int)item;
        }

        /// <summary>
        /// True when code equals no named member, which is how a combination of flags, or an
        /// unnamed value, is told apart from a single timeframe; any named member, none included,
        /// gives false.
        /// </summary>
        public static bool IsMulti(this TimeFrames code)
        {
            foreach (TimeFrames tf in Enum.GetValues(typeof(TimeFrames)))
                if (tf == code) return false;
            return true;
        }

        /// <summary>
        /// Lazily yields each named member other than none that HasCode finds in codes. When codes
        /// is a single named member, this yields only that member, because HasCode then requires
        /// equality.
        /// </summary>
        public static IEnumerable<TimeFrames> Enumerate(this TimeFrames codes)
        {
            foreach (TimeFrames code in Enum.GetValues(typeof(TimeFrames)))
                if (code != TimeFrames.none && codes.HasCode(code))
                    yield return code;
        }

        /// <summary>
        /// A single named timeframe in codes must equal code; otherwise every bit of code must be
        /// set in codes; with several bits in code it tests all of them.
        /// </summary>
        public static bool HasCode(this TimeFrames codes, TimeFrames code)
        {
            if (code != TimeFrames.none && !codes.IsMulti())
                return codes == code;
            return (codes & code) == code;
        }

        public static TimeFrames GetAddedCode(this TimeFrames codes, TimeFrames code)
        {
            return codes | code;
        }

        /// <summary>
        /// Same plain cast as ToCode, so a minute count with no named member becomes an unnamed
        /// value that IsMulti reports as multi.
        /// </summary>
        public static TimeFrames FromMinutes(int minutes)
        {
            return ToCode(minutes);
        }

        public static TimeSpan ToTimeSpan(this TimeFrames timeframe)
        {
            int tf = (int)timeframe;
            // The check compares integer values, so every value below MN1 becomes that many
            // minutes; MN1 and larger values throw, and ToNextDate steps MN1 and YR1 by calendar
            // instead.
            if (tf < (int)TimeFrames.MN1)
                return TimeSpan.FromMinutes(tf);
            else
                throw new NotSupportedException();
        }

        public static DateTime ToPeriodicDate(this TimeFrames timeframe, DateTime datetime)
        {
            int tf = (int)timeframe;
            // Chooses the anchor from which periods are counted, by integer order: values up to D1
            // give midnight of the same day, values up to W1 give DateUtils.FirstMondayOfTheWeek,
            // and larger values give DateUtils.FirstDayOfTheYear.
            if (tf <= (int)TimeFrames.D1)
                return datetime.Date;
            else if (tf <= (int)TimeFrames.W1)
                return Dortavik.Library.DbEntity.DateUtils.FirstMondayOfTheWeek(datetime.Date);
            else
                return Dortavik.Library.DbEntity.DateUtils.FirstDayOfTheYear(datetime.Date);
        }

        public static DateTime ToNextDate(this TimeFrames timeframe, DateTime datetime)
        {
            // Months and years use calendar arithmetic; every other value goes through ToTimeSpan,
            // so any other value at or above MN1 throws.
            if (timeframe == TimeFrames.MN1)
                return datetime.AddMonths(1);
            if (timeframe == TimeFrames.YR1)
                return datetime.AddYears(1);

            return datetime.Add(ToTimeSpan(timeframe));
        }

        /// <summary>
        /// Returns the start of the period that contains datetime by stepping forward from the
        /// anchor. For a timeframe whose value is 15 and a time of 10:37, the anchor is 00:00, and
        /// begin ends at 10:30 because next is 10:45, which is later than 10:37.
        /// </summary>
        public static DateTime ToBeginDate(this TimeFrames timeframe, DateTime datetime)
        {
            DateTime begin = ToPeriodicDate(timeframe, datetime);
            DateTime next = ToNextDate(timeframe, begin);
            // Uses <=, so a datetime exactly on a boundary belongs to the period that starts
            // there.
            while (next <= datetime)
            {
                begin = next;
                next = ToNextDate(timeframe, begin);
            }
            return begin;
        }

        /// <summary>
        /// Same walk as ToBeginDate, but returns both ends: the start of the containing period and
        /// the start of the following one.
        /// </summary>
        public static Dortavik.Library.DbEntity.DateRange ToDateRange(this TimeFrames timeframe, DateTime datetime)
        {
            DateTime begin = ToPeriodicDate(timeframe, datetime);
            DateTime next = ToNextDate(timeframe, begin);
            while (next <= datetime)
            {
                begin = next;
                next = ToNextDate(timeframe, begin);
            }
            return new Dortavik.Library.DbEntity.DateRange(begin, next);
        }

        /// <summary>
        /// Starts at the anchor of beginDate, which can lie before beginDate, and yields a range
        /// while its start is not after endDate. The last range may therefore end past endDate, and
        /// nothing is yielded when the anchor is already after endDate.
        /// </summary>
        public static IEnumerable<Dortavik.Library.DbEntity.DateRange> EnumerateDateRanges(this TimeFrames timeframe, DateTime beginDate, DateTime endDate)
        {
            DateTime bDate = ToPeriodicDate(timeframe, beginDate);
            DateTime eDate = ToNextDate(timeframe, bDate);
            while (bDate <= endDate)
            {
                yield return new Dortavik.Library.DbEntity.DateRange(bDate, eDate);
                bDate = eDate;
                eDate = ToNextDate(timeframe, bDate);
            }
        }

        /// <summary>
        /// M1 gives none; none, flag combinations and any other unlisted value throw
        /// NotSupportedException.
        /// </summary>
        public static TimeFrames ToBiggestDivider(this TimeFrames timeframe)
        {
            switch (timeframe)
            {
                case TimeFrames.M1:
                    return TimeFrames.none;
                case TimeFrames.M5:
                    return TimeFrames.M1;
                case TimeFrames.M10:
                    return TimeFrames.M5;
                case TimeFrames.M15:
                    return TimeFrames.M5;
                case TimeFrames.M30:
                    return TimeFrames.M15;
                case TimeFrames.H1:
                    return TimeFrames.M30;
                case TimeFrames.H2:
                case TimeFrames.H3:
                    return TimeFrames.H1;
                case TimeFrames.H4:
                    return TimeFrames.H2;
                case TimeFrames.H6:
                    return TimeFrames.H3;
                case TimeFrames.H8:
                    return TimeFrames.H4;
                case TimeFrames.H12:
                    return TimeFrames.H6;
                case TimeFrames.D1:
                    return TimeFrames.H12;
                case TimeFrames.D2:
                case TimeFrames.D3:
                case TimeFrames.W1:
                case TimeFrames.W2:
                case TimeFrames.MN1:
                case TimeFrames.YR1:
                    return TimeFrames.D1;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Fixed list of eighteen timeframes from M1 to MN1; YR1 and none are not yielded.
        /// </summary>
        public static IEnumerable<TimeFrames> GetEnumForDb()
        {
            yield return TimeFrames.M1;
            yield return TimeFrames.M5;
            yield return TimeFrames.M10;
            yield return TimeFrames.M15;
            yield return TimeFrames.M30;
            yield return TimeFrames.H1;
            yield return TimeFrames.H2;
            yield return TimeFrames.H3;
            yield return TimeFrames.H4;
            yield return TimeFrames.H6;
            yield return TimeFrames.H8;
            yield return TimeFrames.H12;
            yield return TimeFrames.D1;
            yield return TimeFrames.D2;
            yield return TimeFrames.D3;
            yield return TimeFrames.W1;
            yield return TimeFrames.W2;
            yield return TimeFrames.MN1;
        }


        #region ---------------------- MQ4 -------------------------


        /// <summary>
        /// Only nine timeframes have a code, and M10, H2, D2, W2, YR1 and every other value throw.
        /// MN1 maps to 43200, which is 30 × 1440.
        /// </summary>
        public static int ToMQ4_int(this TimeFrames timeframe)
        {
            switch (timeframe)
            {
                case TimeFrames.M1:
                    return 1;
                case TimeFrames.M5:
                    return 5;
                case TimeFrames.M15:
                    return 15;
                case TimeFrames.M30:
                    return 30;
                case TimeFrames.H1:
                    return 60;
                case TimeFrames.H4:
                    return 240;
                case TimeFrames.D1:
                    return 1440;
                case TimeFrames.W1:
                    return 10080;
                case TimeFrames.MN1:
                    return 43200;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Covers the same nine timeframes as ToMQ4_int and returns identifier text instead of a
        /// number.
        /// </summary>
        public static string ToMQ4_string(this TimeFrames timeframe)
        {
            switch (timeframe)
            {
                case TimeFrames.M1:
                    return "PERIOD_M1";
                case TimeFrames.M5:
                    return "PERIOD_M5";
                case TimeFrames.M15:
                    return "PERIOD_M15";
                case TimeFrames.M30:
                    return "PERIOD_M30";
                case TimeFrames.H1:
                    return "PERIOD_H1";
                case TimeFrames.H4:
                    return "PERIOD_H4";
                case TimeFrames.D1:
                    return "PERIOD_D1";
                case TimeFrames.W1:
                    return "PERIOD_W1";
                case TimeFrames.MN1:
                    return "PERIOD_MN1";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of ToMQ4_int: for each of the nine supported timeframes, FromMQ4(ToMQ4_int(tf))
        /// returns tf, and any other integer throws.
        /// </summary>
        public static TimeFrames FromMQ4(int timeframe)
        {
            switch (timeframe)
            {
                case 1:
                    return TimeFrames.M1;
                case 5:
                    return TimeFrames.M5;
                case 15:
                    return TimeFrames.M15;
                case 30:
                    return TimeFrames.M30;
                case 60:
                    return TimeFrames.H1;
                case 240:
                    return TimeFrames.H4;
                case 1440:
                    return TimeFrames.D1;
                case 10080:
                    return TimeFrames.W1;
                case 43200:
                    return TimeFrames.MN1;
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion

    }
}
