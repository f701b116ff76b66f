namespace DrasaVo.Core.MQ4
{
    /// <summary>
    /// Integer constants used by trading scripts, kept as plain ints instead of enums.
    /// </summary>
    public static class MQ4Addons
    {
        public const int OP_BALANCE = 6;
        public const int OP_SAFE = 100;                     // Safe pending order types.

        public const int INS_CLOSE_START_INDICATORS = 2;    // StartWatch indicatörleri ile eşleşince pozisyon kapanır.
        public const int INS_CLOSE_SELF_INDICATORS = 3;     // SelfWatch indicatörleri ile eşleşince pozisyon kapanır.

        /// <summary>
        /// The four martingale values equal MartingaleConditions, from Always = 0 to
        /// GainPercToTarget = 3, so a script value converts directly to the enum.
        /// </summary>
        public const int MARTINGALE_ALWAYS = 0;             // Martingale kuralı Always - her zaman koşulsuz uygulanır.
        public const int MARTINGALE_BY_INDICATORS = 1;      // Martingale kuralı By Indicators
        public const int MARTINGALE_GAIN_PIP_FROM_MIN = 2;  // Martingale kuralı Gain Pip From Min
        public const int MARTINGALE_GAIN_PERC_TO_TARGET = 3;// Martingale kuralı Gain Perc To Target

        /// <summary>
        /// The four foul cancel values equal FoulCancelRules, from 1 to 4; 0 matches no rule.
        /// </summary>
        public const int FOUL_CANCEL_BY_INDICATORS = 1;     // Foul cancel kuralı - indicatörlere bağlı
        public const int FOUL_CANCEL_BY_ECURIE_TOSS = 2;    // Foul cancel kuralı - Ecurie Toss atlanmışsa
        public const int FOUL_CANCEL_ON_TOMORROW = 3;       // Foul cancel kuralı - Ertesi güne kadar foul değişmediyse
        /// <summary>
        /// Uses the FoulHours setting as the number of hours to wait.
        /// </summary>
        public const int FOUL_CANCEL_HOURS_AFTER = 4;       // Foul cancel kuralı - Belli saat geçince (FoulHours)
    }
}
