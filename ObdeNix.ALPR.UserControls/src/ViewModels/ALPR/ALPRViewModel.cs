/*
 * Lazily creates one shared object that owns the main ALPR view control (parking or standard,
 * picked on the first Open call) and a list of registered multi-screen views. It routes camera
 * lookups, setting and status updates, favorite-view checks and camera resumes to those controls.
 * Until Open has run, the methods that use the main control return null, IntPtr.Zero or false, or
 * do nothing. In VMS mode, lookups also search the multi-screen views, which callers register and
 * unregister through AddMultiScreenView and RemoveMultiScreenView.
 */
#region Using Directives

using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Parking;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    public class ALPRViewModel
    {
        #region Singleton

        /// <summary>
        /// Created on the first read of Instance and never reset here, so every caller shares the
        /// same fields.
        /// </summary>
        private static ALPRViewModel _instance;

        public static ALPRViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ALPRViewModel();
                }
                return _instance;
            }
        }

        #endregion Singleton

        #region Fields

        /// <summary>
        /// Stays null until Open assigns it, and after that it is reused; most methods below check
        /// it first and return a default.
        /// </summary>
        private IALPRViewUserControl _alprViewUserControl = null;
        /// <summary>
        /// AddMultiScreenView appends to the end, so the last element is the most recently
        /// registered view.
        /// </summary>
        private List<MultiScreenViewUserControl> _multiScreenViews = new List<MultiScreenViewUserControl>();

        #endregion Fields

        #region Constructors

        public ALPRViewModel()
        {
        }

        #endregion Constructors

        #region Public Functions

        public void Open()
        {
            Global.ViewMode = VIEW_MODE_ENUM.ALPR;

            // The control type is chosen only once, so a later change to Global.IsParking does not
            // swap an already created control.
            if (_alprViewUserControl == null)
            {
                if (Global.IsParking)
                {
                    _alprViewUserControl = new ParkingViewUserControl();
                }
                else
                {
                    _alprViewUserControl = new ALPRViewUserControl();
                }
            }

            Global.mainForm.MainContent = (_alprViewUserControl as System.Windows.Forms.UserControl);
        }

        public void UpdateDivisionView(DIVISION_ENUM division)
        {
            if(_alprViewUserControl == null)
            {
                return;
            }
            // In VMS mode the division goes only to the favorite control and is not saved;
            // otherwise it goes to the view control and is persisted with a forced save.
            if(Global.IsVMS)
            {
                _alprViewUserControl.FavoriteUserControl.UpdateDivision(division);
                return;
            }
            _alprViewUserControl.ViewUserControl.UpdateDivision(division);
            ViewModels.Setting.AppSettingViewModel.Instance.Setting.ALPRDivision = division;
            ViewModels.Setting.AppSettingViewModel.Instance.SaveSettingForce();
        }

        public Views.Common.ViewUserControl GetViewUserControl()
        {
            if(_alprViewUserControl == null)
            {
                return null;
            }
            return _alprViewUserControl.ViewUserControl;
        }

        /// <summary>
        /// In VMS mode, multi-screen views are searched from last to first, and the first non-zero
        /// handle wins. For example, if views A and B both show camera 5, B's handle is returned.
        /// The main view is the fallback, but it must exist even in VMS mode or the result is
        /// IntPtr.Zero.
        /// </summary>
        public IntPtr GetChannelHandle(int cameraId)
        {
            if(_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
            {
                return IntPtr.Zero;
            }
            if (Global.IsVMS)
            {
                for(int i = _multiScreenViews.Count - 1; i >= 0; i--)
                {
                    MultiScreenViewUserControl m = _multiScreenViews[i];
                    if(m.ViewUserControl != null)
                    {
                        IntPtr handle = m.ViewUserControl.GetHandle(cameraId);
                        if(handle != IntPtr.Zero)
                        {
                            return handle;
                        }
                    }
                }
            }
            return _alprViewUserControl.ViewUserControl.GetHandle(cameraId);
        }

        /// <summary>
        /// Same search order as GetChannelHandle: the newest multi-screen view comes first, then
        /// the main view, and null means no control knows the camera.
        /// </summary>
        public Camera GetChannelCamera(int cameraId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
            {
                return null;
            }
            if (Global.IsVMS)
            {
                for (int i = _multiScreenViews.Count - 1; i >= 0; i--)
                {
                    MultiScreenViewUserControl m = _multiScreenViews[i];
                    if (m.ViewUserControl != null)
                    {
                        Camera camera = m.ViewUserControl.FindCameraById(cameraId);
                        if (camera != null)
                        {
                            return camera;
                        }
                    }
                }
            }
            return _alprViewUserControl.ViewUserControl.FindCameraById(cameraId);
        }

        /// <summary>
        /// Checks the main view first, then multi-screen views in the order they were added; the
        /// order only changes how much work is done, not the answer.
        /// </summary>
        public bool HasMappingCamera(int cameraId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
            {
                return false;
            }
            if (_alprViewUserControl.ViewUserControl.HasCamera(cameraId))
            {
                return true;
            }
            if (Global.IsVMS)
            {
                foreach (var m in _multiScreenViews)
                {
                    if (m.ViewUserControl != null)
                    {
                        if (m.ViewUserControl.HasCamera(cameraId))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same check, but any view whose Id equals ignoreViewId is skipped, so a camera shown only
        /// in that view gives false.
        /// </summary>
        public bool HasMappingCamera(int cameraId, Guid ignoreViewId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
            {
                return false;
            }
            if (_alprViewUserControl.ViewUserControl.Id != ignoreViewId && _alprViewUserControl.ViewUserControl.HasCamera(cameraId))
            {
                return true;
            }
            if (Global.IsVMS)
            {
                foreach (var m in _multiScreenViews)
                {
                    if (m.ViewUserControl != null && m.ViewUserControl.Id != ignoreViewId)
                    {
                        if (m.ViewUserControl.HasCamera(cameraId))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public void AddMultiScreenView(MultiScreenViewUserControl multiScreenView)
        {
            _multiScreenViews.Add(multiScreenView);
        }

        public void RemoveMultiScreenView(MultiScreenViewUserControl multiScreenView)
        {
            _multiScreenViews.Remove(multiScreenView);
        }

        public MultiScreenViewUserControl FindMultiScreenViewByScreenName(string screenName)
        {
            // Matches Screen.DeviceName exactly and returns the first registered match, or null.
            return _multiScreenViews.Find(x => x.Screen.DeviceName == screenName);
        }

        public bool FavoriteViewAlreadyOpened(FavoriteViewModel favoriteView)
        {
            if(_alprViewUserControl == null
                || _alprViewUserControl.FavoriteUserControl == null)
            {
                return false;
            }
            // The main favorite control's selected favorite counts as open in every mode;
            // multi-screen favorites are checked only in VMS mode.
            if(_alprViewUserControl.FavoriteUserControl.GetSelectedFavoriteId() == favoriteView.Id)
            {
                return true;
            }
            if (Global.IsVMS)
            {
                foreach (MultiScreenViewUserControl m in _multiScreenViews)
                {
                    if(m.FavoriteView != null && m.FavoriteView.Id == favoriteView.Id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void CloseMultiScreenView(FavoriteViewModel favoriteView)
        {
            if (!Global.IsVMS)
            {
                return;
            }
            MultiScreenViewUserControl openedFormView = null;
            // The loop does not stop at a match, so if several views hold the same favorite, only
            // the last one's dialog is closed.
            foreach(MultiScreenViewUserControl m in _multiScreenViews)
            {
                if (m.FavoriteView != null && m.FavoriteView.Id == favoriteView.Id)
                {
                    openedFormView = m;
                }
            }
            if (openedFormView != null)
            {
                openedFormView.Dialog.Close();
            }
        }

        public void UpdateWhenSettingChanged()
        {
            // Any exception from the control is caught and discarded, so this method never throws
            // to its caller.
            try
            {
                if(_alprViewUserControl == null)
                {
                    return;
                }
                _alprViewUserControl.UpdateWhenSettingChanged();
            }
            catch { }
        }

        public void ResumeAllCameras()
        {
            // The null check runs before the work is queued; the delegate reads GetViewUserControl
            // again when it runs.
            if(GetViewUserControl() == null)
            {
                return;
            }
            Global.mainForm.BeginMainFormInvoke(() =>
            {
                // Reads the current cameras, clears them and adds the same list back, which
                // rebuilds each channel with unchanged cameras.
                List<Camera> cameras = GetViewUserControl().GetCameras();
                GetViewUserControl().ClearAllCamera();
                GetViewUserControl().AddCameras(cameras);

                // Multi-screen views are resumed in the same delegate, whether or not VMS mode is
                // on.
                ResumeMultiViewCameras();
            });
        }

        private void ResumeMultiViewCameras()
        {
            foreach (MultiScreenViewUserControl m in _multiScreenViews)
            {
                // Views without a ViewUserControl are skipped.
                if (m.ViewUserControl != null)
                {
                    List<Camera> cameras = m.ViewUserControl.GetCameras();
                    m.ViewUserControl.ClearAllCamera();
                    m.ViewUserControl.AddCameras(cameras);
                }
            }
        }

        public List<MultiScreenViewUserControl> GetMultiScreenViewUserControls()
        {
            // Returns the live list, not a copy, so a caller that changes it changes what every
            // lookup above sees.
            return _multiScreenViews;
        }

        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            if(_alprViewUserControl == null)
            {
                return;
            }
            _alprViewUserControl.UpdateWhenFullScreenModeChanged(fullScreenMode);
        }

        public void UpdateCameraStatus(int cameraId, bool isConnected)
        {
            if (_alprViewUserControl == null)
            {
                return;
            }
            _alprViewUserControl.UpdateCameraStatus(cameraId, isConnected);
        }

        public void UpdateWhenReLogin()
        {
            if(_alprViewUserControl == null)
            {
                return;
            }
            // The refresh is handed to Global.AsyncThread with the main control and the value 100,
            // and it reads _alprViewUserControl again when it runs.
            Global.AsyncThread(_alprViewUserControl as System.Windows.Forms.UserControl, () =>
            {                
                // A VMS session with a favorite control shows its favorite views again; in any
                // other case the view control's channels are refreshed.
                if (Global.IsVMS && _alprViewUserControl.FavoriteUserControl != null)
                {
                    _alprViewUserControl.FavoriteUserControl.ShowFavoriteViews();
                }
                else
                {
                    _alprViewUserControl.ViewUserControl.RefreshChannels();
                }
            }, 100);
        }

        public void UpdateChannelWhenCameraDeleted(int cameraId)
        {
            if(_alprViewUserControl == null)
            {
                return;
            }
            _alprViewUserControl.UpdateChannelWhenCameraDeleted(cameraId);
        }

        /// <summary>
        /// Outcomes: no control gives false; no cameras with recording enabled gives false; no LPR
        /// support gives true without clearing; otherwise the history is cleared and the result is
        /// true.
        /// </summary>
        public bool IsClearALPRHistory()
        {
            if(_alprViewUserControl == null)
            {
                return false;
            }
            if(!ViewModels.Setting.CameraSettingViewModel.Instance.HasCamerasEnableRecord())
            {
                return false;
            }
            // When LPR is unsupported the method still reports true, because the recording check
            // above has already passed.
            if(!GlobalProvider.IsSupportLPR)
            {
                return true;
            }
            _alprViewUserControl.ClearALPRHistory();
            return true;
        }

        #endregion Public Functions
    }
}
