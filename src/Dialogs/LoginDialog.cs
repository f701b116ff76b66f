/*
 * Asks for a username and password and runs AppSession.Login on a new thread while the inputs are
 * locked and a connecting panel shows. On success the base OnConfirm closes the dialog. On
 * failure, ShowMessage returns to the UI thread, shows the error, unlocks the form and clears the
 * password. PromptLogin stores the session id on OK, or opens the register prompt when the
 * register link closed the dialog.
 */
using System;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using System.Threading;
using DrasaVo.BLL;
using DrasaVo.Core.Languages;
using App;

namespace Dialogs
{
    public partial class LoginDialog : DialogBase
    {
        /// <summary>
        /// Set only by the register link before Cancel, and read by PromptLogin after the dialog
        /// closes.
        /// </summary>
        private bool _dialogResultGoToRegister;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitLang()
        {
            this.Text = ProductInfo.GetProductVersion();

            this.SetDescription(LangManager.Current.FormLogin_frmText);
            this.SetOkButtonText(LangManager.Current.FormLogin_btnLogin);
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnCancel);

            this.txtUsername.SetHint(LangManager.Current.FormLogin_txtUsername);
            this.txtPassword.SetHint(LangManager.Current.FormLogin_txtPassword);
            this.pnlMessage.Text = LangManager.Current.FormLogin_lblConnecting;
            this.lnkRegister.Text = LangManager.Current.FormLogin_lnkRegister;
        }

        private void LinkLabelLinkClickedEventHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _dialogResultGoToRegister = true;
            this.Cancel();
        }

        protected override void OnConfirm()
        {
            // A true ValidateHint result stops the attempt before any controls are locked or a
            // thread starts.
            if (this.txtUsername.ValidateHint()) return;
            if (this.txtPassword.ValidateHint()) return;
            
            lnkRegister.Enabled = txtUsername.Enabled = txtPassword.Enabled = false;
            pnlMessageIcon.Visible = false;
            pnlMessageIcon2.Visible = true;
            this.pnlMessage.Visible = true;
            
            this.SetFormLoading();

            // Login runs off the UI thread; the thread is not joined, so its outcome reaches the
            // form only through base.OnConfirm or ShowMessage.
            Thread thread = new Thread(this.btnOK_Click);
            thread.Start();
        }

        private void btnOK_Click()
        {
            try
            {
                if (AppSession.Login(txtUsername.Text, txtPassword.Text))
                {
                    base.OnConfirm();
                }
                else
                {
                    // A false result means the credentials were refused without an exception, so
                    // the wrong-username text is shown.
                    this.ShowMessage(LangManager.Current.Error_Login_WrongUsername);
                }
            }
            catch (Exception ex)
            {
                this.ShowMessage(LangHelper.ExceptionMsg(ex));
            }
        }

        private void ShowMessage(string message = null)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker) delegate { ShowMessage(message); });
                return;
            }

            // A null or empty message leaves the error label as it was, while the rest of the form
            // is still restored.
            if (!string.IsNullOrEmpty(message))
            {
                this.pnlMessageIcon.Text = message;
                this.pnlMessageIcon.Visible = true;
            }

            lnkRegister.Enabled = txtUsername.Enabled = txtPassword.Enabled = true;
            pnlMessageIcon2.Visible = false;
            this.pnlMessage.Visible = false;
            this.SetPromptText(null);
            this.txtPassword.Text = null;
            // Every call is a failure path, so the username box is always marked for the user's
            // attention.
            this.txtUsername.ShowHintWarning();
        }

        public static bool PromptLogin()
        {
            LoginDialog form = new LoginDialog();

            if (form.ShowDialog() == DialogResult.OK)
            {
                SettingsStore.SetSessionId(AppSession.GetSessionId());
                return true;
            }
            else if (form._dialogResultGoToRegister)
            {
                // Opens the register prompt from inside this call; that prompt can open a new
                // login prompt, nesting the calls.
                return RegisterDialog.PromptRegister();
            }

            return false;
        }

        private void FormLogin_KeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
