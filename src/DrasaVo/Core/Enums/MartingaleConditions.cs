/*
 * Says when a martingale rule applies; values equal the MARTINGALE constants in MQ4Addons.
 */
namespace DrasaVo.Core.Enums
{
    public enum MartingaleConditions
    {
        Always = 0,
        ByIndicators = 1,
        GainPipFromMin = 2,
        GainPercToTarget = 3
    }
}
