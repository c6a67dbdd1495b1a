/*
 * Opens the settings dialog after an optional password check, switches the global view mode to
 * SETTING for as long as it is open, and restores the previous mode on Close. Close also tells the
 * ALPR and playback view models to refresh from the changed settings. Page choices are sent on to
 * the page's own view model, and relogin clears each of them. Button-state requests from the pages
 * go to the current dialog through Global.AsyncThread.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Internationalization;
using System;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class SettingViewModel
    {
        /// <summary>
        /// A new dialog replaces this on every Open. It stays null until the first Open, and the
        /// add-mode and button methods do nothing before then.
        /// </summary>
        private DialogForm _dialogForm;
        private SettingUserControl _settingUserControl;
        /// <summary>
        /// NONE means there is no saved mode to restore.
        /// </summary>
        private VIEW_MODE_ENUM preViewMode = VIEW_MODE_ENUM.NONE;

        private static SettingViewModel _instance;
        public static SettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SettingViewModel();
                }
                return _instance;
            }
        }

        #region Methods
        public void Open()
        {
            if (!CheckPassword()) return;
            // Saves the current mode before switching, so Close can put it back.
            preViewMode = Global.ViewMode;
            Global.ViewMode = VIEW_MODE_ENUM.SETTING;
            // The settings control is created once and reused on every later opening, so pages
            // keep their state between openings.
            if (_settingUserControl == null)
            {
                _settingUserControl = new SettingUserControl();
            }

            var backupDialogForm = _dialogForm;

            // The previous dialog, if any, is handed to the new one.
            _dialogForm = new DialogForm(_settingUserControl, backupDialogForm, "SAVE", true, false);

            _dialogForm.ShowDialog();
            // Close runs through Global.AsyncThread after ShowDialog returns, restoring the view
            // mode and refreshing the ALPR and playback views.
            Global.AsyncThread(Close, 500);
        }
        private bool CheckPassword()
        {
            // Asks for the password only when the security setting requires it. A failed check
            // stops Open before the view mode is touched.
            if (UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceEnterPassWhenGotoSetting())
            {
                if (!EnterPasswordViewModel.Instance.Check()) return false;
            }
            return true;
        }

        public void OpenSettingPage(SETTING_PAGE_ENUM settingPage, IMainContentUserControl mainContentUserControl)
        {
            // A page value without a case opens nothing.
            switch (settingPage)
            {
                case SETTING_PAGE_ENUM.APP_SETTING:
                    AppSettingViewModel.Instance.Open(mainContentUserControl);
                    break;
                case SETTING_PAGE_ENUM.CAMERA_SETTING:
                    CameraSettingViewModel.Instance.Open(mainContentUserControl);
                    break;
                case SETTING_PAGE_ENUM.STORAGE_RECORD_SETTING:
                    StorageRecordSettingViewModel.Instance.Open(mainContentUserControl);
                    break;
                case SETTING_PAGE_ENUM.API_SERVER_SETTING:
                    APIAndServerSettingViewModel.Instance.Open(mainContentUserControl);
                    break;
                case SETTING_PAGE_ENUM.USER_SECURITY_SETTING:
                    UserAndSecuritySettingViewModel.Instance.Open(mainContentUserControl);
                    break;
                case SETTING_PAGE_ENUM.ACTION_NOTIFY_SETTING:
                    ActionAndNotifySettingViewModel.Instance.Open(mainContentUserControl);
                    break;
            }
        }

        public void UpdateWhenReLogin()
        {
            // Does nothing until the settings control has been created by Open.
            if (_settingUserControl == null) return;
            _settingUserControl.ShowSettingNavHierarchy(true);

            // Clears each page view model so that the next opening rebuilds it for the new login.
            AppSettingViewModel.Instance.Clear();
            CameraSettingViewModel.Instance.Clear();
            StorageRecordSettingViewModel.Instance.Clear();
            APIAndServerSettingViewModel.Instance.Clear();
            UserAndSecuritySettingViewModel.Instance.Clear();
            ActionAndNotifySettingViewModel.Instance.Clear();
        }

        public void Close()
        {
            // The IsShowing check lets Close run more than once without closing a dialog twice.
            if (_dialogForm != null && _dialogForm.IsShowing)
            {
                _dialogForm.Close();
            }

            // Resetting to NONE means a second Close does not restore an old mode again. The two
            // refresh calls below run on every Close.
            if (preViewMode != VIEW_MODE_ENUM.NONE)
            {
                Global.ViewMode = preViewMode;
                preViewMode = VIEW_MODE_ENUM.NONE;
            }

            ALPRViewModel.Instance.UpdateWhenSettingChanged();
            PlaybackViewModel.Instance.UpdateWhenSettingChanged();
        }

        public void EnterAddMode(string title, bool showCancelButton = true, string otherButtonText = null)
        {
            if (_dialogForm != null)
            {
                // The lambda reads _dialogForm when it runs, so it acts on whichever dialog is
                // current at that moment.
                Global.AsyncThread((Action)(() =>
                {
                    _dialogForm.EnterAddMode(title, showCancelButton, otherButtonText);
                }), 0);
            }
        }

        public void ExitAddMode()
        {
            if (_dialogForm != null)
            {
                Global.AsyncThread((Action)(() =>
                {
                    _dialogForm.ExitAddMode();
                }), 0);
            }
        }

        public void SetVisibleApplyButton(bool isVisible, bool isSync = true)
        {
            if (_dialogForm != null)
            {
                Global.AsyncThread((Action)(() =>
                {
                    _dialogForm.SetVisibleApplyButton(isVisible);
                }), isSync ? 0 : 500);
            }
        }

        public ViewUserControl GetViewUserControl()
        {
            // Requires Open to have run at least once, since that is where the settings control is
            // created.
            return _settingUserControl.GetViewUserControl();
        }
        #endregion
    }
}
