/*
 * Collects a first name, last name, email typed twice and password, checks them on the UI thread,
 * then calls AppSession.Register on a new thread while the inputs are locked and a connecting
 * panel shows. The worker either completes the dialog through the base OnConfirm or hands the
 * outcome to ShowMessage, which moves back to the UI thread, unlocks the form and flags the field
 * the error points at. PromptRegister shows the dialog modally and stores the session id on OK. If
 * the login link closed it, PromptRegister opens LoginDialog.PromptLogin instead, which can lead
 * back here in turn.
 */
using System;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using System.Threading;
using DrasaVo.BLL;
using Dortavik.Library.Utils;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using Dialogs;

namespace App
{
    public partial class RegisterDialog : DialogBase
    {
        /// <summary>
        /// Set only by the login link before the dialog cancels, and read by PromptRegister after
        /// ShowDialog returns, to tell a switch to login apart from a plain cancel.
        /// </summary>
        private bool _dialogResultGoToLogin;

        private void InitLang()
        {
            this.Text = ProductInfo.GetProductVersion();

            this.SetDescription(LangManager.Current.FormRegister_frmText);
            this.SetOkButtonText(LangManager.Current.FormRegister_btnOK);
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnCancel);

            this.txtFirstName.SetHint(LangManager.Current.FormRegister_txtFirstName);
            this.txtLastName.SetHint(LangManager.Current.FormRegister_txtLastName);
            this.txtEmail.SetHint(LangManager.Current.FormRegister_txtEmail);
            this.txtReemail.SetHint(LangManager.Current.FormRegister_txtReemail);
            this.txtPassword.SetHint(LangManager.Current.FormLogin_txtPassword);
            this.pnlMessage.Text = LangManager.Current.FormLogin_lblConnecting;
            this.lnkLogin.Text = LangManager.Current.FormRegister_lnkLogin;
        }

        private void LinkLabelLinkClickedEventHandler(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag must be set before Cancel, because PromptRegister reads it only once the
            // dialog has closed.
            _dialogResultGoToLogin = true;
            this.Cancel();
        }

        protected override void OnConfirm()
        {
            // A true result from ValidateHint stops the confirm, so fields are checked top to
            // bottom and the first one that reports ends the check.
            if (this.txtFirstName.ValidateHint()) return;
            if (this.txtLastName.ValidateHint()) return;
            if (this.txtEmail.ValidateHint()) return;
            if (this.txtReemail.ValidateHint()) return;
            if (this.txtPassword.ValidateHint()) return;

            // String != compares ordinally, so two addresses that differ only in letter case count
            // as a mismatch.
            if (this.txtEmail.Text != this.txtReemail.Text)
            {
                this.ShowMessage(new ClientSideException(ClientSideTypes.Register_EmailsNotMatch));
                this.txtReemail.ShowHintWarning();
                return;
            }

            // The chained assignment disables every input and the login link, so nothing can
            // change or switch dialogs while the request is running.
            lnkLogin.Enabled = txtFirstName.Enabled = txtLastName.Enabled = txtEmail.Enabled = txtReemail.Enabled = txtPassword.Enabled = false;
            pnlMessageIcon.Visible = false;
            pnlMessageIcon2.Visible = true;
            this.pnlMessage.Visible = true;

            this.SetFormLoading();

            // Register runs off the UI thread so the form keeps painting; the thread is never
            // joined, and results return only through base.OnConfirm or ShowMessage.
            Thread thread = new Thread(this.btnOK_Click);
            thread.Start();
        }

        private void btnOK_Click()
        {
            try
            {
                if (AppSession.Register(txtFirstName.Text, txtLastName.Text, txtEmail.Text, txtPassword.Text))
                {
                    base.OnConfirm();
                }
                else
                {
                    // A false result with no exception calls ShowMessage with no argument, which
                    // unlocks the form but sets no error text.
                    this.ShowMessage();
                }
            }
            catch (Exception ex)
            {
                this.ShowMessage(ex);
            }
        }

        private void ShowMessage(Exception ex = null)
        {
            // BeginInvoke queues the call on the UI thread and returns at once, so the worker
            // thread ends without waiting for the form to update.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker) delegate { ShowMessage(ex); });
                return;
            }

            lnkLogin.Enabled = txtFirstName.Enabled = txtLastName.Enabled = txtEmail.Enabled = txtReemail.Enabled = txtPassword.Enabled = true;
            pnlMessageIcon2.Visible = false;
            this.pnlMessage.Visible = false;
            this.SetPromptText(null);
            // The password is cleared on every failure path, so the user must type it again before
            // retrying.
            this.txtPassword.Text = null;

            if (ex != null)
            {
                this.pnlMessageIcon.Text = LangHelper.ExceptionMsg(ex);
                this.pnlMessageIcon.Visible = true;

                if (ex is ClientSideException)
                {
                    switch ((ex as ClientSideException).ExType)
                    {
                        // No extra warning here, since OnConfirm already marked the re-entered
                        // email box for this case; ClientSideTypes not listed get only the message
                        // text.
                        case ClientSideTypes.Register_EmailsNotMatch:
                            break;

                        case ClientSideTypes.Register_EmailNotValid:
                        case ClientSideTypes.Register_EmailRegistered:
                            this.txtEmail.ShowHintWarning();
                            break;

                        case ClientSideTypes.Register_PasswordMinLength:
                        case ClientSideTypes.Register_PasswordMaxLength:
                        case ClientSideTypes.Register_PasswordUpperChar:
                        case ClientSideTypes.Register_PasswordNumericChar:
                            this.txtPassword.ShowHintWarning();
                            break;
                    }
                }
                
            }
        }

        public static bool PromptRegister()
        {
            RegisterDialog form = new RegisterDialog();

            // Returns true only after a successful registration, or when the login dialog it hands
            // off to succeeds.
            if (form.ShowDialog() == DialogResult.OK)
            {
                SettingsStore.SetSessionId(AppSession.GetSessionId());
                return true;
            }
            else if (form._dialogResultGoToLogin)
            {
                // Each switch opens a new modal dialog from inside the previous prompt call, so
                // going back and forth between login and register nests these calls.
                return LoginDialog.PromptLogin();
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
