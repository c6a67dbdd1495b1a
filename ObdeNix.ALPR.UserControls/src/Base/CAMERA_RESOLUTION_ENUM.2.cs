/*
 * Enumerates camera resolutions: AUTO is 0, eight named sizes follow, then fifteen numbered CUSTOM
 * slots.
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
        /// Implicit numbering makes CUSTOM_1 equal 9, so inserting a member above it shifts every
        /// later value.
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
