/*
 * Lazily created shared comparers for sorting SPOrder lists: by order type then open time, by
 * close time, or by closed rank. Each accessor builds its comparer on first use and returns the
 * same instance afterwards.
 */
using DrasaVo.Core.Models;
using System;
using System.Collections.Generic;

namespace DrasaVo.Core
{
	public static class OrderComparers
	{
		private static OrderComparerByOpenTime sm_byOpenTime;
		private static OrderComparerByCloseTime sm_byCloseTime;
		private static OrderComparerByClosedRank sm_byClosedRank;

		public static OrderComparerByOpenTime ByOpenTime
		{
			get
			{
				if ( sm_byOpenTime == null )
				{
					sm_byOpenTime = new OrderComparerByOpenTime ();
				}

				return sm_byOpenTime;
			}
		}

		public static OrderComparerByCloseTime ByCloseTime
		{
			get
			{
				if ( sm_byCloseTime == null )
				{
					sm_byCloseTime = new OrderComparerByCloseTime ();
				}

				return sm_byCloseTime;
			}
		}

		public static OrderComparerByClosedRank ByClosedRank
		{
			get
			{
				if ( sm_byClosedRank == null )
				{
					sm_byClosedRank = new OrderComparerByClosedRank ();
				}

				return sm_byClosedRank;
			}
		}
	}

	public class OrderComparerByOpenTime : IComparer<SPOrder>
	{
		#region ****** Interfaces ******

		public int Compare ( SPOrder x, SPOrder y )
		{
			// Orders of different types are ordered by type alone; open time only breaks ties
			// within a type.
			if ( x.OrderType == y.OrderType )
			{
				return x.OpenedDatetime.CompareTo ( y.OpenedDatetime );
			}

			return x.OrderType.CompareTo ( y.OrderType );
		}

		#endregion
	}

	public class OrderComparerByCloseTime : IComparer<SPOrder>
	{
		#region ****** Interfaces ******

		public int Compare ( SPOrder x, SPOrder y )
		{
			// The tick difference is reduced to its sign so the long result fits the int return.
			return Math.Sign ( x.ClosedDatetime.Ticks - y.ClosedDatetime.Ticks );
		}

		#endregion
	}

	public class OrderComparerByClosedRank : IComparer<SPOrder>
	{
		#region ****** Interfaces ******

		public int Compare ( SPOrder x, SPOrder y )
		{
			// The sign of the rank difference gives -1, 0 or 1.
			return Math.Sign ( x.ClosedRank - y.ClosedRank );
		}

		#endregion
	}
}
