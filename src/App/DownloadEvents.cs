using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using DrasaVo.BLL.MTOM;
using DrasaVo.BLL.Store;
using DrasaVo.Core.Exceptions;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The program's update, over the update service: whether a newer version is there, and for
    /// the update window the check and the download of its setup, which report their progress
    /// (101 while the download's hash is checked), the completed download and any failure.
    /// </summary>
    public static class DownloadEvents
    {
        public static event ProgressChangedEventHandler ProgressChanged;
        public static event EventHandler DownloadCompleted;
        public static event EventHandler<ExceptionEventArgs> ExceptionOcurred;

        private static FileDownloadWorker worker;
        private static string setupFile;

        public static bool HasUpdates()
        {
            return CheckUpdate().HasUpdate;
        }

        private static UpdateCheckResponse CheckUpdate()
        {
            return UpdateServiceGateway.CheckForUpdate(AppSession.GetSessionId().Value, Dialogs.Program.AppVersion);
        }

        /// <summary>
        /// Checks, and downloads the new version's setup to the temp folder, on a worker thread.
        /// </summary>
        public static void CheckForUpdate()
        {
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    UpdateCheckResponse update = CheckUpdate();
                    if (update.HasUpdate)
                        Download(update.SetupFileName);
                }
                catch (Exception ex)
                {
                    ExceptionOcurred?.Invoke(null, new ExceptionEventArgs(ex));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Download(string setupFileName)
        {
            FileDownloadWorker download = new FileDownloadWorker(UpdateServiceGateway.GetService);
            download.RemoteFileName = setupFileName;
            download.transferID = new MTOMFile();
            download.Source = AppPaths.GetTempFilePath(setupFileName);
            download.WorkerReportsProgress = true;
            download.WorkerSupportsCancellation = true;
            download.CheckFileHashAfterTransfer = true;
            download.ProgressChanged += delegate (object sender, ProgressChangedEventArgs e) { ProgressChanged?.Invoke(null, e); };
            download.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error != null)
                    ExceptionOcurred?.Invoke(null, new ExceptionEventArgs(e.Error));
                else if (!e.Cancelled)
                {
                    setupFile = download.Source;
                    DownloadCompleted?.Invoke(null, EventArgs.Empty);
                }
            };
            worker = download;
            download.RunDownload(0);
        }

        /// <summary>
        /// Starts the downloaded setup; true when it was started and the program should end.
        /// </summary>
        public static bool RestartForm()
        {
            if (setupFile == null)
                return false;
            Process.Start(setupFile);
            return true;
        }

        /// <summary>
        /// Stops a download still running and forgets it, so a later check starts afresh.
        /// </summary>
        public static void Dispose()
        {
            if (worker != null)
                worker.CancelAsync();
            worker = null;
            setupFile = null;
        }
    }
}
