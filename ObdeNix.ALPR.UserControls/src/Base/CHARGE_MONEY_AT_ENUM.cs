/*
 * When money is charged; NO_CHARGE_MONEY is 0 and the default.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CHARGE_MONEY_AT_ENUM
    {
        NO_CHARGE_MONEY,
        IN,
        OUT,
        IN_OUT,
    }
}
