/*
 * Checks the language layer against the current language's own strings: the manager's language
 * list and its selection by code, display or English name, then the helper's month, duration,
 * relative-time, download-state, time-frame and exception texts. xUnit builds a new instance for
 * each test, so the constructor's Initialize call runs before every one.
 */
using System;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using Xunit;

namespace DrasaVo.Tests
{
    public class LangTests
    {
        public LangTests()
        {
            LangManager.Initialize();
        }

        [Fact]
        public void LangManager_StartsWithTheDefaultAndSelectsByName()
        {
            Assert.Contains("English", LangManager.DisplayNames);
            Assert.True(LangManager.SelectByCodeName("en-GB"));
            // Only exact code names match: a code absent from the list and the fragment "e" both
            // give false.
            Assert.False(LangManager.SelectByCodeName("de-DE"));
            Assert.False(LangManager.SelectByCodeName("e"));
            Assert.True(LangManager.SelectByDisplayName("English"));
            Assert.False(LangManager.SelectByEnglishName("German"));
            Assert.Equal("en-US", LangManager.Current.Language_CodeName);
        }

        [Fact]
        public void LangHelper_BuildsDateDurationAndStateTexts()
        {
            var lang = LangManager.Current;
            Assert.Equal(lang.Month_03_March, LangHelper.MonthName(3));
            Assert.Throws<NotSupportedException>(() => LangHelper.MonthName(13));
            // Without the flag, 2 days 3 hours gives both units; with true, 2 days 3 hours 5
            // minutes 40 ms comes out as days alone.
            Assert.Equal("2 " + lang.Time_Days + " 3 " + lang.Time_Hours, LangHelper.Duration(new TimeSpan(2, 3, 0, 0)));
            Assert.Equal("2 " + lang.Time_Days, LangHelper.Duration(new TimeSpan(2, 3, 5, 0, 40), true));
            // The duration is written into the slot of the Time_Ago format, here "5 minutes".
            Assert.Equal(string.Format(lang.Time_Ago, "5 " + lang.Time_Minutes), LangHelper.Ago(DateTime.Now.AddMinutes(-5), true));
            // These literals are English, so they hold only while English is current; 14.5 hours
            // after yesterday's midnight reads as 14:30.
            Assert.Equal("Today", LangHelper.Near(DateTime.Today));
            Assert.Equal("Yesterday, 14:30", LangHelper.Near(DateTime.Today.AddDays(-1).AddHours(14.5)));
            Assert.Equal(LangHelper.EmptyValue, LangHelper.Near(DateTime.MinValue));
            var file = new PriceDataFile { Symbol = "EURUSD", YearIndex = 2012, MonthIndex = 3 };
            // The month is zero-padded: year 2012 and month 3 give "EURUSD 2012/03".
            Assert.Equal(string.Format(lang.DownloadState_Installing, "EURUSD 2012/03"), LangHelper.PriceDataFileState(file, DownloadStates.Installing));
            Assert.Equal(lang.TimeFrame_Weekly, LangHelper.TimeFrameForCharting(TimeFrames.W1));
            Assert.Throws<NotSupportedException>(() => LangHelper.TimeFrameForCharting(TimeFrames.H1));
        }

        [Fact]
        public void LangHelper_GivesEachClientErrorItsText()
        {
            Assert.Equal(LangManager.Current.Error_Bar_Corrupted, LangHelper.ExceptionMsg(new ClientSideException(ClientSideTypes.Bar_Corrupted)));
            // A CustomFormatted error shows the text passed with it, and an exception of any other
            // type shows its own Message.
            Assert.Equal("own", LangHelper.ExceptionMsg(new ClientSideException(ClientSideTypes.CustomFormatted, "own")));
            Assert.Equal("plain", LangHelper.ExceptionMsg(new InvalidOperationException("plain")));
            Assert.Equal(LangManager.Current.Error_WebConnection, new SoapableException(ClientSideTypes.ServerHandler_WebException).Message);
            // Each enum value but Undefined must have a non-empty text, so a new ClientSideTypes
            // member without a text fails here.
            foreach (ClientSideTypes type in Enum.GetValues(typeof(ClientSideTypes)))
            {
                var ex = new ClientSideException(type);
                if (type == ClientSideTypes.Undefined)
                    Assert.Throws<NotSupportedException>(() => LangHelper.ExceptionMsg(ex));
                else
                    Assert.False(string.IsNullOrEmpty(LangHelper.ExceptionMsg(ex)));
            }
        }
    }
}
