/*
 * A modal dialog that runs the update check through DownloadEvents and shows its progress. It can
 * only be created by ShowForDownload. OnLoad subscribes to progress, completion and error events
 * and then starts CheckForUpdate. OnClosed unsubscribes and disposes DownloadEvents. Each handler
 * re-posts itself to the UI thread with BeginInvoke when raised from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrasaVo.Core;
using DrasaVo.Core.Languages;
using System.ComponentModel;
using DrasaVo.Core.Exceptions;
using App;

namespace Dialogs
{
    public partial class UpdateProgressForm : Form
    {
        /// <summary>
        /// Private, so ShowForDownload is the only way to create and show the dialog.
        /// </summary>
        private UpdateProgressForm()
        {
            InitializeComponent();
            SetLanguageItems();
        }

        void SetLanguageItems()
        {
            Text = LangManager.Current.FormUpdate_frmText;
            lblStatus.Text = LangManager.Current.FormUpdate_msgConnecting;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Handlers are attached before CheckForUpdate so events raised as soon as it starts
            // are not missed.
            DownloadEvents.ProgressChanged += updater_ProgressChanged;
            DownloadEvents.DownloadCompleted += AutoUpdate_DownloadCompleted;
            DownloadEvents.ExceptionOcurred += AutoUpdate_ExceptionOcurred;

            DownloadEvents.CheckForUpdate();
        }

        protected override void OnClosed(EventArgs e)
        {
            DownloadEvents.ProgressChanged -= updater_ProgressChanged;
            DownloadEvents.DownloadCompleted -= AutoUpdate_DownloadCompleted;
            DownloadEvents.ExceptionOcurred -= AutoUpdate_ExceptionOcurred;
            DownloadEvents.Dispose();
            base.OnClosed(e);
        }

        /// <summary>
        /// Set by the first progress event, so the status switches from connecting to downloading
        /// only once.
        /// </summary>
        bool download = false;
        void updater_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Controls are touched only on the UI thread; a call from another thread is re-posted
            // and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    updater_ProgressChanged(sender, e);
                });
                return;
            }

            if (!download)
            {
                lblStatus.Text = LangManager.Current.FormUpdate_msgDownloading;
                download = true;
            }

            // 101 lies past the bar's default 0 to 100 range and is handled as the checking stage;
            // the bar is set to 100 rather than 101, since a Value outside Minimum and Maximum
            // throws.
            if (e.ProgressPercentage == 101)
            {
                lblStatus.Text = LangManager.Current.FormUpdate_msgChecking;
                progressBar.Value = 100;
                return;
            }

            progressBar.Value = e.ProgressPercentage;
        }

        void AutoUpdate_DownloadCompleted(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    AutoUpdate_DownloadCompleted(sender, e);
                });
                return;
            }

            lblStatus.Text = LangManager.Current.FormUpdate_msgDownloaded;

            // When RestartForm returns true, ExitThread ends the message loop on this thread
            // instead of leaving the dialog open.
            if (DownloadEvents.RestartForm())
            {
                Application.ExitThread();
            }
        }

        void AutoUpdate_ExceptionOcurred(object sender, ExceptionEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate()
                {
                    AutoUpdate_ExceptionOcurred(sender, e);
                });
                return;
            }

            // The error is shown in red in the status label and the dialog stays open.
            lblStatus.Text = LangHelper.ExceptionMsg(e.Exception);
            lblStatus.ForeColor = Color.Red;
        }

        public static bool ShowForDownload()
        {
            UpdateProgressForm frm = new UpdateProgressForm();
            // Returns true only when the dialog closes with DialogResult.OK.
            return frm.ShowDialog() == DialogResult.OK;
        }
    }
}
