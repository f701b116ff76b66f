/*
 * Codes for actions to take at application start, with conversions to and from their integer
 * values, a display string for each, and lists of every code for binding to data sources.
 */
using System;
using System.Collections.Generic;
using Dortavik.Library.DbEntity.DTV;
using Dortavik.Library.DbEntity;

namespace DrasaVo.Core.Enums
{
	public enum AppStartCodes
	{
		/// <summary>
		/// Başlariken yapilacak isler yok
		/// </summary>
		None = 0,
		Register,
		Login,
		UpdateCheck,
		RedirectBuyLicense,
		RedirectBuyTicks,
		LicensePaid
	}

	public static class AppStartCodesManager
	{
		#region ///////// Type Conversion ///////////

		public static AppStartCodes ToCode ( int value )
		{
			// Plain cast, so any int is accepted, including values that match no declared code.
			return ( AppStartCodes ) value;
		}

		public static int ToValue ( this AppStartCodes item )
		{
			return ( int ) item;
		}

		public static string ToMeanString ( this AppStartCodes item )
		{
			switch ( item )
			{
				case AppStartCodes.Register:
					return "Register";

				case AppStartCodes.Login:
					return "Login";

				case AppStartCodes.UpdateCheck:
					return "UpdateCheck";

				case AppStartCodes.RedirectBuyLicense:
					return "RedirectBuyLicense";

				case AppStartCodes.RedirectBuyTicks:
					return "RedirectBuyTicks";

				case AppStartCodes.LicensePaid:
					return "LicensePaid";
			}

			// None and any undeclared value fall through to null.
			return null;
		}

		#endregion

		#region ///////// DataSource Campatible ////////////

		public static List<AppStartCodes> GetEnumList ()
		{
			var list = new List<AppStartCodes> ();
			// Enum.GetValues returns members sorted by value, so both lists begin with None.
			foreach ( AppStartCodes item in Enum.GetValues ( typeof ( AppStartCodes ) ) )
			{
				list.Add ( item );
			}

			return list;
		}

		public static List<IDisplayTextValue> GetDtvList ()
		{
			var list = new List<IDisplayTextValue> ();
			foreach ( AppStartCodes item in Enum.GetValues ( typeof ( AppStartCodes ) ) )
			{
				// Each entry pairs the display string with the integer value; for None the text is
				// null.
				list.Add ( new EmptyDisplayObject ( item.ToMeanString (), item.ToValue () ) );
			}

			return list;
		}

		#endregion
	}
}
