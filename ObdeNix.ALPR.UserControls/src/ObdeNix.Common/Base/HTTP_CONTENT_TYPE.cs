namespace ObdeNix.Common.Base
{
    /// <summary>
    /// Saved as an int; 0 (JSON) is the default.
    /// </summary>
    public enum HTTP_CONTENT_TYPE
    {
        ApplicationJson = 0,
        ApplicationFormUrlencoded = 1
    }
}
