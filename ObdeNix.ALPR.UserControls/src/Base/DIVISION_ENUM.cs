/*
 * Division layouts whose values equal the count in their name; each variant ending in _2 adds 1000
 * to its base count, and MOTO_STREAM stands apart at 2000.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum DIVISION_ENUM
    {
        NONE = 0,
        DIVISION_1 = 1,
        DIVISION_2 = 2,
        DIVISION_4 = 4,
        DIVISION_5 = 5,
        DIVISION_6 = 6,
        DIVISION_8 = 8,
        DIVISION_9 = 9,
        DIVISION_12 = 12,
        DIVISION_13 = 13,
        DIVISION_16 = 16,
        DIVISION_25 = 25,
        DIVISION_36 = 36,
        DIVISION_64 = 64,
        DIVISION_100 = 100,
        DIVISION_144 = 144,

        /// <summary>
        /// Example: DIVISION_5_2 is 1005, that is 1000 plus 5.
        /// </summary>
        DIVISION_2_2 = 1002,
        DIVISION_5_2 = 1005,
        DIVISION_6_2 = 1006,
        DIVISION_8_2 = 1008,
        DIVISION_12_2 = 1012,

        MOTO_STREAM = 2000
    }
}
