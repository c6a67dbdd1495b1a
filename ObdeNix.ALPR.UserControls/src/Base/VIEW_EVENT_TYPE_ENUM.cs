namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// View event kinds, numbered 0 to 9 in declaration order.
    /// </summary>
    public enum VIEW_EVENT_TYPE_ENUM
    {
        ADD_CAMERA,
        REMOVE_CAMERA,
        CHANGE_DIVISION,
        CAMERA_CONNECTED,
        CAMERA_LOST_CONNECT,
        FULL_SCREEN_CHANGED,
        CHANNEL_ACTIVED,
        CHANNEL_UNACTIVED,
        SWAP_CHANNEL,
        UPDATE_CHANNEL_CAMERAS,

        /// <summary>
        /// Alias of CAMERA_LOST_CONNECT, value 4; one switch cannot list both.
        /// </summary>
        CAMERA_DISCONNECTED = CAMERA_LOST_CONNECT,
    }
}
