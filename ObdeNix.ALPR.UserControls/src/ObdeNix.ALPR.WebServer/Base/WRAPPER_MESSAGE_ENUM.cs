namespace ObdeNix.ALPR.WebServer.Base
{
    /// <summary>
    /// Messages the web server hands to the desktop through the callback given to
    /// MyHttpServer.Start (Global.WebServerWrapperFunc).
    /// </summary>
    public enum WRAPPER_MESSAGE_ENUM
    {
        RECOGNISOTION,
        GET_APP_READY,
        GET_MASTER_SETTING,
        GET_CONFIG_CAMERAS,
        GET_RECORD_CAMERAS,
        GET_RECORD_CAMERA_BY_DAY,
        GET_RECORD_CAMERA_BOOKMARKS,
        SAVE_RECORD_CAMERA_BOOKMARK,
        DELETE_RECORD_CAMERA_BOOKMARK,
        EXPORT_RECORD_CAMERA_BOOKMARK,
        CANCEL_EXPORT_RECORD_CAMERA_BOOKMARK,
        START_STREAM_LOG,
        STOP_STREAM_LOG,
    }
}
