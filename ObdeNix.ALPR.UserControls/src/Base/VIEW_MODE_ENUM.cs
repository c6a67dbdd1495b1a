/*
 * View modes; NONE is -1, so the default 0 is ALPR.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum VIEW_MODE_ENUM
    {
        NONE = -1,
        ALPR = 0,
        PLAYBACK = 1,
        SETTING = 2,
        HISTORY = 3,
        SERVICE = 4,
        IMAGE_PROCESSING = 5,

        /// <summary>
        /// LIVE and MAIN are aliases of ALPR, value 0.
        /// </summary>
        LIVE = ALPR,
        MAIN = ALPR
    }
}
