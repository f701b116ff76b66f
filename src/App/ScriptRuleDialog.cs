/*
 * Dialog that edits a script rule's account, withdrawal, refund and optimisation settings, plus
 * the settings of its trading advisor, which the rule stores as XML. OnLoad reads the rule and a
 * deserialised advisor into the controls, then calls the change handlers directly so that enabled
 * states match the loaded values. OnConfirm validates every enabled number box and the multiplier
 * list, parses a fresh advisor from the rule's XML, writes the controls into the rule and the
 * advisor, and serialises the advisor back. The change handlers keep dependent boxes usable only
 * while their checkbox, radio button or group allows it. EditScriptRule returns the rule through
 * its ref parameter on OK.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using App.Security;
using Dortavik.Library.WinUI;
using DrasaVo.BLL.ExpertAdvisor;
using DrasaVo.Core.Enums;
using DrasaVo.Core;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Core.Trading;
using Dortavik.Library.CoreEx;
using DrasaVo.Core.DbObjects;
using App.StringTables;

namespace App
{
    public partial class ScriptRuleDialog : DialogBase
    {
        #region Dispose
        /// <summary>
        /// Releases the designer's component container together with the form when disposing
        /// explicitly.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Applies the current language's texts to every group, checkbox and label, and passes
        /// captions for the input boxes to CorrectWidth.
        /// </summary>
        void CorrectTexts()
        {
            this.SetCancelButtonText(LangManager.Current.FormDialogBase_btnCancel);

            // Groups
            grpCategory.Text = LangManager.Current.FormScriptRuleEdit_grpCategory;
            grpComment.Text = LangManager.Current.FormScriptRuleEdit_grpComment;

            //account
            grpAccount.Text = LangManager.Current.FormScriptRuleEdit_grpForexAccount;
            txtDeposit.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtInitialDeposit);
            txtLeverage.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtLeverage);

            // Strategy
            grpDrasaVo.Text = LangManager.Current.FormScriptRuleEdit_grpTheaterStrategy;
            chkInfiniteMargin.Text = LangManager.Current.FormScriptRuleEdit_chkEndlessMargin;
            chkIncStartLot.Text = LangManager.Current.FormScriptRuleEdit_chkIncStartLot;
            txtAccountIncMax.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtIncMaxLot);

            grpWithdraw.Text = LangManager.Current.FormScriptRuleEdit_grpRegularWithdrawal;
            chkWithdrawDaily.Text = LangManager.Current.TimeFrame_Daily;
            chkWithdrawWeekly.Text = LangManager.Current.TimeFrame_Weekly;
            chkWithdrawMonthly.Text = LangManager.Current.TimeFrame_Monthly;
            txtWdMax.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMaxAmount);
            txtWdReserve.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMinBalance);

            grpRefundRule.Text = LangManager.Current.FormScriptRuleEdit_grpBrokerRefund;
            cmbRefundRule.CorrectWidth(LangManager.Current.FormScriptRuleEdit_cmbRefundRule);

            grpGo.Text = LangManager.Current.FormScriptRuleEdit_grpStartingTrade;
            chkDoubleOpening.Text = LangManager.Current.FormScriptRuleEdit_chkTradeDouble;
            chkDoubleSell.Text = LangManager.Current.FormScriptRuleEdit_chkTradeLong;
            chkDoubleBuy.Text = LangManager.Current.FormScriptRuleEdit_chkTradeShort;
            chkSingle.Text = LangManager.Current.FormScriptRuleEdit_chkOneBuyOneSell;
            chkSameDirectionIfLose.Text = LangManager.Current.FormScriptRuleEdit_chkSameDirWhenLoss;

            grpFoul.Text = LangManager.Current.FormScriptRuleEdit_grpTradingFouls;
            txtFoulExecuteThrows.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtFoulExecuteCount);
            lblCancelFoul.Text = LangManager.Current.FormScriptRuleEdit_lblCancelFoul;
            txtFoulOpenThrows.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtCancelFoulEcurieToss);
            txtFoulOpenWaitMinute.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtCancelFoulAfterHour);

            grpLot.Text = LangManager.Current.FormScriptRuleEdit_grpTradeVolume;
            txtLotStart.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtStartLot);
            txtLotPerc.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtRiskPerc);
            chkDouble.Text = LangManager.Current.FormScriptRuleEdit_chkDoubleLot;
            txtDoubleLotX.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtDoubleLotMultiplier);

            grpInstantClose.Text = LangManager.Current.FormScriptRuleEdit_grpInstantClose;
            chkCloseOnIndicatorStart.Text = LangManager.Current.FormScriptRuleEdit_chkInstantCloseStartIndicators;
            txtWaitHourCancel.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtInstantCloseWaitHour);

            grpMartingale.Text = LangManager.Current.FormScriptRuleEdit_grpMartingale;
            txtMTLimit.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMartingaleLimitToss);
            txtMTX.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMartingaleMultiplierSelf);
            chkMTAsLot.Text = LangManager.Current.FormScriptRuleEdit_chkMartingaleMultiplierAsLot;
            lblContFrom.Text = LangManager.Current.FormScriptRuleEdit_lblMartingaleContinueCondition;
            txtContAfterThrows.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMartingaleAfterToss);
            txtContPip.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMartingaleGainPip);
            txtContPerc.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMartingaleGainPerc);

            grpTarget.Text = LangManager.Current.FormScriptRuleEdit_grpTargets;
            txtTP.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtTP);
            txtSL.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtSL);
            txtTrailingStop.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtTrailingStop);
            txtGainForGroup.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMaxProfitPerGroup);
            txtLossForGroup.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMaxLossPerGroup);
            txtGainForDay.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMaxProfitPerDay);
            txtLossForDay.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMaxLossPerDay);

            grpTiming.Text = LangManager.Current.FormScriptRuleEdit_grpTiming;
            txtEveryDailyFrom.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtStartHour);
            txtEveryDailyTo.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtStopHour);
            chkEveryDaily.Text = LangManager.Current.FormScriptRuleEdit_chkUseTradingHours;
            chkWeekend.Text = LangManager.Current.FormScriptRuleEdit_chkWeekendProtection;
            txtFriOn.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtMondayStartHour);
            txtFriOff.CorrectWidth(LangManager.Current.FormScriptRuleEdit_txtFridayStopHour);

            grpGroup.Text = LangManager.Current.FormScriptRuleEdit_grpGrouping;
            chkGroupFirstLimit.Text = LangManager.Current.FormScriptRuleEdit_chkFirstLimitInstantly;
            chkGroupSL.Text = LangManager.Current.FormScriptRuleEdit_chkDisableLastSL;
            chkGroupTP.Text = LangManager.Current.FormScriptRuleEdit_chkLeaveToItsFortune;
        }

        /// <summary>
        /// The rule's advisor, or a new one with its defaults for a rule that has none yet.
        /// </summary>
        DortavikEA LoadAdvisor()
        {
            // A null or empty EAXml yields a default advisor; otherwise the XML is parsed and cast
            // to DortavikEA. Both OnLoad and OnConfirm call this, so each works on its own
            // instance.
            return string.IsNullOrEmpty(currRule.EAXml) ? new DortavikEA() : (DortavikEA)EABase.FromXml(currRule.EAXml);
        }

        /// <summary>
        /// Converts the martingale multiplier array to and from text in the invariant culture; it
        /// is static, so one instance serves every dialog.
        /// </summary>
        static readonly TypeConverter Multipliers = new MultiplierTypeConverter();
        #endregion

        #region Base Members
        /// <summary>
        /// Shows the rule's own settings and its advisor's. The deposit comes before the
        /// withdrawal boxes that follow it, the optimised setting before its step; then the
        /// handlers set which boxes are usable, and the switchable groups come last, so that an
        /// unchecked one disables all its boxes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DortavikEA ea = LoadAdvisor();

            cmbCategory.Text = currRule.Category;
            txtComment.Text = currRule.Comment;
            txtDeposit.SetIntThorough(currRule.Deposit);
            txtLeverage.SetIntThorough(currRule.Leverage);
            chkInfiniteMargin.Checked = currRule.EndlessMargin;
            chkIncStartLot.Checked = currRule.IncStartLot;
            txtAccountIncMax.SetIntThorough(currRule.IncMaxLot);
            // The three withdrawal checkboxes mirror a single period; with WithdrawalPeriods.none
            // all three stay cleared.
            chkWithdrawDaily.Checked = currRule.WithdrawalPeriod == WithdrawalPeriods.Daily;
            chkWithdrawWeekly.Checked = currRule.WithdrawalPeriod == WithdrawalPeriods.Weekly;
            chkWithdrawMonthly.Checked = currRule.WithdrawalPeriod == WithdrawalPeriods.Monthly;
            txtWdMax.SetIntThorough(currRule.WithdrawalMaxAmount);
            txtWdReserve.SetIntThorough(currRule.WithdrawalMinBalance);
            // FindStringExact returns -1 for a missing name and Math.Max turns that into 0;
            // OnConfirm maps position 0 back to null, so a missing or null name round-trips as no
            // refund rule.
            cmbRefundRule.SelectedIndex = Math.Max(0, cmbRefundRule.FindStringExact(currRule.RefundRuleName ?? LangHelper.EmptyValue));
            // Position 0 means no optimisation. The loop starts at 1 because only items from there
            // on are cast to PropertyDescriptor, and it selects the one whose Name matches the
            // rule's parameter.
            cmbOptimizations.SelectedIndex = 0;
            for (int i = 1; i < cmbOptimizations.Items.Count; i++)
                if (((PropertyDescriptor)cmbOptimizations.Items[i]).Name == currRule.OptimizationParameter)
                    cmbOptimizations.SelectedIndex = i;
            // For position 0 the step box keeps its current text, and OnConfirm stores the step as
            // 0.
            if (cmbOptimizations.SelectedIndex > 0)
                txtOptimizationStep.SetIntThorough(currRule.OptimizationStep);

            chkDoubleOpening.Checked = ea.TradeDouble;
            chkDoubleSell.Checked = ea.TradeLong;
            chkDoubleBuy.Checked = ea.TradeShort;
            chkSingle.Checked = ea.OneBuyOneSell;
            chkSameDirectionIfLose.Checked = ea.SameDirWhenLoss;
            indGo.SetIndicators(ea.TradeStartIndicators);
            // StartLot is read back with ToDecimal in OnConfirm, so it goes in through Show rather
            // than SetIntThorough.
            txtLotStart.Show(ea.StartLot);
            txtLotPerc.SetIntThorough(ea.Risk);
            chkDouble.Checked = ea.DoubleLotEnabled;
            txtDoubleLotX.SetIntThorough(ea.DoubleLotMultiplier);
            indLot.SetIndicators(ea.DoubleLotIndicators);
            txtFoulExecuteThrows.SetIntThorough(ea.FoulExecuteCount);
            // FoulCancelRule values start at 1, so the radio index is the value minus 1 and
            // OnConfirm adds the 1 back. A rule of 2, for example, checks rdoFoulRules[1].
            rdoFoulRules[(int)ea.FoulCancelRule - 1].Checked = true;
            txtFoulOpenThrows.SetIntThorough(ea.FoulCancelEcurieToss);
            txtFoulOpenWaitMinute.SetIntThorough(ea.FoulCancelAfterHour);
            indFoul.SetIndicators(ea.FoulCancelIndicators);
            chkCloseOnIndicatorStart.Checked = ea.InstantCloseByStartIndicators;
            txtWaitHourCancel.Show(ea.InstantCloseWaitHour);
            indInstantClose.SetIndicators(ea.InstantCloseIndicators);
            txtMTLimit.SetIntThorough(ea.LimitToss);
            // The invariant converter keeps the multiplier text format the same whatever the
            // user's culture is.
            txtMTX.Text = Multipliers.ConvertToInvariantString(ea.LotMultipliers);
            chkMTAsLot.Checked = ea.MultiplierAsLots;
            // Unlike the foul rule, the martingale condition value is the radio index itself.
            rdoContConditions[(int)ea.MartingaleCondition].Checked = true;
            txtContAfterThrows.SetIntThorough(ea.MartingaleAfterToss);
            txtContPip.SetIntThorough(ea.MartingaleGainPip);
            txtContPerc.Show(ea.MartingaleGainPerc);
            indMartingale.SetIndicators(ea.MartingaleIndicators);
            txtTP.SetIntThorough(ea.TakeProfitPip);
            txtSL.SetIntThorough(ea.StopLossPip);
            txtTrailingStop.SetIntThorough(ea.TrailingStopPip);
            txtGainForGroup.SetIntThorough(ea.MaxProfitMoneyForGroup);
            txtLossForGroup.SetIntThorough(ea.MaxLossMoneyForGroup);
            txtGainForDay.SetIntThorough(ea.MaxProfitMoneyForDay);
            txtLossForDay.SetIntThorough(ea.MaxLossMoneyForDay);
            chkEveryDaily.Checked = ea.TradingHoursEnabled;
            txtEveryDailyFrom.SetIntThorough(ea.TradingStartHour);
            txtEveryDailyTo.SetIntThorough(ea.TradingStopHour);
            chkWeekend.Checked = ea.WeekendProtection;
            txtFriOn.SetIntThorough(ea.MondayStartHour);
            txtFriOff.SetIntThorough(ea.FridayStopHour);
            chkGroupFirstLimit.Checked = ea.OpenFirstLimitInstantly;
            chkGroupSL.Checked = ea.DisableLastSL;
            chkGroupTP.Checked = ea.LeaveToFortune;

            // These handlers read only control state, so passing null as sender and arguments is
            // enough to set each dependent box from the loaded values.
            chkEnableAccountLotUsage_CheckedChanged(null, null);
            chkStartTradeOnSmall_CheckedChanged(null, null);
            chkNextLotAddPerc_CheckedChanged(null, null);
            chkWaitForOpen_CheckedChanged(null, null);
            chkFoul_CheckedChanged(null, null);
            chkContCount_CheckedChanged(null, null);
            txtLotChangeLimit_TextChanged(null, null);
            chkEveryDaily_CheckedChanged(null, null);
            chkWeekend_CheckedChanged(null, null);
            chkGroupLeaveTPToItsFortune_CheckedChanged(null, null);
            grpFoul.Checked = ea.FoulsEnabled;
            grpInstantClose.Checked = ea.InstantCloseEnabled;
            grpMartingale.Checked = ea.MartingaleEnabled;
        }

        /// <summary>
        /// Every usable number box needs a number, and the martingale multipliers a list of
        /// numbers; otherwise the box is flagged and the dialog stays open. Then the rule takes
        /// the values, its advisor's settings (as its XML) included.
        /// </summary>
        protected override void OnConfirm()
        {
            // Parsed again from the saved XML rather than kept from OnLoad, so any advisor setting
            // this dialog does not write keeps its saved value.
            DortavikEA ea = LoadAdvisor();
            // Only enabled boxes are validated, and any culture-formatted number with thousands
            // separators passes, such as 1,250.5 under an English culture.
            foreach (HintTextBox box in numberBoxes)
            {
                double number;
                if (box.Enabled && !double.TryParse(box.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                {
                    box.ShowHintWarning();
                    return;
                }
            }
            // While the multiplier box is disabled, the saved array is kept unchanged.
            double[] multipliers = ea.LotMultipliers;
            if (txtMTX.Enabled)
            {
                try { multipliers = (double[])Multipliers.ConvertFromInvariantString(txtMTX.Text); }
                catch (FormatException) { multipliers = new double[0]; }
                // A FormatException counts as an empty list, so bad text and text that converts to
                // no values are both flagged.
                if (multipliers.Length == 0)
                {
                    txtMTX.ShowHintWarning();
                    return;
                }
            }

            currRule.Category = cmbCategory.Text;
            currRule.Comment = txtComment.Text;
            currRule.Deposit = txtDeposit.GetIntThorough();
            currRule.Leverage = txtLeverage.GetIntThorough();
            currRule.EndlessMargin = chkInfiniteMargin.Checked;
            currRule.IncStartLot = chkIncStartLot.Checked;
            currRule.IncMaxLot = txtAccountIncMax.GetIntThorough();
            // The first checked period wins, in the order daily, weekly, monthly; none is stored
            // when no box is checked.
            currRule.WithdrawalPeriod = chkWithdrawDaily.Checked ? WithdrawalPeriods.Daily : chkWithdrawWeekly.Checked ? WithdrawalPeriods.Weekly :
                chkWithdrawMonthly.Checked ? WithdrawalPeriods.Monthly : WithdrawalPeriods.none;
            currRule.WithdrawalMaxAmount = txtWdMax.GetIntThorough();
            currRule.WithdrawalMinBalance = txtWdReserve.GetIntThorough();
            // Position 0 is stored as null, which OnLoad maps back to position 0.
            currRule.RefundRuleName = cmbRefundRule.SelectedIndex > 0 ? cmbRefundRule.Text : null;
            // SelectedItem is a PropertyDescriptor only from position 1 on; at position 0 the
            // parameter becomes null and the step 0, whatever the step box shows.
            PropertyDescriptor optimization = cmbOptimizations.SelectedItem as PropertyDescriptor;
            currRule.OptimizationParameter = optimization == null ? null : optimization.Name;
            currRule.OptimizationStep = optimization == null ? 0 : txtOptimizationStep.GetIntThorough();

            ea.TradeDouble = chkDoubleOpening.Checked;
            ea.TradeLong = chkDoubleSell.Checked;
            ea.TradeShort = chkDoubleBuy.Checked;
            ea.OneBuyOneSell = chkSingle.Checked;
            ea.SameDirWhenLoss = chkSameDirectionIfLose.Checked;
            ea.TradeStartIndicators = indGo.GetIndicators();
            ea.StartLot = txtLotStart.ToDecimal();
            ea.Risk = txtLotPerc.GetIntThorough();
            ea.DoubleLotEnabled = chkDouble.Checked;
            ea.DoubleLotMultiplier = txtDoubleLotX.GetIntThorough();
            ea.DoubleLotIndicators = indLot.GetIndicators();
            ea.FoulsEnabled = grpFoul.CheckedState();
            ea.FoulExecuteCount = txtFoulExecuteThrows.GetIntThorough();
            // The checked radio's index plus 1 gives the rule; with none checked, FindIndex
            // returns -1 and the rule becomes 0.
            ea.FoulCancelRule = (FoulCancelRules)(Array.FindIndex(rdoFoulRules, r => r.Checked) + 1);
            ea.FoulCancelEcurieToss = txtFoulOpenThrows.GetIntThorough();
            ea.FoulCancelAfterHour = txtFoulOpenWaitMinute.GetIntThorough();
            ea.FoulCancelIndicators = indFoul.GetIndicators();
            ea.InstantCloseEnabled = grpInstantClose.CheckedState();
            ea.InstantCloseByStartIndicators = chkCloseOnIndicatorStart.Checked;
            ea.InstantCloseWaitHour = txtWaitHourCancel.ToDecimal();
            ea.InstantCloseIndicators = indInstantClose.GetIndicators();
            ea.MartingaleEnabled = grpMartingale.CheckedState();
            ea.LimitToss = txtMTLimit.GetIntThorough();
            ea.LotMultipliers = multipliers;
            ea.MultiplierAsLots = chkMTAsLot.Checked;
            // Here the index is the condition itself; with none checked it is -1.
            ea.MartingaleCondition = (MartingaleConditions)Array.FindIndex(rdoContConditions, r => r.Checked);
            ea.MartingaleAfterToss = txtContAfterThrows.GetIntThorough();
            ea.MartingaleGainPip = txtContPip.GetIntThorough();
            ea.MartingaleGainPerc = txtContPerc.ToDecimal();
            ea.MartingaleIndicators = indMartingale.GetIndicators();
            ea.TakeProfitPip = txtTP.GetIntThorough();
            ea.StopLossPip = txtSL.GetIntThorough();
            ea.TrailingStopPip = txtTrailingStop.GetIntThorough();
            ea.MaxProfitMoneyForGroup = txtGainForGroup.GetIntThorough();
            ea.MaxLossMoneyForGroup = txtLossForGroup.GetIntThorough();
            ea.MaxProfitMoneyForDay = txtGainForDay.GetIntThorough();
            ea.MaxLossMoneyForDay = txtLossForDay.GetIntThorough();
            ea.TradingHoursEnabled = chkEveryDaily.Checked;
            ea.TradingStartHour = txtEveryDailyFrom.GetIntThorough();
            ea.TradingStopHour = txtEveryDailyTo.GetIntThorough();
            ea.WeekendProtection = chkWeekend.Checked;
            ea.MondayStartHour = txtFriOn.GetIntThorough();
            ea.FridayStopHour = txtFriOff.GetIntThorough();
            ea.OpenFirstLimitInstantly = chkGroupFirstLimit.Checked;
            ea.DisableLastSL = chkGroupSL.Checked;
            ea.LeaveToFortune = chkGroupTP.Checked;
            // Every advisor setting reaches the rule through this XML, after all the values above
            // have been written.
            currRule.EAXml = ea.SerializeToXml();

            base.OnConfirm();
        }
        #endregion

        #region Events
        /// <summary>
        /// The maximum-lot box is usable only while the start lot may grow with the account.
        /// </summary>
        void chkEnableAccountLotUsage_CheckedChanged(object sender, EventArgs e)
        {
            txtAccountIncMax.Enabled = chkIncStartLot.Checked; 
        }

        /// <summary>
        /// Copies the deposit text into the maximum withdrawal, replacing whatever was there; this
        /// is why OnLoad sets the deposit before the withdrawal boxes.
        /// </summary>
        void txtAccountStartBalance_TextChanged(object sender, EventArgs e)
        {
            txtWdMax.Text = txtDeposit.Text;
        }

        /// <summary>
        /// Does the same copy for the minimum balance box.
        /// </summary>
        void txtAccountStartBalance_TextChanged_1(object sender, EventArgs e)
        {
            txtWdReserve.Text = txtDeposit.Text;
        }

        /// <summary>
        /// Double opening enables the long and short choices and disables the single buy-and-sell
        /// option; same direction on loss needs the single option to be both enabled and checked.
        /// With double opening checked, chkSingle and chkSameDirectionIfLose are therefore both
        /// disabled.
        /// </summary>
        void chkStartTradeOnSmall_CheckedChanged(object sender, EventArgs e)
        {
            chkDoubleBuy.Enabled = chkDoubleOpening.Checked;
            chkDoubleSell.Enabled = chkDoubleOpening.Checked;
            chkSingle.Enabled = !chkDoubleOpening.Checked;
            chkSameDirectionIfLose.Enabled = chkSingle.Enabled && chkSingle.Checked;
        }

        /// <summary>
        /// Ties same direction on loss to whether the single option is checked.
        /// </summary>
        void chkStartTradeOnState_CheckedChanged(object sender, EventArgs e)
        {
            chkSameDirectionIfLose.Enabled = chkSingle.Checked;
        }

        /// <summary>
        /// The risk panel and the multiplier box follow the double-lot checkbox together.
        /// </summary>
        void chkNextLotAddPerc_CheckedChanged(object sender, EventArgs e)
        {
            pnlLotPerc.Enabled = chkDouble.Checked;
            txtDoubleLotX.Enabled = chkDouble.Checked;
        }

        /// <summary>
        /// Position 0 disables the step box. Any other choice enables it, fills in the step that
        /// StepCalculator computes from the selected item's value, and sizes the box to that
        /// number's text.
        /// </summary>
        void cmbOptimizations_Refresh(object sender, EventArgs e)
        {
            if (cmbOptimizations.SelectedPosition() > 0)
            {
                txtOptimizationStep.Enabled = true;
                int val = StepCalculator.Calculate(cmbOptimizations.SelectedItemValue());
                txtOptimizationStep.SetIntThorough(val);
                txtOptimizationStep.CorrectWidth(string.Format(StringTable.GetIntegerFormat(), val));
            }
            else
                txtOptimizationStep.Enabled = false;
        }

        void chkEnableCommandStopAfter_CheckedChanged(object sender, EventArgs e)
        {
            // The wait panel is refreshed only while the instant-close group is checked.
            if (grpInstantClose.CheckedState())
            {
                chkWaitForOpen_CheckedChanged(null, null);
            }
        }

        void chkWaitForOpen_CheckedChanged(object sender, EventArgs e)
        {
            // The wait panel is usable only when closing does not follow the start indicators.
            pnlWaitFor.Enabled = !chkCloseOnIndicatorStart.Checked;
        }

        void chkLotChangeOnStop_CheckedChanged(object sender, EventArgs e)
        {
            // The multiplier caption and the continuation boxes are refreshed only while the
            // martingale group is checked.
            if (grpMartingale.CheckedState())
            {
                txtLotChangeLimit_TextChanged(null, null);
                chkContCount_CheckedChanged(null, null);
            }
        }

        void txtLotChangeLimit_TextChanged(object sender, EventArgs e)
        {
            // Only the multiplier box's caption changes: the lot wording when chkMTAsLot is
            // checked, the self-multiplier wording otherwise.
            txtMTX.CorrectWidth(chkMTAsLot.Checked ? LangManager.Current.FormScriptRuleEdit_txtMartingaleMultiplierLot : LangManager.Current.FormScriptRuleEdit_txtMartingaleMultiplierSelf);
        }

        void chkEveryDaily_CheckedChanged(object sender, EventArgs e)
        {
            // The start and stop hours are usable only while trading hours are on.
            txtEveryDailyFrom.Enabled = chkEveryDaily.Checked;
            txtEveryDailyTo.Enabled = chkEveryDaily.Checked;
        }

        void chkWeekend_CheckedChanged(object sender, EventArgs e)
        {
            // The Monday start and Friday stop hours follow weekend protection.
            txtFriOn.Enabled = chkWeekend.Checked;
            txtFriOff.Enabled = chkWeekend.Checked;
        }

        void chkGroupLeaveTPToItsFortune_CheckedChanged(object sender, EventArgs e)
        {
            // Leave to fortune is usable only while the last stop loss is disabled.
            chkGroupTP.Enabled = chkGroupSL.Checked;
        }

        void chkFoul_CheckedChanged(object sender, EventArgs e)
        {
            // The toss count and the hours apply only to the cancel rules that wait for them.
            txtFoulOpenThrows.Enabled = rdoFoulRules[(int)FoulCancelRules.ByEcurieToss - 1].Checked;
            // The subtraction of 1 matches OnLoad, since the cancel rules start at 1.
            txtFoulOpenWaitMinute.Enabled = rdoFoulRules[(int)FoulCancelRules.HoursAfter - 1].Checked;
        }

        void chkContCount_CheckedChanged(object sender, EventArgs e)
        {
            // Martingale goes on after a toss count only when it waits for a gain in pips or in
            // percent, each with its own box.
            bool byPip = rdoContConditions[(int)MartingaleConditions.GainPipFromMin].Checked;
            bool byPerc = rdoContConditions[(int)MartingaleConditions.GainPercToTarget].Checked;
            txtContPip.Enabled = byPip;
            txtContPerc.Enabled = byPerc;
            // With GainPipFromMin checked, for example, the pip and toss-count boxes are usable
            // and the percent box is not.
            txtContAfterThrows.Enabled = byPip || byPerc;
        }

        void grpFoul_CheckedChanged(object sender, EventArgs e)
        {
            // The foul boxes are refreshed only when the group is checked; the group itself
            // handles its boxes when unchecked.
            if (grpFoul.CheckedState())
            {
                chkFoul_CheckedChanged(null, null);
            }
        }
        #endregion

        #region Static members
        /// <summary>
        /// On OK the caller's reference receives the dialog's currRule and true is returned;
        /// otherwise the result is false.
        /// </summary>
        public static bool EditScriptRule(ref ScriptRule sRule)
        {
            ScriptRuleDialog editForm = new ScriptRuleDialog(sRule);

            if (editForm.ShowDialog() == DialogResult.OK)
            {
                sRule = editForm.currRule;
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

    }
}
