using System.Drawing;
using System.Windows.Forms;
using Dortavik.Library.WinUI;
using DrasaVo.Core.Models;
using DrasaVo.Support;

namespace App
{
    partial class RefundRulesForm
    {
        private CaptionTextBox txtRuleName;
        private CaptionTextBox txtVerMinLot1;
        private CaptionTextBox txtVerMoneyPerLot1;
        private CaptionTextBox txtVerMinLot2;
        private CaptionTextBox txtVerMoneyPerlot2;
        private CaptionTextBox txtVerMinLot3;
        private CaptionTextBox txtVerMoneyPerLot3;

        private void LoadRefundRules()
        {
            this.lvRefundRules.LoadRefundRules(RefundRuleCache.GetRules());
            // The list comes back with nothing selected, so no rule is held for an update.
            this.selectedRule = null;
        }

        /// <summary>
        /// A new rule from the fields, when they pass the check.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            if (!this.CheckControls())
                return;

            RefundRule rule = RefundRule.CreateNew();
            this.FillRefundRule(rule);
            RefundRuleCache.Add(rule);
            this.LoadRefundRules();
        }

        /// <summary>
        /// The selected rule takes the fields, when they pass the check; the cache saves a rule it
        /// holds in place.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (this.selectedRule == null || !this.CheckControls())
                return;

            this.FillRefundRule(this.selectedRule);
            RefundRuleCache.Add(this.selectedRule);
            this.LoadRefundRules();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvRefundRules = new RefundRuleListView();
            this.pnlEditor = new Panel();
            this.txtRuleName = new CaptionTextBox();
            this.chkMonthly = new CheckBox();
            this.txtVerMinLot1 = new CaptionTextBox();
            this.txtVerMoneyPerLot1 = new CaptionTextBox();
            this.txtVerMinLot2 = new CaptionTextBox();
            this.txtVerMoneyPerlot2 = new CaptionTextBox();
            this.txtVerMinLot3 = new CaptionTextBox();
            this.txtVerMoneyPerLot3 = new CaptionTextBox();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.pnlEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvRefundRules
            // 
            this.lvRefundRules.Dock = DockStyle.Fill;
            this.lvRefundRules.MultiSelect = false;
            this.lvRefundRules.SelectedIndexChanged += new System.EventHandler(this.lvRefundRules_SelectedIndexChanged);
            // 
            // pnlEditor: the rule's name and period, its three levels, Add and Update
            // 
            Control[] fields = { this.txtRuleName, this.chkMonthly, this.txtVerMinLot1, this.txtVerMoneyPerLot1, this.txtVerMinLot2, this.txtVerMoneyPerlot2, this.txtVerMinLot3, this.txtVerMoneyPerLot3 };
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].Location = new Point(8, 8 + i * 28);
                fields[i].Size = new Size(260, 22);
            }
            this.btnAdd.Location = new Point(8, 240);
            this.btnAdd.Size = new Size(126, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnUpdate.Location = new Point(142, 240);
            this.btnUpdate.Size = new Size(126, 24);
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.pnlEditor.Controls.AddRange(fields);
            this.pnlEditor.Controls.AddRange(new Control[] { this.btnAdd, this.btnUpdate });
            this.pnlEditor.Dock = DockStyle.Right;
            this.pnlEditor.Width = 280;
            // 
            // RefundRulesForm
            // 
            this.ClientSize = new Size(900, 280);
            this.Controls.Add(this.lvRefundRules);
            this.Controls.Add(this.pnlEditor);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.pnlEditor.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
