/*
 * Lets the user pick a MetaTrader order file, an optional symbol and two options, and reads the
 * file's orders when OK is pressed. OnConfirm stops early when the file box's ValidateHint returns
 * true. Otherwise it passes the reader the file name, the trimmed symbol and the deposits flag. If
 * the read throws, the message shows in red and the dialog stays open. On success the orders and
 * the launch flag are stored before the base closes with OK, so callers read GetSelection and
 * IsLaunchOnly after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccountServices;
using Dortavik.Library.CoreEx;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;

namespace App
{
    /// <summary>
    /// The choice of a MetaTrader order file for the runner (Import, MetaTrader Orders). OK reads
    /// the file's orders, those of one symbol when one is given and the deposits too when they
    /// are kept; they are the selection the runner takes, launched at once when asked. A file
    /// that can't be read keeps the dialog open with the reason.
    /// </summary>
    public class ImportMtOrdersDialog : DialogBase
    {
        private List<SPOrder> orders;
        private bool launchOnly;

        private HintTextBox txtFile;
        private Button btnBrowse;
        private HintTextBox txtPair;
        private CheckBox chkForceMode;
        private CheckBox chkLaunchOnly;
        private Label lblMessage;

        public ImportMtOrdersDialog()
        {
            this.InitializeComponent();
            this.Text = LangManager.Current.FormMain_smiImportMTOrders;
            this.SetDescription(LangManager.Current.FormMain_smiImportMTOrders);
            this.txtFile.CorrectWidth("Order file");
            this.txtPair.CorrectWidth(LangManager.Current.ListView_Symbol);
        }

        /// <summary>
        /// Stays false until a read succeeds, so it is only meaningful after the dialog closes with
        /// OK.
        /// </summary>
        public bool IsLaunchOnly()
        {
            return this.launchOnly;
        }

        /// <summary>
        /// Null until a read succeeds.
        /// </summary>
        public List<SPOrder> GetSelection()
        {
            return this.orders;
        }

        protected override void OnConfirm()
        {
            if (this.txtFile.ValidateHint()) return;

            try
            {
                int digits;
                string declaredPair;
                this.orders = OrderFileReader.ReadOrders(this.txtFile.Text, this.txtPair.Text.Trim(), this.chkForceMode.Checked, out digits, out declaredPair);
            }
            catch (Exception ex)
            {
                // Returning before base.OnConfirm keeps the dialog open with the reason shown, so
                // another file or symbol can be tried.
                this.lblMessage.Text = LangHelper.ExceptionMsg(ex);
                return;
            }

            this.launchOnly = this.chkLaunchOnly.Checked;
            base.OnConfirm();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    this.txtFile.Text = dialog.FileName;
            }
        }

        private void InitializeComponent()
        {
            this.txtFile = new HintTextBox();
            this.btnBrowse = new Button();
            this.txtPair = new HintTextBox();
            this.chkForceMode = new CheckBox();
            this.chkLaunchOnly = new CheckBox();
            this.lblMessage = new Label();
            Panel pnlFields = new Panel();
            pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFile, txtPair: the constructor puts their captions at their left
            // 
            this.txtFile.Location = new Point(12, 12);
            this.txtFile.Size = new Size(398, 20);
            this.txtFile.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(416, 11);
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // txtPair
            // 
            this.txtPair.Location = new Point(12, 42);
            this.txtPair.Size = new Size(198, 20);
            this.txtPair.TabIndex = 2;
            // 
            // chkForceMode
            // 
            this.chkForceMode.Location = new Point(110, 70);
            this.chkForceMode.Size = new Size(300, 20);
            this.chkForceMode.TabIndex = 3;
            this.chkForceMode.Text = "Keep deposits";
            // 
            // chkLaunchOnly
            // 
            this.chkLaunchOnly.Location = new Point(110, 94);
            this.chkLaunchOnly.Size = new Size(300, 20);
            this.chkLaunchOnly.TabIndex = 4;
            this.chkLaunchOnly.Text = "Launch the runner";
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = Color.Red;
            this.lblMessage.Location = new Point(12, 120);
            this.lblMessage.Size = new Size(434, 40);
            // 
            // pnlFields
            // 
            pnlFields.Controls.AddRange(new Control[] { this.txtFile, this.btnBrowse, this.txtPair, this.chkForceMode, this.chkLaunchOnly, this.lblMessage });
            pnlFields.Dock = DockStyle.Fill;
            // 
            // ImportMtOrdersDialog
            // 
            this.ClientSize = new Size(460, 250);
            this.Controls.Add(pnlFields);
            pnlFields.BringToFront();
            pnlFields.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
