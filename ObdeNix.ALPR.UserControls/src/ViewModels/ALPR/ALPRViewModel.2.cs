/*
 * Runs the ALPR screen. It creates one ALPRViewUserControl the first time Open is called, shows it
 * as the main form's content, and passes setting, full-screen, camera-status and re-login updates
 * on to it. Those updates are ignored until Open has run. It also keeps a list of extra
 * multi-screen views that callers register and remove. Camera lookups and favorite checks search
 * that list only when Global.IsVMS is set, while ResumeAllCameras refreshes every view in it.
 * Callers normally reach the shared object through Instance.
 */
using System;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    public class ALPRViewModel
    {
        /// <summary>
        /// Null until Open runs, and most methods do nothing while it is null. After that the same
        /// control is reused on every later Open, so its state carries over.
        /// </summary>
        private ALPRViewUserControl _alprViewUserControl;
        /// <summary>
        /// Filled on the first read of Instance.
        /// </summary>
        private static ALPRViewModel _instance;
        /// <summary>
        /// Changed only by AddMultiScreenView and RemoveMultiScreenView. Insertion order matters
        /// because GetChannelHandle searches it newest first.
        /// </summary>
        private List<MultiScreenViewUserControl> _multiScreenViews = new List<MultiScreenViewUserControl>();
        #region Public methods
        public ALPRViewModel()
        {
        }
        public void Open()
        {
            // The view mode is set before the content is swapped, on every call, including when
            // the control already exists.
            Global.ViewMode = VIEW_MODE_ENUM.ALPR;
            if (_alprViewUserControl == null)
            {
                _alprViewUserControl = new ALPRViewUserControl();
            }

            Global.mainForm.MainContent = _alprViewUserControl;
        }

        /// <summary>
        /// In VMS mode the division goes to the favorite control and is not stored. Otherwise it
        /// goes to the plain view and is written to ALPRDivision with a forced save.
        /// </summary>
        public void UpdateDivisionView(DIVISION_ENUM division)
        {
            if (_alprViewUserControl != null)
            {
                if (Global.IsVMS)
                {
                    _alprViewUserControl.FavoriteUserControl.UpdateDivision(division);
                }
                else
                {
                    _alprViewUserControl.ViewUserControl.UpdateDivision(division);
                    AppSettingViewModel.Instance.Setting.ALPRDivision = division;
                    AppSettingViewModel.Instance.SaveSettingForce();
                }
            }
        }

        public void UpdateFavoriteView(FavoriteViewModel favoriteView)
        {
            if (_alprViewUserControl != null)
            {
                _alprViewUserControl.ViewUserControl.UpdateFavoriteView(favoriteView);
            }
        }

        public ViewUserControl GetViewUserControl()
        {
            if (_alprViewUserControl == null)
                return null;
            return _alprViewUserControl.ViewUserControl;
        }

        /// <summary>
        /// Returns Zero if the main view is missing, even in VMS mode. Multi-screen views are
        /// searched from last added to first, and the first non-zero handle wins. For example, if
        /// views A and then B both show camera 5, B's handle is returned. If none has it, the main
        /// view is asked.
        /// </summary>
        public System.IntPtr GetChannelHandle(int cameraId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
                return System.IntPtr.Zero;

            if (Global.IsVMS)
            {
                for (int index = _multiScreenViews.Count - 1; index >= 0; index--)
                {
                    MultiScreenViewUserControl msv = _multiScreenViews[index];
                    if (msv.ViewUserControl == null)
                        continue;

                    System.IntPtr handle = msv.ViewUserControl.GetHandle(cameraId);
                    if (handle != System.IntPtr.Zero)
                    {
                        return handle;
                    }                        
                }
            }

            return _alprViewUserControl.ViewUserControl.GetHandle(cameraId);
        }

        /// <summary>
        /// The main view is checked in both modes. Multi-screen views are checked only in VMS mode,
        /// and entries without a ViewUserControl are skipped.
        /// </summary>
        public bool HasMappingCamera(int cameraId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
                return false;

            if (_alprViewUserControl.ViewUserControl.HasCamera(cameraId))
                return true;

            if (Global.IsVMS == false)
                return false;

            foreach (var msv in _multiScreenViews)
            {
                if (msv.ViewUserControl == null)
                    continue;

                if (msv.ViewUserControl.HasCamera(cameraId))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Works like the overload above, but any view whose Id equals ignoreViewId is left out. So
        /// a camera shown only in that view counts as not mapped.
        /// </summary>
        public bool HasMappingCamera(int cameraId, Guid ignoreViewId)
        {
            if (_alprViewUserControl == null || _alprViewUserControl.ViewUserControl == null)
                return false;

            if (_alprViewUserControl.ViewUserControl.Id != ignoreViewId && 
                _alprViewUserControl.ViewUserControl.HasCamera(cameraId))
                return true;

            if (Global.IsVMS == false)
                return false;

            foreach (var msv in _multiScreenViews)
            {
                if (msv.ViewUserControl == null)
                    continue;

                if (msv.ViewUserControl.Id != ignoreViewId)
                {
                    if (msv.ViewUserControl.HasCamera(cameraId))
                        return true;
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

        /// <summary>
        /// Matches on Screen.DeviceName. Returns the first match, or null when no registered view
        /// uses that screen.
        /// </summary>
        public MultiScreenViewUserControl FindMultiScreenViewByScreenName(string screenName)
        {
            return _multiScreenViews.Find(x => x.Screen.DeviceName == screenName);
            
        }

        /// <summary>
        /// Checks the favorite control's selected id first. In VMS mode it then checks each
        /// multi-screen view's FavoriteView. A missing favorite control means false, even in VMS
        /// mode.
        /// </summary>
        public bool FavoriteViewAlreadyOpened(FavoriteViewModel favoriteView)
        {
            if (_alprViewUserControl == null ||	_alprViewUserControl.FavoriteUserControl == null)
                return false;

            if (_alprViewUserControl.FavoriteUserControl.GetSelectedFavoriteId() == favoriteView.Id)
                return true;

            if (Global.IsVMS == false)
                return false;

            foreach (var msv in _multiScreenViews)
            {
                if (msv.FavoriteView == null)
                    continue;

                if (msv.FavoriteView.Id == favoriteView.Id)
                    return true;
            }

            return false;
        }

        public void CloseMultiScreenView(FavoriteViewModel favoriteView)
        {
            if (Global.IsVMS == false)
                return;

            MultiScreenViewUserControl msvToClose = null;
            // The loop does not stop at a match, so if several views hold the same favorite, only
            // the last one found is closed.
            foreach (var msv in _multiScreenViews)
            {
                if (msv.FavoriteView == null)
                    continue;

                if (msv.FavoriteView.Id == favoriteView.Id)
                {
                    msvToClose = msv;
                }
            }

            if (msvToClose != null)
            {
                // Only the dialog is closed here. The list entry stays until RemoveMultiScreenView
                // is called.
                msvToClose.Dialog.Close();
            }                
        }

        public void UpdateWhenSettingChanged()
        {
            if (_alprViewUserControl == null)
                return;

            _alprViewUserControl.UpdateWhenSettingChanged();
        }

        /// <summary>
        /// The rebuild is queued through BeginMainFormInvoke, so it runs later rather than inside
        /// this call.
        /// </summary>
        public void ResumeAllCameras()
        {
            if (GetViewUserControl() == null)
                return;

            Global.mainForm.BeginMainFormInvoke(() =>
            {
                // The camera list must be read before ClearAllCamera runs, or there would be
                // nothing to add back. Each view is rebuilt from its own current cameras.
                List<Camera> cameras = GetViewUserControl().GetCameras();
                GetViewUserControl().ClearAllCamera();
                GetViewUserControl().AddCameras(cameras);
                ResumeMultiViewCameras();
            });
        }

        /// <summary>
        /// Unlike the other loops over the list, this one runs whatever the value of Global.IsVMS.
        /// Views without a ViewUserControl are skipped.
        /// </summary>
        private void ResumeMultiViewCameras()
        {
            foreach (var msv in _multiScreenViews)
            {
                if (msv.ViewUserControl != null)
                {
                    List<Camera> cameras = msv.ViewUserControl.GetCameras();
                    msv.ViewUserControl.ClearAllCamera();
                    msv.ViewUserControl.AddCameras(cameras);
                }
            }
        }

        public void UpdateWhenFullScreenModeChanged(bool fullScreenMode)
        {
            if (_alprViewUserControl == null)
                return;

            _alprViewUserControl.UpdateWhenFullScreenModeChanged(fullScreenMode);
        }

        public void UpdateCameraStatus(int cameraId, bool isConnected)
        {
            if (_alprViewUserControl == null)
                return;

            _alprViewUserControl.UpdateCameraStatus(cameraId, isConnected);
        }

        public void UpdateWhenReLogin()
        {
            if (_alprViewUserControl == null)
                return;
            
            // The work goes through Global.AsyncThread with the control as the first argument. In
            // VMS mode with a favorite control it reloads the favorite views; otherwise it
            // refreshes the plain view's channels.
            Global.AsyncThread(_alprViewUserControl, () =>
            {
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

        #endregion

        #region Public Properties

        /// <summary>
        /// Created on the first read and shared afterwards. Because the constructor is public,
        /// separate instances can still be made, and they do not share this state.
        /// </summary>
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

        #endregion
    }
}
