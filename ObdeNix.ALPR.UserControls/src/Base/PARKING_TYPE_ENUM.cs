/*
 * Parking types; NAME is an alias equal to HEADER, value 2.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_TYPE_ENUM
    {
        NONE,
        EMPTY,
        HEADER,
        CAMERA,
        IMAGE,
        INFO,

        NAME = HEADER,
    }
}
