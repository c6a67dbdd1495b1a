namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// Footer button callbacks of a dialog or setting page.
    /// </summary>
    public interface ISettingFooterToolbarAction
    {
        void ApplyButtonClicked();

        void CancelClicked();

        void CloseClicked();

        /// <summary>
        /// True lets Cancel or Close end the dialog.
        /// </summary>
        bool IsCancel();

        /// <summary>
        /// True lets Save end the dialog; false keeps it open.
        /// </summary>
        bool SaveClicked();
    }
}
