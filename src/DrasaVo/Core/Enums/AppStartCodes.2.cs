/*
 * Numbers the actions the application can be started for, beginning at one.
 */
namespace DrasaVo.Core.Enums
{
    public enum AppStartCodes
    {
        Register = 1,
        Login = 2,
        UpdateCheck = 3,
        RedirectBuyLicense = 4,
        RedirectBuyTicks = 5,
        LicensePaid = 6
    }
}
