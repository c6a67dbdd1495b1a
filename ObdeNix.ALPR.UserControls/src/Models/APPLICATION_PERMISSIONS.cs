using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// Permission bits tested against User.Permission (an int), so they are int constants.
    /// </summary>
    public static class APPLICATION_PERMISSIONS
    {
        public const int PLAYBACK = (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_WEB_PLAYBACK;
    }
}
