namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// Dialog content that wants a call once its dialog is on screen.
    /// </summary>
    public interface IShownDialog
    {
        void FormShown();
    }
}
