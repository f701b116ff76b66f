using System;
using System.Collections.Generic;
using AccountServices;
using App.Security;
using DrasaVo.BLL.Store;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using PriceDataStore = DrasaVo.Support.PriceDataStore;

namespace App
{
    /// <summary>
    /// The user's session with the account service: the account that logged in or registered, and
    /// which of its price data files still wait to be downloaded.
    /// </summary>
    public static class AppSession
    {
        /// <summary>Milliseconds between two checks for files to download.</summary>
        private const int DOWNLOAD_CHECK_INTERVAL = 10000;

        private static Session current;

        /// <summary>
        /// Base address of the web services, set by the start-up from the settings.
        /// </summary>
        public static string ServerAddress { get; set; }

        public static void Initialize()
        {
            AccountFacade.Connect(ServerAddress, typeof(AppSession).Assembly.GetName().Version.ToString());
        }

        public static bool Login(string userName, string password)
        {
            return Open(AccountFacade.GetAccountByLogin(userName, password));
        }

        public static bool Register(string firstName, string lastName, string email, string password)
        {
            return Open(AccountFacade.Register(firstName, lastName, email, password));
        }

        /// <summary>
        /// Opens the session again for the account of a saved session id.
        /// </summary>
        public static bool Resume(Guid sessionId)
        {
            return Open(AccountFacade.GetAccountByUserId(sessionId));
        }

        private static bool Open(FTAccount account)
        {
            if (account == null)
                return false;
            current = new Session { Id = account.UserID, Info = account, Created = DateTime.Now };
            return true;
        }

        public static bool IsReady()
        {
            return current != null;
        }

        public static Guid? GetSessionId()
        {
            return current == null ? (Guid?)null : current.Id;
        }

        public static FTAccount GetUserInformations()
        {
            return current == null ? null : current.Info;
        }

        /// <summary>
        /// Reads the account again from the service; its files already in the local store are
        /// marked installed.
        /// </summary>
        public static void UpdateRemoteFileInformations()
        {
            FTAccount account = AccountFacade.GetAccountByUserId(current.Id);
            foreach (UserPriceDataFile file in account.UserPriceDataFiles)
            {
                if (PriceDataStore.ContainsFileId(file.PriceDataFileID))
                    file.DownloadState = DownloadStates.Installed;
            }
            current.Info = account;
        }

        /// <summary>
        /// The product's website, as its link in the About dialog shows it.
        /// </summary>
        public static string GetWebsiteUrl()
        {
            return App.StringTables.StringTable.GetWebsiteLinkText();
        }

        /// <summary>
        /// The contact address, as its link in the About dialog shows it.
        /// </summary>
        public static string GetContactEmail()
        {
            return App.StringTables.StringTable.GetContactLinkText();
        }

        public static int GetDownloadCheckInterval()
        {
            return DOWNLOAD_CHECK_INTERVAL;
        }

        /// <summary>
        /// True when the account has files that are not in the local store yet; with refresh, the
        /// account is read again first. Without a session there is nothing to download.
        /// </summary>
        public static bool HasFilesToDownload(bool refresh)
        {
            if (!IsReady())
                return false;
            if (refresh)
                UpdateRemoteFileInformations();
            return GetFilesToDownload().Count > 0;
        }

        public static DownloadTicket CreateDownloadTicket()
        {
            return new DownloadTicket { UserID = current.Id, RequestedFiles = GetFilesToDownload() };
        }

        /// <summary>
        /// After a download stops early, the files not in the local store lose their state.
        /// </summary>
        public static void ResetDownloadStates()
        {
            foreach (UserPriceDataFile file in current.Info.UserPriceDataFiles)
            {
                if (!PriceDataStore.ContainsFileId(file.PriceDataFileID))
                    file.DownloadState = DownloadStates.undefined;
            }
        }

        private static List<Guid> GetFilesToDownload()
        {
            return current.Info.UserPriceDataFiles.FindAll(f => !PriceDataStore.ContainsFileId(f.PriceDataFileID)).ConvertAll(f => f.PriceDataFileID);
        }
    }
}
