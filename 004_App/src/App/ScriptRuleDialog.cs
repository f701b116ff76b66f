using System;
using System.Windows.Forms;
using DrasaVo.Core;
using DrasaVo.Core.Languages;
using DrasaVo.Core.Models;
using DrasaVo.Core.Trading;
using Dortavik.Library.CoreEx;
using DrasaVo.Core.DbObjects;
using App.StringTables;
using B;

namespace App
{
    public partial class ScriptRuleDialog : DialogBase
    {
        #region Dispose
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
        #endregion

        #region Events
        void chkEnableAccountLotUsage_CheckedChanged(object sender, EventArgs e)
        {
            txtAccountIncMax.Enabled = chkIncStartLot.Checked; 
        }

        void txtAccountStartBalance_TextChanged(object sender, EventArgs e)
        {
            // The maximum withdrawal follows the deposit on every edit, overwriting what the user
            // typed there.
            txtWdMax.Text = txtDeposit.Text;
        }

        void txtAccountStartBalance_TextChanged_1(object sender, EventArgs e)
        {
            // The minimum balance is likewise reset to the deposit on every deposit edit.
            txtWdReserve.Text = txtDeposit.Text;
        }

        void chkStartTradeOnSmall_CheckedChanged(object sender, EventArgs e)
        {
            // Long and short double-opening options make sense only with double opening on; the
            // single buy-sell option is its opposite.
            chkDoubleBuy.Enabled = chkDoubleOpening.Checked;
            chkDoubleSell.Enabled = chkDoubleOpening.Checked;
            chkSingle.Enabled = !chkDoubleOpening.Checked;
            // Same direction after a loss needs single mode to be both available and checked.
            chkSameDirectionIfLose.Enabled = chkSingle.Enabled && chkSingle.Checked;
        }

        void chkStartTradeOnState_CheckedChanged(object sender, EventArgs e)
        {
            chkSameDirectionIfLose.Enabled = chkSingle.Checked;
        }

        void chkNextLotAddPerc_CheckedChanged(object sender, EventArgs e)
        {
            // Risk percentage and the lot multiplier are editable only when lot doubling is on.
            pnlLotPerc.Enabled = chkDouble.Checked;
            txtDoubleLotX.Enabled = chkDouble.Checked;
        }

        void cmbOptimizations_Refresh(object sender, EventArgs e)
        {
            // Position 0 means no optimization; any other choice enables the step box with a
            // calculated default.
            if (cmbOptimizations.SelectedPosition() > 0)
            {
                txtOptimizationStep.Enabled = true;
                int val = StepCalculator.Calculate(cmbOptimizations.SelectedItemValue());
                txtOptimizationStep.SetIntThorough(val);
                // The box is widened to fit the formatted step value.
                txtOptimizationStep.CorrectWidth(string.Format(StringTable.GetIntegerFormat(), val));
            }
            else
                txtOptimizationStep.Enabled = false;
        }

        void chkEnableCommandStopAfter_CheckedChanged(object sender, EventArgs e)
        {
            // The dependent panel state is refreshed only while the group is switched on, so
            // disabling the group leaves children untouched.
            if (grpInstantClose.CheckedState())
            {
                chkWaitForOpen_CheckedChanged(null, null);
            }
        }

        void chkWaitForOpen_CheckedChanged(object sender, EventArgs e)
        {
            // The wait time applies only when closing is not tied to indicator start.
            pnlWaitFor.Enabled = !chkCloseOnIndicatorStart.Checked;
        }

        void chkLotChangeOnStop_CheckedChanged(object sender, EventArgs e)
        {
            // Re-runs the dependent handlers with null arguments so the multiplier caption and
            // continue options match the current checkboxes.
            if (grpMartingale.CheckedState())
            {
                txtLotChangeLimit_TextChanged(null, null);
                chkContCount_CheckedChanged(null, null);
            }
        }

        void txtLotChangeLimit_TextChanged(object sender, EventArgs e)
        {
            // The multiplier label changes depending on whether it is applied to the lot or to
            // itself.
            txtMTX.CorrectWidth(chkMTAsLot.Checked ? LangManager.Current.FormScriptRuleEdit_txtMartingaleMultiplierLot : LangManager.Current.FormScriptRuleEdit_txtMartingaleMultiplierSelf);
        }

        void chkEveryDaily_CheckedChanged(object sender, EventArgs e)
        {
            txtEveryDailyFrom.Enabled = chkEveryDaily.Checked;
            txtEveryDailyTo.Enabled = chkEveryDaily.Checked;
        }

        void chkWeekend_CheckedChanged(object sender, EventArgs e)
        {
            txtFriOn.Enabled = chkWeekend.Checked;
            txtFriOff.Enabled = chkWeekend.Checked;
        }

        void chkGroupLeaveTPToItsFortune_CheckedChanged(object sender, EventArgs e)
        {
            // Leaving take-profit to its fortune applies only when the last stop loss is disabled.
            chkGroupTP.Enabled = chkGroupSL.Checked;
        }

        void grpFoul_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the foul sub-options only while the foul group is enabled.
            if (grpFoul.CheckedState())
            {
                chkFoul_CheckedChanged(null, null);
            }
        }
        #endregion

        #region Static members
        public static bool EditScriptRule(ref ScriptRule sRule)
        {
            // The caller's rule is replaced only on OK; otherwise it stays as passed in and false
            // is returned.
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
