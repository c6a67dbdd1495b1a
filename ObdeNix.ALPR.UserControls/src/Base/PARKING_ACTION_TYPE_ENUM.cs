/*
 * Parking action kinds; ACTIVE_IO_CONTROL is 0 and the default.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_ACTION_TYPE_ENUM
    {
        ACTIVE_IO_CONTROL,
        UPDATE_LED,
        DETECT_PLATE,
    }
}
