/*
 * Orders indicator items by Category and then, within one category, by LongName.
 * IndicatorComparers.GetInstance hands out one shared comparer.
 */
namespace DrasaVo.Support
{
  using System;
  using System.Collections.Generic;
  using App.Security;

  public static class IndicatorComparers
  {
    private static IndicatorComparer instance;

    public static IndicatorComparer GetInstance()
    {
      if (instance == null)
        instance = new IndicatorComparer();
      return instance;
    }
  }

  public class IndicatorComparer : IComparer<IndicatorItem>
  {
    public int Compare(IndicatorItem item, IndicatorItem item2)
    {
      // Example: two Volatility items sort Average True Range before Envelopes.
      if (item.Category == item2.Category)
        return item.LongName.CompareTo(item2.LongName);
      
      return item.Category.CompareTo(item2.Category);
    }
  }
}
