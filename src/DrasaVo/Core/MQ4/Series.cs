using System;
using System.Collections.Generic;

namespace DrasaVo.Core.MQ4
{
    /// <summary>
    /// MQL4-style series: Add appends the newest item, and the indexer counts back from it, so
    /// index 0 is the newest and Count - 1 the oldest. InnerList keeps the items in time order.
    /// </summary>
    [Serializable]
    public class Series<T>
    {
        private readonly List<T> m_innerList = new List<T>();

        public List<T> InnerList
        {
            get { return m_innerList; }
        }

        public int Count
        {
            get { return m_innerList.Count; }
        }

        public void Add(T item)
        {
            m_innerList.Add(item);
        }

        /// <summary>
        /// As in MQL4, reading past either end gives the default value; writing there throws.
        /// </summary>
        public T this[int index]
        {
            get
            {
                int position = m_innerList.Count - 1 - index;
                if (position < 0 || position >= m_innerList.Count)
                    return default(T);
                return m_innerList[position];
            }
            set { m_innerList[m_innerList.Count - 1 - index] = value; }
        }
    }
}
