namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// A screen that answers the main window's camera search button.
    /// </summary>
    public interface ISearchView
    {
        void SearchCameraMainButtonClick();
    }
}
