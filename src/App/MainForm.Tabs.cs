using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccountServices;
using Charting;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;

namespace App
{
    /// <summary>
    /// The main window's tabs: the two permanent ones, the chart and the data sources with their
    /// rules, and those opened on demand. On load the tabs, the View and Language menus, the
    /// title, the exception banner and the saved window size are set up; on close the size is
    /// saved.
    /// </summary>
    public partial class MainForm
    {
        private PriceChartTab tabChartDefault;
        private DataSourceTab tabRefunds;
        private AboutTab tabIndicator;
        private ScriptRuleTab tabScriptRule;
        private MT4RunnerTab tabMT4Runner;
        private List<Alert> alerts;
        private List<AlertTabLink> alertsToTabIndex;

        protected override void OnLoad(EventArgs e)
        {
            this.tabChartDefault = new PriceChartTab() { Text = "Chart" };
            this.tabRefunds = new DataSourceTab() { Text = "Data Sources", ChartTab = this.tabChartDefault };
            this.twpsMain.TabPages.Add(this.tabChartDefault);
            this.twpsMain.TabPages.Add(this.tabRefunds);
            this.tabRefunds.ShowDataSource(null);
            this.twpsMain.RendererName = "MarginBlue";
            this.twpsMain.Visible = true;

            this.SetupSmiKeys();
            this.UpdateTitle();
            DownloadManager.AddExceptionRaised(new EventHandler<ExceptionEventArgs>(this.__drasaVoExceptionHandler));

            // Zero means no size is saved yet: the form keeps its own.
            Size saved = new Size(SettingsStore.GetWindowWidth(), SettingsStore.GetWindowHeight());
            if (saved.Width > 0 && saved.Height > 0)
                this.Size = saved;

            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            DownloadManager.RemoveExceptionRaised(new EventHandler<ExceptionEventArgs>(this.__drasaVoExceptionHandler));

            // The size of the normal window, also when it closes maximized.
            Size size = this.WindowState == FormWindowState.Normal ? this.Size : this.RestoreBounds.Size;
            SettingsStore.SetWindowWidth(size.Width);
            SettingsStore.SetWindowHeight(size.Height);

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Selects the clicked language, keeps it for the next start and shows the menus in it.
        /// </summary>
        private void smiLang_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clicked = (ToolStripMenuItem)sender;
            if (!LangManager.SelectByDisplayName(clicked.Text))
                return;

            SettingsStore.SetCulture(LangManager.Current.Language_CodeName);
            foreach (ToolStripMenuItem lang in this.smiLanguage.DropDownItems)
            {
                lang.Checked = lang == clicked;
                lang.Enabled = !lang.Checked;
            }
            this.InitText();
            this.smiCloseAll.Text = LangManager.Current.General_CloseAll;
            this.UpdateTitle();
        }

        private void smiLaunchMT4Runner_Click(object sender, EventArgs e)
        {
            this.LaunchMT4Runner(null, false);
        }

        /// <summary>
        /// Test mode shows the Indicators menu with its calculation test, which the window hides
        /// otherwise.
        /// </summary>
        private void smiPTestMenuItem_Click(object sender, EventArgs e)
        {
            this.smiPTestMenuItem.Checked = !this.smiPTestMenuItem.Checked;
            this.smiIndicators.Visible = this.smiPTestMenuItem.Checked;
        }

        /// <summary>
        /// Shows the runner as ShowOrCreateMT4Runner does and joins it to the terminal.
        /// </summary>
        private void LaunchMT4Runner(List<SPOrder> orders, bool imported)
        {
            this.ShowOrCreateMT4Runner(orders, imported);
            this.tabMT4Runner.Launch();
        }

        /// <summary>
        /// The runner's tab is created on first use and added again once closed; imported orders
        /// are shown in it.
        /// </summary>
        private void ShowOrCreateMT4Runner(List<SPOrder> orders, bool imported)
        {
            if (this.tabMT4Runner == null)
                this.tabMT4Runner = new MT4RunnerTab() { IsCloseable = true };
            if (this.twpsMain.TabPages.IndexOf(this.tabMT4Runner) < 0)
                this.twpsMain.TabPages.Add(this.tabMT4Runner);
            this.twpsMain.SelectTab(this.tabMT4Runner);

            if (imported)
                this.tabMT4Runner.ShowOrders(orders);
        }
    }

    /// <summary>
    /// An alert of the main window, and the link of an alert to the tab it belongs to; the
    /// window keeps lists of both.
    /// </summary>
    public class Alert
    {
    }

    public class AlertTabLink
    {
    }
}
