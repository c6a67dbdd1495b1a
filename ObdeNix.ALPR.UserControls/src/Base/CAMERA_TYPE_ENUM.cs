/*
 * Camera kinds; ONVIF is 0, so it is the default value.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CAMERA_TYPE_ENUM
    {
        ONVIF,
        RTSP,
        FILE,
        AXIS_PTZ,
        AXIS_URL
    }
}
