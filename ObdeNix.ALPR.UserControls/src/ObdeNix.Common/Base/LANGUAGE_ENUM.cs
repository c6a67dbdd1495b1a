namespace ObdeNix.Common.Base
{
    /// <summary>
    /// The value is saved as an int and passed as "--language N", so the numbers are fixed. The
    /// other names are spellings the code uses for the same language. NONE (Auto) means "the app
    /// language".
    /// </summary>
    public enum LANGUAGE_ENUM
    {
        NONE = 0,
        Auto = NONE,

        ENGLISH = 1,
        Eng = ENGLISH,
        EN = ENGLISH,

        JAPANESE = 2,
        Jpn = JAPANESE,
        JP = JAPANESE,
        Japaness = JAPANESE,

        VIETNAMESE = 3,
        VIETNAMESSE = VIETNAMESE,
        Vie = VIETNAMESE,
        Vietnam = VIETNAMESE,
        VN = VIETNAMESE,

        CHINESE = 4,

        PORTUGUESE = 5
    }
}
