/*
 * Numbers the settings pages and gives each a short alias with the same value, so both names
 * compare equal.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// APP_SETTING is 0 and so the default page.
    /// </summary>
    public enum SETTING_PAGE_ENUM
    {
        APP_SETTING,
        CAMERA_SETTING,
        STORAGE_RECORD_SETTING,
        API_SERVER_SETTING,
        ACTION_NOTIFY_SETTING,
        USER_SECURITY_SETTING,

        /// <summary>
        /// Because each alias shares its member's value, ToString on such a value may return either
        /// name.
        /// </summary>
        APP = APP_SETTING,
        CAMERA = CAMERA_SETTING,
        STORAGE_RECORD = STORAGE_RECORD_SETTING,
        API = API_SERVER_SETTING,
        ACTION = ACTION_NOTIFY_SETTING,
        ACCOUNT = USER_SECURITY_SETTING,
    }
}
