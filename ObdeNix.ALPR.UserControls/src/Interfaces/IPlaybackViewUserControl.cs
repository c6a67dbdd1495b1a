using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The playback screen as its time line sees it.
    /// </summary>
    public interface IPlaybackViewUserControl
    {
        ViewUserControl GetViewUserControl();

        bool IsPlaybackRunning { get; }

        float PlaybackSpeed { get; }
    }
}
