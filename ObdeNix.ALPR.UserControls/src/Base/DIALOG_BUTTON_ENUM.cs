/*
 * Dialog button choices; SAVE, not NONE, is 0 and the default.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum DIALOG_BUTTON_ENUM
    {
        SAVE,
        CANCEL,
        APPLY,
        NONE,
    }
}
