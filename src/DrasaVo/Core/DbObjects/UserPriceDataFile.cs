using DrasaVo.Core.Account;

namespace DrasaVo.Core.DbObjects
{
    /// <summary>
    /// A price data file of the user's account, with the state of its download.
    /// </summary>
    public class UserPriceDataFile : PriceDataFile
    {
        public DownloadStates DownloadState { get; set; }
    }
}
