/*
 * Declares one class of named constants and nothing else: time frames counted in minutes, levels,
 * modes, phases, kinds, options, choices, slots, indices, codes, bit flags, steps, event numbers
 * and error numbers. Every member is a const, so the class has no state, no methods and no order
 * of calls. Many groups reuse the same small integers. A value alone therefore says nothing about
 * which group it came from, and code that receives one must know that from context.
 */
namespace AccountServices {
    /// <summary>
    /// Const members are implicitly static and are copied into each calling assembly when it is
    /// compiled. Changing a value here has no effect on a caller until that caller is rebuilt.
    /// </summary>
    public class IndicatorApi {
        /// <summary>
        /// A null string constant, so a comparison against it is simply a null check.
        /// </summary>
        public const string DefaultSymbol = null;
        /// <summary>
        /// Integer sentinel of -1. It lies outside the non-negative ranges used by every other
        /// integer group in this class.
        /// </summary>
        public const int NoValue = -1;
        /// <summary>
        /// NaN never equals anything, itself included, so `x == EmptyValue` is always false. Test
        /// with double.IsNaN instead.
        /// </summary>
        public const double EmptyValue = double.NaN;

        /// <summary>
        /// All eight ZeroOption constants are 0, so passing any one of them has the identical
        /// effect. Code that receives the value cannot tell which name was used.
        /// </summary>
        public const int ZeroOption1 = 0;
        public const int ZeroOption2 = 0;
        public const int ZeroOption3 = 0;
        public const int ZeroOption4 = 0;
        public const int ZeroOption5 = 0;
        public const int ZeroOption6 = 0;
        public const int ZeroOption7 = 0;
        public const int ZeroOption8 = 0;
        /// <summary>
        /// Each Level value equals the digit in its name, running from 1 to 5.
        /// </summary>
        public const int Level1 = 1;
        public const int Level2 = 2;
        public const int Level3 = 3;
        public const int Level4 = 4;
        public const int Level5 = 5;
        #region Constants of Time Functions
        /// <summary>
        /// Each time constant is a count of minutes. For example, Hours4 = 4 × 60 = 240, Days1 = 24
        /// × 60 = 1440, Weeks1 = 7 × 1440 = 10080 and Months1 = 30 × 1440 = 43200, which is a
        /// 30-day month.
        /// </summary>
        public const int Minutes1 = 1;
        public const int Minutes5 = 5;
        public const int Minutes15 = 15;
        public const int Minutes30 = 30;
        public const int Hours1 = 60;
        public const int Hours4 = 240;
        public const int Days1 = 1440;
        public const int Weeks1 = 10080;
        public const int Months1 = 43200;
        #endregion
        /// <summary>
        /// Mode values 0–5 also coincide with Phase, Kind, Option, Choice, Slot, Index, Code and
        /// Step values. An int parameter cannot show which group it was taken from.
        /// </summary>
        public const int Mode0 = 0;
        public const int Mode1 = 1;
        public const int Mode2 = 2;
        public const int Mode3 = 3;
        public const int Mode4 = 4;
        public const int Mode5 = 5;
        /// <summary>
        /// Each Phase value equals the number in its name.
        /// </summary>
        public const int Phase0 = 0;
        public const int Phase1 = 1;
        public const int Phase2 = 2;
        public const int Phase3 = 3;
        public const int Phase4 = 4;
        public const int Phase5 = 5;
        public const int Phase6 = 6;
        public const int Phase9 = 9;
        public const int Phase10 = 10;
        public const int Phase11 = 11;
        public const int Phase12 = 12;
        public const int Phase13 = 13;
        public const int Phase14 = 14;
        public const int Phase15 = 15;
        public const int Phase16 = 16;
        public const int Phase17 = 17;
        public const int Phase18 = 18;
        public const int Phase19 = 19;
        public const int Phase20 = 20;
        public const int Phase21 = 21;
        public const int Phase22 = 22;
        public const int Phase23 = 23;
        public const int Phase24 = 24;
        public const int Phase25 = 25;
        public const int Phase26 = 26;
        public const int Phase27 = 27;
        public const int Phase28 = 28;
        public const int Phase29 = 29;
        public const int Phase30 = 30;
        public const int Phase31 = 31;
        public const int Phase32 = 32;
        public const int Phase33 = 33;
        /// <summary>
        /// Kind values match their suffix, so Kind12 is 12 and also equals Index12 and Code12.
        /// </summary>
        public const int Kind0 = 0;
        public const int Kind1 = 1;
        public const int Kind2 = 2;
        public const int Kind3 = 3;
        public const int Kind4 = 4;
        public const int Kind12 = 12;
        /// <summary>
        /// Option0–Option4 hold 0–4, the same numbers as Mode0–Mode4 and Kind0–Kind4.
        /// </summary>
        public const int Option0 = 0;
        public const int Option1 = 1;
        public const int Option2 = 2;
        public const int Option3 = 3;
        public const int Option4 = 4;
        /// <summary>
        /// Choice1, Choice1b, Choice1c and Choice1d are all 1, and Choice2, Choice2b and Choice2c
        /// are all 2. A switch with two of these as case labels will not compile, because C#
        /// rejects duplicate case values.
        /// </summary>
        public const int Choice0 = 0;
        public const int Choice1 = 1;
        public const int Choice1b = 1;
        public const int Choice2 = 2;
        public const int Choice1c = 1;
        public const int Choice2b = 2;
        public const int Choice1d = 1;
        public const int Choice2c = 2;
        public const int Choice3 = 3;
        public const int Choice4 = 4;
        public const int Choice5 = 5;
        /// <summary>
        /// Slot0–Slot3 hold 0–3.
        /// </summary>
        public const int Slot0 = 0;
        public const int Slot1 = 1;
        public const int Slot2 = 2;
        public const int Slot3 = 3;
        /// <summary>
        /// Index0–Index23 run consecutively from 0 to 23, each equal to its suffix.
        /// </summary>
        public const int Index0 = 0;
        public const int Index1 = 1;
        public const int Index2 = 2;
        public const int Index3 = 3;
        public const int Index4 = 4;
        public const int Index5 = 5;
        public const int Index6 = 6;
        public const int Index7 = 7;
        public const int Index8 = 8;
        public const int Index9 = 9;
        public const int Index10 = 10;
        public const int Index11 = 11;
        public const int Index12 = 12;
        public const int Index13 = 13;
        public const int Index14 = 14;
        public const int Index15 = 15;
        public const int Index16 = 16;
        public const int Index17 = 17;
        public const int Index18 = 18;
        public const int Index19 = 19;
        public const int Index20 = 20;
        public const int Index21 = 21;
        public const int Index22 = 22;
        public const int Index23 = 23;
        /// <summary>
        /// Code values equal their suffix. They run from 0 to 16, then 100–103, then 200–203 and
        /// 210.
        /// </summary>
        public const int Code0 = 0;
        public const int Code1 = 1;
        public const int Code2 = 2;
        public const int Code3 = 3;
        public const int Code4 = 4;
        public const int Code5 = 5;
        public const int Code6 = 6;
        public const int Code7 = 7;
        public const int Code8 = 8;
        public const int Code9 = 9;
        public const int Code10 = 10;
        public const int Code11 = 11;
        public const int Code12 = 12;
        public const int Code13 = 13;
        public const int Code14 = 14;
        public const int Code15 = 15;
        public const int Code16 = 16;
        public const int Code100 = 100;
        public const int Code101 = 101;
        public const int Code102 = 102;
        public const int Code103 = 103;
        public const int Code200 = 200;
        public const int Code201 = 201;
        public const int Code202 = 202;
        public const int Code203 = 203;
        public const int Code210 = 210;
        /// <summary>
        /// Each flag is a distinct power of two, so flags combine with `|` and are tested with
        /// `(value &amp; FlagN) != 0`. For example, Flag1 | Flag8 = 9, and 9 &amp; Flag8 = 8.
        /// </summary>
        public const int Flag1 = 1;
        public const int Flag2 = 2;
        public const int Flag4 = 4;
        public const int Flag8 = 8;
        public const int Flag16 = 16;
        public const int Flag32 = 32;
        public const int Flag64 = 64;
        public const int Flag128 = 128;
        public const int Flag256 = 256;
        /// <summary>
        /// 511 = 1 + 2 + 4 + 8 + 16 + 32 + 64 + 128 + 256, which is 2⁹ − 1. It equals all nine
        /// flags ORed together, so `value &amp; FlagAll` keeps just those nine bits.
        /// </summary>
        public const int FlagAll = 511;
        /// <summary>
        /// Step1–Step6 share their values with Step1b–Step6b, so the same duplicate-case rule
        /// applies as for Choice.
        /// </summary>
        public const int Step1 = 1;
        public const int Step2 = 2;
        public const int Step3 = 3;
        public const int Step4 = 4;
        public const int Step5 = 5;
        public const int Step6 = 6;
        /// <summary>
        /// One const declaration may list several names. Each name is still a separate constant
        /// with its own value.
        /// </summary>
        public const int Step0 = 0,
                                Step1b = 1,
                                 Step2b = 2,
                                   Step3b = 3;
        /// <summary>
        /// Step7–Step9 continue the Step run at 7, 8 and 9.
        /// </summary>
        public const int Step4b = 4,
                          Step5b = 5,
                           Step6b = 6,
                             Step7 = 7,
                              Step8 = 8,
                               Step9 = 9;
        /// <summary>
        /// Event values equal their suffix. Event128 also equals Flag128.
        /// </summary>
        public const int Event64 = 64,
                          Event65 = 65;
        /// <summary>
        /// Event128–Event130 hold 128–130.
        /// </summary>
        public const int Event128 = 128,
                          Event129 = 129,
                           Event130 = 130;
        /// <summary>
        /// Event131 and Event132 hold 131 and 132.
        /// </summary>
        public const int Event131 = 131,
                         Event132 = 132;
        /// <summary>
        /// Event133 and Event134 hold 133 and 134.
        /// </summary>
        public const int Event133 = 133,
                         Event134 = 134;
        /// <summary>
        /// Event135–Event138 hold 135–138.
        /// </summary>
        public const int Event135 = 135,
                         Event136 = 136,
                          Event137 = 137,
                           Event138 = 138;
        /// <summary>
        /// Event139–Event141 hold 139–141.
        /// </summary>
        public const int Event139 = 139,
                         Event140 = 140,
                          Event141 = 141;
        /// <summary>
        /// Event145–Event150 hold 145–150.
        /// </summary>
        public const int Event145 = 145,
                         Event146 = 146,
                          Event147 = 147,
                           Event148 = 148,
                            Event149 = 149,
                             Event150 = 150;
        /// <summary>
        /// Error values equal their suffix and all lie between 4000 and 4207. No other constant in
        /// this class falls in that range, so an error number cannot collide with a value from
        /// another group.
        /// </summary>
        public const int Error4000 = 4000,
                          Error4001 = 4001;
        /// <summary>
        /// Error4002–Error4009 hold consecutive values 4002–4009.
        /// </summary>
        public const int Error4002 = 4002,
                          Error4003 = 4003,
                           Error4004 = 4004,
                            Error4005 = 4005,
                             Error4006 = 4006,
                              Error4007 = 4007,
                               Error4008 = 4008,
                                Error4009 = 4009;
        /// <summary>
        /// Error4010 and Error4011 hold 4010 and 4011.
        /// </summary>
        public const int Error4010 = 4010,
                          Error4011 = 4011;
        /// <summary>
        /// Error4012–Error4016 hold 4012–4016.
        /// </summary>
        public const int Error4012 = 4012,
                          Error4013 = 4013,
                           Error4014 = 4014,
                            Error4015 = 4015,
                             Error4016 = 4016;
        /// <summary>
        /// Error4017–Error4020 hold 4017–4020.
        /// </summary>
        public const int Error4017 = 4017,
                          Error4018 = 4018,
                           Error4019 = 4019,
                            Error4020 = 4020;
        /// <summary>
        /// Error4021 and Error4022 hold 4021 and 4022.
        /// </summary>
        public const int Error4021 = 4021,
                          Error4022 = 4022;
        /// <summary>
        /// Error4050 starts a separate run of error numbers.
        /// </summary>
        public const int Error4050 = 4050;
        /// <summary>
        /// Error4051 and Error4052 hold 4051 and 4052.
        /// </summary>
        public const int Error4051 = 4051,
                          Error4052 = 4052;
        /// <summary>
        /// Error4053–Error4067 are fifteen consecutive values from 4053 to 4067.
        /// </summary>
        public const int Error4053 = 4053,
                          Error4054 = 4054,
                           Error4055 = 4055,
                            Error4056 = 4056,
                             Error4057 = 4057,
                              Error4058 = 4058,
                               Error4059 = 4059,
                                Error4060 = 4060,
                                 Error4061 = 4061,
                                  Error4062 = 4062,
                                   Error4063 = 4063,
                                    Error4064 = 4064,
                                     Error4065 = 4065,
                                      Error4066 = 4066,
                                       Error4067 = 4067;
        /// <summary>
        /// Error4099–Error4110 hold consecutive values 4099–4110.
        /// </summary>
        public const int Error4099 = 4099,
                          Error4100 = 4100,
                           Error4101 = 4101,
                            Error4102 = 4102,
                             Error4103 = 4103,
                              Error4104 = 4104,
                               Error4105 = 4105,
                                Error4106 = 4106,
                                 Error4107 = 4107,
                                  Error4108 = 4108,
                                   Error4109 = 4109,
                                    Error4110 = 4110;
        /// <summary>
        /// Error4111 holds 4111.
        /// </summary>
        public const int Error4111 = 4111;
        /// <summary>
        /// Error4200–Error4207 form the highest run of error numbers, 4200 to 4207.
        /// </summary>
        public const int Error4200 = 4200,
                          Error4201 = 4201,
                           Error4202 = 4202,
                            Error4203 = 4203,
                             Error4204 = 4204,
                              Error4205 = 4205,
                               Error4206 = 4206,
                                Error4207 = 4207;
    }
}
