/*
 * Defines four named visual variants that can be chosen for a button.
 */
namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public enum ButtonStyle
    {
        NORMAL,
        SUCCESS,
        PRIMARY,
        ERROR
    }
}
