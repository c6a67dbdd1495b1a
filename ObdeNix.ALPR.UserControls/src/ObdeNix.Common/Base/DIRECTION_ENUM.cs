namespace ObdeNix.Common.Base
{
    /// <summary>
    /// History search filter on the direction of a visit.
    /// </summary>
    public enum DIRECTION_ENUM
    {
        ALL = 0,
        IN = 1,
        OUT = 2
    }
}
