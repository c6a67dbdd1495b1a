/*
 * Groups cameras under a name. Only the camera ids are serialized, because Cameras carries
 * JsonIgnore, so after deserialization Cameras stays empty until LoadCameras or CopyFrom fills it.
 */
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class CameraGroup
    {
        public int Index { get; set; }
        public Guid Id { get; set; }
        public string GroupName { get; set; } = "";
        public List<int> CameraIds { get; set; } = new List<int>();

        [JsonIgnore]
        public List<Camera> Cameras { get; set; } = new List<Camera>();

        public void LoadCameras()
        {
            // Resolves ids against the camera list held by CameraSettingViewModel.Instance.
            LoadCameras(CameraSettingViewModel.Instance.Cameras);
        }

        public void LoadCameras(List<Camera> cameras)
        {
            // Cameras are matched by Id in the order of the given list, and CameraIds is then
            // rewritten from the matches, which drops ids with no camera. Example: CameraIds [3,
            // 9, 1] against cameras with ids 1, 2 and 3 leaves Cameras holding 1 and 3, and
            // CameraIds [1, 3].
            this.Cameras.Clear();

            foreach (var camera in cameras)
            {
                if (this.CameraIds.Contains(camera.Id))
                {
                    this.Cameras.Add(camera);
                }
            }

            this.CameraIds.Clear();
            foreach (var camera in this.Cameras)
            {
                this.CameraIds.Add(camera.Id);
            }
        }

        public void CopyFrom(CameraGroup cameraGroup)
        {
            if (cameraGroup == null) return;
            this.Index = cameraGroup.Index;
            this.Id = cameraGroup.Id;
            this.GroupName = cameraGroup.GroupName;
            // The lists are assigned, not copied, so afterwards this group and the source share
            // the same CameraIds and Cameras lists. A null id list becomes a new empty list.
            this.CameraIds = cameraGroup.CameraIds == null ? new List<int>() : cameraGroup.CameraIds;
            this.Cameras = cameraGroup.Cameras;
        }
    }
}
