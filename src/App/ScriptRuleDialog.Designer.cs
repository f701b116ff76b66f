using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Charting;
using Dortavik.Library.CoreEx.WinUI;
using Dortavik.Library.WinUI;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Support;

namespace App
{
    partial class ScriptRuleDialog
    {
        private ScriptRule currRule;
        private Panel pnlContent;
        private GroupBox grpCategory, grpComment, grpAccount, grpDrasaVo, grpWithdraw, grpRefundRule, grpGo, grpLot, grpTarget, grpTiming, grpGroup;
        private CheckGroupBox grpFoul, grpInstantClose, grpMartingale;
        private ComboBox cmbCategory, cmbRefundRule, cmbOptimizations;
        private TextBox txtComment;
        private HintTextBox txtDeposit, txtLeverage, txtAccountIncMax, txtOptimizationStep, txtWdMax, txtWdReserve;
        private HintTextBox txtLotStart, txtLotPerc, txtDoubleLotX, txtWaitHourCancel;
        private HintTextBox txtFoulExecuteThrows, txtFoulOpenThrows, txtFoulOpenWaitMinute;
        private HintTextBox txtMTLimit, txtMTX, txtContAfterThrows, txtContPip, txtContPerc;
        private HintTextBox txtTP, txtSL, txtTrailingStop, txtGainForGroup, txtLossForGroup, txtGainForDay, txtLossForDay;
        private HintTextBox txtEveryDailyFrom, txtEveryDailyTo, txtFriOn, txtFriOff;
        private CheckBox chkInfiniteMargin, chkIncStartLot, chkWithdrawDaily, chkWithdrawWeekly, chkWithdrawMonthly;
        private CheckBox chkDoubleOpening, chkDoubleSell, chkDoubleBuy, chkSingle, chkSameDirectionIfLose, chkDouble;
        private CheckBox chkCloseOnIndicatorStart, chkMTAsLot, chkEveryDaily, chkWeekend, chkGroupFirstLimit, chkGroupSL, chkGroupTP;
        private Label lblCancelFoul, lblContFrom;
        private Panel pnlLotPerc, pnlWaitFor;
        /// <summary>The foul cancel rules in their order (FoulCancelRules from 1) and the martingale conditions (from 0).</summary>
        private RadioButton[] rdoFoulRules, rdoContConditions;
        /// <summary>The boxes that take a number: all but the multipliers, which take a list.</summary>
        private HintTextBox[] numberBoxes;
        /// <summary>The strips of the advisor's five indicator lists, each in the group that uses it.</summary>
        private IndicatorListPanel indGo, indLot, indInstantClose, indMartingale, indFoul;

        public ScriptRuleDialog(ScriptRule rule)
        {
            this.currRule = rule;
            this.InitializeComponent();
            this.CorrectTexts();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlContent = new Panel();
            this.grpCategory = new GroupBox();
            this.grpComment = new GroupBox();
            this.grpAccount = new GroupBox();
            this.grpDrasaVo = new GroupBox();
            this.grpWithdraw = new GroupBox();
            this.grpRefundRule = new GroupBox();
            this.grpGo = new GroupBox();
            this.grpLot = new GroupBox();
            this.grpTarget = new GroupBox();
            this.grpTiming = new GroupBox();
            this.grpGroup = new GroupBox();
            this.grpFoul = new CheckGroupBox();
            this.grpInstantClose = new CheckGroupBox();
            this.grpMartingale = new CheckGroupBox();
            this.cmbCategory = new ComboBox();
            this.cmbRefundRule = new ComboBox();
            this.cmbOptimizations = new ComboBox();
            this.txtComment = new TextBox();
            this.txtDeposit = new HintTextBox();
            this.txtLeverage = new HintTextBox();
            this.txtAccountIncMax = new HintTextBox();
            this.txtOptimizationStep = new HintTextBox();
            this.txtWdMax = new HintTextBox();
            this.txtWdReserve = new HintTextBox();
            this.txtLotStart = new HintTextBox();
            this.txtLotPerc = new HintTextBox();
            this.txtDoubleLotX = new HintTextBox();
            this.txtWaitHourCancel = new HintTextBox();
            this.txtFoulExecuteThrows = new HintTextBox();
            this.txtFoulOpenThrows = new HintTextBox();
            this.txtFoulOpenWaitMinute = new HintTextBox();
            this.txtMTLimit = new HintTextBox();
            this.txtMTX = new HintTextBox();
            this.txtContAfterThrows = new HintTextBox();
            this.txtContPip = new HintTextBox();
            this.txtContPerc = new HintTextBox();
            this.txtTP = new HintTextBox();
            this.txtSL = new HintTextBox();
            this.txtTrailingStop = new HintTextBox();
            this.txtGainForGroup = new HintTextBox();
            this.txtLossForGroup = new HintTextBox();
            this.txtGainForDay = new HintTextBox();
            this.txtLossForDay = new HintTextBox();
            this.txtEveryDailyFrom = new HintTextBox();
            this.txtEveryDailyTo = new HintTextBox();
            this.txtFriOn = new HintTextBox();
            this.txtFriOff = new HintTextBox();
            this.chkInfiniteMargin = new CheckBox();
            this.chkIncStartLot = new CheckBox();
            this.chkWithdrawDaily = new CheckBox();
            this.chkWithdrawWeekly = new CheckBox();
            this.chkWithdrawMonthly = new CheckBox();
            this.chkDoubleOpening = new CheckBox();
            this.chkDoubleSell = new CheckBox();
            this.chkDoubleBuy = new CheckBox();
            this.chkSingle = new CheckBox();
            this.chkSameDirectionIfLose = new CheckBox();
            this.chkDouble = new CheckBox();
            this.chkCloseOnIndicatorStart = new CheckBox();
            this.chkMTAsLot = new CheckBox();
            this.chkEveryDaily = new CheckBox();
            this.chkWeekend = new CheckBox();
            this.chkGroupFirstLimit = new CheckBox();
            this.chkGroupSL = new CheckBox();
            this.chkGroupTP = new CheckBox();
            this.lblCancelFoul = new Label();
            this.lblContFrom = new Label();
            this.pnlLotPerc = new Panel();
            this.pnlWaitFor = new Panel();
            this.indGo = new IndicatorListPanel();
            this.indLot = new IndicatorListPanel();
            this.indInstantClose = new IndicatorListPanel();
            this.indMartingale = new IndicatorListPanel();
            this.indFoul = new IndicatorListPanel();
            this.rdoFoulRules = new RadioButton[4];
            this.rdoContConditions = new RadioButton[4];
            for (int i = 0; i < 4; i++)
            {
                this.rdoFoulRules[i] = new RadioButton() { Text = LangHelper.FoulCancelRule((FoulCancelRules)(i + 1)) };
                this.rdoFoulRules[i].CheckedChanged += new EventHandler(this.chkFoul_CheckedChanged);
                this.rdoContConditions[i] = new RadioButton() { Text = LangHelper.MartingaleCondition((MartingaleConditions)i) };
                this.rdoContConditions[i].CheckedChanged += new EventHandler(this.chkContCount_CheckedChanged);
            }
            this.numberBoxes = new[] { this.txtDeposit, this.txtLeverage, this.txtAccountIncMax, this.txtOptimizationStep, this.txtWdMax, this.txtWdReserve,
                this.txtLotStart, this.txtLotPerc, this.txtDoubleLotX, this.txtWaitHourCancel, this.txtFoulExecuteThrows, this.txtFoulOpenThrows,
                this.txtFoulOpenWaitMinute, this.txtMTLimit, this.txtContAfterThrows, this.txtContPip, this.txtContPerc, this.txtTP, this.txtSL,
                this.txtTrailingStop, this.txtGainForGroup, this.txtLossForGroup, this.txtGainForDay, this.txtLossForDay, this.txtEveryDailyFrom,
                this.txtEveryDailyTo, this.txtFriOn, this.txtFriOff };
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // the categories, refund rules and optimisable advisor settings to choose from
            // 
            this.cmbCategory.Items.AddRange(ScriptRuleStore.GetCategories().ToArray());
            this.cmbRefundRule.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRefundRule.Items.Add(LangHelper.EmptyValue);
            this.cmbRefundRule.Items.AddRange(RefundRuleCache.GetRules().Select(r => (object)r.Name).ToArray());
            this.cmbOptimizations.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOptimizations.DisplayMember = "DisplayName";
            this.cmbOptimizations.Items.Add(LangHelper.EmptyValue);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(DortavikEA)))
                if (property.PropertyType == typeof(int) && property.Attributes[typeof(DefaultValueAttribute)] != null)
                    this.cmbOptimizations.Items.Add(property);
            this.pnlLotPerc.Controls.Add(this.txtLotPerc);
            this.txtLotPerc.Bounds = new Rectangle(0, 0, 234, 21);
            this.pnlWaitFor.Controls.Add(this.txtWaitHourCancel);
            this.txtWaitHourCancel.Bounds = new Rectangle(0, 0, 234, 21);
            // 
            // the groups, each a column of rows
            // 
            Rows(this.grpCategory, this.cmbCategory);
            Rows(this.grpAccount, this.txtDeposit, this.txtLeverage);
            Rows(this.grpDrasaVo, this.chkInfiniteMargin, this.chkIncStartLot, this.txtAccountIncMax, this.cmbOptimizations, this.txtOptimizationStep);
            Rows(this.grpWithdraw, this.chkWithdrawDaily, this.chkWithdrawWeekly, this.chkWithdrawMonthly, this.txtWdMax, this.txtWdReserve);
            Rows(this.grpRefundRule, this.cmbRefundRule);
            Rows(this.grpComment, this.txtComment);
            Rows(this.grpGo, this.chkDoubleOpening, this.chkDoubleSell, this.chkDoubleBuy, this.chkSingle, this.chkSameDirectionIfLose, this.indGo);
            Rows(this.grpLot, this.txtLotStart, this.chkDouble, this.pnlLotPerc, this.txtDoubleLotX, this.indLot);
            Rows(this.grpInstantClose, this.chkCloseOnIndicatorStart, this.pnlWaitFor, this.indInstantClose);
            Rows(this.grpGroup, this.chkGroupFirstLimit, this.chkGroupSL, this.chkGroupTP);
            Rows(this.grpFoul, new Control[] { this.txtFoulExecuteThrows, this.lblCancelFoul }.Concat(this.rdoFoulRules).Concat(new Control[] { this.txtFoulOpenThrows, this.txtFoulOpenWaitMinute, this.indFoul }).ToArray());
            Rows(this.grpTiming, this.chkEveryDaily, this.txtEveryDailyFrom, this.txtEveryDailyTo, this.chkWeekend, this.txtFriOn, this.txtFriOff);
            Rows(this.grpMartingale, new Control[] { this.txtMTLimit, this.txtMTX, this.chkMTAsLot, this.lblContFrom }.Concat(this.rdoContConditions).Concat(new Control[] { this.txtContAfterThrows, this.txtContPip, this.txtContPerc, this.indMartingale }).ToArray());
            Rows(this.grpTarget, this.txtTP, this.txtSL, this.txtTrailingStop, this.txtGainForGroup, this.txtLossForGroup, this.txtGainForDay, this.txtLossForDay);
            Column(this.pnlContent, 8, this.grpCategory, this.grpAccount, this.grpDrasaVo, this.grpWithdraw, this.grpRefundRule, this.grpComment);
            Column(this.pnlContent, 264, this.grpGo, this.grpLot, this.grpInstantClose);
            Column(this.pnlContent, 520, this.grpFoul, this.grpTiming, this.grpGroup);
            Column(this.pnlContent, 776, this.grpMartingale, this.grpTarget);
            // 
            // what each choice switches on or off
            // 
            this.txtDeposit.TextChanged += new EventHandler(this.txtAccountStartBalance_TextChanged);
            this.txtDeposit.TextChanged += new EventHandler(this.txtAccountStartBalance_TextChanged_1);
            this.chkIncStartLot.CheckedChanged += new EventHandler(this.chkEnableAccountLotUsage_CheckedChanged);
            this.cmbOptimizations.SelectedIndexChanged += new EventHandler(this.cmbOptimizations_Refresh);
            this.chkDoubleOpening.CheckedChanged += new EventHandler(this.chkStartTradeOnSmall_CheckedChanged);
            this.chkSingle.CheckedChanged += new EventHandler(this.chkStartTradeOnState_CheckedChanged);
            this.chkDouble.CheckedChanged += new EventHandler(this.chkNextLotAddPerc_CheckedChanged);
            this.grpFoul.CheckedChanged += new EventHandler(this.grpFoul_CheckedChanged);
            this.grpInstantClose.CheckedChanged += new EventHandler(this.chkEnableCommandStopAfter_CheckedChanged);
            this.chkCloseOnIndicatorStart.CheckedChanged += new EventHandler(this.chkWaitForOpen_CheckedChanged);
            this.grpMartingale.CheckedChanged += new EventHandler(this.chkLotChangeOnStop_CheckedChanged);
            this.chkMTAsLot.CheckedChanged += new EventHandler(this.txtLotChangeLimit_TextChanged);
            this.chkEveryDaily.CheckedChanged += new EventHandler(this.chkEveryDaily_CheckedChanged);
            this.chkWeekend.CheckedChanged += new EventHandler(this.chkWeekend_CheckedChanged);
            this.chkGroupSL.CheckedChanged += new EventHandler(this.chkGroupLeaveTPToItsFortune_CheckedChanged);
            // 
            // pnlContent
            // 
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.AutoScroll = true;
            // 
            // ScriptRuleDialog
            // 
            this.ClientSize = new Size(1034, 678);
            this.Controls.Add(this.pnlContent);
            this.pnlContent.BringToFront();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Puts the controls in the group as its rows, each the group's width and as high as its
        /// minimum height asks; CorrectTexts puts the boxes' captions at their left.
        /// </summary>
        private static void Rows(GroupBox group, params Control[] rows)
        {
            int top = 20;
            foreach (Control row in rows)
            {
                int height = Math.Max(21, row.MinimumSize.Height);
                row.Bounds = new Rectangle(8, top, 234, height);
                top += height + 4;
            }
            group.Controls.AddRange(rows);
            group.Size = new Size(250, top + 6);
        }

        private static void Column(Control parent, int left, params GroupBox[] groups)
        {
            int top = 8;
            foreach (GroupBox group in groups)
            {
                group.Location = new Point(left, top);
                top += group.Height + 6;
            }
            parent.Controls.AddRange(groups);
        }
    }
}
