/*
 * Connection states; NONE is 0, ahead of CONNECTING, CONNECTED, LOST_CONNECT.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_STATUS_ENUM
    {
        NONE,
        CONNECTING,
        CONNECTED,
        LOST_CONNECT,
    }
}
