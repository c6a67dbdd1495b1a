/*
 * Two charging modes; USER_SETTING is 0 and therefore the default.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CHARGE_MONEY_BY_ENUM
    {
        USER_SETTING,
        ALWAY
    }
}
