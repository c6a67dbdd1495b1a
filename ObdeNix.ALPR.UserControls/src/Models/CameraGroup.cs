/*
 * Describes a named group of cameras that is stored by camera id. Cameras is excluded from JSON,
 * so after loading it stays empty until LoadCameras fills it from CameraIds.
 */
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class CameraGroup
    {
        public int Index { get; set; }
        public string GroupName { get; set; } = "";

        public List<int> CameraIds { get; set; } = new List<int>();

        [JsonIgnore]
        public List<Camera> Cameras { get; set; } = new List<Camera>();

        public Guid Id { get; set; }

        public CameraGroup() { }

        public void LoadCameras()
        {
            LoadCameras(CameraSettingViewModel.Instance.Cameras);
        }

        /// <summary>
        /// Keeps the cameras whose Id appears in CameraIds, in the order of the given list, then
        /// rebuilds CameraIds from that result so ids with no matching camera drop out. Example:
        /// ids [5, 2, 9] with cameras 2, 5 and 7 give Cameras 2, 5 and ids [2, 5].
        /// </summary>
        public void LoadCameras(List<Camera> cameras)
        {
            Cameras.Clear();

            foreach (var v in cameras)
            {
                if (CameraIds.Contains(v.Id))
                {
                    Cameras.Add(v);
                }
            }

            CameraIds.Clear();

            foreach (var v in Cameras)
            {
                CameraIds.Add(v.Id);
            }
        }

        public void CopyFrom(CameraGroup cameraGroup)
        {
            if (cameraGroup == null)
            {
                return;
            }

            Index = cameraGroup.Index;
            Id = cameraGroup.Id;
            GroupName = cameraGroup.GroupName;
            // The lists are assigned, not copied, so afterwards both groups share the same list
            // objects.
            CameraIds = cameraGroup.CameraIds == null ? new List<int>() : cameraGroup.CameraIds;
            Cameras = cameraGroup.Cameras;
        }
    }
}
