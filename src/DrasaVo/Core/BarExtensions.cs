/*
 * Lookup helpers over bar series: find a series by time frame in a list, creating and appending an
 * empty one when absent, and locate a bar by time.
 */
using System.Collections.Generic;
using DrasaVo.Core.Enums;
using System;

namespace DrasaVo.Core
{
	public static class BarExtensions
	{
		public static BarCollection GetOrCreateByPeriod ( this List<BarCollection> collection, TimeFrames timeframe )
		{
			var found = collection.GetByPeriod ( timeframe );

			if ( found == null )
			{
				found = new BarCollection ();
				found.TimeFrame = timeframe;
				collection.Add ( found );
			}

			return found;
		}

		public static BarCollection GetByPeriod ( this List<BarCollection> collection, TimeFrames timeframe )
		{
			// Find returns the first match, or null when no series has this time frame.
			return collection.Find ( delegate ( BarCollection x ) { return x.TimeFrame == timeframe; } );
		}

		public static int GetIndexByDatetime ( this BarCollection collection, DateTime datetime )
		{
			for ( int i = 0; i < collection.Count; i++ )
			{
				// Linear scan that returns the first bar at or after the time, or -1 when the list
				// is empty or every bar is earlier.
				if ( collection [ i ].Datetime >= datetime )
				{
					return i;
				}
			}

			return -1;
		}
	}
}
