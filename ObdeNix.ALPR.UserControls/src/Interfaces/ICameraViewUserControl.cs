/*
 * Gives callers the ViewUserControl held by an implementing control.
 */
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    public interface ICameraViewUserControl
    {
        ViewUserControl GetViewUserControl();
    }
}
