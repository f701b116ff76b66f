using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.WinUI;

namespace App
{
    partial class RegisterDialog
    {
        private Panel pnlFields;
        private HintTextBox txtFirstName;
        private HintTextBox txtLastName;
        private HintTextBox txtEmail;
        private HintTextBox txtReemail;
        private HintTextBox txtPassword;
        private PictureBox pnlMessageIcon2;
        private Label pnlMessage;
        private Label pnlMessageIcon;
        private LinkLabel lnkLogin;

        public RegisterDialog()
        {
            this.InitializeComponent();
            this.InitLang();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFields = new Panel();
            this.txtFirstName = new HintTextBox();
            this.txtLastName = new HintTextBox();
            this.txtEmail = new HintTextBox();
            this.txtReemail = new HintTextBox();
            this.txtPassword = new HintTextBox();
            this.pnlMessageIcon2 = new PictureBox();
            this.pnlMessage = new Label();
            this.pnlMessageIcon = new Label();
            this.lnkLogin = new LinkLabel();
            this.pnlFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFirstName, txtLastName, txtEmail, txtReemail, txtPassword
            // 
            this.txtFirstName.Location = new Point(20, 14);
            this.txtFirstName.Size = new Size(136, 20);
            this.txtFirstName.TabIndex = 0;
            this.txtLastName.Location = new Point(164, 14);
            this.txtLastName.Size = new Size(136, 20);
            this.txtLastName.TabIndex = 1;
            this.txtEmail.Location = new Point(20, 42);
            this.txtEmail.Size = new Size(280, 20);
            this.txtEmail.TabIndex = 2;
            this.txtReemail.Location = new Point(20, 70);
            this.txtReemail.Size = new Size(280, 20);
            this.txtReemail.TabIndex = 3;
            this.txtPassword.Location = new Point(20, 98);
            this.txtPassword.Size = new Size(280, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // pnlMessageIcon2: the busy sign beside pnlMessage while the request runs
            // 
            this.pnlMessageIcon2.Location = new Point(20, 128);
            this.pnlMessageIcon2.Size = new Size(16, 16);
            this.pnlMessageIcon2.Visible = false;
            // 
            // pnlMessage
            // 
            this.pnlMessage.Location = new Point(40, 128);
            this.pnlMessage.Size = new Size(260, 16);
            this.pnlMessage.Visible = false;
            // 
            // pnlMessageIcon: the message of a failed registration
            // 
            this.pnlMessageIcon.ForeColor = Color.Firebrick;
            this.pnlMessageIcon.Location = new Point(20, 128);
            this.pnlMessageIcon.Size = new Size(280, 30);
            this.pnlMessageIcon.Visible = false;
            // 
            // lnkLogin
            // 
            this.lnkLogin.AutoSize = true;
            this.lnkLogin.Location = new Point(20, 162);
            this.lnkLogin.TabIndex = 5;
            this.lnkLogin.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabelLinkClickedEventHandler);
            // 
            // pnlFields
            // 
            this.pnlFields.Controls.AddRange(new Control[] { this.txtFirstName, this.txtLastName, this.txtEmail, this.txtReemail, this.txtPassword, this.pnlMessageIcon2, this.pnlMessage, this.pnlMessageIcon, this.lnkLogin });
            this.pnlFields.Dock = DockStyle.Fill;
            // 
            // RegisterDialog
            // 
            this.ClientSize = new Size(320, 268);
            this.Controls.Add(this.pnlFields);
            this.pnlFields.BringToFront();
            this.pnlFields.ResumeLayout(false);
            this.pnlFields.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
