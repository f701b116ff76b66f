/*
 * Lists refund rules, one row per rule with its name, a monthly marker, three tiers of minimum lot
 * and money per lot, and its creation date, under localized headers. LoadRefundRules replaces the
 * rows and stores each rule in its row's Tag, which SelectedRule reads back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVo.Core.Models;
using DrasaVo.Core.Languages;
using Dialogs;

namespace App
{
    public class RefundRuleListView : ListViewBase
    {
        protected override void SetColumes()
        {
            Columns.Add(LangManager.Current.LvRefundRules_Name, 91);
            Columns.Add(LangManager.Current.LvRefundRules_Period, 51, HorizontalAlignment.Center);
            // Each tier's headers come from the same localized patterns, formatted with tier
            // numbers 1 to 3, in the same order as the V1 to V3 cells added in LoadRefundRules.
            Columns.Add(string.Format( LangManager.Current.LvRefundRules_VerMinLot,1), 63, HorizontalAlignment.Right);
            Columns.Add(string.Format(LangManager.Current.LvRefundRules_VerMoneyPerLot, 1), 97, HorizontalAlignment.Right);
            Columns.Add(string.Format(LangManager.Current.LvRefundRules_VerMinLot, 2), 63, HorizontalAlignment.Right);
            Columns.Add(string.Format(LangManager.Current.LvRefundRules_VerMoneyPerLot, 2), 97, HorizontalAlignment.Right);
            Columns.Add(string.Format(LangManager.Current.LvRefundRules_VerMinLot, 3), 63, HorizontalAlignment.Right);
            Columns.Add(string.Format(LangManager.Current.LvRefundRules_VerMoneyPerLot, 3), 97, HorizontalAlignment.Right);
            Columns.Add(LangManager.Current.ListView_CreatedDate, 80, HorizontalAlignment.Right);
        }

        /// <summary>
        /// Clears the rows first, so each call replaces the whole list rather than adding to it.
        /// </summary>
        public void LoadRefundRules(List<RefundRule> RefundRules)
        {
            BeginUpdate();

            Items.Clear();

            foreach (RefundRule rule in RefundRules)
            {
                var item = new ListViewItem(rule.Name);
                // The period cell shows the monthly label only when IsMonthly is set and is left
                // blank otherwise.
                item.SubItems.Add(rule.IsMonthly ? LangManager.Current.TimeFrame_Monthly : string.Empty);
                item.SubItems.Add(rule.V1_MinLot.ToString());
                item.SubItems.Add(rule.V1_MoneyPerLot.ToString());
                item.SubItems.Add(rule.V2_MinLot.ToString());
                item.SubItems.Add(rule.V2_MoneyPerLot.ToString());
                item.SubItems.Add(rule.V3_MinLot.ToString());
                item.SubItems.Add(rule.V3_MoneyPerLot.ToString());
                item.SubItems.Add(rule.CreatedDate.ToShortDateString());
                item.Tag = rule;
                Items.Add(item);
            }

            EndUpdate();
        }

        /// <summary>
        /// The rule of the first selected row, or null when nothing is selected; the as-cast also
        /// gives null if that Tag is not a RefundRule.
        /// </summary>
        public RefundRule SelectedRule
        {
            get
            {
                if (SelectedItems.Count > 0)
                    return SelectedItems[0].Tag as RefundRule;

                return null;
            }
        }
    }
}
