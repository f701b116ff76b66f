/*
 * Holds the static list of UI languages and the one currently selected. Initialize builds the list
 * from a default Language plus every embedded resource under the LangFiles prefix that
 * deserializes, rejects duplicate display names, sorts it, and resets the selection to a default.
 * The Select methods then swap the current language by code, display or English name, returning
 * false and leaving the selection unchanged when nothing matches. They and DisplayNames need
 * Initialize to have run, since until then the list is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Dortavik.Library.Utils;
using System.Linq;
using DrasaVo.Core.Exceptions;

namespace DrasaVo.Core.Languages
{
	public static class LangManager
	{
		#region ++++++++++ Accessors ++++++++++

		static List<Language> sm_list;
		static Language sm_current;

		public static void Initialize ()
		{
			sm_list = new List<Language> ();

			//default language manually add
			sm_list.Add ( new Language () );

			Assembly _asm = typeof ( Language ).Assembly;
			string[] allResources = _asm.GetManifestResourceNames ();
			foreach ( string item in allResources )
			{
				if ( item.StartsWith ( "DrasaVo.Core.LangFiles." ) )
				{
					using ( StreamReader sr = new StreamReader ( _asm.GetManifestResourceStream ( item ) ) )
					{
						string _xml = sr.ReadToEnd ();
						Language _lang = null;

						try
						{
							_lang = SerializeUtils.XmlDeserialize<Language> ( _xml );
						}
						catch
						{
							// Resources that fail to deserialize are skipped silently.
							continue;
						}

						// Checked against entries already added, including the built-in default,
						// so a clash aborts initialization.
						if ( sm_list.Any ( x => x.Language_DisplayName == _lang.Language_DisplayName ) )
						{
							var message = string.Format ( "Duplicate language files! ({0})", _lang.Language_DisplayName );
							throw new ClientSideException ( ClientSideTypes.CustomFormatted, message );
						}

						sm_list.Add ( _lang );
					}
				}
			}

			sm_list.Sort ( LangComparers.Order );

			// A fresh default instance, not the first entry of the sorted list.
			sm_current = new Language ();
		}

		public static void InitIfNot ()
		{
			// Sets only the selection; the list stays unbuilt.
			if ( sm_current == null )
			{
				sm_current = new Language ();
			}
		}

		public static Language Current
		{
			get
			{
				// Designer hosts get a fresh default instead of the shared selection.
				if ( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
					return new Language ();

				return sm_current;
			}
		}

		#endregion

		#region ++++++++++ StaticMethods ++++++++++

		public static List<String> DisplayNames
		{
			get
			{
				List<String> names = new List<String> ();
				foreach ( Language item in sm_list )
				{
					names.Add ( item.Language_DisplayName );
				}

				return names;
			}
		}

		#endregion

		public static bool SelectByCodeName ( string codeName )
		{
			//by complete codename
			Language _lang = sm_list.Find ( x => x.Language_CodeName == codeName );

			if ( _lang != null )
			{
				sm_current = _lang;
				return true;
			}

			// A null or one-letter code cannot fall back to a prefix match.
			if ( codeName == null || codeName.Length < 2 )
			{
				return false;
			}

			//find first 2 letter of codename
			//codename is en-US, de-DE, hu-HU, th-TH, tr-TR, ru-RU
			string _firstTwo = codeName.Substring ( 0, 2 );
			// Falls back to the two-letter language prefix, e.g. de-AT selects the first entry
			// whose code starts with de.
			_lang = sm_list.Find ( x => x.Language_CodeName.Substring ( 0, 2 ) == _firstTwo );

			if ( _lang != null )
			{
				sm_current = _lang;
				return true;
			}

			return false;
		}

		public static bool SelectByDisplayName ( string displayName )
		{
			Language _lang = sm_list.Find ( x => x.Language_DisplayName == displayName );

			if ( _lang != null )
			{
				sm_current = _lang;
				return true;
			}

			return false;
		}

		public static bool SelectByEnglishName ( string englishName )
		{
			Language _lang = sm_list.Find ( x => x.Language_EnglishName == englishName );

			if ( _lang != null )
			{
				sm_current = _lang;
				return true;
			}

			return false;
		}
	}
}
