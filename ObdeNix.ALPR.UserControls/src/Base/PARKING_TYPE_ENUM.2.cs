/*
 * Parking element types with explicit values from NONE at 0 to INFO at 5.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_TYPE_ENUM
    {
        NONE = 0,
        EMPTY = 1,
        HEADER = 2,
        CAMERA = 3,
        IMAGE = 4,
        INFO = 5
    }
}
