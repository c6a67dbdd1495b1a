namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Numbered from 0 in this order, so OBDENIX is the default value.
    /// </summary>
    public enum ACCESS_CONTROL_PRODUCER_ENUM
    {
        OBDENIX,
        HKVISION,
        SUPREMA,
        RONALD_JACK,
        GIGATA,
    }
}
