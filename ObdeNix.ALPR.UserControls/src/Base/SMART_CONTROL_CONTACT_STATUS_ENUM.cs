/*
 * Contact states; NONE is 0, distinct from both ON and OFF.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SMART_CONTROL_CONTACT_STATUS_ENUM
    {
        NONE,
        ON,
        OFF,
    }
}
