/*
 * Backs the general application settings page through a lazily created shared instance. Settings
 * load encrypted via the base class. On save, a changed run-on-startup flag registers or
 * unregisters startup through an external command, and a changed working time triggers a
 * working-time check. A changed language or dark mode restarts the app; otherwise the cached page
 * reloads. It also supplies a persisted client id, helpers that validate and clamp working times,
 * and the style and language combo lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ObdeNix.ALPR.Core;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// AppSettingViewModel
    /// </summary>
    public class AppSettingViewModel : BaseSettingViewModel<AppSetting>
    {
        #region Private fields
        /// <summary>
        /// Built on the first Open and reused afterwards; Clear drops it so the next Open builds a
        /// fresh control.
        /// </summary>
        private AppSettingUserControl _appSettingUserControl = null;
        private const bool isEncryptData = true;        
        private static AppSettingViewModel _instance = null;
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Constructors
        public AppSettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {

        }
        #endregion

        #region Public methods
        /// <summary>
        /// Unlike the other setting pages, this one assigns the control directly, even when it has
        /// just been created.
        /// </summary>
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (_appSettingUserControl == null)
            {
                _appSettingUserControl = new AppSettingUserControl();
            }
            mainContentUserControl.MainContent = _appSettingUserControl;
        }

        public void Clear()
        {
            _appSettingUserControl = null;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Protected methods
        protected override void SettingChanged(AppSetting oldsetting)
        {
            // _setting already holds the new values here, because the base class copies them in
            // before calling this method.
            bool isChangedLanguage = (_setting.Language != oldsetting.Language);
            bool isChangedMode = (_setting.IsDarkMode != oldsetting.IsDarkMode);

            if (_setting.RunOnStartup != oldsetting.RunOnStartup)
            {
                SetStartup();
            }

            if (_setting.IsWorkingTimeChanged(oldsetting))
            {
                // The working-time check is skipped when the current second is 57 or more.
                if (DateTime.Now.Second < 57)
                {
                    WorkerService.Instance.CheckWorkingTime();
                }
            }

            // Language and theme take effect only through a restart, so the page is not reloaded
            // in that case.
            if (isChangedLanguage || isChangedMode)
            {
                // close app and restart
                Global.RestartApp();
            }
            else
            {
                // reload current view
                if (_appSettingUserControl != null)
                {
                    _appSettingUserControl.ReloadPage();
                }
            }
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Enable run on startup
        private void SetStartup()
        {
            // Startup registration is done by ObdeNix.Command; if the exe is absent it silently
            // does nothing.
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(appPath, "ObdeNix.Command.exe")))
            {
                return;
            }

            string name = ProcessHelper.GetCurrentProcessName() + " Supervision";
            string processPath = Path.Combine(appPath, "Supervision.exe");
            // The command line carries the APP_SUPERVISION type code, the display name (the
            // current process name plus ' Supervision'), the Supervision.exe path, and 1 to enable
            // or 0 to disable run on startup.
            string arguments = string.Format("--type {0} -p1 \"{1}\" -p2 \"{2}\" -p3 {3}", (int)COMMAND_TYPE.APP_SUPERVISION, name, processPath, Setting.RunOnStartup ? 1 : 0);

            ProcessHelper.StartProcess("ObdeNix.Command", appPath, arguments, true, true, true);
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region ClientId
        public string GetClientId()
        {
            // The id is generated once as a new GUID and persisted with SaveSettingForce, so later
            // calls and restarts return the same value and SettingChanged is not raised.
            if (string.IsNullOrEmpty(Setting.ClientId))
            {
                Setting.ClientId = Guid.NewGuid().ToString();
                SaveSettingForce();
            }
            return Setting.ClientId;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Working time
        public string CheckWorkingTime(string workingTime)
        {
            // Normalizes 'H:M' text to zero-padded 'HH:MM', so ' 7:5 ' becomes '07:05'. Empty
            // text, a missing or extra colon, or a non-number part throws INVALID_ACTIVITY_TIME.
            // Ranges are not checked here, so '25:70' comes back as '25:70'.
            workingTime = workingTime.Trim();
            if (workingTime.Length == 0)
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            string[] arrTime = workingTime.Split(new char[] { ':' });
            if (arrTime.Length != 2)
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            int hour;
            if (!int.TryParse(arrTime[0].Trim(), out hour))
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            int minute;
            if (!int.TryParse(arrTime[1].Trim(), out minute))
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            return hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0');
        }

        public WorkingTime GetWorkingTime(DayOfWeek dayOfWeek)
        {
            // Returns null when no working time is configured for that day.
            if (Setting.WorkingTimeTimes.ContainsKey(dayOfWeek))
            {
                return Setting.WorkingTimeTimes[dayOfWeek];
            }
            return null;
        }

        public int GetWorkingHour(int hour)
        {
            // Hours of 24 or more are clamped to 23.
            if (hour >= 24)
            {
                return 23;
            }
            return hour;
        }

        public int GetWorkingMinute(int minute, int hour)
        {
            // The minute becomes 59 when either the minute is 60 or more or the hour is 24 or
            // more, so together with GetWorkingHour an input of 24:00 clamps to 23:59.
            if (minute >= 60 || hour >= 24)
            {
                return 59;
            }
            return minute;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Styles and Language
        public List<ComboboxItem<bool>> GetStyles()
        {
            return new List<ComboboxItem<bool>>()
            {
                new ComboboxItem<bool>(false, StringResources.Find("LIGHT_MODE")),
                new ComboboxItem<bool>(true, StringResources.Find("DARK_MODE"))
            };
        }

        /// <summary>
        /// Follows the GetStyles order, with light at 0 and dark at 1.
        /// </summary>
        public int GetStyleSelectedIndex(bool isDarkMode)
        {
            if (isDarkMode)
            {
                return 1;
            }
            return 0;
        }

        public List<ComboboxItem<LANGUAGE_ENUM>> GetLanguages()
        {
            // The order here is EN, JA, VI, so indexes differ from the speak language list in the
            // action and notify view model.
            return new List<ComboboxItem<LANGUAGE_ENUM>>
            {
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.EN, StringResources.Find("ENGLISH")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.JA, StringResources.Find("JAPANESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.VI, StringResources.Find("VIETNAMESE"))
            };
        }

        /// <summary>
        /// Unknown values fall back to index 0, which is English.
        /// </summary>
        public int GetLanguageSelectedIndex(LANGUAGE_ENUM lang)
        {
            List<ComboboxItem<LANGUAGE_ENUM>> list = GetLanguages();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Value == lang)
                {
                    return i;
                }
            }

            return 0;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Singleton
        public static AppSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The first access creates the instance with the app config file name, which
                    // loads the settings.
                    _instance = new AppSettingViewModel(LocalConfigurationHelper.AppConfigFileName);
                }
                return _instance;
            }
        }
        #endregion
    }
}
