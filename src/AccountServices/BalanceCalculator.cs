/*
 * Builds per-period balance bars from a script play's groups and writes running balances onto
 * orders and groups. BuildBalanceBars walks the groups from the second one on and maps each
 * group's stop date to a period of the time frame. The first group in a period opens that period's
 * bar at the previous group's closing balance, and every group then passes its own closing balance
 * to the bar. The ApplyGroupBalances overloads add profits in list order from a starting balance
 * and store each running total on the item.
 */
#region

using System.Collections.Generic;
using App.Security;
using DrasaVo.Core;
using DrasaVo.Core.Enums;
using DrasaVo.Core.Models;
using DrasaVo.BLL.ExpertAdvisor;
using Dortavik.Library.DbEntity;

#endregion

namespace AccountServices
{
    public static class BalanceCalculator
    {
        #region Methods
        /// <summary>balance bars per time frame period.</summary>
        /// <returns>balance bars.</returns>
        public static List<BalanceBar> BuildBalanceBars(ScriptPlay _ScriptPlay, TimeFrames _TimeFrame, bool _IncludeMoneyBox)
        {
            List<BalanceBar> _BalanceBars = new List<BalanceBar>();
            // With zero or one groups there is no previous group to open a bar from, so the list
            // comes back empty.
            if (_ScriptPlay.GroupList.Count > 1)
            {
                for (int i = 1; i < _ScriptPlay.GroupList.Count; i++)
                {
                    SPGroup _Group = _ScriptPlay.GroupList[i];
                    // Bars are matched by the begin date of the period holding the group's stop
                    // date, so a later group in a period already seen joins that bar even if other
                    // periods came between.
                    DateRange _DateRange = _TimeFrame.ToDateRange(_Group.StopDate);
                    BalanceBar _BalanceBar = _BalanceBars.Find(_B => _B.Datetime == _DateRange.BeginDate);
                    if (_BalanceBar == null)
                    {
                        // Example: groups with balances 1000, 1050 and 1020, the last two stopping
                        // in one period. At i = 1 no bar exists, so one opens from 1000 and then
                        // takes 1050; at i = 2 that bar is found and takes 1020.
                        var _Balance = _ScriptPlay.GroupList[i - 1].LastBalance;
                        if (_IncludeMoneyBox) _Balance += _ScriptPlay.GroupList[i - 1].LastMoneyBox;
                        _BalanceBar = BalanceBar.CreateFromNewValue(_Balance);
                        _BalanceBar.AcceptDateRange(_DateRange);
                        _BalanceBars.Add(_BalanceBar);
                    }

                    var _NewBalance = _Group.LastBalance;
                    if (_IncludeMoneyBox) _NewBalance += _Group.LastMoneyBox;

                    _BalanceBar.AcceptNewValue(_NewBalance);

                    // Only market groups add lots and profit to the bar; other groups still pass
                    // their balance to it.
                    if (_Group.IsMarket)
                    {
                        _BalanceBar.Lots += _Group.TotalLots;
                        _BalanceBar.OrderPLs += _Group.TotalProfit;
                    }
                }
            }
            return _BalanceBars;
        }

        /// <summary>indicators of the rule's expert advisor.</summary>
        /// <returns>indicators.</returns>
        public static List<IndicatorItem> LoadRuleEntries(ScriptRule _ScriptRule)
        {
            EABase _EA = EABase.FromXml(_ScriptRule.EAXml);
            return _EA.GetIndicators();
        }

        /// <summary>running balances of the rule's last play orders.</summary>
        public static void ApplyRuleBalances(ScriptRule _ScriptRule)
        {
            // Orders are added up in list order, so the list must be in the order the trades
            // closed. The play's list begins with the deposit entry, so the sum starts at 0.
            ApplyGroupBalances(_ScriptRule.LastScriptPlay.OrderList, 0d);
        }
        /// <summary>running balances of the orders.</summary>
        public static void ApplyGroupBalances(List<SPOrder> _OrderList, double _CurrentBalance)
        {
            double _NewBalance = _CurrentBalance;
            foreach (SPOrder _TradeOrder in _OrderList)
            {
                // Example: a start of 0 and net profits of 100 then -40 leave balances 100 and 60
                // on the two orders.
                _NewBalance += _TradeOrder.NetProfitAmount;
                _TradeOrder.LastBalance = _NewBalance;
            }
        }
        /// <summary>running balances of the groups.</summary>
        public static void ApplyGroupBalances(List<SPGroup> _MarketGroupList, double _CurrentBalance)
        {
            double _NewBalance = _CurrentBalance;
            foreach (SPGroup _MarketGroup in _MarketGroupList)
            {
                _NewBalance += _MarketGroup.TotalProfit;
                _MarketGroup.LastBalance = _NewBalance;
            }
        }
        #endregion
    }
}
