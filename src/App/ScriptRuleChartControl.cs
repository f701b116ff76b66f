/*
 * Shows a set of script rules on one of two charts chosen from a toolbar: a line view that draws
 * each rule's last play on a PriceChart, and a period view that turns each play into balance bars
 * on a BalanceChart, with an optional detail list. Button handlers set the view mode and period,
 * bring the matching panel to the front, then call OptionsChanged, which redraws from the rules
 * stored by LoadScriptRules. Until rules are loaded, OptionsChanged only updates the detail list's
 * visibility. ShowLoading and HideLoading bracket slow work with a visible label.
 */
namespace App {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DrasaVo.Core.Enums;
    using Dortavik.Library.Extensions;

    using global::DrasaVo.Core.Models;
    using DrasaVo.Core.Languages;

    using global::App.StringTables;
    using global::Dialogs;

    using global::System.Drawing;
    using global::AccountServices;
    using global::Charting;
    using global::DrasaVo.Core;

    public partial class ScriptRuleChartControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel panChart;
        private Panel panBasketChart;
        private PriceChart zedChart;
        private BalanceChart zedChartBasket;
        private DetailListView lstDetails;
        private ToolStrip tsMenu;
        private ToolStripButton tsbDetails;
        private ToolStripButton tsbMoneyBox;
        private ToolStripButton tsbDaily;
        private ToolStripButton tsb5Min;
        private ToolStripButton tsbHourly;
        private ToolStripButton tsbWeekly;
        private ToolStripButton tsbDetailList;
        private Label lblSpacer;
        private Label lblLoading;

        /// <summary>
        /// Decides which chart OptionsChanged redraws. It starts as Lines, which matches panChart
        /// being frontmost when the control is created.
        /// </summary>
        private ViewMode chartSelectMode;
        /// <summary>
        /// Read only in TimeFrame mode, and every handler that selects that mode sets this first,
        /// so its default value is never used.
        /// </summary>
        private TimeFrames tickTimeFrame;
        /// <summary>
        /// Held by reference and enumerated again on every redraw, so a lazy sequence is
        /// re-evaluated each time.
        /// </summary>
        private IEnumerable<ScriptRule> scriptRules;

        public ScriptRuleChartControl()
        {
            InitializeComponent();
            InitializeLanguage();

            ChartSetup.InitializeControls(zedChart);
            ChartSetup.InitializeControls(zedChartBasket);

            chartSelectMode = ViewMode.Lines;
            tsbDetails.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added earlier sit higher in the z-order, so lblLoading starts above both panels
        /// and panChart above panBasketChart. This is why the line view shows first.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panChart = new Panel();
            panBasketChart = new Panel();
            tsMenu = new ToolStrip();
            tsbDetails = new ToolStripButton();
            tsb5Min = new ToolStripButton();
            tsbHourly = new ToolStripButton();
            tsbDaily = new ToolStripButton();
            tsbWeekly = new ToolStripButton();
            tsbMoneyBox = new ToolStripButton();
            tsbDetailList = new ToolStripButton();
            lblSpacer = new Label();
            lblLoading = new Label();
            zedChart = new PriceChart();
            zedChartBasket = new BalanceChart();
            lstDetails = new DetailListView();
            panChart.SuspendLayout();
            panBasketChart.SuspendLayout();
            tsMenu.SuspendLayout();
            SuspendLayout();

            // panChart
            panChart.Controls.Add(zedChart);
            panChart.Dock = DockStyle.Fill;
            panChart.Location = new Point(0, 28);
            panChart.Name = StringTable.GetString508();
            panChart.Size = new Size(1114, 654);
            panChart.TabIndex = 2;

            // panBasketChart
            panBasketChart.Controls.Add(zedChartBasket);
            panBasketChart.Controls.Add(lstDetails);
            panBasketChart.Dock = DockStyle.Fill;
            panBasketChart.Location = new Point(0, 28);
            panBasketChart.Name = StringTable.GetString509();
            panBasketChart.Size = new Size(1114, 654);
            panBasketChart.TabIndex = 3;

            // tsMenu
            tsMenu.Items.AddRange(new ToolStripItem[] {
                tsbDetails,
                tsb5Min,
                tsbHourly,
                tsbDaily,
                tsbWeekly,
                tsbMoneyBox,
                tsbDetailList });
            tsMenu.Location = new Point(0, 3);
            tsMenu.Name = StringTable.GetString092();
            tsMenu.Size = new Size(1114, 25);
            tsMenu.TabIndex = 1;
            tsMenu.Text = StringTable.GetString092();

            // tsbDetails
            tsbDetails.Checked = true;
            tsbDetails.CheckOnClick = true;
            tsbDetails.CheckState = CheckState.Checked;
            tsbDetails.Image = ChartResources.LinesBitmap();
            tsbDetails.ImageTransparentColor = Color.Magenta;
            tsbDetails.Margin = new Padding(2, 1, 0, 2);
            tsbDetails.Name = StringTable.GetString510();
            tsbDetails.Size = new Size(54, 22);
            tsbDetails.Text = StringTable.GetString511();
            tsbDetails.ToolTipText = StringTable.GetString512();
            tsbDetails.Click += new EventHandler(tsbDetails_Click);

            // tsb5Min
            tsb5Min.ImageTransparentColor = Color.Magenta;
            tsb5Min.Margin = new Padding(2, 1, 0, 2);
            tsb5Min.Name = StringTable.GetString513();
            tsb5Min.Size = new Size(37, 22);
            tsb5Min.Text = StringTable.GetString514();
            tsb5Min.Click += new EventHandler(tsb5Minutely_Click);

            // tsbHourly
            tsbHourly.ImageTransparentColor = Color.Magenta;
            tsbHourly.Margin = new Padding(2, 1, 0, 2);
            tsbHourly.Name = StringTable.GetString515();
            tsbHourly.Size = new Size(49, 22);
            tsbHourly.Text = StringTable.GetString516();
            tsbHourly.Click += new EventHandler(tsbHourly_Click);

            // tsbDaily
            tsbDaily.CheckOnClick = true;
            tsbDaily.ImageTransparentColor = Color.Magenta;
            tsbDaily.Margin = new Padding(2, 1, 0, 2);
            tsbDaily.Name = StringTable.GetString517();
            tsbDaily.Size = new Size(49, 22);
            tsbDaily.Text = StringTable.GetString518();
            tsbDaily.Click += new EventHandler(tsbDaily_Click);

            // tsbWeekly
            tsbWeekly.ImageTransparentColor = Color.Magenta;
            tsbWeekly.Margin = new Padding(2, 1, 0, 2);
            tsbWeekly.Name = StringTable.GetString519();
            tsbWeekly.Size = new Size(43, 22);
            tsbWeekly.Text = StringTable.GetString520();
            tsbWeekly.Click += new EventHandler(tsbWeekly_Click);

            // tsbMoneyBox
            tsbMoneyBox.Alignment = ToolStripItemAlignment.Right;
            tsbMoneyBox.CheckOnClick = true;
            tsbMoneyBox.ForeColor = Color.Navy;
            tsbMoneyBox.Image = ChartResources.MoneyBoxBitmap();
            tsbMoneyBox.ImageTransparentColor = Color.Magenta;
            tsbMoneyBox.Margin = new Padding(2, 1, 0, 2);
            tsbMoneyBox.Name = StringTable.GetString521();
            tsbMoneyBox.Size = new Size(93, 22);
            tsbMoneyBox.Text = StringTable.GetString522();
            tsbMoneyBox.ToolTipText = StringTable.GetString523();
            tsbMoneyBox.Click += new EventHandler(tsbMoneyBox_Click);

            // tsbDetailList
            tsbDetailList.Alignment = ToolStripItemAlignment.Right;
            tsbDetailList.CheckOnClick = true;
            tsbDetailList.Enabled = false;
            tsbDetailList.ImageTransparentColor = Color.Magenta;
            tsbDetailList.Margin = new Padding(2, 1, 0, 2);
            tsbDetailList.Name = StringTable.GetString524();
            tsbDetailList.Size = new Size(62, 22);
            tsbDetailList.Text = StringTable.GetString525();
            tsbDetailList.Click += new EventHandler(tsbDetailList_Click);

            // lblSpacer
            lblSpacer.Dock = DockStyle.Top;
            lblSpacer.Location = new Point(0, 0);
            lblSpacer.Name = StringTable.GetString117();
            lblSpacer.Size = new Size(1114, 3);
            lblSpacer.TabIndex = 0;

            // lblLoading
            lblLoading.Anchor = AnchorStyles.None;
            lblLoading.BorderStyle = BorderStyle.FixedSingle;
            lblLoading.Font = new Font(StringTable.GetString258(), 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            lblLoading.ForeColor = Color.Red;
            lblLoading.Location = new Point(447, 307);
            lblLoading.Name = StringTable.GetString526();
            lblLoading.Size = new Size(220, 56);
            lblLoading.TabIndex = 4;
            lblLoading.Text = StringTable.GetString527();
            lblLoading.TextAlign = ContentAlignment.MiddleCenter;
            lblLoading.Visible = false;

            // zedChart
            zedChart.Dock = DockStyle.Fill;
            zedChart.IsAutoScrollRange = true;
            zedChart.IsEnableVPan = false;
            zedChart.IsEnableVZoom = false;
            zedChart.IsSynchronizeXAxes = true;
            zedChart.Location = new Point(0, 0);
            zedChart.Name = StringTable.GetString300();
            zedChart.ScrollGrace = 0D;
            zedChart.ScrollMaxX = 0D;
            zedChart.ScrollMaxY = 0D;
            zedChart.ScrollMaxY2 = 0D;
            zedChart.ScrollMinX = 0D;
            zedChart.ScrollMinY = 0D;
            zedChart.ScrollMinY2 = 0D;
            zedChart.Size = new Size(1114, 654);
            zedChart.TabIndex = 0;

            // zedChartBasket
            zedChartBasket.Dock = DockStyle.Fill;
            zedChartBasket.IsAutoScrollRange = true;
            zedChartBasket.IsEnableVPan = false;
            zedChartBasket.IsEnableVZoom = false;
            zedChartBasket.IsSynchronizeXAxes = true;
            zedChartBasket.Location = new Point(0, 0);
            zedChartBasket.Name = StringTable.GetString528();
            zedChartBasket.ScrollGrace = 0D;
            zedChartBasket.ScrollMaxX = 0D;
            zedChartBasket.ScrollMaxY = 0D;
            zedChartBasket.ScrollMaxY2 = 0D;
            zedChartBasket.ScrollMinX = 0D;
            zedChartBasket.ScrollMinY = 0D;
            zedChartBasket.ScrollMinY2 = 0D;
            zedChartBasket.Size = new Size(736, 654);
            zedChartBasket.TabIndex = 0;

            // lstDetails
            lstDetails.Dock = DockStyle.Right;
            lstDetails.Location = new Point(736, 0);
            lstDetails.Name = StringTable.GetString529();
            lstDetails.Size = new Size(378, 654);
            lstDetails.TabIndex = 1;
            lstDetails.UseCompatibleStateImageBehavior = false;
            lstDetails.Visible = false;

            // ScriptRuleChartControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblLoading);
            Controls.Add(panChart);
            Controls.Add(panBasketChart);
            Controls.Add(tsMenu);
            Controls.Add(lblSpacer);
            Name = StringTable.GetString530();
            Size = new Size(1114, 682);
            panChart.ResumeLayout(false);
            panBasketChart.ResumeLayout(false);
            tsMenu.ResumeLayout(false);
            tsMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region "Shared Functions"

        private void InitializeLanguage()
        {
            tsbDetails.Text = LangManager.Current.ScriptRuleChartControl_tsbLines;
            // The button names do not match their captions. tsb5Min shows Daily, tsbHourly Weekly,
            // tsbDaily Monthly and tsbWeekly Yearly. Their click handlers set TimeFrames.D1,
            // W1, MN1 and YR1 to match these captions.
            tsb5Min.Text = LangManager.Current.TimeFrame_Daily;
            tsbHourly.Text = LangManager.Current.TimeFrame_Weekly;
            tsbDaily.Text = LangManager.Current.TimeFrame_Monthly;
            tsbWeekly.Text = LangManager.Current.TimeFrame_Yearly;
            tsbDetailList.Text = LangManager.Current.ScriptRuleChartControl_tsbDetailList;
            tsbMoneyBox.Text = LangManager.Current.Term_MoneyBox;

            tsbDetails.ToolTipText = LangManager.Current.ScriptRuleChartControl_tipLines;
            tsbMoneyBox.ToolTipText = LangManager.Current.ScriptRuleChartControl_tipMoneyBox;
            lblLoading.Text = LangManager.Current.General_Loading;
        }

        public void LoadScriptRules(IEnumerable<ScriptRule> rules)
        {
            scriptRules = rules;

            OptionsChanged();
        }

        public void ShowScriptRule(ScriptRule s)
        {
            // Adds this rule's curve on top of whatever is already drawn, with no ResetCurves. In
            // a period view, or for a rule with no play, it does nothing.
            if (chartSelectMode == ViewMode.Lines && s.LastScriptPlay != null)
            {
                zedChart.ShowScriptPlay(s.Rank, s.LastScriptPlay.GroupList, tsbMoneyBox.Checked);
                zedChart.Refresh();
            }
        }

        public void ShowLoading()
        {
            // Brought forward on each call because the button handlers bring a panel to the front,
            // and that panel would otherwise cover the label.
            lblLoading.BringToFront();
            lblLoading.Visible = true;

            // Pumps pending messages so the label paints before the caller starts its blocking
            // work on the UI thread.
            Application.DoEvents();
        }

        public void HideLoading()
        {
            lblLoading.Visible = false;
        }

        #region Menus

        private void ThemeMenus()
        {
            // Clears every view button so that each handler can check only its own, leaving
            // exactly one view button checked.
            tsbDetails.Checked = false;

            tsb5Min.Checked = false;
            tsbHourly.Checked = false;
            tsbDaily.Checked = false;
            tsbWeekly.Checked = false;
            // Only Enabled is cleared. tsbDetailList keeps its checked state, so the list
            // reappears when a period view enables the button again.
            tsbDetailList.Enabled = false;
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            ThemeMenus();

            tsbDetails.Checked = true;
            chartSelectMode = ViewMode.Lines;

            // Both panels fill the same area, so bringing panChart forward hides panBasketChart.
            panChart.BringToFront();

            OptionsChanged();
        }

        /// <summary>
        /// Shown as Daily: this selects the basket view with TimeFrames.D1.
        /// </summary>
        private void tsb5Minutely_Click(object sender, EventArgs e)
        {
            ThemeMenus();

            tsb5Min.Checked = true;
            tsbDetailList.Enabled = true;
            chartSelectMode = ViewMode.TimeFrame;
            tickTimeFrame = TimeFrames.D1;

            panBasketChart.BringToFront();

            OptionsChanged();
        }

        private void tsbHourly_Click(object sender, EventArgs e)
        {
            ThemeMenus();

            tsbHourly.Checked = true;
            tsbDetailList.Enabled = true;
            chartSelectMode = ViewMode.TimeFrame;
            tickTimeFrame = TimeFrames.W1;

            panBasketChart.BringToFront();

            OptionsChanged();
        }

        private void tsbDaily_Click(object sender, EventArgs e)
        {
            ThemeMenus();

            tsbDaily.Checked = true;
            tsbDetailList.Enabled = true;
            chartSelectMode = ViewMode.TimeFrame;
            tickTimeFrame = TimeFrames.MN1;

            panBasketChart.BringToFront();

            OptionsChanged();
        }

        private void tsbWeekly_Click(object sender, EventArgs e)
        {
            ThemeMenus();

            tsbWeekly.Checked = true;
            tsbDetailList.Enabled = true;
            chartSelectMode = ViewMode.TimeFrame;
            tickTimeFrame = TimeFrames.YR1;

            panBasketChart.BringToFront();

            OptionsChanged();
        }

        #endregion

        #endregion

        #region "Controls"

        private void tsbDetailList_Click(object sender, EventArgs e)
        {
            // Besides updating the list's visibility, OptionsChanged rebuilds the current chart.
            OptionsChanged();
        }

        private void tsbMoneyBox_Click(object sender, EventArgs e)
        {
            // The money-box state feeds both ShowScriptPlay and BuildBalanceBars, so the current
            // view must be rebuilt.
            OptionsChanged();
        }

        /// <summary>
        /// Draws the rules again as the toolbar says: in the line view each rule's balance line,
        /// in a basket view each rule's balance bars of the chosen period, listed in the detail
        /// list when that is on. Rules without a play are left out.
        /// </summary>
        private void OptionsChanged()
        {
            // Set before the null check so the toggle takes effect even before any rules are
            // loaded.
            lstDetails.Visible = tsbDetailList.Checked;
            if (scriptRules == null)
                return;

            if (chartSelectMode == ViewMode.Lines)
            {
                zedChart.ResetCurves();
                foreach (ScriptRule rule in scriptRules)
                    if (rule.LastScriptPlay != null)
                        zedChart.ShowScriptPlay(rule.Rank, rule.LastScriptPlay.GroupList, tsbMoneyBox.Checked);
                zedChart.Refresh();
            }
            else
            {
                zedChartBasket.ResetCurves();
                zedChartBasket.SetTimeFrame(tickTimeFrame);
                // Collects the bars of all rules in rule order. For example, two played rules
                // giving 3 and 4 bars fill this list with 7.
                List<BalanceBar> details = new List<BalanceBar>();
                foreach (ScriptRule rule in scriptRules)
                    if (rule.LastScriptPlay != null)
                    {
                        List<BalanceBar> bars = BalanceCalculator.BuildBalanceBars(rule.LastScriptPlay, tickTimeFrame, tsbMoneyBox.Checked);
                        zedChartBasket.SetBalanceBars(bars);
                        details.AddRange(bars);
                    }
                lstDetails.SetObjects(details);
                zedChartBasket.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// Lines draws on zedChart in panChart. TimeFrame draws on zedChartBasket in
        /// panBasketChart, using tickTimeFrame.
        /// </summary>
        private enum ViewMode
        {
            Lines = 0,
            TimeFrame = 1,
        }
    }
}
