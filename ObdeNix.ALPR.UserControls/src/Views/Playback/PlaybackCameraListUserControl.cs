/*
 * Lists cameras for playback on top of the shared camera list control. Cameras and groups come
 * from the selected playback server when there is one, and from the global camera settings
 * otherwise. `LoadPlaybackServerCameras` fetches the server's cameras and groups and links them.
 * It then redraws the hierarchy on the main form's thread. Mapping checks and name search also
 * follow the current source.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public class PlaybackCameraListUserControl : CameraListUserControl
    {
        /// <summary>
        /// These lists are read only while a playback server is selected. They keep their last
        /// contents until the next server load.
        /// </summary>
        private List<Camera> _cameras = new List<Camera>();
        private List<CameraGroup> _cameraGroups = new List<CameraGroup>();

        #region [Properties]
        protected override bool IsPlaybackMode => true;
        protected override List<Camera> Cameras => GetCameras();
        protected override List<CameraGroup> CameraGroups => GetCameraGroups();
        #endregion

        #region [Constructor]
        public PlaybackCameraListUserControl() { }
        #endregion

        #region [Methods]
        public void LoadPlaybackServerCameras()
        {
            if (PlaybackServerViewModel.Instance.SelectedPBServer != null)
            {
                var cps = PlaybackServerViewModel.Instance.GetPBServerCameras(PlaybackServerViewModel.Instance.SelectedPBServer);
                this._cameras = cps.Key;
                this._cameraGroups = cps.Value;
                foreach (var cg in this._cameraGroups)
                {
                    // Every group gets the full server camera list to link its members from.
                    cg.LoadCameras(this._cameras);
                }
            }

            // The hierarchy is redrawn even when no server is selected, so it then shows the
            // global settings cameras.
            Global.MainFormInvoker(() => { ShowCameraHierarchy(); });
        }

        public List<Camera> GetCameras()
        {
            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                return CameraSettingViewModel.Instance.Cameras;
            return this._cameras;
        }

        private List<CameraGroup> GetCameraGroups()
        {
            if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                return CameraSettingViewModel.Instance.CameraGroups;
            return this._cameraGroups;
        }

        /// <summary>
        /// A camera counts as mapped only when the current playback view contains it; without a
        /// view the answer is false.
        /// </summary>
        protected override bool HasMapingCamera(int cameraId)
        {
            var playbackViewUserControl = PlaybackViewModel.Instance.GetViewUserControl();
            if (playbackViewUserControl == null)
                return false;
            return playbackViewUserControl.HasCamera(cameraId);
        }

        public List<Camera> FindCameraByKey(string searchKey)
        {
            // The key and each camera's name and IP/domain go through the same `ToSearchText`
            // normalization. A camera matches when either field contains the key, and the search
            // uses the current camera source.
            var searchText = StringHelper.ToSearchText(searchKey, true);
            var foundCameras = new List<Camera>();
            foreach (var camera in Cameras)
            {
                if (StringHelper.ToSearchText(camera.CameraName, true).Contains(searchText)
                    || StringHelper.ToSearchText(camera.IpDomain, true).Contains(searchText))
                {
                    foundCameras.Add(camera);
                }
            }
            return foundCameras;
        }
        #endregion
    }
}
