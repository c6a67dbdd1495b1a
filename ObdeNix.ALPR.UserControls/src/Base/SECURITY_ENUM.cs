/*
 * Security flags; values are powers of two, so they combine by bitwise OR.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum SECURITY_ENUM
    {
        NONE = 0,
        FORCE_LOGIN_WHEN_STARTUP = 1,
        FORCE_ENTER_PASS_WHEN_EXIT = 2,
        FORCE_ENTER_PASS_WHEN_GOTO_SETTING = 4,
    }
}
