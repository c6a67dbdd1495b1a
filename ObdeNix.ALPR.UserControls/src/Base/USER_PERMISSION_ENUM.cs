/*
 * Permission bits, each a distinct power of two, so a user's set combines by bitwise OR and is
 * tested with bitwise AND; NONE, 0, grants nothing.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum USER_PERMISSION_ENUM
    {
        NONE = 0,
        ALLOW_ACCESS_SETTING_PAGE = 1,
        ALLOW_ACCESS_HISTORY_PAGE = 2,
        ALLOW_ADD_CAMERA_TO_CHANNEL = 4,
        ALLOW_REMOVE_CAMERA_IN_CHANNEL = 8,
        ALLOW_ACCESS_CAMERA_SETTING_PAGE = 16,
        /// <summary>
        /// Value 32 is skipped: 16 jumps to 64, so bit 5 is unused.
        /// </summary>
        ALLOW_CREATE_CAMERA_IN_SETTING_PAGE = 64,
        ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE = 128,
        ALLOW_DELETE_CAMERA_IN_SETTING_PAGE = 256,
        ALLOW_ACCESS_USER_SETTING_PAGE = 512,
        ALLOW_CREATE_USER_IN_SETTING_PAGE = 1024,
        ALLOW_UPDATE_USER_IN_SETTING_PAGE = 2048,
        ALLOW_DELETE_USER_IN_SETTING_PAGE = 4096,
        ALLOW_ACCESS_API_SERVER_SETTING_PAGE = 8192,
        ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE = 16384,
        ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE = 32768,
        ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE = 65536,
        ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE = 131072,
        ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE = 262144,
        ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE = 524288,
        /// <summary>
        /// Highest bit, 2 to the 20th; every member fits within a 32-bit int.
        /// </summary>
        ALLOW_ACCESS_WEB_PLAYBACK = 1048576,
    }
}
