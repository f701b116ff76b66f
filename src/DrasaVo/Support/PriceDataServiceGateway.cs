/*
 * Keeps one shared PriceDataServiceExecuter and wraps its download-ticket and file-status calls.
 * SOAP faults are converted by SoapExceptionHelper, and WebException becomes SoapableException
 * tagged ServerHandler_WebException. Initialize must run before any other member. Only its first
 * call creates the client and sets its URL and timeout; later calls, even with another URL, leave
 * the client unchanged.
 */
using DrasaVo.BLL.Store;
using DrasaVo.BLL.WebServices;
using DrasaVo.Core.Exceptions;
using System.Web.Services.Protocols;
using System.Net;
namespace DrasaVo.Support
{
    static class PriceDataServiceGateway
    {
        static PriceDataServiceExecuter priceDataServiceExecuter; 
        static int dataPacketSize = 1024;
        /// <summary>
        /// In seconds; ApplyTimeout multiplies by 1000 because the client's Timeout is in
        /// milliseconds, giving 30000.
        /// </summary>
        static int requestTimeout = 30;

        public static PriceDataServiceExecuter GetService
        {
            get
            {
                return priceDataServiceExecuter;
            }
        }

        public static void Initialize(string serviceURL)
        {
            if (priceDataServiceExecuter == null)
            {
                priceDataServiceExecuter = new PriceDataServiceExecuter();
                priceDataServiceExecuter.ChangeURL(serviceURL);
                ApplyTimeout();
            }
        }

        public static void ApplyTimeout()
        {
            priceDataServiceExecuter.Timeout = 1000 * requestTimeout;
        }

        public static DownloadTicket RequestTicket(DownloadTicket ticket)
        {

            // Only SoapException and WebException are translated; any other exception passes
            // through unchanged.
            try
            {
                return priceDataServiceExecuter.RequestTicket(ticket);
            }
            catch (SoapException soap)
            {
                throw SoapExceptionHelper.ToSoapableException(soap);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static DownloadTicket ValidateTicket(DownloadTicket ticket)
        {
            try
            {
                // Only the ticket's TickedID is sent; the service returns a ticket object.
                return priceDataServiceExecuter.ValidateTicket(ticket.TickedID);
            }
            catch (SoapException soap)
            {
                throw SoapExceptionHelper.ToSoapableException(soap);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static bool IsFileDownloaded(FileRequestInfo dataRequest)
        {
            try
            {
                // Both status calls send the request's UserId and FileId; FileName is not sent.
                return priceDataServiceExecuter.FileDownloaded(dataRequest.UserId, dataRequest.FileId);
            }
            catch (SoapException soap)
            {
                throw SoapExceptionHelper.ToSoapableException(soap);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static bool HasFileException(FileRequestInfo dataRequest)
        {
            try
            {
                return priceDataServiceExecuter.FileException(dataRequest.UserId, dataRequest.FileId);
            }
            catch (SoapException soap)
            {
                throw SoapExceptionHelper.ToSoapableException(soap);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

    }
}
