/*
 * Loads the connection settings and both chart colour schemes into the controls, and writes them
 * back only when a confirm passes its checks. Show builds the dialog with the caller's access
 * flags, runs it modally and disposes it. Only the Write bit of those flags is read: without it
 * the OK button is hidden.
 */
using System.Drawing;
using System.Windows.Forms;
using Charting;
using Dialogs;
using Dortavik.Library.CoreEx;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Languages;

namespace App
{
    /// <summary>
    /// The program's options (Settings, Options): the services' address, proxy and timeout that
    /// SettingsStore keeps for the next start, and the colour schemes of the price (primary) and
    /// balance (secondary) charts. Without write access it only shows them.
    /// </summary>
    public class OptionsDialog : DialogBase
    {
        private readonly AccessFlags access;

        private TabControl tabOptions;
        private TabPage tpgConnection;
        private TabPage tpgPrimaryScheme;
        private TabPage tpgSecondaryScheme;
        private HintTextBox txtServerAddress;
        private CheckBox chkUseProxy;
        private HintTextBox txtProxyHost;
        private HintTextBox txtTimeout;
        private ChartColorSchemePanel pnlPrimaryScheme;
        private ChartColorSchemePanel pnlSecondaryScheme;

        private OptionsDialog(AccessFlags access)
        {
            this.access = access;
            // Must run first: it creates every control that the following lines set, and those
            // fields are null until then.
            this.InitializeComponent();
            this.Text = LangManager.Current.FormMain_smiOptions;
            this.txtServerAddress.CorrectWidth("Server address");
            this.txtProxyHost.CorrectWidth("Proxy host");
            this.txtTimeout.CorrectWidth("Timeout (seconds)");
            this.SetDescription(LangManager.Current.FormMain_smiOptions);
            this.tpgPrimaryScheme.Text = LangManager.Current.Graph_Title_ForexInitial;
            this.tpgSecondaryScheme.Text = LangManager.Current.Graph_Title_BalanceInitial;
            this.SetOkButtonHidden((access & AccessFlags.Write) == 0);

            this.txtServerAddress.Text = SettingsStore.GetServerAddress();
            this.chkUseProxy.Checked = SettingsStore.GetUseProxy();
            this.txtProxyHost.Text = SettingsStore.GetProxyHost();
            this.txtTimeout.Show(SettingsStore.GetTimeout());
            this.pnlPrimaryScheme.ColorScheme = ColorSchemeSettings.GetPrimaryScheme();
            this.pnlSecondaryScheme.ColorScheme = ColorSchemeSettings.GetSecondaryScheme();
        }

        public static void Show(AccessFlags access)
        {
            // The using block disposes the dialog once the modal loop returns, whatever the
            // result.
            using (OptionsDialog form = new OptionsDialog(access))
                form.ShowDialog();
        }

        /// <summary>
        /// The services need an address, and the timeout is a whole number of seconds above 0;
        /// otherwise the field is flagged and the dialog stays open.
        /// </summary>
        protected override void OnConfirm()
        {
            // The connection tab is brought forward first, so that a flagged field is in view even
            // when a scheme tab was open.
            this.tabOptions.SelectedTab = this.tpgConnection;
            // A true result stops the confirm before anything is stored.
            if (this.txtServerAddress.ValidateHint()) return;
            // For example, a timeout of "0" or "-5" gives a value of at most 0, which is flagged.
            if (this.txtTimeout.ToInt() <= 0)
            {
                this.txtTimeout.ShowHintWarning();
                return;
            }

            // Nothing is written until both checks pass, so a rejected confirm leaves the stored
            // values as they were.
            SettingsStore.SetServerAddress(this.txtServerAddress.Text.Trim());
            SettingsStore.SetUseProxy(this.chkUseProxy.Checked);
            SettingsStore.SetProxyHost(this.txtProxyHost.Text.Trim());
            SettingsStore.SetTimeout(this.txtTimeout.ToInt());
            ColorSchemeSettings.SetPrimaryScheme(this.pnlPrimaryScheme.ColorScheme);
            ColorSchemeSettings.SetSecondaryScheme(this.pnlSecondaryScheme.ColorScheme);
            // The base call comes last, after every value has been stored.
            base.OnConfirm();
        }

        private void InitializeComponent()
        {
            this.tabOptions = new TabControl();
            this.tpgConnection = new TabPage();
            this.tpgPrimaryScheme = new TabPage();
            this.tpgSecondaryScheme = new TabPage();
            this.txtServerAddress = new HintTextBox();
            this.chkUseProxy = new CheckBox();
            this.txtProxyHost = new HintTextBox();
            this.txtTimeout = new HintTextBox();
            this.pnlPrimaryScheme = new ChartColorSchemePanel();
            this.pnlSecondaryScheme = new ChartColorSchemePanel();
            this.tabOptions.SuspendLayout();
            this.tpgConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtServerAddress, txtProxyHost, txtTimeout: the constructor puts their captions at
            // their left
            // 
            this.txtServerAddress.Location = new Point(12, 15);
            this.txtServerAddress.Size = new Size(508, 20);
            this.txtServerAddress.TabIndex = 0;
            // 
            // chkUseProxy
            // 
            this.chkUseProxy.Location = new Point(160, 45);
            this.chkUseProxy.Size = new Size(200, 20);
            this.chkUseProxy.TabIndex = 1;
            this.chkUseProxy.Text = "Use proxy";
            // 
            // txtProxyHost
            // 
            this.txtProxyHost.Location = new Point(12, 75);
            this.txtProxyHost.Size = new Size(508, 20);
            this.txtProxyHost.TabIndex = 2;
            // 
            // txtTimeout
            // 
            this.txtTimeout.Location = new Point(12, 105);
            this.txtTimeout.Size = new Size(228, 20);
            this.txtTimeout.TabIndex = 3;
            // 
            // tpgConnection
            // 
            this.tpgConnection.Controls.Add(this.txtServerAddress);
            this.tpgConnection.Controls.Add(this.chkUseProxy);
            this.tpgConnection.Controls.Add(this.txtProxyHost);
            this.tpgConnection.Controls.Add(this.txtTimeout);
            this.tpgConnection.Text = LangManager.Current.FormDataCenter_lblConnectionServer;
            // 
            // pnlPrimaryScheme, pnlSecondaryScheme
            // 
            this.pnlPrimaryScheme.Dock = DockStyle.Fill;
            this.tpgPrimaryScheme.Controls.Add(this.pnlPrimaryScheme);
            this.pnlSecondaryScheme.Dock = DockStyle.Fill;
            this.tpgSecondaryScheme.Controls.Add(this.pnlSecondaryScheme);
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tpgConnection);
            this.tabOptions.Controls.Add(this.tpgPrimaryScheme);
            this.tabOptions.Controls.Add(this.tpgSecondaryScheme);
            this.tabOptions.Dock = DockStyle.Fill;
            this.tabOptions.TabIndex = 0;
            // 
            // OptionsDialog
            // 
            this.ClientSize = new Size(840, 720);
            this.Controls.Add(this.tabOptions);
            this.tabOptions.BringToFront();
            this.tpgConnection.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
