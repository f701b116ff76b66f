/*
 * Shows a borderless, topmost splash window centred on screen, with a logo, the application
 * version and a loading text in the current language, clipped to rounded corners.
 */
namespace App
{
    using App.StringTables;
    using DrasaVo.Core.Languages;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class LoadingSplashForm : Form
    {
        #region فیلدها
        private IContainer components;
        private Label lblVersion;
        private PictureBox picLogo;
        private Label lblLoading;
        #endregion

        #region سازنده و نابودگر

        public LoadingSplashForm()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the language text replaces the designer text.
            this.UpdateLoadingText();

            // این روش برای ایجاد فرم با کادر گوشه گرد می باشد
            // The rounded region is built from a path, which also works where Gdi32 is missing;
            // corners of 5 pixels across, as the native call drew them.
            this.Region = new Region(ChangeTracker.RoundedRectangle(new Rectangle(0, 0, this.Width, this.Height), 2.5f));
            // Set last, so the version replaces the label's designer text.
            lblVersion.Text = Dialogs.Program.AppVersion;
        }

        #endregion

        #region روش‌ها/توابع نمایش پیام فعالیت

        /// <summary>
        /// Reads LangManager.Current on each call, so calling it again picks up whatever language
        /// is current at that time.
        /// </summary>
        public void UpdateLoadingText()
        {
            this.lblLoading.Text = LangManager.Current.General_Loading;
        }

        #endregion

        #region Members Of IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region طراحی فرم

        private void InitializeComponent()
        {
            this.lblVersion = new Label();
            this.picLogo = new PictureBox();
            this.lblLoading = new Label();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVersion
            // 
            this.lblVersion.Font = new Font(StringTable.GetString258(), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblVersion.Location = new Point(375, 106);
            this.lblVersion.Name = StringTable.GetString481();
            this.lblVersion.Size = new Size(100, 23);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = StringTable.GetString150();
            this.lblVersion.TextAlign = ContentAlignment.TopRight;
            // 
            // picLogo
            // 
            this.picLogo.Image = ChartResources.SplashLogoBitmap();
            this.picLogo.Location = new Point(73, 46);
            this.picLogo.Name = StringTable.GetString689();
            this.picLogo.Size = new Size(403, 57);
            this.picLogo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 2;
            this.picLogo.TabStop = false;
            // 
            // lblLoading
            // 
            this.lblLoading.Location = new Point(209, 139);
            this.lblLoading.Name = StringTable.GetString526();
            this.lblLoading.Size = new Size(131, 23);
            this.lblLoading.TabIndex = 3;
            this.lblLoading.Text = StringTable.GetString690();
            this.lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LoadingSplashForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(44, 44, 58);
            this.ClientSize = new Size(548, 183);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblVersion);
            this.ForeColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = StringTable.GetString691();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.GetString692();
            this.TopMost = true;
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
