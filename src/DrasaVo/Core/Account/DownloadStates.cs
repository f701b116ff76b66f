/*
 * Lists the stages a download moves through, from waiting to installed or error.
 */
using DrasaVo.Core.DbObjects;

namespace DrasaVo.Core.Account
{
    public enum DownloadStates
    {
        undefined,
        Waiting,
        Downloading,
        Checking,
        Installing,
        Installed,
        Error
    }
}
