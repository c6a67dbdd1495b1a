/*
 * Four charge points, from NO_CHARGE_MONEY at 0 through IN_OUT at 3.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum CHARGE_MONEY_AT_ENUM
    {
        NO_CHARGE_MONEY,
        IN,
        OUT,
        IN_OUT
    }
}
