/*
 * Conversions between CurrencyEnums and int or string; the integer casts accept any value, and a
 * null nullable int maps to null.
 */
using System;

namespace DrasaVo.Core.Enums
{
	public static class CurrencyEnumsHelper
	{
		public static int ToValue ( this CurrencyEnums item )
		{
			return ( int ) item;
		}

		public static CurrencyEnums ToCode ( int value )
		{
			return ( CurrencyEnums ) value;
		}

		public static CurrencyEnums? ToCode ( int? value )
		{
			if ( value != null )
			{
				return ToCode ( value.Value );
			}

			return null;
		}

		public static CurrencyEnums ToCode ( string value )
		{
			// Enum.Parse throws for an unknown name.
			return ( CurrencyEnums ) Enum.Parse ( typeof ( CurrencyEnums ), value );
		}
	}
}
