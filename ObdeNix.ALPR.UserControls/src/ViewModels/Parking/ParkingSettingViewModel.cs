/*
 * Holds the parking layout: lanes and the parking channel infos that fill their grid cells. The
 * base class stores it encrypted, and Instance creates it lazily using the helper's parking config
 * file name. Each lane has a header info of type HEADER plus one info per layout cell. Updating a
 * lane keeps the infos of cells whose position and span are unchanged, creates NAME infos for new
 * cells and drops the rest, first clearing the camera of any view channel that showed them. The
 * rename and channel-setting dialogs edit one info, save only when something changed, and then ask
 * the ALPR view to refresh.
 */
namespace ObdeNix.ALPR.UserControls.ViewModels.Parking
{
    using ObdeNix.ALPR.UserControls.Base;
    using ObdeNix.ALPR.UserControls.Forms;
    using ObdeNix.ALPR.UserControls.Helpers;
    using ObdeNix.ALPR.UserControls.Models.Common;
    using ObdeNix.ALPR.UserControls.Models.Parking;
    using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
    using ObdeNix.ALPR.UserControls.ViewModels.Setting;
    using ObdeNix.ALPR.UserControls.Views.Common;
    using ObdeNix.ALPR.UserControls.Views.Parking;
    using ObdeNix.Common.Internationalization;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ParkingSettingViewModel : BaseSettingViewModel<ParkingSettingModel>
    {
        private const bool isEncryptData = true;
        private static ParkingSettingViewModel _instance;
        public const ushort EMPTY_PARKING_ID = 65532; // Unsigned Int 16

        #region Public regions

        /// <summary>
        /// Get or set is setting mode
        /// </summary>
        public bool IsSettingMode { get; set; } = true;

        /// <summary>
        /// Init
        /// </summary>
        public ParkingSettingViewModel(string configFileName) 
            :base(configFileName, isEncryptData)
        { }

        /// <summary>
        /// Add a new parking
        /// </summary>
        /// <param name="laneId">Lane Id</param>
        /// <param name="parkingType">Parking Type</param>
        /// <param name="parkingValue">Parking Value</param>
        public ushort CreateNewParkingChannelInfo(string laneId, PARKING_TYPE_ENUM parkingType, bool drawLeftLine, Dictionary<string, object> parkingValue)
        {
            ParkingChannelInfoModel parkingItem = new ParkingChannelInfoModel
            {
                LaneId = laneId,
                Type = (byte)parkingType,
                Value = parkingValue,
                DrawLeftLine = drawLeftLine
            };

            // The id is read only after AddParkingChannelInfo, so the caller gets whatever id the
            // setting gave the item during the add. Neither overload saves; the caller must call
            // SaveSettingForce.
            Setting.AddParkingChannelInfo(parkingItem);

            return parkingItem.Id;
        }

        /// <summary>
        /// Add a new parking
        /// </summary>
        /// <param name="laneId">Lane Id</param>
        public ushort CreateNewParkingChannelInfo(string laneId, bool drawLeftLine, string name)
        {
            // The name goes under "NAME", the key that OpenRenameChannel reads and writes.
            Dictionary<string, object> parkingValue = new Dictionary<string, object>();
            parkingValue.Add("NAME", name);

            ParkingChannelInfoModel parkingItem = new ParkingChannelInfoModel
            {
                LaneId = laneId,
                Type = (byte)PARKING_TYPE_ENUM.NAME,
                Value = parkingValue,
                DrawLeftLine = drawLeftLine
            };

            Setting.AddParkingChannelInfo(parkingItem);

            return parkingItem.Id;
        }

        /// <summary>
        /// Add a new lane
        /// </summary>
        /// <param name="newLayout">Lane layout</param>
        /// <param name="newLaneName">Lane name</param>
        public void AddLaneSetting(CustomLayoutModel newLayout, string newLaneName)
        {
            LaneSettingModel laneSetting = LaneSettingModel.CreateNew(newLaneName, newLayout);
            this.Setting.AddLane(laneSetting);

            // The lane is persisted at once. Its cells get parking ids only through
            // UpdateLaneSetting.
            SaveSettingForce();
        }

        /// <summary>
        /// Update Lane
        /// </summary>
        public bool UpdateLaneSetting(string laneId, CustomLayoutModel newLayout, string newLaneName)
        {
            LaneSettingModel laneSetting = FindLaneSetting(laneId);
            // The header is fetched before the layout is replaced, because its id is needed for
            // the new header row at the top of the grid.
            ParkingChannelInfoModel laneHeader = FindLaneHeader(laneId);
            if (laneSetting == null)
            {
                return false;
            }

            // All parkings from this lane
            List<ParkingChannelInfoModel> notUseParkingInfo = this.Setting.ParkingChannelInfos.Where(x => x.LaneId == laneId).ToList();

            // Add new parkings
            foreach (LayoutInfo layoutInfo in newLayout.LayoutItems)
            {
                // The new layout is 0-based without the header, while the stored one keeps the
                // header in row 0. Shifting lets the two be compared, so a new cell at row 0,
                // column 2 becomes row 1 and can match the stored row 1, column 2 cell.
                layoutInfo.Row += 1; // Set 1 for header, convert old 0 to new 1

                // Find old layout info
                LayoutInfo oldLayoutInfo = laneSetting.Layout.LayoutItems.Find(x => x.Row == layoutInfo.Row
                                                                            && x.Column == layoutInfo.Column
                                                                            && x.MergeColumn == layoutInfo.MergeColumn
                                                                            && x.MergeRow == layoutInfo.MergeRow);
                
                // A match needs the same row, column and both merge spans, so resizing a cell
                // makes it a new parking.
                if (oldLayoutInfo != null)
                {
                    // Use old
                    layoutInfo.ParkingId = oldLayoutInfo.ParkingId;
                    // A reused info is taken off the leftover list so it is not deleted below.
                    notUseParkingInfo.RemoveAll(x => x.Id == oldLayoutInfo.ParkingId);
                }
                else
                {
                    // Add new
                    layoutInfo.ParkingId = CreateNewParkingChannelInfo(laneSetting.Id, layoutInfo.Column == 0, string.Format("{0}-{1}", layoutInfo.Column + 1, layoutInfo.Row));
                }
            }

            // Add new header
            laneSetting.Layout = newLayout;
            // One extra row for the header that is inserted next.
            laneSetting.Layout.TotalRow += 1;
            // The header sits at row 0, column 0, spans all columns and carries the header info's
            // id. Inserting it at index 0 keeps it first in the item list.
            laneSetting.Layout.LayoutItems.Insert(0, new LayoutInfo(0, 0, laneSetting.Layout.TotalColumn, -1, laneHeader.Id));
            // The header is always kept, even though it belongs to this lane.
            notUseParkingInfo.RemoveAll(x => x.Id == laneHeader.Id);

            laneHeader.SetValue("NAME", newLaneName);
            // Whatever is still in the list belongs to cells that no longer exist, and is removed
            // before the save below.
            RemoveNotUseParkingInfos(notUseParkingInfo);
            SaveSettingForce();
            return true;
        }

        /// <summary>
        /// Remove not use parkings from lane setting
        /// </summary>
        /// <param name="notUseParkingInfos"></param>
        private void RemoveNotUseParkingInfos(List<ParkingChannelInfoModel> notUseParkingInfos)
        {
            // Uncheck visible channel is not use
            ViewUserControl viewUserControl = ALPRViewModel.Instance.GetViewUserControl();
            // Any view channel still showing a removed parking has its camera set to -1 so the
            // view stops using it.
            foreach (ParkingChannelInfoModel item in notUseParkingInfos)
            {
                Channel channel = viewUserControl.FindParkingChannelByParkingId(item.Id);
                if (channel != null && channel.CameraId != -1)
                {
                    channel.CameraId = -1;
                }
            }

            // Done in a second pass after the view lookups, which search by these infos' ids.
            foreach (ParkingChannelInfoModel item in notUseParkingInfos)
            {
                this.Setting.ParkingChannelInfos.Remove(item);
            }
        }

        /// <summary>
        /// Find parking info
        /// </summary>
        /// <param name="id">Parking id</param>
        /// <returns>Parking info Or null</returns>
        public ParkingChannelInfoModel FindParkingChannelInfo(ushort id)
        {
            return this.Setting.ParkingChannelInfos.Find(x => x.Id == id);
        }

        /// <summary>
        /// Find lane header info
        /// </summary>
        /// <param name="id">Lane header id</param>
        /// <returns>Parking info Or null</returns>
        public ParkingChannelInfoModel FindLaneHeader(string id)
        {
            // The first HEADER-type info of the lane is returned, or null if it has none.
            return this.Setting.ParkingChannelInfos.Find(x => x.LaneId == id && x.Type == (byte)PARKING_TYPE_ENUM.HEADER);
        }

        /// <summary>
        /// Find lane config
        /// </summary>
        public LaneSettingModel FindLaneSetting(string id)
        {
            return this.Setting.LaneSettings.Find(x => x.Id == id);
        }

        /// <summary>
        /// Remove lane config
        /// </summary>
        public void Remove(string id)
        {
            // Remove lane setting
            this.Setting.LaneSettings.RemoveAll(x => x.Id == id);

            // The lane's infos are collected before they are removed, so their view channels can
            // still be found by id.
            List<ParkingChannelInfoModel> parkingInfos = this.Setting.ParkingChannelInfos.Where(x => x.LaneId == id).ToList();

            ViewUserControl viewUserControl = ALPRViewModel.Instance.GetViewUserControl();
            foreach (ParkingChannelInfoModel item in parkingInfos)
            {
                Channel channel = viewUserControl.FindParkingChannelByParkingId(item.Id);
                if (channel != null && channel.CameraId != -1)
                {
                    channel.CameraId = -1;
                }
            }

            // Remove parking
            this.Setting.ParkingChannelInfos.RemoveAll(x => x.LaneId == id);

            // Lane settings and parking infos are written together in one save.
            SaveSettingForce();
        }

        /// <summary>
        /// Open rename form
        /// </summary>
        public bool OpenRenameChannel(ParkingChannelInfoModel parkingChannelInfo)
        {
            RenameUserControl userControl = new RenameUserControl(parkingChannelInfo.GetValue<string>("NAME", "").ToString(), StringResources.Find("NAME"));
            DialogForm dialog = new DialogForm(userControl, "SAVE");
            // Modal, so the code below runs only after the dialog has closed.
            dialog.ShowDialog();
            dialog.Dispose();
            userControl.Dispose();

            // Nothing is saved when NewName is null or equal to the current name after trimming.
            // For example, "A-1 " against "A-1" counts as unchanged, but a real change stores the
            // untrimmed text.
            if (userControl.NewName != null && userControl.NewName.Trim() != parkingChannelInfo.GetValue<string>("NAME", "").ToString().Trim())
            {
                parkingChannelInfo.SetValue("NAME", userControl.NewName);
                SaveSettingForce();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Open channel setting form
        /// </summary>
        public ParkingChannelInfoModel OpenChannelSetting(ParkingChannelInfoModel parkingChannelInfo)
        {
            ChannelSettingUserControl userControl = new ChannelSettingUserControl(parkingChannelInfo);
            DialogForm dialog = new DialogForm(userControl, "SAVE");
            dialog.ShowDialog();
            dialog.Dispose();
            userControl.Dispose();

            // Check active or not
            ParkingChannelInfoModel info = FindParkingChannelInfo(parkingChannelInfo.Id);
            // Returns null if the info is no longer in the setting once the dialog closes.
            if(info == null)
            {
                return null;
            }

            // Save if change
            if (userControl.ParkingChannelInfo != null && !info.IsEquals(userControl.ParkingChannelInfo))
            {
                // Both checks run before CopyFrom, because afterwards the stored info would equal
                // the edited one and neither change could be detected.
                bool isChangeType = info.IsChangeType(userControl.ParkingChannelInfo);
                bool isChangeHeight = info.IsChangeHeight(userControl.ParkingChannelInfo);

                // Save
                info.CopyFrom(userControl.ParkingChannelInfo);
                SaveSettingForce();

                // Update view
                if (isChangeType)
                {
                    // A type change rebuilds that parking's channel in the view.
                    ALPRViewModel.Instance.GetViewUserControl().UpdateParkingChannelByParkingId(parkingChannelInfo.Id);
                }
                else if (isChangeHeight)
                {
                    // A height change only needs the favourite view redrawn from the current
                    // general layout.
                    ALPRViewModel.Instance.GetViewUserControl().UpdateFavoriteView(ParkingSettingViewModel.Instance.Setting.GeneralView());
                }

                // On a type change null is returned, because the view has already rebuilt that
                // channel.
                return isChangeType ? null : userControl.ParkingChannelInfo;
            }

            return null;
        }

        public static ParkingSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created on first access without locking, using the config file name from
                    // LocalConfigurationHelper.
                    _instance = new ParkingSettingViewModel(LocalConfigurationHelper.ParkingConfigFileName);
                }

                return _instance;
            }
        }

        #endregion
    }
}
