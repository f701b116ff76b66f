/*
 * Tests how exceptions travel through SOAP faults and how price data files are viewed and stored.
 * An exception is written to an XML detail node and wrapped in a SoapException. It is then
 * rebuilt, and its type, message, time and inner chain are compared. A detail that cannot be read
 * falls back to a detail error. Other tests check the detail text of client exceptions and the
 * grouping of files into per-folder symbol views. They also check a PriceDataFile loaded from a
 * row and sent through XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services.Protocols;
using System.Xml;
using Dortavik.Library.Utils;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Interfaces;
using DrasaVo.Core.Languages;
using DrasaVo.Core.PriceDataViews;
using Xunit;

namespace DrasaVo.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Wraps a detail node in a server fault as a service would throw it; only the detail is
        /// read back, not the "fault" message.
        /// </summary>
        static SoapException Fault(XmlNode detail)
        {
            return new SoapException("fault", SoapException.ServerFaultCode, "", detail);
        }

        [Fact]
        public void SoapFault_CarriesTypeMessageTimeAndInnerChain()
        {
            var sent = new SoapableException(ClientSideTypes.ServerSideException, "outer", new InvalidOperationException("db down"));
            // Round trip: exception to detail node, then fault to a rebuilt SoapableException.
            var back = SoapExceptionHelper.ToSoapableException(Fault(SoapExceptionHelper.ToXmlNode(sent)));
            Assert.Equal(ClientSideTypes.ServerSideException, back.ExType);
            Assert.Equal("outer", back.Message);
            // The "s" format keeps whole seconds, so any fraction of a second is left out of the
            // comparison.
            Assert.Equal(sent.DateTime.ToString("s"), back.DateTime.ToString("s"));
            // The inner exception comes back as its type name in BasicType, not as the original
            // exception object.
            Assert.Equal("InvalidOperationException", back.InnerException.BasicType);
            Assert.Equal("db down", back.InnerException.Message);
            Assert.Null(back.InnerException.InnerException);
            Assert.EndsWith("* End of Exceptions.", back.GetAllDetails);
        }

        [Fact]
        public void SoapFault_WithoutReadableDetail_BecomesDetailError()
        {
            // The fallback message is taken from LangManager.Current, so the language must be
            // loaded first.
            LangManager.InitIfNot();
            var doc = new XmlDocument();
            // An empty detail element cannot be read.
            Assert.Equal(ClientSideTypes.ServerHandler_SoapDetailError, SoapExceptionHelper.ToSoapableException(Fault(doc.CreateElement("detail"))).ExType);
            var bad = doc.CreateElement("detail");
            // A Type element naming an unknown type fails during rebuilding. That failure is kept
            // as an ArgumentException inner exception.
            bad.AppendChild(doc.CreateElement("Type")).InnerText = "NoSuchType";
            var result = SoapExceptionHelper.ToSoapableException(Fault(bad));
            Assert.Equal(ClientSideTypes.ServerHandler_SoapDetailError, result.ExType);
            Assert.Equal("ArgumentException", result.InnerException.BasicType);
            Assert.Equal(LangManager.Current.Error_ServerSide, result.Message);
        }

        [Fact]
        public void ClientSideException_DetailsWalkTheInnerChain()
        {
            var ex = new ClientSideException(ClientSideTypes.Bar_Corrupted, "bad bar", new FormatException("col 3"));
            string details = ex.GetAllDetails("user1");
            Assert.Contains("ExType: Bar_Corrupted", details);
            Assert.Contains("User: user1", details);
            Assert.Contains("Type: FormatException", details);
            Assert.Contains("col 3", details);
            // Unlike the soapable details, this text ends with a line break after the closing
            // marker.
            Assert.EndsWith("* End of Exceptions." + Environment.NewLine, details);
        }

        [Fact]
        public void PriceDataViews_GroupFilesBySymbolWithMonthStates()
        {
            var files = new List<IPriceDataFile>
            {
                new PriceDataFile { Folder = "A", Symbol = "EURUSD", YearIndex = 2011, MonthIndex = 12 },
                new UserPriceDataFile { Folder = "A", Symbol = "EURUSD", YearIndex = 2012, MonthIndex = 1, DownloadState = DownloadStates.Downloading },
                new PriceDataFile { Folder = "B", Symbol = "EURUSD", YearIndex = 2010, MonthIndex = 5 }
            };
            var view = PriceDataViewManager.CreateViewSymbols(files);
            // The year span covers all folders: 2010 comes from folder B and 2012 from folder A.
            Assert.Equal(new[] { 2010, 2012 }, new[] { view.FirstYearIndex, view.LastYearIndex });
            // One symbol entry per folder, in folder order, even though both folders hold the same
            // symbol.
            Assert.Equal(new[] { "A", "B" }, view.Select(s => s.Folder));
            var a = view.GetOrCreateSymbol("A", "EURUSD");
            // GetOrCreateSymbol found the existing entry, so no third one was added.
            Assert.Equal(2, view.Count());
            // A plain file reads as Installed. A user file keeps its own state. A month without
            // any file is undefined.
            Assert.Equal(new[] { DownloadStates.Installed, DownloadStates.Downloading, DownloadStates.undefined },
                new[] { a.GetState(2011, 12), a.GetState(2012, 1), a.GetState(2012, 2) });
            // The update finds the month through the file's folder and symbol; for the unknown
            // folder C it returns false.
            Assert.True(view.UpdateState(files[0], DownloadStates.Error));
            Assert.Equal(DownloadStates.Error, a.GetState(2011, 12));
            Assert.False(view.UpdateState(new PriceDataFile { Folder = "C", Symbol = "EURUSD" }, DownloadStates.Error));
        }

        [Fact]
        public void PriceDataFile_WearsItsRowAndKeepsItsFieldsInXml()
        {
            var id = Guid.NewGuid();
            var first = new DateTime(2012, 3, 1);
            var file = new PriceDataFile();
            // The row is read by position, with the year given as a long.
            file.Wear(new object[] { id, "A", "EURUSD", 2012L, 3, 500, first, first.AddDays(30), 5, true, 2, false, DBNull.Value, true, true });
            Assert.Equal("A-EURUSD 2012-03 [500]", file.ToString());
            Assert.True(file.Purchased);
            Assert.True(file.IsInMonth(first.AddDays(10)));
            // True ten days into the month, false a year later.
            Assert.False(file.IsInMonth(first.AddYears(1)));
            var user = new UserPriceDataFile { PriceDataFileID = id, LastDate = first, DownloadState = DownloadStates.Installed };
            // UserPriceDataFile is passed as an extra type, so the derived item can be serialised
            // and read back inside the base-typed list.
            var back = SerializeUtils.XmlDeserialize<List<PriceDataFile>>(SerializeUtils.XmlSerialize(new List<PriceDataFile> { file, user }, new[] { typeof(UserPriceDataFile) }), new[] { typeof(UserPriceDataFile) });
            Assert.Equal(file.ToString(), back[0].ToString());
            Assert.Equal(first.AddDays(30), back[0].DateRange.EndDate);
            // Purchased is not kept in the XML: it was true before the round trip and is false
            // after it.
            Assert.False(back[0].Purchased);
            Assert.Equal(DownloadStates.Installed, ((UserPriceDataFile)back[1]).DownloadState);
        }
    }
}
