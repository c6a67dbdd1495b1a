using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A screen shown in the main window's content area.
    /// </summary>
    public interface IView
    {
        void OpenView();

        void CloseView();

        /// <summary>
        /// Called when the program ends.
        /// </summary>
        bool ExitApp();

        void UpdateWhenSettingChanged();

        void UpdateWhenFullScreenModeChanged(bool fullScreenMode);

        /// <summary>
        /// True when the screen handled the key.
        /// </summary>
        bool HandleProcessKeyDown(Keys keyData);
    }
}
