using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Views.Common;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// The sidebar item that lists the favorite views of a live screen.
    /// </summary>
    public interface IFavoriteUserControl : ISideBarUserControl
    {
        void InitializeAll(SidebarUserControl.SideBarControlItem sideBarControlItem);

        void UpdateCamera(ChannelCameraEventArgs e, bool isAddCamera);

        /// <summary>
        /// Channel index to camera id.
        /// </summary>
        void UpdateChannelCameras(Dictionary<int, int> channelCameras);

        void UpdateDivision(DIVISION_ENUM division);

        Guid GetSelectedFavoriteId();

        void ShowFavoriteViews();
    }
}
