/*
 * Three contact states; NONE is 0 and so the enum's default.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_CONTACT_STATUS_ENUM
    {
        NONE,
        ON,
        OFF
    }
}
