using System;
using System.Collections.Generic;
using System.Globalization;

namespace Dortavik.Library.Extensions
{
    public static class TimeExtensions
    {
        /// <summary>
        /// Hours and minutes as "14:30", or "14:30:05" with seconds.
        /// </summary>
        public static string ToCorrectString(this TimeSpan timeSpan, bool withSeconds)
        {
            string result = string.Format("{0:00}:{1:00}", (int)timeSpan.TotalHours, timeSpan.Minutes);
            if (withSeconds)
                result += string.Format(":{0:00}", timeSpan.Seconds);
            return result;
        }

        /// <summary>
        /// Each non-zero unit with its given name, largest first, e.g. "2 days 3 hours"; only the
        /// largest one when onePeriod is set, and an empty string for a zero span. Milliseconds
        /// are shown only for a span shorter than a second.
        /// </summary>
        public static string ToMeanStringCustom(this TimeSpan timeSpan, string days, string hours, string minutes, string seconds, string miliSecs, bool onePeriod)
        {
            int[] values = { timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds };
            string[] names = { days, hours, minutes, seconds, miliSecs };
            int units = Math.Abs(timeSpan.TotalSeconds) < 1d ? 5 : 4;
            List<string> parts = new List<string>();
            for (int i = 0; i < units; i++)
            {
                if (values[i] == 0)
                    continue;
                parts.Add(values[i] + " " + names[i]);
                if (onePeriod)
                    break;
            }
            return string.Join(" ", parts);
        }

        /// <summary>
        /// The date in the short date pattern, or the given text when there is none.
        /// </summary>
        public static string ToShortDateString(this DateTime? date, string nullText)
        {
            return date.HasValue ? date.Value.ToShortDateString() : nullText;
        }

        /// <summary>
        /// The day's name in the current culture.
        /// </summary>
        public static string ToMeanString(this DayOfWeek day)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(day);
        }
    }
}
