namespace ObdeNix.Common.Base
{
    /// <summary>
    /// Saved as an int; 0 (UTF-8) is the default. ShiftJis is another spelling of SHIFT_JIS.
    /// </summary>
    public enum HTTP_CONTENT_ENCODING
    {
        UTF8 = 0,
        ASCII = 1,
        SHIFT_JIS = 2,
        ShiftJis = SHIFT_JIS,
        SOAP = 3
    }
}
