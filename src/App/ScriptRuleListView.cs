/*
 * Shows script rules as rows of an ObjectListView grid. The constructor builds sixteen columns.
 * Most value columns use static aspect getters that read the rule's last play result and show an
 * empty marker while no play exists or the rule is queued. Callers load rules with SetRules, add
 * or remove single rules, and swap updated rule objects into existing rows by ScriptRuleID. On
 * each redraw, OnFormatCell colors cells from the same rule state the getters read, and it tells
 * columns apart by comparing against the static column fields the constructor sets.
 */
using DrasaVo.Core.Models;
using DrasaVo.Core;
using DrasaVo.Core.Languages;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using App.StringTables;
using Dialogs;
using BrightIdeasSoftware;
namespace App
{
    /// <summary>
    /// اکتنزنسیون این کلاس است چرا که برای نمایش لیستوی استفاده خواهد شد.
    /// </summary>
    public class ScriptRuleListView : ObjectListViewBase
    {
        /// <summary>
        /// These fields are static, so every instance shares them and each constructor call
        /// overwrites them. OnFormatCell identifies a cell's column by reference comparison against
        /// these fields.
        /// </summary>
        internal static OLVColumn NumberColumn;
        internal static OLVColumn CategoryColumn;
        internal static OLVColumn DepositColumn;
        internal static OLVColumn DescriptionColumn;
        internal static OLVColumn IndicatorsColumn;
        internal static OLVColumn CurrentDateColumn;
        internal static OLVColumn OrdersColumn;
        internal static OLVColumn MoneyBoxColumn;
        internal static OLVColumn TotalSpreadColumn;
        internal static OLVColumn EquityColumn;
        internal static OLVColumn MaxEquityColumn;
        internal static OLVColumn DrawdownColumn;
        internal static OLVColumn DurationColumn;
        internal static OLVColumn DailyProfitColumn;
        internal static OLVColumn StatusColumn;
        internal static OLVColumn CommentColumn;
        public ScriptRuleListView()
        {
            this.AllowColumnReorder = true;
            this.AlternateRowBackColor = Color.Empty;
            this.EnableAlternateRowColors(true);
            this.EnableFullRowSelect(true);
            this.EnableGroups(false);
            this.EnableSubItemCheckBoxes(false);
            this.ShowItemCountOnGroups = true;
            this.UseCompatibleStateImageBehavior = false;
            this.View = System.Windows.Forms.View.Details;
            this.EmptyListMsg = LangManager.Current.OlvScriptRules_msgEmptyList;
            this.HeaderUsesThemes = false;
            this.HeaderWordWrap = true;
            this.HeaderMaximumHeight = 50;
            this.EnableGridLines(true);
            this.RowHeight = 50;
            this.UseAlternatingBackColors = true;
            // OnFormatCell is only invoked when this is on; without it none of the per-cell
            // styling below happens.
            this.UseCellFormatEvents = true;
            // AdditionalFilter, set in ApplyTextFilter, hides rows only while filtering is enabled
            // here.
            this.UseFiltering = true;
            this.ShowFilterMenuOnRightClick = false;
            this.UseHotItem = true;
            this.UseTranslucentHotItem = true;
            this.UseTranslucentSelection = true;
            // A column given a second constructor argument reads that named property of the row
            // object. A column given null relies entirely on its AspectGetter. Every column goes
            // into AllColumns, which also holds the hidden ones.
            NumberColumn = new OLVColumn(StringTable.GetString153(), StringTable.GetString154()) { TextAlign = HorizontalAlignment.Right, Width = 30 };
            this.AllColumns.Add(NumberColumn);
            CategoryColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Category, StringTable.GetString155()) { TextAlign = HorizontalAlignment.Center, Width = 80, WordWrap = true };
            this.AllColumns.Add(CategoryColumn);
            DepositColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Deposit, StringTable.GetString156()) { AspectToStringFormat = StringTable.GetString157(), TextAlign = HorizontalAlignment.Right, Width = 51 };
            this.AllColumns.Add(DepositColumn);
            DescriptionColumn = new OLVColumn(LangManager.Current.OlvScriptRules_EADesc, StringTable.GetString158()) { WordWrap = true, Width = 350, MinimumWidth = 350, FillsFreeSpace = true };
            this.AllColumns.Add(DescriptionColumn);
            IndicatorsColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Indicators, StringTable.GetString159()) { WordWrap = true, Width = 200 };
            this.AllColumns.Add(IndicatorsColumn);
            CurrentDateColumn = new OLVColumn(LangManager.Current.OlvScriptRules_CurrentDate, StringTable.GetString160()) { AspectGetter = GetCurrentDateAspect, TextAlign = HorizontalAlignment.Center, Width = 70 };
            this.AllColumns.Add(CurrentDateColumn);
            OrdersColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Orders, null) { AspectGetter = GetOrdersAspect, TextAlign = HorizontalAlignment.Right, Width = 65 };
            this.AllColumns.Add(OrdersColumn);
            TotalSpreadColumn = new OLVColumn(LangManager.Current.ListView_TotalSpread, StringTable.GetString161()) { AspectGetter = GetTotalSpreadAspect, TextAlign = HorizontalAlignment.Right, Width = 87 };
            this.AllColumns.Add(TotalSpreadColumn);
            MoneyBoxColumn = new OLVColumn(LangManager.Current.ListView_MoneyBox, StringTable.GetString162()) { AspectGetter = GetMoneyBoxAspect, TextAlign = HorizontalAlignment.Right, Width = 85 };
            this.AllColumns.Add(MoneyBoxColumn);
            EquityColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Equity, StringTable.GetString163()) { AspectGetter = GetEquityAspect, TextAlign = HorizontalAlignment.Right, WordWrap = true, Width = 94 };
            this.AllColumns.Add(EquityColumn);
            MaxEquityColumn = new OLVColumn(LangManager.Current.OlvScriptRules_MaxEquity, StringTable.GetString164()) { AspectGetter = GetMaxEquityAspect, TextAlign = HorizontalAlignment.Right, WordWrap = true, Width = 81 };
            this.AllColumns.Add(MaxEquityColumn);
            DrawdownColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Drawdown, null) { AspectGetter = GetDrawdownAspect, TextAlign = HorizontalAlignment.Right, WordWrap = true, Width = 81 };
            this.AllColumns.Add(DrawdownColumn);
            // The getter returns a raw TimeSpan or null, and DurationToString turns it into
            // display text, so the value and its formatting are kept apart.
            DurationColumn = new OLVColumn(LangManager.Current.ListView_Duration, null) { AspectGetter = GetDurationAspect, AspectToStringConverter = DurationToString, TextAlign = HorizontalAlignment.Right, Width = 120 };
            this.AllColumns.Add(DurationColumn);
            // GetDailyProfitAspect returns a double rather than text, so this money format is what
            // shapes the displayed number.
            DailyProfitColumn = new OLVColumn(LangManager.Current.OlvScriptRules_DailyProfit, StringTable.GetString165()) { AspectGetter = GetDailyProfitAspect, AspectToStringFormat = CurrencyUtils.MoneyFormatForOLV, TextAlign = HorizontalAlignment.Right, Width = 83 };
            this.AllColumns.Add(DailyProfitColumn);
            StatusColumn = new OLVColumn(LangManager.Current.OlvScriptRules_Status, null) { AspectGetter = GetStatusAspect, TextAlign = HorizontalAlignment.Right, WordWrap = true, Width = 107 };
            this.AllColumns.Add(StatusColumn);
            CommentColumn = new OLVColumn(LangManager.Current.ListView_Comment, StringTable.GetString166()) { Width = 87 };
            this.AllColumns.Add(CommentColumn);
            this.ItemRenderer = new ScriptRuleRenderer();
            this.TileSize = new System.Drawing.Size(250, 120);

            // Hidden columns stay in AllColumns. RebuildColumns must run after these flags and
            // after every AllColumns.Add, because it rebuilds the visible column set from
            // AllColumns.
            DepositColumn.IsVisible = false;
            TotalSpreadColumn.IsVisible = false;
            CommentColumn.IsVisible = false;
            this.RebuildColumns();
        }
        /// <summary>
        /// Returns the first selected rule, or null when nothing is selected; with several rows
        /// selected, the rest are ignored. The as cast also yields null if the first row is not a
        /// ScriptRule.
        /// </summary>
        public ScriptRule SelectedRule()
        {
            if (this.SelectedObjects.Count == 0)
                return null;
            else
                return (this.SelectedObjects[0] as ScriptRule);
        }
        /// <summary>
        /// Yields lazily, so the selection is read when enumeration starts, not when this method is
        /// called. The typed foreach casts each selected object, so a row of another type throws
        /// InvalidCastException.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ScriptRule> EnumerateRules()
        {
            foreach (ScriptRule rule in this.GetSelectedObjects())
            {
                yield return rule;
            }
        }
        public void SetRules(List<ScriptRule> rules)
        {
            // The list is copied to an array, so later changes to rules do not reach the view until
            // SetRules or RefreshRules is called again.
            this.SetObjects(rules.ToArray());
        }
        public void AddRule(ScriptRule rule)
        {
            // This must follow AddObject, since the model has no row to scroll to until it has
            // been added.
            this.AddObject(rule);
            this.EnsureModelVisible(rule);
        }
        public void RemoveRule(ScriptRule rule)
        {
            this.RemoveObject(rule);
        }
        /// <summary>
        /// Updates rows in place by ScriptRuleID without changing row count or order. Each incoming
        /// rule is compared against every row, so a rule whose ID has no row is dropped, not added.
        /// If rules holds two entries with the same ID, the later one ends up on the row: for
        /// example, passing A v1 then A v2 leaves A v2 shown.
        /// </summary>
        public void RefreshRules(List<ScriptRule> rules)
        {
            foreach (ScriptRule rule in rules)
            {
                foreach (BrightIdeasSoftware.OLVListItem item in this.Items)
                {
                    var ruleRow = item.RowObject as ScriptRule;
                    if (ruleRow.ScriptRuleID == rule.ScriptRuleID)
                    {
                        item.RowObject = rule;
                        // Re-runs the aspect getters and OnFormatCell for this row only, so other
                        // rows keep their current text.
                        this.RefreshItem(item);
                    }
                }
            }
        }
        /// <summary>
        /// Single-rule form of RefreshRules; to insert a rule that is not yet listed, use AddRule.
        /// </summary>
        public void ReplaceRule(ScriptRule rule)
        {
            foreach (BrightIdeasSoftware.OLVListItem item in this.Items)
            {
                var ruleRow = item.RowObject as ScriptRule;
                if (ruleRow.ScriptRuleID == rule.ScriptRuleID)
                {
                    // Every row with a matching ID is swapped to the new object, so duplicate IDs
                    // all point at rule; an ID not in the list changes nothing and adds no row.
                    item.RowObject = rule;
                    this.RefreshItem(item);
                }
            }
        }
        public void ApplyTextFilter(string text)
        {
            // Contains matches the text anywhere inside a cell's text; the one-element array means
            // a single search term.
            BrightIdeasSoftware.TextMatchFilter filter = BrightIdeasSoftware.TextMatchFilter.Contains(this, new string[]
			{
				text
			});
            //این قطعه کد باعث میشود مثلا هر کجا عبارت مورد نظر آمده هایلایت شود و بقیه متن تغییر چندانی نکند
            base.DefaultRenderer = new HighlightTextRenderer(filter);
            // Each call replaces both the filter and the renderer, so successive filters replace
            // rather than combine with earlier ones.
            base.AdditionalFilter = filter;
        }
        /// <summary>
        /// Columns not handled here keep the list's default styling.
        /// </summary>
        protected override void OnFormatCell(FormatCellEventArgs e)
        {
            var rule = e.Model as ScriptRule;
            if (e.Column == NumberColumn)
            {
                if (rule.IsPlaying)
                {
                    e.SubItem.BackColor = HighlightPalette.GetPlayingColor();
                }
            }
            else if (e.Column == CurrentDateColumn)
            {
                if (rule.IsPlaying)
                {
                    e.SubItem.BackColor = HighlightPalette.GetPlayingColor();
                }
            }
            else if (e.Column == DescriptionColumn)
            {
                // Description text is drawn one point smaller than the list font.
                e.SubItem.Font = new Font(base.Font.FontFamily, base.Font.Size - 1f);
                e.SubItem.ForeColor = HighlightPalette.GetDescriptionColor();
            }
            else if (e.Column == MoneyBoxColumn)
            {
                e.SubItem.Font = new Font(base.Font, FontStyle.Bold);
                // Only a true value colors the money box. Any other value leaves the default
                // color, which matches GetMoneyBoxAspect showing an empty marker in that case.
                if (rule.WithdrawalEnabled == true)
                {
                    e.SubItem.ForeColor = HighlightPalette.GetMoneyBoxColor();
                }
            }
            else if (e.Column == EquityColumn)
            {
                e.SubItem.Font = new Font(base.Font, FontStyle.Bold);
                // The equity cell gets the negative-profit color when either current equity or
                // drawdown is below zero. For example, a drawdown of -50 marks it even when equity
                // is positive. The null check covers rules that have never been played.
                if (rule.LastScriptPlay != null && (rule.LastScriptPlay.CurrentEquity < 0d || rule.LastScriptPlay.EquityDrawdown < 0d))
                {
                    e.SubItem.ForeColor = HighlightPalette.GetProfitColor(-1d);
                }
                // The favorite background is applied independently of the text color, so a
                // favorite can show both.
                if (rule.IsFavorite)
                {
                    e.SubItem.BackColor = HighlightPalette.GetFavoriteColor();
                }
            }
            else if (e.Column == DailyProfitColumn)
            {
                if (rule.LastScriptPlay != null)
                {
                    // The sign of ProfitPerDay picks the color. Without a last play the cell keeps
                    // its default color, since the getter then returns NaN.
                    e.SubItem.ForeColor = HighlightPalette.GetProfitColor(rule.ProfitPerDay);
                }
            }
            else if (e.Column == StatusColumn)
            {
                // Uses the same priority as GetStatusAspect (error, then playing, then queued), so
                // the background always agrees with the status text shown.
                if (rule.PlayError != null)
                {
                    e.SubItem.BackColor = HighlightPalette.GetSignBackColor(-1d);
                }
                else if (rule.IsPlaying)
                {
                    e.SubItem.BackColor = HighlightPalette.GetPlayingColor();
                }
                else if (rule.IsQueued)
                {
                    e.SubItem.BackColor = HighlightPalette.GetQueuedColor();
                }
            }
        }
        private static object GetCurrentDateAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            // Like most getters below, this returns the empty marker while the rule is queued,
            // even if LastScriptPlay already holds a result.
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                return rule.LastScriptPlay.DataCurrentDate.ToString(StringTable.GetString167());
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetOrdersAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Opened and closed position counts are combined into one cell through a single
                // format string.
                return String.Format(StringTable.GetString168(), rule.LastScriptPlay.OpenedPosCount.ToString(), rule.LastScriptPlay.ClosedPosCount.ToString());
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetTotalSpreadAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                return rule.LastScriptPlay.TotalSpread.ToString(StringTable.GetString169());
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetMoneyBoxAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Two gates apply: a usable play must exist, and withdrawals must be enabled.
                // Failing either gives the empty marker.
                if (rule.WithdrawalEnabled == true)
                {
                    return rule.LastScriptPlay.CurrentMoneyBox.ToString(StringTable.GetString169());
                }
                else
                {
                    return LangHelper.EmptyValue;
                }
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetEquityAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Current equity and balance share one cell; the column's WordWrap lets the text
                // wrap within the 50-pixel row height.
                return String.Format(StringTable.GetString170(), rule.LastScriptPlay.CurrentEquity, rule.LastScriptPlay.CurrentBalance);
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetMaxEquityAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Maximum and minimum equity share one cell, in that argument order.
                return String.Format(StringTable.GetString171(), rule.LastScriptPlay.EquityMaximum, rule.LastScriptPlay.EquityMinimum);
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetDrawdownAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // The fraction is scaled to a percent before formatting. For example,
                // EquityDrawdownPerc 0.125 is passed as 12.5 alongside the absolute drawdown.
                return String.Format(StringTable.GetString172(), rule.LastScriptPlay.EquityDrawdown, rule.LastScriptPlay.EquityDrawdownPerc * 100);
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetDurationAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Measures data time from the data source's start to the last played date; a start
                // and current date ten days apart give a TimeSpan of ten days.
                return rule.LastScriptPlay.DataCurrentDate - rule.LastDataSource.DataStartDate;
            }
            else
            {
                // Returns null rather than the empty marker; DurationToString sees a value that is
                // not a TimeSpan and produces the empty marker itself.
                return null;
            }
        }
        private static string DurationToString(object value)
        {
            // Anything other than a TimeSpan, including null, falls through to the empty marker.
            if (value is TimeSpan)
            {
                return LangHelper.Duration((TimeSpan)value, false);
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        private static object GetDailyProfitAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.LastScriptPlay != null && !rule.IsQueued)
            {
                // Returns the number itself so the column's money format applies. The NaN below
                // covers rules without a usable play.
                return rule.ProfitPerDay;
            }
            else
            {
                return double.NaN;
            }
        }
        /// <summary>
        /// An error wins over playing, playing over queued, and queued over a finished play. A
        /// finished play shows its finish date with a label chosen by IsNewPlayed. Unlike the other
        /// getters, a queued rule still reports its state here.
        /// </summary>
        private static object GetStatusAspect(object rowObject)
        {
            ScriptRule rule = rowObject as ScriptRule;
            if (rule.PlayError != null)
            {
                return LangManager.Current.OlvScriptRules_Error;
            }
            else if (rule.IsPlaying)
            {
                // Shows progress percentage and processing rate together while the rule runs.
                return String.Format(StringTable.GetString173(), rule.ProgressPercentage, rule.ProgressCountPerSec);
            }
            else if (rule.IsQueued)
            {
                return LangManager.Current.OlvScriptRules_OnQueue;
            }
            else if (rule.LastScriptPlay != null)
            {
                if (rule.LastScriptPlay.IsNewPlayed == true)
                {
                    return String.Format(StringTable.GetString174(), rule.LastScriptPlay.TheaterFinishDate, LangManager.Current.OlvScriptRules_Played);
                }
                else
                {
                    return String.Format(StringTable.GetString174(), rule.LastScriptPlay.TheaterFinishDate, LangManager.Current.OlvScriptRules_Loaded);
                }
            }
            else
            {
                return LangHelper.EmptyValue;
            }
        }
        /// <summary>
        /// Exposes SelectedObjects as a non-generic IList for EnumerateRules to walk.
        /// </summary>
        private System.Collections.IList GetSelectedObjects()
        {
            return base.SelectedObjects;
        }
    }
}
