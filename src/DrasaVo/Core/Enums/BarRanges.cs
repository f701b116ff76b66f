/*
 * Bar periods stored as minute counts, with helpers that turn a period into a fixed duration, step
 * a date to the next boundary, and find the period containing a given time. ToBeginDate and
 * ToDateRange start from a coarse anchor given by ToPeriodicDate and step forward with ToNextDate
 * until the next boundary passes the time.
 */
using Dortavik.Library.DbEntity;
using System;

namespace DrasaVo.Core.Enums
{
	public enum BarRanges
	{
		Minute5 = 5,
		Minute15 = 15,
		Minute30 = 30,
		Hour = 60,
		Day = 1440,
		Week = 10080,
		Month = 43200,
		Year = 525600
	}

	public static class BarRangesHelper
	{
		public static BarRanges ToCode ( int value )
		{
			return ( BarRanges ) value;
		}

		public static int ToValue ( this BarRanges item )
		{
			return ( int ) item;
		}

		public static TimeSpan ToTimeSpan ( this BarRanges range )
		{
			// Only periods shorter than Month have a fixed length; Month and Year throw.
			if ( ( int ) range < ( int ) BarRanges.Month )
			{
				return TimeSpan.FromMinutes ( ( int ) range );
			}

			throw new NotSupportedException ();
		}

		public static DateTime ToPeriodicDate ( this BarRanges range, DateTime datetime )
		{
			var value = ( int ) range;

			// Intraday and daily periods anchor at midnight; longer ones use DateUtils anchors.
			if ( value <= ( int ) BarRanges.Day )
			{
				return datetime.Date;
			}

			if ( value <= ( int ) BarRanges.Week )
			{
				return DateUtils.FirstMondayOfTheWeek ( datetime.Date );
			}

			return DateUtils.FirstDayOfTheYear ( datetime.Date );
		}

		public static DateTime ToNextDate ( this BarRanges range, DateTime datetime )
		{
			if ( range == BarRanges.Month )
			{
				// Calendar months and years vary in length, so they step by calendar units.
				return datetime.AddMonths ( 1 );
			}

			if ( range == BarRanges.Year )
			{
				return datetime.AddYears ( 1 );
			}

			return datetime.Add ( range.ToTimeSpan () );
		}

		public static DateTime ToBeginDate ( this BarRanges range, DateTime datetime )
		{
			var curr = range.ToPeriodicDate ( datetime );
			var next = range.ToNextDate ( curr );
			// E.g. Hour at 14:37: the anchor is 00:00, and stepping stops with curr at 14:00 and
			// next at 15:00.
			while ( next <= datetime )
			{
				curr = next;
				next = range.ToNextDate ( curr );
			}

			return curr;
		}

		public static DateRange ToDateRange ( this BarRanges range, DateTime datetime )
		{
			var curr = range.ToPeriodicDate ( datetime );
			var next = range.ToNextDate ( curr );
			while ( next <= datetime )
			{
				curr = next;
				next = range.ToNextDate ( curr );
			}

			// The range spans the containing period, from its start to the next boundary.
			return new DateRange ( curr, next );
		}
	}
}
