/*
 * Withdrawal periods and foul cancel rules; FoulCancelRules values equal the FOUL_CANCEL constants
 * in MQ4Addons.
 */
namespace DrasaVo.Core.Enums
{
    public enum WithdrawalPeriods
    {
        none,
        Daily,
        Weekly,
        Monthly
    }

    public enum FoulCancelRules
    {
        ByIndicators = 1,
        ByEcurieToss = 2,
        OnTomorrow = 3,
        HoursAfter = 4
    }
}
