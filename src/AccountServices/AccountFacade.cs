/*
 * Wraps one shared AccountServiceExecuter behind static methods for account, licence and
 * instrument calls. Connect must run first: it builds and initialises the executer on its first
 * call and stores the client version that most calls forward. Every other method passes its
 * arguments to the executer and rethrows failures in one of two forms. A SoapException is
 * converted through SoapExceptionHelper.ToSoapableException, and a WebException is wrapped as a
 * SoapableException of type ServerHandler_WebException. Other exception types pass through
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services.Protocols;
using DrasaVo.BLL.WebServices;
using DrasaVo.Core.Account;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Models;

namespace AccountServices
{
    public static class AccountFacade
    {
        /// <summary>
        /// Version string sent with the account and licence calls; it stays null until Connect sets
        /// it and is replaced on each later Connect.
        /// </summary>
        private static string clientVersion;
        /// <summary>
        /// Shared by every method. Before Connect it is null, so any call fails with a
        /// NullReferenceException, which neither catch block converts.
        /// </summary>
        private static AccountServiceExecuter executer;

        public static void Connect(string serviceUrl, string version)
        {
            // Only the first Connect builds the executer. A later call with a different serviceUrl
            // keeps the first URL but still updates the version.
            if (executer == null)
            {
                executer = new AccountServiceExecuter();
                executer.Initialize(serviceUrl);
            }
            clientVersion = version;
        }

        public static FTAccount Register(string fName, string lName, string email, string password)
        {
            try
            {
                return executer.Register(fName, lName, email, password, clientVersion);
            }
            catch (SoapException ex)
            {
                // Faults reported by the service are converted by SoapExceptionHelper; the same
                // pair of catch blocks repeats in every method below.
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                // Transport failures come out as ServerHandler_WebException, separate from errors
                // reported by the service.
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static FTAccount GetAccountByUserId(Guid userId)
        {
            try
            {
                return executer.GetAccountByUserID(userId, clientVersion);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static FTAccount GetAccountByLogin(string login, string password)
        {
            try
            {
                return executer.GetAccountByLogin(login, password, clientVersion);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static bool IsLicensePaid(Guid userId)
        {
            try
            {
                return executer.CheckForLicensePaid(userId, clientVersion);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        /// <summary>
        /// The two instrument queries send no client version, unlike the account and licence calls.
        /// </summary>
        public static List<Instrument> GetAllInstruments()
        {
            try
            {
                return executer.GetInstrumentsAll();
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static List<Instrument> GetInstrumentsBySymbols(List<string> symbols)
        {
            try
            {
                return executer.GetInstrumentsBySymbolList(symbols);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        /// <summary>
        /// Returns the Guid the service sends back; the two redirect methods differ only in the
        /// executer call they make.
        /// </summary>
        public static Guid GetBuyLicenseRedirect(Guid userId)
        {
            try
            {
                return executer.GetPageRedirectForBuyLicense(userId, clientVersion);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }

        public static Guid GetBuyPriceDataRedirect(Guid userId)
        {
            try
            {
                return executer.GetPageRedirectForBuyPriceData(userId, clientVersion);
            }
            catch (SoapException ex)
            {
                throw SoapExceptionHelper.ToSoapableException(ex);
            }
            catch (WebException ex)
            {
                throw new SoapableException(ClientSideTypes.ServerHandler_WebException, ex);
            }
        }
    }
}
