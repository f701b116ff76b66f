namespace App
{
    using DrasaVo.Core.Languages;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Base of the program's dialogs: a description strip on top, OK and Cancel at the bottom, and
    /// beside them a prompt that shows what the dialog is busy with. OK (or Enter) calls OnConfirm,
    /// which a dialog overrides to check its fields; the base closes with OK, from any thread.
    /// </summary>
    public class DialogBase : Form
    {
        protected IContainer components = null;

        private readonly Panel pnlDescription = new Panel() { Dock = DockStyle.Top, Height = 44, BackColor = SystemColors.Window };
        private readonly Label lblDescription = new Label() { Dock = DockStyle.Fill, Padding = new Padding(10, 0, 10, 0), TextAlign = ContentAlignment.MiddleLeft };
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 38, Padding = new Padding(4), FlowDirection = FlowDirection.RightToLeft };
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        private readonly Label lblPrompt = new Label() { AutoSize = true, Margin = new Padding(3, 8, 3, 0) };

        public DialogBase()
        {
            this.btnOK.Text = LangManager.Current.FormDialogBase_btnOK;
            this.btnCancel.Text = LangManager.Current.FormDialogBase_btnCancel;
            this.btnOK.Click += delegate { this.OnConfirm(); };
            this.btnCancel.Click += delegate { this.Cancel(); };

            this.pnlDescription.Controls.Add(this.lblDescription);
            this.pnlButtons.Controls.AddRange(new Control[] { this.btnCancel, this.btnOK, this.lblPrompt });
            this.Controls.Add(this.pnlDescription);
            this.Controls.Add(this.pnlButtons);

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        public void SetDescription(string text)
        {
            this.lblDescription.Text = text;
        }

        public void SetDescriptionVisible(bool visible)
        {
            this.pnlDescription.Visible = visible;
        }

        public void SetOkButtonText(string text)
        {
            this.btnOK.Text = text;
        }

        public void SetOkButtonHidden(bool hidden)
        {
            this.btnOK.Visible = !hidden;
        }

        public void SetCancelButtonText(string text)
        {
            this.btnCancel.Text = text;
        }

        /// <summary>
        /// Shows what the dialog is busy with; while a prompt shows, OK waits. Null ends it.
        /// </summary>
        public void SetPromptText(string text)
        {
            this.lblPrompt.Text = text;
            this.btnOK.Enabled = text == null;
            this.UseWaitCursor = text != null;
        }

        /// <summary>
        /// The loading state: the loading prompt, until SetPromptText(null).
        /// </summary>
        public void SetFormLoading()
        {
            this.SetPromptText(LangManager.Current.General_Loading);
        }

        /// <summary>
        /// Closes with Cancel.
        /// </summary>
        public void Cancel()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Closes with OK. Dialogs that work on a worker thread call it from there.
        /// </summary>
        protected virtual void OnConfirm()
        {
            this.Confirm();
        }

        /// <summary>
        /// Marshals itself, not the override, to the UI thread; a dialog already gone is left.
        /// </summary>
        private void Confirm()
        {
            if (this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)this.Confirm);
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
