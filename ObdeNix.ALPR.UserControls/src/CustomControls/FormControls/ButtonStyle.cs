/*
 * Button styles; NORMAL is 0 and therefore the default value.
 */
namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public enum ButtonStyle
    {
        NORMAL,
        SUCCESS,
        PRIMARY,
        ERROR,
        DARK
    }
}
