namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Parking channel kinds that PARKING_TYPE_ENUM does not list. The value follows the last
    /// PARKING_TYPE_ENUM value, since both are stored in the same type byte.
    /// </summary>
    public enum PARKING_CHANNEL_TYPE_ENUM : byte
    {
        GATE_ARM = 6,
    }
}
