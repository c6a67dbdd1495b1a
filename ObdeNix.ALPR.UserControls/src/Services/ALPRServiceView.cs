using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// A view that is never shown, in SERVICE mode. It holds the plate-detecting cameras that no
    /// channel on screen plays, so that their detection keeps running.
    /// </summary>
    public class ALPRServiceView
    {
        private readonly object _lockCS = new object();
        private ViewUserControl _viewUserControl;

        public ViewUserControl GetViewUserControl()
        {
            return _viewUserControl;
        }

        /// <summary>
        /// Builds the view once, then fills it.
        /// </summary>
        public void Initialize()
        {
            lock (_lockCS)
            {
                if (_viewUserControl == null)
                {
                    _viewUserControl = new ViewUserControl(DIVISION_ENUM.DIVISION_144, VIEW_MODE_ENUM.SERVICE);
                }
            }
            RefreshCameras(0);
        }

        /// <summary>
        /// After delayMs, puts into the view every camera with plate detection that is not played
        /// on screen. Nothing happens before Initialize.
        /// </summary>
        public void RefreshCameras(int delayMs)
        {
            if (_viewUserControl == null)
            {
                return;
            }

            Global.AsyncMainFormProcess(() =>
            {
                try
                {
                    var cameras = new List<Camera>();
                    foreach (var camera in CameraSettingViewModel.Instance.GetCamerasEnablePlate())
                    {
                        if (!CameraService.HasMappingCamera(camera.Id))
                        {
                            cameras.Add(camera);
                        }
                    }
                    _viewUserControl.ClearAllCamera();
                    _viewUserControl.AddCameras(cameras);
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                }
            }, delayMs);
        }

        public void ResumeAllCameras()
        {
            _viewUserControl?.ResumeAllCameras();
        }

        public bool HasMappingCamera(int cameraId)
        {
            return _viewUserControl != null && _viewUserControl.HasCamera(cameraId);
        }

        #region Singleton

        private static ALPRServiceView _instance;

        public static ALPRServiceView Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ALPRServiceView();
                }
                return _instance;
            }
        }

        #endregion
    }
}
