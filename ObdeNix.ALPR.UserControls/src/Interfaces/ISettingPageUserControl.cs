namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A page of the setting dialog.
    /// </summary>
    public interface ISettingPageUserControl : ISettingFooterToolbarAction
    {
        string Title { get; }

        /// <summary>
        /// True makes Save and Close reach this page even when another page is shown.
        /// </summary>
        bool SaveChangedOnClose { get; }

        void EnterPage();

        void ExitPage();

        /// <summary>
        /// False keeps the user on this page.
        /// </summary>
        bool IsLeavePage();

        bool HasUpdatePermission();
    }
}
