/*
 * Holds the whole parking setup: a list of lanes and a flat list of parking channels keyed by a
 * ushort Id. The add methods replace an entry with the same id or append a new one, and a channel
 * id of zero gets a free id first. GeneralView builds a single favorite view by placing the lanes'
 * layouts side by side. It also collects per-row heights from gate-arm channels, found through the
 * ParkingSettingViewModel singleton. CopyFrom and IsChanged create and compare working copies for
 * editing.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ParkingSettingModel : IBaseSettingModel
    {
        public List<ParkingChannelInfoModel> ParkingChannelInfos { get; set; } = new List<ParkingChannelInfoModel>();
        public List<LaneSettingModel> LaneSettings { get; set; } = new List<LaneSettingModel>();
        /// <summary>
        /// Updates the lane with the same Id in place through CopyFrom, which replaces only its
        /// layout; a lane with a new Id is appended.
        /// </summary>
        public void AddLane(LaneSettingModel lane)
        {
            LaneSettingModel old = LaneSettings.Find(x => x.Id == lane.Id);
            if (old != null)
                old.CopyFrom(lane);
            else
                LaneSettings.Add(lane);
        }
        /// <summary>
        /// Id 0 counts as unassigned and is replaced by the lowest free id. An existing entry with
        /// the same id is updated in place and keeps its own Id.
        /// </summary>
        public void AddParkingChannelInfo(ParkingChannelInfoModel info)
        {
            if(info.Id == 0)
                info.Id = GetFreeParkingChannelId();
            ParkingChannelInfoModel old = ParkingChannelInfos.Find(x => x.Id == info.Id);
            if (old != null)
                old.CopyFrom(info);
            else
                ParkingChannelInfos.Add(info);
        }
        /// <summary>
        /// Scans upward from 1 and returns the first id no channel uses; with ids 1, 2 and 4 taken,
        /// it returns 3. If ids 1 to 65529 are all taken, it returns 1.
        /// </summary>
        ushort GetFreeParkingChannelId()
        {
            for (ushort channelId = 1; channelId < 65530; channelId++)
            {
                if(ParkingChannelInfos.Find(x => x.Id == channelId) == null)
                {
                    return channelId;
                }
            }
            return 1;
        }
        public IFavoriteViewModel GeneralView()
        {
            FavoriteViewModel f = new FavoriteViewModel();
            f.Division = Base.DIVISION_ENUM.NONE;
            f.IsParking = true;
            // With no lanes, the view gets a new layout from Reset(1, 1, 65532); otherwise
            // MergeLaneLayout builds the layout and fills RowHeights.
            if(LaneSettings.Count == 0)
            {
                f.Layout = new CustomLayoutModel();
                f.Layout.Reset(1, 1, 65532);
            }
            else
            {
                f.RowHeights = new Dictionary<int, int>();
                f.Layout = MergeLaneLayout(f.RowHeights);
            }
            return f;
        }

        /// <summary>
        /// Places lanes left to right. The merged grid has the tallest lane's row count and the sum
        /// of all column counts, and each cell's column is offset by the columns of the lanes
        /// before it. With lanes 2 and 3 columns wide, the second lane's column 0 becomes column 2,
        /// out of 5 in total. Each row's height is the largest GetHeight among its channels, and
        /// rows whose heights are all zero get no entry.
        /// </summary>
        private CustomLayoutModel MergeLaneLayout(Dictionary<int, int> rowHeights)
        {
            CustomLayoutModel l = new CustomLayoutModel();
            // Max needs at least one lane; GeneralView calls this only when the list is non-empty.
            l.TotalRow = LaneSettings.Max(x => x.Layout.TotalRow);
            l.TotalColumn = LaneSettings.Sum(x => x.Layout.TotalColumn);
            int column = 0;
            
            foreach (LaneSettingModel lane in LaneSettings)
            {
                foreach (LayoutInfo info in lane.Layout.LayoutItems)
                {
                    ParkingChannelInfoModel parkingChannelInfo = ParkingSettingViewModel.Instance.FindParkingChannelInfo(info.ParkingId);
                    if(parkingChannelInfo != null)
                    {
                        if(parkingChannelInfo.GetHeight() > 0)
                        {
                            int h = parkingChannelInfo.GetHeight();
                            if (rowHeights.ContainsKey(info.Row))
                            {
                                rowHeights[info.Row] = h > rowHeights[info.Row] ? h : rowHeights[info.Row];
                            }
                            else
                                rowHeights.Add(info.Row, h);
                        }
                    }
                    l.LayoutItems.Add(new LayoutInfo(info.Row, info.Column + column, info.MergeColumn, info.MergeRow, info.ParkingId));
                }
                column += lane.Layout.TotalColumn;
            }
            return l;
        }
        /// <summary>
        /// Replaces both lists with copies. LaneSettingModel.CopyFrom and
        /// ParkingChannelInfoModel.CopyFrom skip Id, so Id is set after each copy. A null source
        /// list leaves an empty list.
        /// </summary>
        public void CopyFrom(object obj)
        {
            ParkingSettingModel p = obj as ParkingSettingModel;
            LaneSettings = new List<LaneSettingModel>();
            ParkingChannelInfos = new List<ParkingChannelInfoModel>();
            if (p.LaneSettings != null)
            {
                foreach (LaneSettingModel lane in p.LaneSettings)
                {
                    LaneSettingModel l = new LaneSettingModel();
                    l.CopyFrom(lane);
                    l.Id = lane.Id;
                    LaneSettings.Add(l);
                }
            }
            if (p.ParkingChannelInfos != null)
            {
                foreach (ParkingChannelInfoModel parkingChannelInfo in p.ParkingChannelInfos)
                {
                    ParkingChannelInfoModel p1 = new ParkingChannelInfoModel();
                    p1.CopyFrom(parkingChannelInfo);
                    p1.Id = parkingChannelInfo.Id;
                    ParkingChannelInfos.Add(p1);
                }
            }
        }

        /// <summary>
        /// Lanes and then channels are compared pairwise by position using IsEquals, so the same
        /// entries in a different order count as changed, as does any difference in count.
        /// </summary>
        public bool IsChanged(object obj)
        {
            ParkingSettingModel p = obj as ParkingSettingModel;
            if (LaneSettings == null && p.LaneSettings != null)
                return true;
            if (LaneSettings != null && p.LaneSettings == null)
                return true;
            if (LaneSettings.Count != p.LaneSettings.Count)
                return true;
            for (int i = 0; i < LaneSettings.Count; i++)
            {
                if (!LaneSettings[i].IsEquals(p.LaneSettings[i]))
                    return true;
            }

            if (ParkingChannelInfos == null && p.ParkingChannelInfos != null)
                return true;
            if (ParkingChannelInfos != null && p.ParkingChannelInfos == null)
                return true;
            if (ParkingChannelInfos.Count != p.ParkingChannelInfos.Count)
                return true;
            for (int i = 0; i < ParkingChannelInfos.Count; i++)
            {
                if (!ParkingChannelInfos[i].IsEquals(p.ParkingChannelInfos[i]))
                    return true;
            }
            return false;
        }
    }
}
