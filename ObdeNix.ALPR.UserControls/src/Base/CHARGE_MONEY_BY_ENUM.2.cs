/*
 * Two values: USER_SETTING is 0 and ALWAY is 1.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CHARGE_MONEY_BY_ENUM
    {
        USER_SETTING,
        ALWAY
    }
}
