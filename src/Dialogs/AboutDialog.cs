using System.Drawing;
using System.Windows.Forms;
using DrasaVo.BLL;
using DrasaVo.Core.Languages;
using App;
using App.StringTables;

namespace Dialogs
{
    public partial class AboutDialog : DialogBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblProductName;
        private Label lblVersion;
        private Label lblCopyright;
        private Label lblWebsite;
        private Label lblContact;
        private Label lblDescription;
        private PictureBox picLogo;
        private LinkLabel llbWebsite;
        private LinkLabel llbContact;

        public AboutDialog()
        {
            InitializeComponent();
            InitLang();
            // This runs after InitializeComponent, so it replaces the placeholder text the
            // designer code gave the version label.
            this.lblVersion.Text = Program.AppVersion;
        }

        private void InitLang()
        {
            this.Text = LangManager.Current.FormAbout_frmText;
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnClose);

            this.lblWebsite.Text = LangManager.Current.FormAbout_lblWebsite;
            this.lblContact.Text = LangManager.Current.FormAbout_lblContact;
        }

        private void llbWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(AppSession.GetWebsiteUrl());
        }

        private void llbContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The contact email is inserted into StringTable's format string to build the target
            // that the shell opens.
            System.Diagnostics.Process.Start(string.Format(StringTable.GetContactLinkFormat(), AppSession.GetContactEmail()));
        }

        /// <summary>
        /// Declared new to hide the base Show, so AboutDialog.Show() always opens a fresh modal
        /// instance.
        /// </summary>
        public static new void Show()
        {
            AboutDialog form = new AboutDialog();
            form.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.lblContact = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.llbWebsite = new System.Windows.Forms.LinkLabel();
            this.llbContact = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font(StringTable.GetString258(), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lblProductName.Location = new System.Drawing.Point(82, 20);
            this.lblProductName.Name = StringTable.GetProductLabelName();
            this.lblProductName.Size = new System.Drawing.Size(28, 24);
            this.lblProductName.TabIndex = 0;
            this.lblProductName.Text = StringTable.GetString150();
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(84, 48);
            this.lblVersion.Name = StringTable.GetVersionLabelName();
            this.lblVersion.Size = new System.Drawing.Size(16, 13);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = StringTable.GetString150();
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(84, 70);
            this.lblCopyright.Name = StringTable.GetCopyrightLabelName();
            this.lblCopyright.Size = new System.Drawing.Size(16, 13);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = StringTable.GetString150();
            // 
            // lblWebsite
            // 
            this.lblWebsite.AutoSize = true;
            this.lblWebsite.Location = new System.Drawing.Point(84, 151);
            this.lblWebsite.Name = StringTable.GetWebsiteLabelName();
            this.lblWebsite.Size = new System.Drawing.Size(49, 13);
            this.lblWebsite.TabIndex = 4;
            this.lblWebsite.Text = StringTable.GetWebsiteLabelText();
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Location = new System.Drawing.Point(84, 170);
            this.lblContact.Name = StringTable.GetContactLabelName();
            this.lblContact.Size = new System.Drawing.Size(47, 13);
            this.lblContact.TabIndex = 6;
            this.lblContact.Text = StringTable.GetContactLabelText();
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(29, 108);
            this.lblDescription.Name = StringTable.GetDescriptionLabelName();
            this.lblDescription.Size = new System.Drawing.Size(319, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = StringTable.GetDescriptionLabelText();
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picLogo
            // 
            this.picLogo.Image = ChartResources.AboutLogoBitmap();
            this.picLogo.Location = new System.Drawing.Point(12, 20);
            this.picLogo.Name = StringTable.GetLogoPictureName();
            this.picLogo.Size = new System.Drawing.Size(64, 64);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 7;
            this.picLogo.TabStop = false;
            // 
            // llbWebsite
            // 
            this.llbWebsite.AutoSize = true;
            this.llbWebsite.Location = new System.Drawing.Point(139, 150);
            this.llbWebsite.Name = StringTable.GetWebsiteLinkName();
            this.llbWebsite.Size = new System.Drawing.Size(113, 13);
            this.llbWebsite.TabIndex = 5;
            this.llbWebsite.TabStop = true;
            this.llbWebsite.Text = StringTable.GetWebsiteLinkText();
            this.llbWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbWebsite_LinkClicked);
            // 
            // llbContact
            // 
            this.llbContact.AutoSize = true;
            this.llbContact.Location = new System.Drawing.Point(139, 169);
            this.llbContact.Name = StringTable.GetContactLinkName();
            this.llbContact.Size = new System.Drawing.Size(114, 13);
            this.llbContact.TabIndex = 7;
            this.llbContact.TabStop = true;
            this.llbContact.Text = StringTable.GetContactLinkText();
            this.llbContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbContact_LinkClicked);
            // 
            // AboutDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(362, 270);
            this.Controls.Add(this.llbContact);
            this.Controls.Add(this.llbWebsite);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.lblWebsite);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringTable.GetAboutDialogName();
            this.SetOkButtonHidden(true);
            this.SetDescriptionVisible(false);
            this.Text = StringTable.GetString243();
            this.Controls.SetChildIndex(this.lblProductName, 0);
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.lblCopyright, 0);
            this.Controls.SetChildIndex(this.lblWebsite, 0);
            this.Controls.SetChildIndex(this.lblContact, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.picLogo, 0);
            this.Controls.SetChildIndex(this.llbWebsite, 0);
            this.Controls.SetChildIndex(this.llbContact, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
