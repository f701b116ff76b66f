/*
 * Runs price data downloads either from a looping background worker or from a one-shot thread, and
 * reports progress through static events that callers join with the Add and Remove methods. Both
 * paths ask the session for a ticket, have PriceDataServiceGateway accept it, queue it in
 * _UnderDownloads and call DownloadNextFile, which validates the head ticket and downloads its
 * first file. The download's completion callback confirms the result with the gateway, installs
 * the file and calls DownloadNextFile again, so a ticket's files are fetched one at a time as a
 * chain of callbacks rather than in a loop. Failures raise a count shared by the worker loop and
 * the failure path.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using App.Security;
using DrasaVo.BLL.MTOM;
using DrasaVo.BLL.Store;
using DrasaVo.Core.Account;
using DrasaVo.Core.DbObjects;
using DrasaVo.Core.Exceptions;
using DrasaVo.Support;

#endregion

namespace AccountServices
{
    public static class DownloadManager
    {
        #region event processing.
        /// <summary>raised when a ticket is ready and its download starts.</summary>
        private static EventHandler<DownloadTicketEventArgs> DownloadStarted;
        /// <summary>raised when a ticket has no more files and is removed.</summary>
        private static EventHandler<DownloadTicketEventArgs> NoMoreFileReadyToDownload;
        /// <summary>raised with the files of a newly requested ticket.</summary>
        private static EventHandler<PriceDataFilesEventArgs> ProcessPriceDataFiles;
        /// <summary>raised when the download state of a file changes.</summary>
        private static EventHandler<DownloadEventArgs> DownloadStateChanged;
        /// <summary>
        /// Each event has its own add and remove pair.
        /// </summary>
        private static EventHandler<ExceptionEventArgs> ExceptionRaised;

        /// <summary>
        /// Each Add and Remove method combines or detaches a handler on a private delegate field;
        /// the OnInvoke methods below call these delegates with a null sender.
        /// </summary>
        public static void AddDownloadStarted(EventHandler<DownloadTicketEventArgs> _Handler)
        { DownloadStarted += _Handler; }
        public static void RemoveDownloadStarted(EventHandler<DownloadTicketEventArgs> _Handler)
        { DownloadStarted -= _Handler; }
        /// <summary>
        /// These two attach to NoMoreFileReadyToDownload, which is raised after the ticket has been
        /// taken off the queue.
        /// </summary>
        public static void AddDownloadRemoved(EventHandler<DownloadTicketEventArgs> _Handler)
        { NoMoreFileReadyToDownload += _Handler; }
        public static void RemoveDownloadRemoved(EventHandler<DownloadTicketEventArgs> _Handler)
        { NoMoreFileReadyToDownload -= _Handler; }
        public static void AddProcessPriceDataFiles(EventHandler<PriceDataFilesEventArgs> _Handler)
        { ProcessPriceDataFiles += _Handler; }
        public static void RemoveProcessPriceDataFiles(EventHandler<PriceDataFilesEventArgs> _Handler)
        { ProcessPriceDataFiles -= _Handler; }
        public static void AddDownloadStateChanged(EventHandler<DownloadEventArgs> _Handler)
        { DownloadStateChanged += _Handler; }
        public static void RemoveDownloadStateChanged(EventHandler<DownloadEventArgs> _Handler)
        { DownloadStateChanged -= _Handler; }
        public static void AddExceptionRaised(EventHandler<ExceptionEventArgs> _Handler)
        { ExceptionRaised += _Handler; }
        public static void RemoveExceptionRaised(EventHandler<ExceptionEventArgs> _Handler)
        { ExceptionRaised -= _Handler; }
        #endregion

        #region data
        /// <summary> number of failures after which the service stops.</summary>
        private const int MAX_FAILURES = 5;

        /// <summary> call object.</summary>
        private static BackgroundWorker _BackgroundWorker;

        /// <summary> call thread.</summary>
        private static Thread _DowloadThread;

        /// <summary> currently waiting list.</summary>
        private static List<DownloadTicket> _UnderDownloads = new List<DownloadTicket>();

        /// <summary> failure count.</summary>
        private static int _ExceptionCount = 0;

        /// <summary> entries of the current download.</summary>
        private static List<Entry> DownloadFileHistories;
        #endregion

        #region Methods
        /// <summary> background call  service .</summary>
        public static void StartWorker()
        {
            // The worker and its DoWork handler are created only once, so calling StartWorker
            // again neither adds a second handler nor starts a second loop.
            if (_BackgroundWorker == null)
            {
                //create an instance of the BackgroundWorker class
                _BackgroundWorker = new BackgroundWorker();

                //put it working
                _BackgroundWorker.WorkerReportsProgress = true;

                //cancel performing it
                _BackgroundWorker.WorkerSupportsCancellation = true;

                // the event code
                _BackgroundWorker.DoWork += new DoWorkEventHandler(_BackgroundWorker_DoWork);
            }

            //if the background process is busy running, do not start it again
            if (!_BackgroundWorker.IsBusy)
            {
                //Start running the background process
                _BackgroundWorker.RunWorkerAsync();
            }
        }
        /// <summary> cancel requestscall .</summary>
        public static void StopWorker()
        {
            // CancelAsync only sets CancellationPending; the loop sees it after its next sleep,
            // and only when the one-shot thread is not running.
            if (_BackgroundWorker != null && _BackgroundWorker.IsBusy)
            {
                // to the background threadcancellationrequest
                _BackgroundWorker.CancelAsync();
            }
        }
        /// <summary>once called download.</summary>
        public static void StartBackgroundThread()
        {
            // The one-shot thread is not started while the worker loop runs, since the loop
            // performs the same download round.
            if (_BackgroundWorker != null && _BackgroundWorker.IsBusy) return;
            // A new thread is started unless the last one is still running.
            if (_DowloadThread == null || !_DowloadThread.IsAlive)
            {
                // A background thread does not keep the process alive when the application exits.
                _DowloadThread = new Thread(DownloadOnceCall);
                _DowloadThread.IsBackground = true;
                _DowloadThread.Start();
            }
        }
        /// <summary> background service .</summary>
        private static void _BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The failure count is reset each time the worker loop starts.
            _ExceptionCount = 0;
            // The loop ends only on cancellation or when the failure count goes above
            // MAX_FAILURES, that is on the sixth counted failure; each pass sleeps first and then
            // checks.
            while (true)
            {
                //wait time to other service to prcessing
                Thread.Sleep(App.AppSession.GetDownloadCheckInterval());

                //while the once called thread is running, skip
                if (_DowloadThread != null)
                { if (_DowloadThread.IsAlive) continue; }

                //requestscancellation in this time, completely service ends.
                if (_BackgroundWorker.CancellationPending)
                {
                    // On cancellation the session's download states are reset before the loop
                    // returns.
                    App.AppSession.ResetDownloadStates();
                    return;
                }

                //too many failures, service ends
                if (_ExceptionCount > MAX_FAILURES) return;

                //call service info none time, processing
                bool isExisting = App.AppSession.HasFilesToDownload(true);
                if (isExisting)
                {
                    DownloadTicket sTicket = App.AppSession.CreateDownloadTicket();
                    PerformFiles(sTicket);
                }
            }
        }

        /// <summary>
        /// One download round on its own thread; an exception thrown here is reported through
        /// ExceptionRaised with no ticket.
        /// </summary>
        private static void DownloadOnceCall()
        {
            try
            {
                bool isExisting = App.AppSession.HasFilesToDownload(true);
                if (isExisting)
                {
                    DownloadTicket sTicket = App.AppSession.CreateDownloadTicket();
                    PerformFiles(sTicket);
                }
            }
            catch (Exception exc)
            { OnInvokeException(null, exc); }
        }

        /// <summary> performing file downfile.</summary>
        private static bool PerformFiles(DownloadTicket rDownloadTicket)
        {
            // The gateway returns the accepted ticket or null; with null nothing is queued and
            // false is returned.
            DownloadTicket sDownloadTicket = PriceDataServiceGateway.RequestTicket(rDownloadTicket);
            if (sDownloadTicket != null)
            {
                // Tickets are appended, but only the head of the queue is downloaded by
                // DownloadNextFile.
                _UnderDownloads.Add(sDownloadTicket);
                // The history is restarted for every new ticket; the folders and symbols collected
                // in it are saved as folder priorities when the ticket ends.
                DownloadFileHistories = new List<Entry>();
                // Each file is marked Waiting in the session without a per-file event; the whole
                // list is then raised once through ProcessPriceDataFiles.
                foreach (PriceDataFile sPriceDataFile in sDownloadTicket.Files)
                { OnInvokeDownloadState(sDownloadTicket, sPriceDataFile, DownloadStates.Waiting, false); }
                OnInvokeProcessPriceDataFiles(sDownloadTicket.Files);
                DownloadNextFile();
                return true;
            }
            return false;
        }
        private static void DownloadNextFile()
        {
            // With an empty queue nothing happens and the chain of downloads stops.
            if (_UnderDownloads.Count > 0)
            {
                DownloadTicket sDownloadTicket = _UnderDownloads[0];
                // The head ticket is validated again before each file, and the returned ticket's
                // file list decides what happens next.
                DownloadTicket sDownloadTicketReady = PriceDataServiceGateway.ValidateTicket(sDownloadTicket);
                if (sDownloadTicketReady != null)
                {
                    if (sDownloadTicketReady.Files.Count > 0)
                    {
                        // When files remain but the ticket is not Ready, no download starts and
                        // the ticket stays queued.
                        if (sDownloadTicketReady.Ready)
                        {
                            OnInvokeDownloadStarted(sDownloadTicketReady);
                            // The first file's folder and symbol go into the history before its
                            // download begins.
                            EntryListExtensions.AddUnique(DownloadFileHistories, false, sDownloadTicketReady.Files[0].Folder, sDownloadTicketReady.Files[0].Symbol);
                            // Only the first remaining file is downloaded; the next one is started
                            // from the completion callback.
                            DownloadMoreFile(sDownloadTicketReady, sDownloadTicketReady.Files[0]);
                        }
                    }
                    else
                    {
                        // No files left: the folder priorities are saved and the ticket is removed
                        // and reported.
                        App.Security.PriceDataUtils.SaveFolderPriorities(DownloadFileHistories);
                        OnInvokeNoMoreFileReady(sDownloadTicketReady);
                    }
                }
                else
                {
                    // A failed validation also resets the session's download states, and the
                    // queued ticket, not the validated one, is removed and reported.
                    App.Security.PriceDataUtils.SaveFolderPriorities(DownloadFileHistories);
                    App.AppSession.ResetDownloadStates();
                    OnInvokeNoMoreFileReady(sDownloadTicket);
                }
            }
        }
        private static void DownloadMoreFile(DownloadTicket rDownloadTicket, PriceDataFile rPriceDataFile)
        {
            // The file's state becomes Downloading and the change is raised at once.
            OnInvokeDownloadState(rDownloadTicket, rPriceDataFile, DownloadStates.Downloading, true);

            FileRequestInfo _Request = new FileRequestInfo();
            _Request.UserId = rDownloadTicket.TickedID;
            _Request.FileId = rPriceDataFile.PriceDataFileID;
            // Unzipped files are written straight to their tick file path; zipped ones go to a
            // temp file named by the file ID and are extracted in Completed.
            _Request.FileName = App.Security.PriceDataStore.GetTickFilePath(rPriceDataFile, true);

            // zipped files go to the temp folder first.
            if (rDownloadTicket.Zipped)
            { _Request.FileName = AppPaths.GetTempFilePath(rPriceDataFile.PriceDataFileID.ToString()); }

            PriceDataServiceGateway.ApplyTimeout();
            FileDownloadWorker _Worker = new FileDownloadWorker(PriceDataServiceGateway.GetService);
            _Worker.RemoteFileName = rPriceDataFile.PriceDataFileID.ToString();
            _Worker.transferID = new MTOMFile(rPriceDataFile.PriceDataFileID);
            _Worker.Source = _Request.FileName;
            _Worker.WorkerReportsProgress = true;
            _Worker.CheckFileHashAfterTransfer = true;
            // Progress reports are forwarded to the progress overload, which turns 101 into the
            // Checking state.
            _Worker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
            { DownloadManager.OnInvokeDownloadState(rDownloadTicket, rPriceDataFile, e.ProgressPercentage); };
            // The worker's completion chooses between Completed and Failed, so the next file is
            // started from this callback.
            _Worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Error != null)
                { DownloadManager.Failed(rDownloadTicket, rPriceDataFile, e.Error); }
                else
                { DownloadManager.Completed(rDownloadTicket, rPriceDataFile, _Request.FileName); }
            };
            _Worker.RunDownload(0);
        }
        private static void Completed(DownloadTicket rDownloadTicket, PriceDataFile rPriceDataFile, string sTargetFile)
        {
            // The check with the gateway repeats until it confirms the download; a false answer
            // without an exception repeats it without counting. Exceptions are counted in iCount:
            // the first six are retried, and the seventh, seen with iCount at 6, is reported and
            // ends the loop.
            int iCount = 0;
            while (true)
            {
                try
                {
                    FileRequestInfo _Request = new FileRequestInfo();
                    _Request.UserId = rDownloadTicket.TickedID;
                    _Request.FileId = rPriceDataFile.PriceDataFileID;
                    if (PriceDataServiceGateway.IsFileDownloaded(_Request))
                    {
                        OnInvokeDownloadState(rDownloadTicket, rPriceDataFile, DownloadStates.Installing, true);
                        // The file leaves the ticket's list before it is installed.
                        rDownloadTicket.Files.Remove(rPriceDataFile);
                        if (rDownloadTicket.Zipped)
                        {
                            // A zipped download is extracted into the file's folder, and the temp
                            // archive is deleted afterwards.
                            string _OutputFolder = App.Security.PriceDataStore.GetFolderPath(rPriceDataFile, true);
                            ZipHelper.ExtractZipArchive(sTargetFile, _OutputFolder);
                            File.Delete(sTargetFile);
                        }
                        // The file is added or updated in the store and the list is saved before
                        // the Installed state is raised.
                        DrasaVo.Support.PriceDataStore.UpsertFile(false, rPriceDataFile);
                        DrasaVo.Support.PriceDataStore.SaveList(false);
                        App.Security.PriceDataUtils.RefillDetailsPriceData(rPriceDataFile);
                        OnInvokeDownloadState(rDownloadTicket, rPriceDataFile, DownloadStates.Installed, true);
                        // call next file
                        DownloadNextFile();
                        break;
                    }
                }
                catch (Exception _oe)
                {
                    if (iCount++ > 5)
                    {
                        OnInvokeException(rDownloadTicket, _oe);
                        break;
                    }
                }
            }
        }
        private static void Failed(DownloadTicket rDownloadTicket, PriceDataFile rPriceDataFile, Exception exc)
        {
            // This count is shared with the worker loop, which stops once it passes MAX_FAILURES.
            _ExceptionCount++;
            int iCount = 0;
            while (true)
            {
                try
                {
                    FileRequestInfo _Request = new FileRequestInfo();
                    _Request.UserId = rDownloadTicket.TickedID;
                    _Request.FileId = rPriceDataFile.PriceDataFileID;
                    // The error state is set only after the gateway confirms that the file has an
                    // exception recorded.
                    if (PriceDataServiceGateway.HasFileException(_Request))
                    {
                        OnInvokeDownloadState(rDownloadTicket, rPriceDataFile, DownloadStates.Error, true);
                        // Above MAX_FAILURES the chain stops and the error is reported; below it,
                        // the next file is tried.
                        if (_ExceptionCount > MAX_FAILURES)
                        { OnInvokeException(rDownloadTicket, exc); }
                        else
                        { DownloadNextFile(); }
                        break;
                    }
                }
                catch (Exception _oe)
                {
                    if (iCount++ > 5)
                    {
                        OnInvokeException(rDownloadTicket, _oe);
                        break;
                    }
                }
            }
        }
        #endregion
        #region event firing
        /// <summary>raised when a ticket is ready.</summary>
        private static void OnInvokeDownloadStarted(DownloadTicket mDownloadTicket)
        {
            if (DownloadStarted != null) { DownloadStarted(null, new DownloadTicketEventArgs(mDownloadTicket)); }
        }
        /// <summary>removes the ticket and raises the event.</summary>
        private static void OnInvokeNoMoreFileReady(DownloadTicket mDownloadTicket)
        {
            // Every queued ticket with this ticket ID is removed before the event is raised.
            _UnderDownloads.RemoveAll(mDo => mDo.TickedID == mDownloadTicket.TickedID);
            if (NoMoreFileReadyToDownload != null) { NoMoreFileReadyToDownload(null, new DownloadTicketEventArgs(mDownloadTicket)); }
        }
        /// <summary>raised with the files of a ticket.</summary>
        private static void OnInvokeProcessPriceDataFiles(List<PriceDataFile> PriceDataFileList)
        {
            if (ProcessPriceDataFiles != null) { ProcessPriceDataFiles(null, new PriceDataFilesEventArgs(PriceDataFileList)); }
        }
        /// <summary>sets the download state of the file and raises the event.</summary>
        private static void OnInvokeDownloadState(DownloadTicket mDownloadTicket, PriceDataFile rPriceDataFile, DownloadStates _State, bool AllowFireEvent = true)
        {
            // The state is stored on the session's matching user file even when the event is
            // suppressed.
            UserPriceDataFile _UserPriceDataFile = App.AppSession.GetUserInformations().UserPriceDataFiles.Find(mP => mP.PriceDataFileID == rPriceDataFile.PriceDataFileID);
            _UserPriceDataFile.DownloadState = _State;
            if (DownloadStateChanged != null)
            {
                // AllowFireEvent controls only whether the event is raised, not whether the state
                // is stored.
                if (AllowFireEvent)
                {
                    DownloadEventArgs _DownloadStateEventArgs = new DownloadEventArgs(mDownloadTicket, rPriceDataFile);
                    _DownloadStateEventArgs.SetState(_State);
                    DownloadStateChanged(null, _DownloadStateEventArgs);
                }
            }
        }
        /// <summary>raises the progress of the file.</summary>
        private static void OnInvokeDownloadState(DownloadTicket mDownloadTicket, PriceDataFile rPriceDataFile, int ProgressPercentage)
        {
            if (DownloadStateChanged != null)
            {
                DownloadEventArgs _DownloadStateEventArgs = new DownloadEventArgs(mDownloadTicket, rPriceDataFile);
                // Example: 40 gives Downloading with progress 40, and 101 gives Checking with
                // progress 101.
                _DownloadStateEventArgs.SetState(ProgressPercentage == 101 ? DownloadStates.Checking : DownloadStates.Downloading);
                _DownloadStateEventArgs.SetProgress(ProgressPercentage);
                DownloadStateChanged(null, _DownloadStateEventArgs);
            }
        }
        private static void OnInvokeException(DownloadTicket mDownloadTicket, Exception mException)
        {
            if (ExceptionRaised != null) { ExceptionRaised(null, new ExceptionEventArgs(mException)); }
        }
        #endregion

    }
    /// <summary>download state event data.</summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// Fields that are not passed in stay at their defaults: a null file, the enum's zero state
        /// and progress 0.
        /// </summary>
        public DownloadEventArgs(DownloadTicket _Ticket) { SetTicket(_Ticket); }
        public DownloadEventArgs(DownloadTicket _Ticket, PriceDataFile _File)
        { SetTicket(_Ticket); SetDataFile(_File); }
        public DownloadEventArgs(DownloadTicket _Ticket, PriceDataFile _File, int _Progress)
        { SetTicket(_Ticket); SetDataFile(_File); SetProgress(_Progress); }
        /// <summary>ticket.</summary>
        private DownloadTicket _DownloadTicket;
        /// <summary>
        /// Ticket, file, state and progress are exposed as getter and setter method pairs instead
        /// of properties.
        /// </summary>
        public DownloadTicket Ticket() { return _DownloadTicket; }
        public void SetTicket(DownloadTicket value) { _DownloadTicket = value; }
        /// <summary>file.</summary>
        private PriceDataFile _PriceDataFile;
        public PriceDataFile DataFile() { return _PriceDataFile; }
        public void SetDataFile(PriceDataFile value) { _PriceDataFile = value; }
        /// <summary>userdownloadstate。</summary>
        private DownloadStates _DownloadState;
        public DownloadStates State() { return _DownloadState; }
        public void SetState(DownloadStates value) { _DownloadState = value; }
        /// <summary>processing rate。</summary>
        private int _ProgressPercentage;
        public int Progress() { return _ProgressPercentage; }
        public void SetProgress(int value) { _ProgressPercentage = value; }
    }
}
