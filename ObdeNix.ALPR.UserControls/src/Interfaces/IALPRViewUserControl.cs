/*
 * Declares what the live screen exposes beyond IView and ISearchView: its view and favourites
 * controls, and calls that reflect a camera's connection state, a camera's deletion and the
 * clearing of ALPR history.
 */
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The live screen (plain or parking).
    /// </summary>
    public interface IALPRViewUserControl : IView, ISearchView
    {
        ViewUserControl ViewUserControl { get; }

        IFavoriteUserControl FavoriteUserControl { get; }

        void UpdateCameraStatus(int cameraId, bool isConnected);

        void UpdateChannelWhenCameraDeleted(int cameraId);

        void ClearALPRHistory();
    }
}
