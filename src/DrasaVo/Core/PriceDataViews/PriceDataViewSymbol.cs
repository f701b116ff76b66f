using System.Collections.Generic;
using DrasaVo.Core.Account;

namespace DrasaVo.Core.PriceDataViews
{
    /// <summary>
    /// One folder and symbol with the download state of each of its months; a month never
    /// updated reads as undefined.
    /// </summary>
    public class PriceDataViewSymbol
    {
        private readonly Dictionary<int, DownloadStates> m_states = new Dictionary<int, DownloadStates>();

        public PriceDataViewSymbol(string folder, string symbol)
        {
            Folder = folder;
            Symbol = symbol;
        }

        public string Folder { get; private set; }
        public string Symbol { get; private set; }

        public void UpdateState(int yearIndex, int monthIndex, DownloadStates state)
        {
            m_states[yearIndex * 100 + monthIndex] = state;
        }

        public DownloadStates GetState(int yearIndex, int monthIndex)
        {
            DownloadStates state;
            m_states.TryGetValue(yearIndex * 100 + monthIndex, out state);
            return state;
        }
    }
}
