/*
 * Opens and closes the settings dialog and routes to each settings page. Open checks the password
 * if required, records the current view mode, switches the app to SETTING mode and shows one
 * reused settings control inside a new dialog. Once the dialog call returns, Close is queued on
 * Global.AsyncThread. Close shuts the dialog, restores the recorded mode and tells the ALPR and
 * playback view models to refresh. The remaining methods forward dialog button and title changes,
 * and a re-login reset, to the dialog, the control and each page view model.
 */
using GlobalUlti;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Views.Playback;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class SettingViewModel
    {
        /// <summary>
        /// Replaced on each Open and null until the first one. EnterAddMode, ExitAddMode and
        /// SetVisibleApplyButton do nothing while it is null.
        /// </summary>
        private DialogForm _dialogForm;

        /// <summary>
        /// Built on the first Open and reused by every later one.
        /// </summary>
        private SettingUserControl _settingUserControl;
        private static SettingViewModel _instance;
        public static SettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SettingViewModel();
                return _instance;
            }
        }

        public void Open()
        {
            if (!CheckPassword())
                return;

            // Saved so Close can put the app back in the same mode. Playback is closed here and
            // reopened in Close.
            preViewMode = Global.ViewMode;
            if (preViewMode == VIEW_MODE_ENUM.PLAYBACK)
                PlaybackViewModel.Instance.CloseView();

            Global.ViewMode = VIEW_MODE_ENUM.SETTING;

            if (_settingUserControl == null)
                _settingUserControl = new SettingUserControl();

            var oldDialog = _dialogForm;
            // The previous dialog is handed to the new one, while the control is the same instance
            // each time.
            _dialogForm = new DialogForm(_settingUserControl, oldDialog, "SAVE", true);
            _dialogForm.ShowDialog();

            // Close is queued rather than called directly. Calling it a second time does not
            // restore the mode again.
            Global.AsyncThread(() => Close(), 500);
        }

        /// <summary>
        /// Asks for the password only when the security setting demands it on entering settings;
        /// otherwise it passes.
        /// </summary>
        private bool CheckPassword()
        {
            if (UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceEnterPassWhenGotoSetting())
            {
                return EnterPasswordViewModel.Instance.Check();
            }
            return true;
        }

        /// <summary>
        /// Unknown page values fall through to default and open nothing.
        /// </summary>
        public void OpenSettingPage(SETTING_PAGE_ENUM settingPage, IMainContentUserControl mainContentUserControl)
        {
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
                default:
                    return;
            }
        }

        /// <summary>
        /// Does nothing if settings were never opened. Otherwise it shows the navigation hierarchy
        /// again and clears each of the six page view models.
        /// </summary>
        public void UpdateWhenReLogin()
        {
            if (_settingUserControl == null)
                return;

            _settingUserControl.ShowSettingNavHierarchy(true);
            AppSettingViewModel.Instance.Clear();
            CameraSettingViewModel.Instance.Clear();
            StorageRecordSettingViewModel.Instance.Clear();
            APIAndServerSettingViewModel.Instance.Clear();
            UserAndSecuritySettingViewModel.Instance.Clear();
            ActionAndNotifySettingViewModel.Instance.Clear();
        }

        /// <summary>
        /// Resetting preViewMode to NONE after a restore means a second Close, from the queued call
        /// or elsewhere, does not switch modes again. The dialog close is skipped once IsShowing is
        /// false. The ALPR and playback view models are refreshed on every call.
        /// </summary>
        public void Close()
        {
            if (_dialogForm != null && _dialogForm.IsShowing)
                _dialogForm.Close();

            if (preViewMode != VIEW_MODE_ENUM.NONE)
            {
                if (preViewMode == VIEW_MODE_ENUM.PLAYBACK)
                    PlaybackViewModel.Instance.OpenView();

                Global.ViewMode = preViewMode;
                preViewMode = VIEW_MODE_ENUM.NONE;
            }

            ALPRViewModel.Instance.UpdateWhenSettingChanged();
            PlaybackViewModel.Instance.UpdateWhenSettingChanged();
        }

        /// <summary>
        /// These forwarders run the dialog call on Global.AsyncThread and do nothing before the
        /// first Open.
        /// </summary>
        public void EnterAddMode(string title, bool showCancelButton = true, string otherButtonText = null)
        {
            if (_dialogForm != null)
                Global.AsyncThread(() =>
                {
                    _dialogForm.EnterAddMode(title, showCancelButton,otherButtonText);
                });
        }
        public void ExitAddMode()
        {
            if (_dialogForm != null)
                Global.AsyncThread(() =>
                {
                    _dialogForm.ExitAddMode();
                });
        }

        /// <summary>
        /// isSync picks 0 as the second Global.AsyncThread argument, otherwise 500.
        /// </summary>
        public void SetVisibleApplyButton(bool isVisible, bool isSync = true)
        {
            if (_dialogForm != null)
                Global.AsyncThread(() =>
                {
                    _dialogForm.SetVisibleApplyButton(isVisible);
                }, isSync ? 0 : 500);
        }

        public DialogForm GetDialogForm()
        {
            return _dialogForm;
        }

        /// <summary>
        /// Requires Open to have run at least once, since the control is created only there.
        /// </summary>
        public ViewUserControl GetViewUserControl()
        {
            return _settingUserControl.GetViewUserControl();
        }

        /// <summary>
        /// NONE means there is no mode to restore.
        /// </summary>
        VIEW_MODE_ENUM preViewMode = VIEW_MODE_ENUM.NONE;

    }
}
