/*
 * Connection states from NONE at 0 through LOST_CONNECT at 3.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_STATUS_ENUM
    {
        NONE,
        CONNECTING,
        CONNECTED,
        LOST_CONNECT
    }
}
