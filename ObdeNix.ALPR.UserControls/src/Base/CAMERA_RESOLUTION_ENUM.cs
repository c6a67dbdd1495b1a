/*
 * Lists camera resolution choices, from AUTO at 0 (the default) through fixed sizes to fifteen
 * numbered custom slots.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CAMERA_RESOLUTION_ENUM
    {
        AUTO,
        R_240,
        R_360,
        R_480,
        HD,
        FULL_HD,
        R_2K,
        R_4K,
        R_8K,
        /// <summary>
        /// The fifteen custom slots take the values 9 through 23.
        /// </summary>
        CUSTOM_1,
        CUSTOM_2,
        CUSTOM_3,
        CUSTOM_4,
        CUSTOM_5,
        CUSTOM_6,
        CUSTOM_7,
        CUSTOM_8,
        CUSTOM_9,
        CUSTOM_10,
        CUSTOM_11,
        CUSTOM_12,
        CUSTOM_13,
        CUSTOM_14,
        CUSTOM_15
    }
}
