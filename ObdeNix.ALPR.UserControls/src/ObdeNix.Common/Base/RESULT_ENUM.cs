namespace ObdeNix.Common.Base
{
    /// <summary>
    /// SUCCESS is 0; the other success names are spellings the code uses for the same value.
    /// </summary>
    public enum RESULT_ENUM
    {
        SUCCESS = 0,
        Success = SUCCESS,
        OBDENIX_SUCCESS = SUCCESS,
        REST_SUCCESS = SUCCESS,

        FAILURE = 1,
        SEND_FAILURE = 2,
        TIMEOUT = 3,
        IN_PROGRESS = 4
    }
}
