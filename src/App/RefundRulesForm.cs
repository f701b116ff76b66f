/*
 * Edits refund rules with up to three lot tiers, each made of a minimum lot and a money-per-lot
 * amount. Picking a rule in the list loads it into the editor, or clears the editor when nothing
 * is picked. CheckControls validates the inputs, and FillRefundRule copies them back into a
 * RefundRule. Monthly is the only allowed mode: the check box is set and locked, and
 * FillRefundRule always writes true.
 */
namespace App
{
    using DrasaVo.Core.Models;
    using DrasaVo.Core.Languages;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class RefundRulesForm : Form
    {
        #region فیلدها
        private CheckBox chkMonthly;
        private RefundRuleListView lvRefundRules;
        private Panel pnlEditor;
        private Button btnAdd;
        private Button btnUpdate;
        /// <summary>
        /// Tracks the list's current selection; it is null when no rule is selected.
        /// </summary>
        private RefundRule selectedRule;
        private IContainer components;
        #endregion

        #region سازنده

        public RefundRulesForm()
        {
            this.InitializeComponent();

            this.SetLanguages();

            this.chkMonthly.Checked = true;
            this.chkMonthly.Enabled = false;

            this.LoadRefundRules();
        }

        #endregion

        #region روش‌ها/توابع صفحه

        private void SetLanguages()
        {
            this.Text = LangManager.Current.FormRefundRules_frmText;
            this.txtRuleName.SetCaption(LangManager.Current.FormRefundRules_txtRuleName);
            this.chkMonthly.Text = LangManager.Current.FormRefundRules_chkMonthly;
            // The format's placeholder takes the tier number, so all three tiers share one caption
            // text.
            this.txtVerMinLot1.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMinLot, 1));
            this.txtVerMinLot2.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMinLot, 2));
            this.txtVerMinLot3.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMinLot, 3));
            this.txtVerMoneyPerLot1.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMoneyPerLot, 1));
            this.txtVerMoneyPerlot2.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMoneyPerLot, 2));
            this.txtVerMoneyPerLot3.SetCaption(string.Format(LangManager.Current.FormRefundRules_txtVerMoneyPerLot, 3));
            this.btnAdd.Text = LangManager.Current.FormRefundRules_btnAdd;
            this.btnUpdate.Text = LangManager.Current.FormRefundRules_btnUpdate;
        }

        private void ResetControls()
        {
            // Clears the name and all six tier values; the monthly check box is left as it is.
            this.txtRuleName.ResetValues();
            this.txtVerMinLot1.ResetValues();
            this.txtVerMoneyPerLot1.ResetValues();
            this.txtVerMinLot2.ResetValues();
            this.txtVerMoneyPerlot2.ResetValues();
            this.txtVerMinLot3.ResetValues();
            this.txtVerMoneyPerLot3.ResetValues();
        }

        private void ShowItem(RefundRule refundRule)
        {
            this.txtRuleName.Text = refundRule.Name;
            // The check box shows the stored flag, even though it stays disabled and saving writes
            // true.
            this.chkMonthly.Checked = refundRule.IsMonthly;
            this.txtVerMinLot1.Value = refundRule.V1_MinLot;
            this.txtVerMoneyPerLot1.Value = refundRule.V1_MoneyPerLot;
            this.txtVerMinLot2.Value = refundRule.V2_MinLot;
            this.txtVerMoneyPerlot2.Value = refundRule.V2_MoneyPerLot;
            this.txtVerMinLot3.Value = refundRule.V3_MinLot;
            this.txtVerMoneyPerLot3.Value = refundRule.V3_MoneyPerLot;
        }

        private bool CheckControls()
        {
            // Checks run in order, and the first one whose CheckEmpty returns true ends validation
            // with false. The name and both tier-1 values are required.
            if (this.txtRuleName.CheckEmpty()) 
            { 
                return false; 
            }

            if (this.txtVerMinLot1.CheckEmpty()) 
            { 
                return false; 
            }

            if (this.txtVerMoneyPerLot1.CheckEmpty()) 
            { 
                return false; 
            }

            // Tiers 2 and 3 are optional but paired: a nonzero value on one side requires the
            // other side. For example, a tier-2 minimum of 5 with an empty money-per-lot fails
            // here, while leaving both at 0 passes.
            if (this.txtVerMinLot2.ValueAsDouble != 0 && this.txtVerMoneyPerlot2.CheckEmpty())
            {
                return false;
            }

            if (this.txtVerMoneyPerlot2.ValueAsDouble != 0 && this.txtVerMinLot2.CheckEmpty())
            {
                return false;
            }

            if (this.txtVerMinLot3.ValueAsDouble != 0  && this.txtVerMoneyPerLot3.CheckEmpty())
            {
                return false;
            }

            if (this.txtVerMoneyPerLot3.ValueAsDouble != 0 && this.txtVerMinLot3.CheckEmpty())
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Copies the editor into the given object without validating or saving it. Tiers 2 and 3
        /// take their ValueAsDouble values even when left empty.
        /// </summary>
        private void FillRefundRule(RefundRule refundRule)
        {
            refundRule.Name = this.txtRuleName.Text;
            refundRule.IsMonthly = true;
            refundRule.V1_MinLot = this.txtVerMinLot1.ValueAsDouble;
            refundRule.V1_MoneyPerLot = this.txtVerMoneyPerLot1.ValueAsDouble;
            refundRule.V2_MinLot = this.txtVerMinLot2.ValueAsDouble;
            refundRule.V2_MoneyPerLot = this.txtVerMoneyPerlot2.ValueAsDouble;
            refundRule.V3_MinLot = this.txtVerMinLot3.ValueAsDouble;
            refundRule.V3_MoneyPerLot = this.txtVerMoneyPerLot3.ValueAsDouble;
        }

        #endregion

        #region رویدادها

        private void lvRefundRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change replaces the cached rule, and the editor follows it: a rule
            // fills the fields, and no rule clears them.
            this.selectedRule = this.lvRefundRules.SelectedRule;
            if (this.selectedRule != null)
            {
                this.ShowItem(this.selectedRule);
            }
            else
            {
                this.ResetControls();
            }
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
    }
}
