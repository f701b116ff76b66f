using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.WinUI;

namespace Dialogs
{
    partial class LoginDialog
    {
        private Panel pnlFields;
        private HintTextBox txtUsername;
        private HintTextBox txtPassword;
        private PictureBox pnlMessageIcon2;
        private Label pnlMessage;
        private Label pnlMessageIcon;
        private LinkLabel lnkRegister;

        public LoginDialog()
        {
            this.InitializeComponent();
            this.InitLang();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFields = new Panel();
            this.txtUsername = new HintTextBox();
            this.txtPassword = new HintTextBox();
            this.pnlMessageIcon2 = new PictureBox();
            this.pnlMessage = new Label();
            this.pnlMessageIcon = new Label();
            this.lnkRegister = new LinkLabel();
            this.pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(20, 14);
            this.txtUsername.Size = new Size(280, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(20, 42);
            this.txtPassword.Size = new Size(280, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // pnlMessageIcon2: the busy sign beside pnlMessage while the login runs
            // 
            this.pnlMessageIcon2.Location = new Point(20, 72);
            this.pnlMessageIcon2.Size = new Size(16, 16);
            this.pnlMessageIcon2.Visible = false;
            // 
            // pnlMessage
            // 
            this.pnlMessage.Location = new Point(40, 72);
            this.pnlMessage.Size = new Size(260, 16);
            this.pnlMessage.Visible = false;
            // 
            // pnlMessageIcon: the message of a failed login
            // 
            this.pnlMessageIcon.ForeColor = Color.Firebrick;
            this.pnlMessageIcon.Location = new Point(20, 72);
            this.pnlMessageIcon.Size = new Size(280, 30);
            this.pnlMessageIcon.Visible = false;
            // 
            // lnkRegister
            // 
            this.lnkRegister.AutoSize = true;
            this.lnkRegister.Location = new Point(20, 106);
            this.lnkRegister.TabIndex = 2;
            this.lnkRegister.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelLinkClickedEventHandler);
            // 
            // pnlFields
            // 
            this.pnlFields.Controls.AddRange(new Control[] { this.txtUsername, this.txtPassword, this.pnlMessageIcon2, this.pnlMessage, this.pnlMessageIcon, this.lnkRegister });
            this.pnlFields.Dock = DockStyle.Fill;
            // 
            // LoginDialog
            // 
            this.ClientSize = new Size(320, 212);
            this.Controls.Add(this.pnlFields);
            this.pnlFields.BringToFront();
            this.KeyDown += new KeyEventHandler(this.FormLogin_KeyDown);
            this.pnlFields.ResumeLayout(false);
            this.pnlFields.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
