/*
 * Result codes; OK is 0, so an unset value reads OK.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum RESULT_CODE_ENUM
    {
        OK,
        IGNORE,
        FAIL
    }
}
