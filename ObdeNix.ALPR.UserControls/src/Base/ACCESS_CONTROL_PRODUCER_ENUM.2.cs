/*
 * Enumerates five access control producer values, numbered 0 to 4 in order.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum ACCESS_CONTROL_PRODUCER_ENUM
    {
        OBDENIX,
        HKVISION,
        SUPREMA,
        RONALD_JACK,
        GIGATA
    }
}
