using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.Common;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Interfaces
{
    /// <summary>
    /// What a ViewUserControl needs to show a favorite view.
    /// </summary>
    public interface IFavoriteViewModel
    {
        CustomLayoutModel Layout { get; }

        /// <summary>
        /// Channel index to camera id.
        /// </summary>
        Dictionary<int, int> Cameras { get; }

        Dictionary<int, int> RowHeights { get; }

        bool IsParking { get; }

        DIVISION_ENUM Division { get; }
    }
}
