/*
 * Three parking action types, numbered 0 to 2 in order.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_ACTION_TYPE_ENUM
    {
        ACTIVE_IO_CONTROL,
        UPDATE_LED,
        DETECT_PLATE
    }
}
