/*
 * One lane of a parking layout, made of an id and a CustomLayoutModel grid. CreateNew moves the
 * given grid down one row and registers a parking channel for each cell. It also adds a header
 * channel for the new top row through the ParkingSettingViewModel singleton. CopyFrom clones the
 * layout and IsEquals compares layouts as JSON.
 */
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class LaneSettingModel
    {
        public string Id { get; set; }
        public CustomLayoutModel Layout { get; set; }
        /// <summary>
        /// Copies only the layout, as a clone; Id is left unchanged, so callers set it themselves,
        /// as ParkingSettingModel.CopyFrom does.
        /// </summary>
        public void CopyFrom(LaneSettingModel lane)
        {
            Layout = lane.Layout.Clone();
        }
        public bool IsEquals(LaneSettingModel lane)
        {
            if (Layout == null && lane.Layout != null)
                return false;
            if (Layout != null && lane.Layout == null)
                return false;
            // Layouts are compared by their Newtonsoft JSON text, so two null layouts are equal
            // and any difference in a serialized member makes them unequal.
            if (JsonConvert.SerializeObject(Layout) != JsonConvert.SerializeObject(lane.Layout))
                return false;
            return true;
        }

        /// <summary>
        /// This method is called when create a new lane
        /// </summary>
        /// <param name="name"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        public static LaneSettingModel CreateNew(string name, CustomLayoutModel layout)
        {
            LaneSettingModel model = new LaneSettingModel();
            model.Id = Guid.NewGuid().ToString();
            // Update layout
            layout.TotalRow += 1;
            // Every cell moves down one row to free row 0 for the header. Each cell gets a
            // channel, flagged when in column 0 and labelled column+1 and new row; a cell at
            // column 0, row 0 becomes row 1, labelled 1-1. The passed layout itself is modified.
            foreach (LayoutInfo item in layout.LayoutItems)
            {
                item.Row += 1;
                item.ParkingId = ParkingSettingViewModel.Instance.CreateNewParkingChannelInfo(model.Id, item.Column == 0, $"{item.Column + 1}-{item.Row}");
            }
            Dictionary<string, object> values = new Dictionary<string, object>
            {
                { "NAME", name },
                { "FLOW", (byte)PARKING_LANE_FLOW_ENUM.IN }
            };
            // The header channel starts with the given name and an IN flow.
            ushort parkingId = ParkingSettingViewModel.Instance.CreateNewParkingChannelInfo(model.Id, PARKING_TYPE_ENUM.HEADER, true, values);
            // Inserted first, the header sits at row 0, column 0, with MergeColumn set to
            // TotalColumn and MergeRow to -1, following the argument order used in
            // MergeLaneLayout.
            layout.LayoutItems.Insert(0, new LayoutInfo(0, 0, layout.TotalColumn, -1, parkingId));
            model.Layout = layout;
            return model;
        }
    }
}
