/*
 * Turns exceptions, dates, durations, months, time frames, download states and strategy enum
 * values into display text. Most of the text is read from LangManager.Current at call time, so
 * output follows whichever language is current. Each enum mapper is a switch that throws
 * NotSupportedException for any value it does not list. Near and Ago build relative date text, and
 * Ago and Duration hand the unit formatting to a TimeSpan extension along with the localized unit
 * names. PriceDataFileState builds a file label and passes it as the argument of the localized
 * download-state text.
 */
using System;
using System.Text;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Account;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using Dortavik.Library.Extensions;
using DrasaVo.Core.Models;

namespace DrasaVo.Core.Languages
{
   using System.Diagnostics;
   using Dortavik.Library.Utils;

   /// <summary>
   /// The debugger steps over these members instead of into them.
   /// </summary>
   [DebuggerStepThrough]
   public static class LangHelper
   {
      /// <summary>
      /// Placeholder returned by Near for DateTime.MinValue and by WithdrawalPeriod for none.
      /// </summary>
      private static string sm_emptyValue = "---";
      public static string EmptyValue { get { return sm_emptyValue; } }
      /// <summary>
      /// The current culture's short date with short time, e.g. 3/5/2012 2:30 PM.
      /// </summary>
      public static string DateTimeFormatShort { get { return "g"; } }

      /// <summary>
      /// A ClientSideException marked CustomFormatted keeps its own message. Other client-side
      /// kinds are replaced by localized text from ClientSideExType, which throws for Undefined or
      /// unlisted kinds. Any other exception returns its Message unchanged.
      /// </summary>
      public static string ExceptionMsg(Exception ex)
      {
         if (ex is ClientSideException)
         {
            ClientSideTypes exType = (ex as ClientSideException).ExType;
            if (exType == ClientSideTypes.CustomFormatted)
            {
               return ex.Message;
            }
            return ClientSideExType(exType);
         }
         return ex.Message;
      }

      /// <summary>
      /// ServerSideException and ServerHandler_SoapDetailError share one localized message.
      /// NEW_ADDED returns a fixed English string that does not change with the language.
      /// </summary>
      public static string ClientSideExType(ClientSideTypes exType)
      {
         switch (exType)
         {
            case ClientSideTypes.NEW_ADDED: return "NEW ADDED EXCEPTION !!!";
            case ClientSideTypes.CertificateError: return LangManager.Current.Error_Certificate;
            case ClientSideTypes.FrameworkError: return LangManager.Current.Error_Framework;
            case ClientSideTypes.ServerSideException: return LangManager.Current.Error_ServerSide;
            case ClientSideTypes.ServerHandler_WebException: return LangManager.Current.Error_WebConnection;
            case ClientSideTypes.ServerHandler_SoapDetailError: return LangManager.Current.Error_ServerSide;
            case ClientSideTypes.ServerServicesDisabled: return LangManager.Current.Error_ServicesDisabled;
            case ClientSideTypes.Login_WrongUsername: return LangManager.Current.Error_Login_WrongUsername;
            case ClientSideTypes.Register_EmailNotValid:return LangManager.Current.Error_Register_EmailNotValid;
            case ClientSideTypes.Register_EmailRegistered:return LangManager.Current.Error_Register_EmailRegistered;
            case ClientSideTypes.Register_EmailsNotMatch:return LangManager.Current.Error_Register_EmailsNotMatch;
            case ClientSideTypes.Register_PasswordMinLength:return LangManager.Current.Error_Register_PasswordMinLength;
            case ClientSideTypes.Register_PasswordMaxLength:return LangManager.Current.Error_Register_PasswordMaxLength;
            case ClientSideTypes.Register_PasswordUpperChar:return LangManager.Current.Error_Register_PasswordUpperChar;
            case ClientSideTypes.Register_PasswordNumericChar:return LangManager.Current.Error_Register_PasswordNumericChar;
            case ClientSideTypes.Register_Disabled: return LangManager.Current.Error_Register_Disabled;
            case ClientSideTypes.User_Deleted: return LangManager.Current.Error_User_Deleted;
            case ClientSideTypes.User_NotFound: return LangManager.Current.Error_User_NotFound;
            case ClientSideTypes.Bar_Corrupted: return LangManager.Current.Error_Bar_Corrupted;
            case ClientSideTypes.WrongSymbolForData: return LangManager.Current.Error_WrongSymbolForData;
            // Undefined falls through to default and throws, so callers must not pass it.
            case ClientSideTypes.Undefined:
            default: throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Works from the calendar-day difference, not elapsed hours. Example: if today is a Monday,
      /// a value two days back has interval 2 and prints the day name from ToMeanString, followed
      /// by ", " and the time. A value two days ahead has interval -2 and prints "Next " plus the
      /// day name.
      /// </summary>
      public static string Near(DateTime datetime)
      {
         // MinValue is treated as unset and yields the placeholder instead of a date.
         if (datetime == DateTime.MinValue)
         {
            return sm_emptyValue;
         }
         StringBuilder sb = new StringBuilder();

         // Both sides are at midnight, so Days is a whole number of calendar days: positive for
         // the past, negative for the future.
         TimeSpan interval = DateTime.Today - datetime.Date;
         if (interval.Days == 0)
         {
            sb.Append("Today");
         }
         else if (interval.Days == 1)
         {
            sb.Append("Yesterday");
         }
         else if (interval.Days < 0)
         {
            if (interval.Days == -1)
            {
               sb.Append("Tomorrow");
            }
            else if (interval.Days > -7)
            {
               // Covers 2 to 6 days ahead; from 7 days ahead the code falls to the date formats.
               sb.Append("Next " + datetime.DayOfWeek.ToMeanString());
            }
            else if (interval.Days > -365)
            {
               // More than a week but less than a year ahead shows day and month without the year,
               // using the current culture's month names.
               sb.Append(datetime.ToString("dd MMMM"));
            }
            else
            {
               sb.Append(datetime.ToString("dd MMMM yyyy"));
            }
         }
         else
         {
            // Past dates 2 to 6 days back show only the day name, with no prefix such as "Next".
            if (interval.Days < 7)
            {
               sb.Append(datetime.DayOfWeek.ToMeanString());
            }
            else if (interval.Days < 365)
            {
               sb.Append(datetime.ToString("dd MMMM"));
            }
            else
            {
               sb.Append(datetime.ToString("dd MMMM yyyy"));
            }
         }
         // The time is appended only when it is strictly more than one minute past midnight.
         // Exactly 00:00 or 00:01:00 shows the day alone, while 00:01:01 adds the text from
         // ToCorrectString(false).
         if (datetime.TimeOfDay.TotalMinutes > 1d)
         {
            sb.Append(", ");
            sb.Append(datetime.TimeOfDay.ToCorrectString(false));
         }
         return sb.ToString();
      }

      /// <summary>
      /// Measures elapsed time up to now. If Duration yields empty text, the localized "now" string
      /// is returned; otherwise the duration is inserted into the Time_Ago format.
      /// </summary>
      public static string Ago(DateTime datetime, bool onePeriod = false)
      {
         string str = LangHelper.Duration(DateTime.Now - datetime, onePeriod);
         if (string.IsNullOrEmpty(str))
         {
            return LangManager.Current.Time_Now;
         }
         return string.Format(LangManager.Current.Time_Ago, str);
      }

			/// <summary>
			/// Passes the five localized unit names, from days down to milliseconds, together with
			/// onePeriod to ToMeanStringCustom, which composes the text.
			/// </summary>
			public static string Duration(TimeSpan timeSpan, bool onePeriod = false)
      {
			   return timeSpan.ToMeanStringCustom(
			      LangManager.Current.Time_Days,
			      LangManager.Current.Time_Hours,
			      LangManager.Current.Time_Minutes,
			      LangManager.Current.Time_Seconds,
			      LangManager.Current.Time_MiliSecs,
			      onePeriod);
      }

      /// <summary>
      /// month index are from 1 to 12
      /// </summary>
      public static string MonthName(int monthIndex)
      {
         // Any index outside 1..12 skips every case and reaches the throw below.
         switch (monthIndex)
         {
            case 1: return LangManager.Current.Month_01_January;
            case 2: return LangManager.Current.Month_02_February;
            case 3: return LangManager.Current.Month_03_March;
            case 4: return LangManager.Current.Month_04_April;
            case 5: return LangManager.Current.Month_05_May;
            case 6: return LangManager.Current.Month_06_June;
            case 7: return LangManager.Current.Month_07_July;
            case 8: return LangManager.Current.Month_08_August;
            case 9: return LangManager.Current.Month_09_September;
            case 10: return LangManager.Current.Month_10_October;
            case 11: return LangManager.Current.Month_11_November;
            case 12: return LangManager.Current.Month_12_December;
         }
         throw new NotSupportedException();
      }

      public static string MonName(int monthIndex)
      {
         // Takes the first three characters of the localized month name. Substring throws if a
         // translation is shorter than three characters, and MonthName throws for indexes outside
         // 1..12.
         return LangHelper.MonthName(monthIndex).Substring(0, 3);
      }

      public static string YearMonth(IPriceDataFile dataFile)
      {
         // Gives the year number, a space, then the localized month name.
         return string.Format("{0} {1}",
            dataFile.YearIndex,
            LangHelper.MonthName(dataFile.MonthIndex));
      }

      public static string TimeFrameForCharting(TimeFrames timeframe)
      {
         // Only D1, W1, MN1 and YR1 are mapped; any other time frame throws.
         switch (timeframe)
         {
            case TimeFrames.D1: return LangManager.Current.TimeFrame_Daily;
            case TimeFrames.W1: return LangManager.Current.TimeFrame_Weekly;
            case TimeFrames.MN1: return LangManager.Current.TimeFrame_Monthly;
            case TimeFrames.YR1: return LangManager.Current.TimeFrame_Yearly;
         }
         throw new NotSupportedException();
      }

      public static string PriceDataFileState(IPriceDataFile dataFile, DownloadStates state)
      {
         // Month is zero-padded to two digits. For example, symbol S, YearIndex 7 and MonthIndex 3
         // give "S 7/03".
         string str = string.Format("{0} {1}/{2:00}",
            dataFile.Symbol,
            dataFile.YearIndex,
            dataFile.MonthIndex);

         // The localized state text is used as a composite format string with the label as {0}. A
         // translation without {0} drops the label, and one with unescaped braces makes
         // string.Format throw.
         return string.Format(LangHelper.DownloadState(state), str);
      }

      public static string DownloadState(DownloadStates item)
      {
         switch (item)
         {
            case DownloadStates.undefined: return LangManager.Current.DownloadState_undefined;
            case DownloadStates.Waiting: return LangManager.Current.DownloadState_Waiting;
            case DownloadStates.Downloading: return LangManager.Current.DownloadState_Downloading;
            case DownloadStates.Checking: return LangManager.Current.DownloadState_Checking;
            case DownloadStates.Installing: return LangManager.Current.DownloadState_Installing;
            case DownloadStates.Installed: return LangManager.Current.DownloadState_Installed;
            case DownloadStates.Error: return LangManager.Current.DownloadState_Error;
         }
         throw new NotSupportedException();
      }

      public static string WithdrawalPeriod(WithdrawalPeriods item)
      {
         // none maps to the placeholder. The other periods reuse the time-frame texts, so they
         // share translations with TimeFrameForCharting.
         switch (item)
         {
            case WithdrawalPeriods.none: return sm_emptyValue;
            case WithdrawalPeriods.Daily: return LangManager.Current.TimeFrame_Daily;
            case WithdrawalPeriods.Weekly: return LangManager.Current.TimeFrame_Weekly;
            case WithdrawalPeriods.Monthly: return LangManager.Current.TimeFrame_Monthly;
         }
         throw new NotSupportedException();
      }

      public static string FoulCancelRule(FoulCancelRules item)
      {
         // Each listed rule has its own localized text; any other value throws.
         switch (item)
         {
            case FoulCancelRules.ByIndicators:
               return LangManager.Current.FoulCancelRules_ByIndicators;
            case FoulCancelRules.ByEcurieToss:
               return LangManager.Current.FoulCancelRules_ByEcurieToss;
            case FoulCancelRules.OnTomorrow:
               return LangManager.Current.FoulCancelRules_OnTomorrow;
            case FoulCancelRules.HoursAfter:
               return LangManager.Current.FoulCancelRules_HoursAfter;
         }
         throw new NotSupportedException();
      }

      public static string MartingaleCondition(MartingaleConditions item)
      {
         // Each listed condition has its own localized text; any other value throws.
         switch (item)
         {
            case MartingaleConditions.Always:
               return LangManager.Current.MartingaleConditions_Always;
            case MartingaleConditions.ByIndicators:
               return LangManager.Current.MartingaleConditions_ByIndicators;
            case MartingaleConditions.GainPipFromMin:
               return LangManager.Current.MartingaleConditions_GainPipFromMin;
            case MartingaleConditions.GainPercToTarget:
               return LangManager.Current.MartingaleConditions_GainPercToTarget;
         }
         throw new NotSupportedException();
      }
   }
}
