using System;
using System.ComponentModel;
using System.Threading;
using DrasaVo.Core.Exceptions;
using DrasaVo.Support;

namespace App
{
    /// <summary>
    /// The program's update, over the update service: whether a newer version is there, and its
    /// check for the update window, which reports a failure through ExceptionOcurred. The download
    /// of the new setup is not in the build yet, so no progress or completion is raised and there
    /// is nothing to restart with.
    /// </summary>
    public static class DownloadEvents
    {
        public static event ProgressChangedEventHandler ProgressChanged;
        public static event EventHandler DownloadCompleted;
        public static event EventHandler<ExceptionEventArgs> ExceptionOcurred;

        public static bool HasUpdates()
        {
            return UpdateServiceGateway.CheckForUpdate(AppSession.GetSessionId().Value, Dialogs.Program.AppVersion).HasUpdate;
        }

        /// <summary>
        /// Checks on a worker thread.
        /// </summary>
        public static void CheckForUpdate()
        {
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    HasUpdates();
                }
                catch (Exception ex)
                {
                    ExceptionOcurred?.Invoke(null, new ExceptionEventArgs(ex));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// True when a downloaded setup was started and the program should end.
        /// </summary>
        public static bool RestartForm()
        {
            return false;
        }

        public static void Dispose()
        {
        }
    }
}
