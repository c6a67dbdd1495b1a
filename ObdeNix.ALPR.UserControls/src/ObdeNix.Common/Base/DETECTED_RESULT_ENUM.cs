namespace ObdeNix.Common.Base
{
    /// <summary>
    /// History search filter on the detection result.
    /// </summary>
    public enum DETECTED_RESULT_ENUM
    {
        ALL = 0,
        HAVE_FACE = 1,
        HAVE_NPO_FACE = 2
    }
}
