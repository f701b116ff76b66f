/*
 * Applies the same gateway pattern to update checks: the first Initialize call creates one shared
 * UpdateServiceExecuter, and CheckForUpdate converts SOAP and network faults into
 * SoapableException.
 */
using System;
using DrasaVo.BLL.Store;
using DrasaVo.BLL.WebServices;
using DrasaVo.Core.Exceptions;
using System.Web.Services.Protocols;
using System.Net;

namespace DrasaVo.Support
{
    static class UpdateServiceGateway
    {
        static UpdateServiceExecuter updateServiceExecuter;
        static int requestTimeout = 30;

        public static UpdateServiceExecuter GetService
        {
            get
            {
                return updateServiceExecuter;
            }
        }

        public static void Initialize(string serviceURL)
        {
            if (updateServiceExecuter == null)
            {
                updateServiceExecuter = new UpdateServiceExecuter();
                updateServiceExecuter.ChangeURL(serviceURL);
            }
        }

        /// <summary>
        /// Initialize here does not call this, so the 30-second timeout applies only after a
        /// separate call, which must come after Initialize.
        /// </summary>
        public static void ApplyTimeout()
        {
            updateServiceExecuter.Timeout = 1000 * requestTimeout;
        }

        public static UpdateCheckResponse CheckForUpdate(Guid userID, string version)
        {
            try
            {
                return updateServiceExecuter.CheckHasUpdate(userID, version);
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
