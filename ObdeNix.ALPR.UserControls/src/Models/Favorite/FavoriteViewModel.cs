using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Common;

namespace ObdeNix.ALPR.UserControls.Models.Favorite
{
    public class FavoriteViewModel : IFavoriteViewModel
    {
        /// <summary>
        /// Uniqute id of this favorite model
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Friendly name of the favorite model
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// type of favorite item, only FAVORITE item can be drag to assign camera
        /// </summary>
        public FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM Type { get; set; }
        /// <summary>
        /// Parent (or other location) id of this favorite model
        /// </summary>
        public Guid ParentId { get; set; } = Guid.Empty;
        /// <summary>
        /// Mark this favioite item is default name
        /// </summary>
        public bool IsDefault { get; set; } = false;
        public string ScreenName { get; set; }
        /// <summary>
        /// This flag used to check the favorite item are private item or public item
        /// </summary>
        public bool IsPrivate { get; set; } = true;
        /// <summary>
        /// private user of the favorite item
        /// </summary>
        public int UserId { get; set; } = -1;
        /// <summary>
        /// System will store the layout away, make it easier to reload the structure
        /// </summary>
        public ObdeNix.ALPR.UserControls.Base.DIVISION_ENUM Division { get; set; } = DIVISION_ENUM.DIVISION_4;
        /// <summary>
        /// map of InChannel => cameraId
        /// </summary>
        public Dictionary<int, int> Cameras { get; set; } = new Dictionary<int, int>();

        /// <summary>
        /// Is view item or a custom layout item
        /// </summary>
        public CustomLayoutModel Layout { get; set; } = null;

        /// <summary>
        /// A parking lane view (see ParkingSettingModel.GeneralView)
        /// </summary>
        public bool IsParking { get; set; }

        /// <summary>
        /// map of row => height, for the merged lane layout of a parking view
        /// </summary>
        public Dictionary<int, int> RowHeights { get; set; }

        /// <summary>
        /// Update camera for the IN CHANNEL, return true if it is changed, false otherwise
        /// </summary>
        /// <param name="channelIndex"></param>
        /// <param name="cameraId"></param>
        /// <returns></returns>
        public bool UpdateCamera(int channelIndex, int cameraId)
        {
            // Negative channels are rejected. A camera id of -1 clears the channel; clearing an
            // empty channel is not a change.
            if (channelIndex < 0)
            {
                return false;
            }
            if (cameraId == -1)
            {
                if (!Cameras.ContainsKey(channelIndex))
                {
                    return false;
                }
                Cameras.Remove(channelIndex);
            }
            else
            {
                if (!Cameras.ContainsKey(channelIndex))
                {
                    Cameras.Add(channelIndex, cameraId);
                }
                else
                {
                    // Setting the same camera again reports no change, so callers can skip saving.
                    if (Cameras[channelIndex] == cameraId)
                    {
                        return false;
                    }
                    Cameras[channelIndex] = cameraId;
                }
            }
            return true;
        }
        /// <summary>
        /// return display text for the treeview: #camera || division || custom layout
        /// </summary>
        /// <returns></returns>
        public string GetIconText()
        {
            if (Layout != null)
            {
                return Layout.LayoutItems.Count.ToString();
            }
            // Division values above 1000 are shown less 1000, for example 1009 shows as "9".
            return ((int)((int)Division > 1000 ? Division - 1000 : Division)).ToString();
        }

        /// <summary>
        /// Cameras and ScreenName are not copied, so a clone starts with no camera assignments. The
        /// layout is cloned, not shared.
        /// </summary>
        public void CopyFrom(FavoriteViewModel favoriteView)
        {
            Id = favoriteView.Id;
            Name = favoriteView.Name;
            Type = favoriteView.Type;
            ParentId = favoriteView.ParentId;
            IsDefault = favoriteView.IsDefault;
            IsPrivate = favoriteView.IsPrivate;
            UserId = favoriteView.UserId;
            Division = favoriteView.Division;
            Layout = favoriteView.Layout != null ? favoriteView.Layout.Clone() : null;
        }

        public FavoriteViewModel Clone()
        {
            var newFavorite = new FavoriteViewModel();
            newFavorite.CopyFrom(this);
            return newFavorite;
        }

        /// <summary>
        /// Set common default information
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="parentId"></param>
        /// <param name="isPrivate"></param>
        public void SetDefaultInfo(Guid id, string name, FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM type, Guid parentId, bool isPrivate)
        {
            Name = name;
            Type = type;
            Id = id;
            ParentId = parentId;
            IsPrivate = isPrivate;
            // Private items belong to the logged-in user; public ones use -1. A private item needs
            // a user to be logged in.
            UserId = isPrivate ? LoginViewModel.Instance.CurrentUserLogin.Id : -1;
        }

    }
}
