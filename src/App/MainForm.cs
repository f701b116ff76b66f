/*
 * Runs the main window: a menu strip, a tab window and a gold banner that shows exception
 * messages. The constructor builds the designer controls and then fills the menu text from the
 * current language. The first two tab pages stay open for good, while script rule and indicator
 * tabs are added on demand and are created again after being closed. The View menu is rebuilt
 * every time it opens, and Close All removes every tab after the first two. An update check can
 * run on a background thread, and it hands its result back to the UI thread through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.StringTables;
using Dialogs;
using DrasaVo.Core.Exceptions;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using NeoTabControlLibrary;

namespace App
{
	public partial class MainForm : Form
	{
		private const int __labelMargin = 10;

		private const int chartArrowMargin = 30;

		private const int chartArrowBottomMargin = 5;

		/// <summary>
		/// Created in SetupSmiKeys rather than by the designer. It is shared by the View menu,
		/// which re-adds it on each opening, and by OnKeyUp.
		/// </summary>
		private ToolStripMenuItem smiCloseAll;
		private System.ComponentModel.IContainer components = null;
		private MenuStrip msMain;
		private ToolStripMenuItem smiFile;
		private ToolStripMenuItem smiSettings;
		private ToolStripMenuItem smiTools;
		private ToolStripMenuItem smiAbout;
		private ToolStripMenuItem smiIndicators;
		private ToolStripMenuItem smiIndicatorsCalcTest;
		private ToolStripMenuItem smiDataCenter;
		private ToolStripMenuItem smiCheckForUpdate;
		private ToolStripMenuItem smiGoToWebsite;
		private ToolStripMenuItem smiInstruments;
		private ToolStripMenuItem smiBrokerRefunds;
		private ToolStripMenuItem smiView;
		private TabWindow twpsMain;
		private ToolStripMenuItem smiExit;
		private ToolStripMenuItem smiOptions;
		private ToolStripMenuItem smiAboutApp;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem smiLaunchMT4Runner;
		private ToolStripMenuItem smiLanguage;
		private AutoHidePanel panExceptions;
		private Label lblExceptionMsg;
		private PictureBox picExceptions;
		private ToolStripMenuItem smiUpdateNow;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem smiImport;
		private ToolStripMenuItem smiImportPriceData;
		private ToolStripMenuItem smiImportMTOrders;
		private ToolStripMenuItem smiPTestMenuItem;

		public MainForm()
		{
			this.alertsToTabIndex = new List<AlertTabLink>();
			this.alerts = new List<Alert>();

			// InitText must come after this call, since it writes the Text of menu items that this
			// call creates.
			InitializeComponent();

			this.InitText();

			this.smiIndicators.Visible = false;
			this.Icon = ChartResources.MainFormIcon();
			// This plain version title is replaced by UpdateTitle, which adds the licensed-to
			// subtitle.
			this.Text = ProductInfo.GetProductVersion();
			SettingsStore.SetEnableLogging(false);
			this.smiCheckForUpdate.Visible = false;
			ScriptRuleSelection.CurrentPreset = this;
		}

		private void InitText()
		{
			this.smiFile.Text = LangManager.Current.FormMain_smiFile;
			this.smiExit.Text = LangManager.Current.FormMain_smiExit;
			this.smiView.Text = LangManager.Current.FormMain_smiView;
			this.smiSettings.Text = LangManager.Current.FormMain_smiSettings;
			this.smiLanguage.Text = LangManager.Current.FormMain_smiLanguage;
			this.smiDataCenter.Text = LangManager.Current.FormMain_smiDataCenter;
			this.smiInstruments.Text = LangManager.Current.FormMain_smiInstruments;
			this.smiBrokerRefunds.Text = LangManager.Current.FormMain_smiBrokerRefunds;
			this.smiOptions.Text = LangManager.Current.FormMain_smiOptions;
			this.smiImport.Text = LangManager.Current.FormMain_smiImport;
			this.smiImportPriceData.Text = LangManager.Current.FormMain_smiImportPriceData;
			this.smiImportMTOrders.Text = LangManager.Current.FormMain_smiImportMTOrders;
			this.smiIndicators.Text = LangManager.Current.FormMain_smiIndicators;
			this.smiIndicatorsCalcTest.Text = LangManager.Current.FormMain_smiIndicatorsCalcTest;
			this.smiTools.Text = LangManager.Current.FormMain_smiTools;
			this.smiLaunchMT4Runner.Text = LangManager.Current.FormMain_smiLaunchMT4Runner;
			this.smiAbout.Text = LangManager.Current.FormMain_smiAbout;
			this.smiGoToWebsite.Text = LangManager.Current.FormMain_smiGoToWebsite;
			this.smiCheckForUpdate.Text = LangManager.Current.FormMain_smiCheckForUpdate;
			this.smiAboutApp.Text = LangManager.Current.FormMain_smiAboutApp;
			this.smiUpdateNow.Text = LangManager.Current.FormMain_smiUpdateNow;
		}

		/// <summary>
		/// The two View items added here sit at positions 0 and 1, which smiView_DropDownOpening
		/// keeps and checks. This method also creates smiCloseAll, so it must run before the View
		/// menu opens or Ctrl+X is pressed.
		/// </summary>
		private void SetupSmiKeys()
		{
			ToolStripMenuItem smi;

			smi = new ToolStripMenuItem(this.tabChartDefault.Text);
			smi.ShortcutKeys = Keys.D1 | Keys.Control;
			smi.Click += this.tabChartDefault_Click;
			this.smiView.DropDownItems.Add(smi);

			smi = new ToolStripMenuItem(this.tabRefunds.Text);
			smi.ShortcutKeys = Keys.D2 | Keys.Control;
			smi.Click += this.tabRefunds_Click;
			this.smiView.DropDownItems.Add(smi);

			this.smiCloseAll = new ToolStripMenuItem(LangManager.Current.General_CloseAll);
			this.smiCloseAll.ShortcutKeys = Keys.X | Keys.Control;
			this.smiCloseAll.Click += new EventHandler(this.smiCloseAll_Click);

			//Language List
			ToolStripMenuItem lang;
			// The current language is checked and disabled so it cannot be picked again. Every
			// item shares smiLang_Click.
			foreach (string lang_text in LangManager.DisplayNames)
			{
				lang = new ToolStripMenuItem(lang_text);
				if (lang_text == LangManager.Current.Language_DisplayName)
				{
					lang.Checked = true;
					lang.Enabled = false;
				}
				lang.Click += new EventHandler(this.smiLang_Click);
				this.smiLanguage.DropDownItems.Add(lang);
			}

		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees Ctrl+X first. Catching it here keeps Close All
			// working even while its item is not in any menu.
			if (e.KeyData == (Keys.X | Keys.Control))
			{
				this.smiCloseAll.PerformClick();
			}
			base.OnKeyUp(e);
		}

		internal void UpdateTitle()
		{
			// The subtitle is built from the current user's full name, and then the version and
			// subtitle fill the string table's format.
			string subTitle = string.Format(LangManager.Current.FormMain_LicensedTo, AppSession.GetUserInformations().FullName);
			this.Text = string.Format(StringTable.GetString177(), ProductInfo.GetProductVersion(), subTitle);
		}


		/// <summary>
		/// Runs on a worker thread. It waits five seconds, asks whether updates exist, and if so
		/// posts __smiUpdateNow_Show to the UI thread, because the menu item must only be touched
		/// there. Any exception ends the thread quietly.
		/// </summary>
		private void __checkForNewVersionInBackground()
		{
			MethodInvoker xInvoker = null;

			try
			{
				System.Threading.Thread.Sleep(5000);  //wait for check
				bool xCheckResult = DownloadEvents.HasUpdates();
				if (xCheckResult)
				{
					if (xInvoker == null)
						xInvoker = __smiUpdateNow_Show;
					this.BeginInvoke(xInvoker);
				}
			}
			catch { }
		}

		/// <summary>
		/// May be raised on any thread. Off the UI thread it re-posts itself with the same
		/// arguments; on the UI thread it reveals the banner. The message and image are set only if
		/// the panel is actually visible after Reveal, and then it stays up for 30 seconds.
		/// </summary>
		private void __drasaVoExceptionHandler(object sender, ExceptionEventArgs e)
		{
			MethodInvoker xInvoker = () =>
			{
				this.__drasaVoExceptionHandler(sender, e);
			};

			if (this.InvokeRequired)
			{
				this.BeginInvoke(xInvoker);
			}
			else
			{
				this.panExceptions.Reveal();
				// Sending the menu to the back of the z-order makes it dock first, so it stays
				// above the top-docked banner.
				this.msMain.SendToBack();
				if (this.panExceptions.Visible)
				{
					this.picExceptions.Image = ChartResources.ExceptionBitmap();
					this.lblExceptionMsg.Text = LangHelper.ExceptionMsg(e.Exception);
					this.panExceptions.RevealForSeconds(30);
				}
			}
		}

		private void smiFileExit_Click(object sender, EventArgs e)
		{
			// Closed first: under Mono Application.Exit raises no FormClosed, where the size is saved.
			this.Close();
			Application.Exit();
		}

		private void smiView_DropDownOpening(object sender, EventArgs e)
		{
			// Drops everything after the two fixed items, including the Close All item and
			// separators from the last opening.
			while (this.smiView.DropDownItems.Count > 2)
				this.smiView.DropDownItems.RemoveAt(2);

			//but add separator and Charts, Transactions, CloseAll menu items
			(this.smiView.DropDownItems[0] as ToolStripMenuItem).Checked = this.twpsMain.SelectedTab == this.tabChartDefault;
			(this.smiView.DropDownItems[1] as ToolStripMenuItem).Checked = this.twpsMain.SelectedTab == this.tabRefunds;

			// With four tabs the menu becomes: 2 fixed items, a separator, 2 tab items, a
			// separator and Close All, which is 7 items. With only two tabs, just the fixed items
			// remain.
			if (this.twpsMain.TabPages.Count > 2)
			{
				this.smiView.DropDownItems.Add(new ToolStripSeparator());

				for (int xTabIndex = 2; xTabIndex < this.twpsMain.TabPages.Count; xTabIndex++)
				{
					NeoTabPage xTP = this.twpsMain.TabPages[xTabIndex] as NeoTabPage;

					ToolStripMenuItem mi = new ToolStripMenuItem(xTP.Text);
					mi.Checked = this.twpsMain.SelectedTab == xTP;
					// The page is kept in Tag, so the click selects whichever page this item was
					// built for.
					mi.Tag = xTP;
					mi.Click += new EventHandler(
						delegate (object x, EventArgs ea)
						{
							this.twpsMain.SelectTab(mi.Tag as NeoTabPage);
						}
					);
					this.smiView.DropDownItems.Add(mi);
                }

				this.smiView.DropDownItems.Add(new ToolStripSeparator());
				this.smiView.DropDownItems.Add(this.smiCloseAll);
			}
		}

		private void dataCenter_Click(object sender, EventArgs e)
		{
			// Closed for the import wizard with the price data changed: the data view follows.
			if (ScriptRuleSelection.IsEnabled())
				this.tabRefunds_Click(sender, e);
		}

		private void smiInstruments_Click(object sender, EventArgs e)
		{
			InstrumentsDialog.Show();
		}

		private void smiBrokerRefunds_Click(object sender, EventArgs e)
		{
			RefundRulesForm xFRM = new RefundRulesForm();
			xFRM.ShowDialog();
		}

		private void options_Click(object sender, EventArgs e)
		{
			OptionsDialog.Show(AccessFlags.All);
		}

		private void smiImportPriceData_Click(object sender, EventArgs e)
		{
			ChangeTracker.ImportPriceData();
		}

	    private void ImportMTOrder(object sender, EventArgs e)
	    {
			ImportMtOrdersDialog xFRM = new ImportMtOrdersDialog();
			// Nothing happens on cancel. On OK, the selection either only launches the runner or
			// is shown in an existing or new runner.
			if (xFRM.ShowDialog() == DialogResult.OK)
			{
				if (xFRM.IsLaunchOnly())
				{
					this.LaunchMT4Runner(xFRM.GetSelection(), true);
				}
				else
				{
					this.ShowOrCreateMT4Runner(xFRM.GetSelection(), true);
				}
			}
		}

		private void indicators_Click(object sender, EventArgs e)
		{
			// The indicator tab is created on first use and again once it was closed.
			if (this.tabIndicator == null || this.twpsMain.TabPages.IndexOf(this.tabIndicator) < 0)
			{
				this.tabIndicator = new AboutTab();
				this.tabIndicator.IsCloseable = true;
				this.twpsMain.TabPages.Add(this.tabIndicator);
			}

			//select this tab.
			if (this.twpsMain.SelectedTab != this.tabIndicator)
				this.twpsMain.SelectedIndex = this.twpsMain.TabPages.IndexOf(this.tabIndicator);
		}

		private void goToWebsite_Clicked(object sender, EventArgs e)
		{
			Process.Start(AppSession.GetWebsiteUrl());
		}

		/// <summary>
		/// Each click flips the checked state, and a background check starts only when it becomes
		/// checked.
		/// </summary>
		private void smiCheckForUpdate_Click(object sender, EventArgs e)
		{
			// Does not repeat the comment above; see it for the toggle rule.
			this.smiCheckForUpdate.Checked = !this.smiCheckForUpdate.Checked;
			if (this.smiCheckForUpdate.Checked)
			{
				Thread t = new Thread(__checkForNewVersionInBackground);
				// As a background thread it does not keep the process alive when the app exits.
				t.IsBackground = true;
				t.Start();
			}
		}

		private void smiAbout_Click(object sender, EventArgs e)
		{
			AboutDialog.Show();
		}


		private void smiUpdateNow_Click(object sender, EventArgs e)
		{
			// The app exits only when the download form reports success.
			if (UpdateProgressForm.ShowForDownload())
			{
				Application.Exit();
			}
		}

		/// <summary>
		/// Only one script rule tab exists at a time. While it is open, later calls just select it
		/// and ignore the new rule and data source; once closed, the next call opens a new one.
		/// </summary>
		public void OpenScriptRuleTab(ScriptRule scriptRule, DataSource dataSource)
		{
			if (this.tabScriptRule == null || this.twpsMain.TabPages.IndexOf(this.tabScriptRule) < 0)
			{
				// The tab works on a clone, so edits there do not touch the caller's rule. Rank is
				// copied onto the clone explicitly.
				ScriptRule xRule = ScriptRule.MakeClone(scriptRule);
				xRule.Rank = scriptRule.Rank;

				this.tabScriptRule = new ScriptRuleTab(xRule, dataSource);
				this.tabScriptRule.IsCloseable = true;
				this.twpsMain.TabPages.Add(this.tabScriptRule);
			}

			//select this tab.
			if (this.twpsMain.SelectedTab != this.tabScriptRule)
				this.twpsMain.SelectedIndex = this.twpsMain.TabPages.IndexOf(this.tabScriptRule);
		}

		public void ShowDataSourceTab(DataSource dataSource)
		{
			//select this tab.
			if (this.twpsMain.SelectedTab != this.tabRefunds)
				this.twpsMain.SelectedIndex = this.twpsMain.TabPages.IndexOf(this.tabRefunds);

			this.tabRefunds.ShowDataSource(dataSource);
		}


		#region Clean Up
		// Clean up any resources being used
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Lays out the window. The exception panel is docked to the top at 30 pixels and starts
		/// hidden, the tab window fills the rest, and KeyPreview lets OnKeyUp see keys before the
		/// child controls do.
		/// </summary>
		private void InitializeComponent()
		{
			this.msMain = new MenuStrip();
			this.smiFile = new ToolStripMenuItem();
			this.smiExit = new ToolStripMenuItem();
			this.smiView = new ToolStripMenuItem();
			this.smiSettings = new ToolStripMenuItem();
			this.smiLanguage = new ToolStripMenuItem();
			this.smiDataCenter = new ToolStripMenuItem();
			this.smiInstruments = new ToolStripMenuItem();
			this.smiBrokerRefunds = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.smiOptions = new ToolStripMenuItem();
			this.smiImport = new ToolStripMenuItem();
			this.smiImportPriceData = new ToolStripMenuItem();
			this.smiImportMTOrders = new ToolStripMenuItem();
			this.smiIndicators = new ToolStripMenuItem();
			this.smiIndicatorsCalcTest = new ToolStripMenuItem();
			this.smiTools = new ToolStripMenuItem();
			this.smiLaunchMT4Runner = new ToolStripMenuItem();
			this.smiAbout = new ToolStripMenuItem();
			this.smiGoToWebsite = new ToolStripMenuItem();
			this.smiCheckForUpdate = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.smiAboutApp = new ToolStripMenuItem();
			this.smiPTestMenuItem = new ToolStripMenuItem();
			this.smiUpdateNow = new ToolStripMenuItem();
			this.twpsMain = new TabWindow();
			this.panExceptions = new AutoHidePanel();
			this.lblExceptionMsg = new Label();
			this.picExceptions = new PictureBox();
			this.msMain.SuspendLayout();
			((ISupportInitialize)(this.twpsMain)).BeginInit();
			this.panExceptions.SuspendLayout();
			((ISupportInitialize)(this.picExceptions)).BeginInit();
			this.SuspendLayout();
			// 
			// msMain
			// 
			this.msMain.Items.AddRange(new ToolStripItem[] {
            this.smiFile,
            this.smiView,
            this.smiSettings,
            this.smiImport,
            this.smiIndicators,
            this.smiTools,
            this.smiAbout,
            this.smiUpdateNow});
			this.msMain.Location = new System.Drawing.Point(0, 0);
			this.msMain.Name = "msMain";
			this.msMain.Size = new System.Drawing.Size(1012, 24);
			this.msMain.TabIndex = 0;
			this.msMain.Text = "msMain";
			// 
			// smiFile
			// 
			this.smiFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiExit});
			this.smiFile.Name = "smiFile";
			this.smiFile.Size = new System.Drawing.Size(37, 20);
			this.smiFile.Text = "File";
			// 
			// smiExit
			// 
			this.smiExit.Image = ChartResources.ExitBitmap();
			this.smiExit.Name = "smiExit";
			this.smiExit.Size = new System.Drawing.Size(92, 22);
			this.smiExit.Text = "Exit";
			this.smiExit.Click += new EventHandler(this.smiFileExit_Click);
			// 
			// smiView
			// 
			this.smiView.DropDownOpening += new EventHandler(this.smiView_DropDownOpening);
			this.smiView.Name = "smiView";
			this.smiView.Size = new System.Drawing.Size(44, 20);
			this.smiView.Text = "View";
			// 
			// smiSettings
			// 
			this.smiSettings.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiLanguage,
            this.smiDataCenter,
            this.smiInstruments,
            this.smiBrokerRefunds,
            this.toolStripSeparator2,
            this.smiOptions});
			this.smiSettings.Name = "smiSettings";
			this.smiSettings.Size = new System.Drawing.Size(61, 20);
			this.smiSettings.Text = "Settings";
			// 
			// smiLanguage
			// 
			this.smiLanguage.Name = "smiLanguage";
			this.smiLanguage.Size = new System.Drawing.Size(180, 22);
			this.smiLanguage.Text = "Language";
			// 
			// smiDataCenter
			// 
			this.smiDataCenter.Image = ChartResources.DataCenterBitmap();
			this.smiDataCenter.Name = "smiDataCenter";
			this.smiDataCenter.ShortcutKeys = Keys.F2;
			this.smiDataCenter.Size = new System.Drawing.Size(180, 22);
			this.smiDataCenter.Text = "Data Center";
			this.smiDataCenter.Click += new EventHandler(this.dataCenter_Click);
			// 
			// smiInstruments
			// 
			this.smiInstruments.Image = ChartResources.InstrumentsBitmap();
			this.smiInstruments.Name = "smiInstruments";
			this.smiInstruments.ShortcutKeys = Keys.F3;
			this.smiInstruments.Size = new System.Drawing.Size(180, 22);
			this.smiInstruments.Text = "Instruments";
			this.smiInstruments.Click += new EventHandler(this.smiInstruments_Click);
			// 
			// smiBrokerRefunds
			// 
			this.smiBrokerRefunds.Name = "smiBrokerRefunds";
			this.smiBrokerRefunds.ShortcutKeys = Keys.F4;
			this.smiBrokerRefunds.Size = new System.Drawing.Size(180, 22);
			this.smiBrokerRefunds.Text = "Broker Refunds";
			this.smiBrokerRefunds.Click += new EventHandler(this.smiBrokerRefunds_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
			// 
			// smiOptions
			// 
			this.smiOptions.Name = "smiOptions";
			this.smiOptions.ShortcutKeys = Keys.Control | Keys.O;
			this.smiOptions.Size = new System.Drawing.Size(180, 22);
			this.smiOptions.Text = "Options";
			this.smiOptions.Click += new EventHandler(this.options_Click);
			// 
			// smiImport
			// 
			this.smiImport.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiImportPriceData,
            this.smiImportMTOrders});
			this.smiImport.Name = "smiImport";
			this.smiImport.Size = new System.Drawing.Size(55, 20);
			this.smiImport.Text = "Import";
			// 
			// smiImportPriceData
			// 
			this.smiImportPriceData.Image = ChartResources.ImportPriceDataBitmap();
			this.smiImportPriceData.Name = "smiImportPriceData";
			this.smiImportPriceData.Size = new System.Drawing.Size(212, 22);
			this.smiImportPriceData.Text = "Price Data (Norm. Tick CSV)";
			this.smiImportPriceData.Click += new EventHandler(this.smiImportPriceData_Click);
			// 
			// smiImportMTOrders
			// 
			this.smiImportMTOrders.Image = ChartResources.ImportMTOrdersBitmap();
			this.smiImportMTOrders.Name = "smiImportMTOrders";
			this.smiImportMTOrders.Size = new System.Drawing.Size(212, 22);
			this.smiImportMTOrders.Text = "MetaTrader Orders (HTML)...";
			this.smiImportMTOrders.Click += new EventHandler(this.ImportMTOrder);
			// 
			// smiIndicators
			// 
			this.smiIndicators.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiIndicatorsCalcTest});
			this.smiIndicators.Name = "smiIndicators";
			this.smiIndicators.Size = new System.Drawing.Size(71, 20);
			this.smiIndicators.Text = "Indicators";
			// 
			// smiIndicatorsCalcTest
			// 
			this.smiIndicatorsCalcTest.Name = "smiIndicatorsCalcTest";
			this.smiIndicatorsCalcTest.Size = new System.Drawing.Size(159, 22);
			this.smiIndicatorsCalcTest.Text = "Calculation Test";
			this.smiIndicatorsCalcTest.Click += new EventHandler(this.indicators_Click);
			// 
			// smiTools
			// 
			this.smiTools.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiLaunchMT4Runner});
			this.smiTools.Name = "smiTools";
			this.smiTools.Size = new System.Drawing.Size(48, 20);
			this.smiTools.Text = "Tools";
			// 
			// smiLaunchMT4Runner
			// 
			this.smiLaunchMT4Runner.Name = "smiLaunchMT4Runner";
			this.smiLaunchMT4Runner.Size = new System.Drawing.Size(190, 22);
			this.smiLaunchMT4Runner.Text = "Launch MT4/MT5 Runner";
			this.smiLaunchMT4Runner.Click += new EventHandler(this.smiLaunchMT4Runner_Click);
			// 
			// smiAbout
			// 
			this.smiAbout.DropDownItems.AddRange(new ToolStripItem[] {
            this.smiGoToWebsite,
            this.smiCheckForUpdate,
            this.toolStripSeparator1,
            this.smiAboutApp,
            this.smiPTestMenuItem});
			this.smiAbout.Name = "smiAbout";
			this.smiAbout.Size = new System.Drawing.Size(52, 20);
			this.smiAbout.Text = "Help";
			// 
			// smiGoToWebsite
			// 
			this.smiGoToWebsite.Image = ChartResources.WebsiteBitmap();
			this.smiGoToWebsite.Name = "smiGoToWebsite";
			this.smiGoToWebsite.Size = new System.Drawing.Size(229, 22);
			this.smiGoToWebsite.Text = "charting-product.example (Website)";
			this.smiGoToWebsite.Click += new EventHandler(this.goToWebsite_Clicked);
			// 
			// smiCheckForUpdate
			// 
			this.smiCheckForUpdate.Name = "smiCheckForUpdate";
			this.smiCheckForUpdate.Size = new System.Drawing.Size(229, 22);
			this.smiCheckForUpdate.Text = "Check for Update...";
			this.smiCheckForUpdate.Click += new EventHandler(this.smiCheckForUpdate_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(226, 6);
			// 
			// smiAboutApp
			// 
			this.smiAboutApp.Image = ChartResources.AboutAppBitmap();
			this.smiAboutApp.Name = "smiAboutApp";
			this.smiAboutApp.Size = new System.Drawing.Size(229, 22);
			this.smiAboutApp.Text = "About DrasaVo";
			this.smiAboutApp.Click += new EventHandler(this.smiAbout_Click);
			// 
			// smiPTestMenuItem
			// 
			this.smiPTestMenuItem.Name = "smiPTestMenuItem";
			this.smiPTestMenuItem.Size = new System.Drawing.Size(229, 22);
			this.smiPTestMenuItem.Text = "Test Mode";
			this.smiPTestMenuItem.Visible = false;
			this.smiPTestMenuItem.Click += new EventHandler(this.smiPTestMenuItem_Click); 
			// 
			// smiUpdateNow
			// 
			this.smiUpdateNow.Alignment = ToolStripItemAlignment.Right;
			this.smiUpdateNow.BackColor = System.Drawing.Color.Yellow;
			this.smiUpdateNow.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold);
			this.smiUpdateNow.ForeColor = System.Drawing.Color.Red;
			this.smiUpdateNow.Name = "smiUpdateNow";
			this.smiUpdateNow.Size = new System.Drawing.Size(227, 20);
			this.smiUpdateNow.Text = "New Version Available - Update Now";
			this.smiUpdateNow.Visible = false;
			this.smiUpdateNow.Click += new EventHandler(this.smiUpdateNow_Click);
			// 
			// twpsMain
			// 
			this.twpsMain.Dock = DockStyle.Fill;
			this.twpsMain.Location = new System.Drawing.Point(0, 54);
			this.twpsMain.Name = "twpsMain";
			this.twpsMain.RendererName = null;
			this.twpsMain.Size = new System.Drawing.Size(1012, 580);
			this.twpsMain.TabIndex = 2;
			this.twpsMain.Visible = false;
			// 
			// panExceptions
			// 
			this.panExceptions.BackColor = System.Drawing.Color.Gold;
			this.panExceptions.Controls.Add(this.picExceptions);
			this.panExceptions.Controls.Add(this.lblExceptionMsg);
			this.panExceptions.Dock = DockStyle.Top;
			this.panExceptions.Location = new System.Drawing.Point(0, 24);
			this.panExceptions.Name = "panExceptions";
			this.panExceptions.Size = new System.Drawing.Size(1012, 30);
			this.panExceptions.TabIndex = 1;
			this.panExceptions.Visible = false;
			// 
			// lblExceptionMsg
			// 
			this.lblExceptionMsg.AutoSize = true;
			this.lblExceptionMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
			this.lblExceptionMsg.Location = new System.Drawing.Point(48, 9);
			this.lblExceptionMsg.Name = "lblExceptionMsg";
			this.lblExceptionMsg.Size = new System.Drawing.Size(19, 13);
			this.lblExceptionMsg.TabIndex = 0;
			this.lblExceptionMsg.Text = "...";
			// 
			// picExceptions
			// 
			this.picExceptions.Location = new System.Drawing.Point(26, 7);
			this.picExceptions.Name = "picExceptions";
			this.picExceptions.Size = new System.Drawing.Size(16, 16);
			this.picExceptions.SizeMode = PictureBoxSizeMode.AutoSize;
			this.picExceptions.TabIndex = 1;
			this.picExceptions.TabStop = false;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = ChartResources.MainFormBackgroundBitmap();
			this.BackgroundImageLayout = ImageLayout.Zoom;
			this.ClientSize = new System.Drawing.Size(1012, 634);
			this.Controls.Add(this.twpsMain);
			this.Controls.Add(this.panExceptions);
			this.Controls.Add(this.msMain);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MainMenuStrip = this.msMain;
			this.Name = "FormMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "...";
			this.WindowState = FormWindowState.Maximized;
			this.msMain.ResumeLayout(false);
			this.msMain.PerformLayout();
			((ISupportInitialize)(this.twpsMain)).EndInit();
			this.panExceptions.ResumeLayout(false);
			this.panExceptions.PerformLayout();
			((ISupportInitialize)(this.picExceptions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void tabChartDefault_Click(object sender, EventArgs e)
		{
			this.twpsMain.SelectTab(this.tabChartDefault);
		}

		private void tabRefunds_Click(object sender, EventArgs e)
		{
			this.twpsMain.SelectTab(this.tabRefunds);
		}

		private void smiCloseAll_Click(object sender, EventArgs e)
		{
			// Each removal shifts later tabs down, so index 2 is removed until only the two fixed
			// tabs remain. After that the first tab is selected.
			while (this.twpsMain.TabPages.Count > 2)
			{
				this.twpsMain.RemoveAt(2);
			}
			this.twpsMain.SelectedIndex = 0;
		}

		/// <summary>
		/// Reached only through BeginInvoke from the update check, so it runs on the UI thread.
		/// </summary>
		private void __smiUpdateNow_Show()
		{
			this.smiUpdateNow.Visible = true;
		}
	}
}
