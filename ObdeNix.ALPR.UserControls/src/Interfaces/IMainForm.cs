using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.LicenseKey.Core;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The main window as Global and the screens see it.
    /// </summary>
    public interface IMainForm
    {
        Form FormControl { get; }

        /// <summary>
        /// Setting it replaces the screen shown in the content area.
        /// </summary>
        UserControl MainContent { get; set; }

        void SetDivision(DIVISION_ENUM division, string divisionText = null);

        /// <summary>
        /// Selects the licence; read before the licence check.
        /// </summary>
        LICENSE_APP_TYPE_ENUM AppType { get; }

        string CurrentVersion { get; }

        void CheckUpdateVersion();

        /// <summary>
        /// Runs the action on the window's thread and waits for it.
        /// </summary>
        void MainFormInvoke(Action action);

        /// <summary>
        /// Posts the action to the window's thread; does nothing once the window is gone.
        /// </summary>
        void BeginMainFormInvoke(Action action);
    }
}
