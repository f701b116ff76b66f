/*
 * Shows one ScriptRule as a fixed-height strip. A panel of labels on the left holds its rank,
 * category and last-play figures, and a PriceChart fills the rest with that play's balance line.
 * ShowScriptRule is the single entry point and rewrites the labels and curves on each call.
 */
namespace App
{
    using App.StringTables;
    using DrasaVo.Core;
    using DrasaVo.Core.Models;

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PriceChartSummary : UserControl
    {
        #region فیلدها
        private IContainer components;
        private Panel pnlSummary;
        private Label lblNote;
        private Label lblRightValue;
        private Label lblLeftValue;
        private Label lblTitle;
        private Label lblRow3;
        private Label lblRow2;
        private Label lblSubtitle;
        private PriceChart chartPrice;
        #endregion

        #region سازنده

        public PriceChartSummary()
        {
            this.InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Shows the rule's number and category and its last play: balance and equity, drawdown,
        /// opened and closed orders, the date it reached, and its balance line. Without a play
        /// the values keep their texts and the chart is empty.
        /// </summary>
        public void ShowScriptRule(ScriptRule rule)
        {
            this.lblTitle.Text = rule.Rank.ToString();
            this.lblSubtitle.Text = rule.Category;
            // Curves are cleared before the null check, so a rule without a play never shows the
            // previous rule's line.
            this.chartPrice.ResetCurves();
            ScriptPlay play = rule.LastScriptPlay;
            if (play == null)
                return;

            this.lblLeftValue.Text = CurrencyUtils.MoneyToString(play.CurrentBalance);
            this.lblRightValue.Text = CurrencyUtils.MoneyToString(play.CurrentEquity);
            this.lblRow2.Text = CurrencyUtils.MoneyToString(play.EquityDrawdown);
            // Opened count, then closed count: 3 and 5 give "3 / 5".
            this.lblRow3.Text = play.OpenedPosCount + " / " + play.ClosedPosCount;
            this.lblNote.Text = play.DataCurrentDate.ToShortDateString();
            this.chartPrice.ShowScriptPlay(rule.Rank, play.GroupList, false);
            // Refresh redraws the chart right away with the new curves.
            this.chartPrice.Refresh();
        }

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

        /// <summary>
        /// The summary panel docks left at 150 pixels and the chart fills the rest. The minimum and
        /// maximum sizes pin the height at 110, while the width can range from 660 to 1320.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlSummary = new Panel();
            this.lblRow3 = new Label();
            this.lblRow2 = new Label();
            this.lblNote = new Label();
            this.lblRightValue = new Label();
            this.lblLeftValue = new Label();
            this.lblTitle = new Label();
            this.lblSubtitle = new Label();
            this.chartPrice = new PriceChart();
            this.pnlSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblSubtitle);
            this.pnlSummary.Controls.Add(this.lblRow3);
            this.pnlSummary.Controls.Add(this.lblRow2);
            this.pnlSummary.Controls.Add(this.lblNote);
            this.pnlSummary.Controls.Add(this.lblRightValue);
            this.pnlSummary.Controls.Add(this.lblLeftValue);
            this.pnlSummary.Controls.Add(this.lblTitle);
            this.pnlSummary.Dock = DockStyle.Left;
            this.pnlSummary.Location = new Point(0, 0);
            this.pnlSummary.Name = StringTable.GetString374();
            this.pnlSummary.Size = new Size(150, 108);
            this.pnlSummary.TabIndex = 0;
            // 
            // lblRow3
            // 
            this.lblRow3.Location = new Point(3, 67);
            this.lblRow3.Name = StringTable.GetString608();
            this.lblRow3.Size = new Size(144, 13);
            this.lblRow3.TabIndex = 5;
            this.lblRow3.Text = StringTable.GetString609();
            this.lblRow3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblRow2
            // 
            this.lblRow2.Location = new Point(3, 41);
            this.lblRow2.Name = StringTable.GetString610();
            this.lblRow2.Size = new Size(144, 13);
            this.lblRow2.TabIndex = 4;
            this.lblRow2.Text = StringTable.GetString611();
            this.lblRow2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblNote
            // 
            this.lblNote.Dock = DockStyle.Bottom;
            this.lblNote.Font = new Font(StringTable.GetString258(), 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(162)));
            this.lblNote.Location = new Point(0, 91);
            this.lblNote.Name = StringTable.GetString612();
            this.lblNote.Size = new Size(150, 17);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = StringTable.GetString613();
            this.lblNote.TextAlign = ContentAlignment.BottomRight;
            // 
            // lblRightValue
            // 
            this.lblRightValue.AutoSize = true;
            this.lblRightValue.Location = new Point(83, 24);
            this.lblRightValue.Name = StringTable.GetString614();
            this.lblRightValue.Size = new Size(61, 13);
            this.lblRightValue.TabIndex = 3;
            this.lblRightValue.Text = StringTable.GetString611();
            // 
            // lblLeftValue
            // 
            this.lblLeftValue.AutoSize = true;
            this.lblLeftValue.Location = new Point(4, 24);
            this.lblLeftValue.Name = StringTable.GetString367();
            this.lblLeftValue.Size = new Size(61, 13);
            this.lblLeftValue.TabIndex = 2;
            this.lblLeftValue.Text = StringTable.GetString611();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font(StringTable.GetString258(), 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.lblTitle.ForeColor = Color.Maroon;
            this.lblTitle.Location = new Point(4, 2);
            this.lblTitle.Name = StringTable.GetString615();
            this.lblTitle.Size = new Size(72, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = StringTable.GetString616();
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.Location = new Point(74, 6);
            this.lblSubtitle.Name = StringTable.GetString617();
            this.lblSubtitle.Size = new Size(73, 13);
            this.lblSubtitle.TabIndex = 1;
            this.lblSubtitle.Text = StringTable.GetString150();
            this.lblSubtitle.TextAlign = ContentAlignment.TopRight;
            // 
            // chartPrice
            // 
            this.chartPrice.Dock = DockStyle.Fill;
            this.chartPrice.IsAutoScrollRange = true;
            this.chartPrice.IsEnableVPan = false;
            this.chartPrice.IsEnableVZoom = false;
            this.chartPrice.IsSynchronizeXAxes = true;
            this.chartPrice.Location = new Point(150, 0);
            this.chartPrice.Name = StringTable.GetString300();
            this.chartPrice.ScrollGrace = 0D;
            this.chartPrice.ScrollMaxX = 0D;
            this.chartPrice.ScrollMaxY = 0D;
            this.chartPrice.ScrollMaxY2 = 0D;
            this.chartPrice.ScrollMinX = 0D;
            this.chartPrice.ScrollMinY = 0D;
            this.chartPrice.ScrollMinY2 = 0D;
            this.chartPrice.Size = new Size(819, 108);
            this.chartPrice.TabIndex = 1;
            // 
            // PriceChartSummary
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.chartPrice);
            this.Controls.Add(this.pnlSummary);
            this.MaximumSize = new Size(1320, 110);
            this.MinimumSize = new Size(660, 110);
            this.Name = StringTable.GetString618();
            this.Size = new Size(969, 108);
            this.pnlSummary.ResumeLayout(false);
            this.pnlSummary.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
