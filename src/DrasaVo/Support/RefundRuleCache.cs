/*
 * Keeps refund rules in a static list that Load fills from RefundRuleStorage. The list starts
 * null, so Load must run before the other members. Add saves the whole list after every call.
 */
namespace DrasaVo.Support
{
  using System;
  using System.Collections.Generic;
  using DrasaVo.Core.Models;

  public static class RefundRuleCache
  {
    private static List<RefundRule> m_refundRules;

    public static List<RefundRule> GetRules()
    {
      return m_refundRules;
    }

    public static void Load()
    {
      RefundRuleStorage.InitializePath();
      m_refundRules = RefundRuleStorage.LoadRefundRules();
    }


    public static void Add(RefundRule item)
    {
        // The date is stamped even when a rule with the same ID already exists and so is not
        // added; the list is saved either way.
        item.CreatedDate = DateTime.Now;

        bool exists;
        exists = m_refundRules.Exists(x => x.RefundRuleID == item.RefundRuleID);
        if (!exists) m_refundRules.Add(item);
        
        RefundRuleStorage.SaveRefundRules(m_refundRules);
    }

  

    public static bool Exists(Guid refundRuleID)
    {
      return m_refundRules.Exists(p => p.RefundRuleID == refundRuleID);
    }

    public static RefundRule FindByName(string name)
    {
      return m_refundRules.Find(p => p.Name == name);
    }

    /// <summary>
    /// Lotluk miktarına göre kaç kuruş getirdiğini hesaplar.
    /// </summary>
    public static double GetMoneyForLots(RefundRule rf, double lot)
    {
      if (rf.IsMonthly)
      {
        // Tiers are checked in the order V1, V2, V3, and the first whose minimum lot is strictly
        // exceeded wins; e.g. V1_MinLot 100, V2_MinLot 50 and lot 60 pay 60 × V2_MoneyPerLot.
        if (lot > rf.V1_MinLot) return lot*rf.V1_MoneyPerLot;
        if (lot > rf.V2_MinLot) return lot*rf.V2_MoneyPerLot;
        if (lot > rf.V3_MinLot) return lot*rf.V3_MoneyPerLot;
        return 0;
      }
      throw new NotSupportedException();
    }
  }
}
