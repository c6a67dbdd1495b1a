/*
 * Holds the general application settings as a lazily created singleton and reacts to saved
 * changes. SettingChanged updates startup registration through an external command, rechecks
 * working time through WorkerService, and restarts the app on a language or theme change, which
 * skips the page reload. A client id is kept both in the setting and in a file under the temp
 * folder; GetClientId reconciles the two and caches the result. Helpers normalize working-time
 * text, clamp hours and minutes, and supply style and language choices.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.IO;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class AppSettingViewModel : BaseSettingViewModel<AppSetting>
    {
        #region Properties

        private static bool isEncryptData = true;
        private static AppSettingViewModel _instance;

        /// <summary>
        /// Built on the first Open and reused until Clear; SettingChanged reloads it only while
        /// this field is set.
        /// </summary>
        private AppSettingUserControl _appSettingUserControl = null;

        /// <summary>
        /// Cached result of GetClientId; once set, later calls return it without touching the file
        /// or the setting.
        /// </summary>
        private string _clientId;

        #endregion

        #region Constructors

        public AppSettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Open App Setting user control
        /// </summary>
        /// <param name="mainContentUserControl"></param>
        public void Open(Interfaces.IMainContentUserControl mainContentUserControl)
        {
            // The page is created if needed and assigned to MainContent directly on the calling
            // thread.
            if (_appSettingUserControl == null)
                _appSettingUserControl = new AppSettingUserControl();
            mainContentUserControl.MainContent = _appSettingUserControl;
        }

        /// <summary>
        /// Clear old setting box
        /// </summary>
        public void Clear()
        {
            _appSettingUserControl = null;
        }

        protected override void SettingChanged(AppSetting oldsetting)
        {
            var isChangeLang = _setting.Language != oldsetting.Language;
            var isChangeTheme = _setting.IsDarkMode != oldsetting.IsDarkMode;

            if (_setting.RunOnStartup != oldsetting.RunOnStartup)
            {
                SetStartup();
            }

            if (_setting.IsWorkingTimeChanged(oldsetting))
            {
                if (DateTime.Now.Second < 57)
                {
                    WorkerService.Instance.CheckWorkingTime();
                }
            }

            // A language or theme change restarts the application and returns, so ReloadPage is
            // not called; the startup and working-time changes above are applied first.
            if (isChangeLang || isChangeTheme)
            {
                Global.RestartApp();
                return;
            }
            if (_appSettingUserControl != null)
            {
                _appSettingUserControl.ReloadPage();
            }
        }

        /// <summary>
        /// Does nothing unless ObdeNix.Command.exe is next to the app. It passes the "&lt;process
        /// name&gt; Supervision" name, the Supervision.exe path and a 1 or 0 startup flag.
        /// </summary>
        private void SetStartup()
        {
            var appPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(appPath, "ObdeNix.Command.exe")))
            {
                return;
            }
            var spName = ProcessHelper.GetCurrentProcessName() + " Supervision";
            var spPath = Path.Combine(appPath, "Supervision.exe");
            var cmdArgs = string.Format("--type {0} -p1 \"{1}\" -p2 \"{2}\" -p3 {3}", (int)CmdType.SetStartup, spName, spPath, Setting.RunOnStartup ? "1" : "0");
            ProcessHelper.StartProcess("ObdeNix.Command", appPath, cmdArgs, true, true, true);
        }

        /// <summary>
        /// Resolution order is the cached value, then the id file in %TEMP%\ObdeNix (vms_id.txt or
        /// alpr_id.txt). When the file and the setting differ, the file wins. A missing file is
        /// created from the setting, with a new GUID if the setting is empty.
        /// </summary>
        public string GetClientId()
        {
            try
            {
                // After the first call _clientId is always non-empty, so every later call returns
                // here.
                if (!string.IsNullOrEmpty(_clientId))
                    return _clientId;
                var filePath = Path.Combine(Path.GetTempPath(), "ObdeNix");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                filePath = Path.Combine(filePath, Global.IsVMS ? "vms_id.txt" : "alpr_id.txt");
                if (!File.Exists(filePath))
                {
                    if (string.IsNullOrEmpty(Setting.ClientId))
                    {
                        Setting.ClientId = Guid.NewGuid().ToString();
                        SaveSettingForce();
                    }
                    File.Create(filePath).Close();
                    File.WriteAllText(filePath, Setting.ClientId);
                }
                else
                {
                    var txt = File.ReadAllText(filePath);
                    // An empty file is rewritten only when the setting also lacks an id. If the
                    // setting already has one, the file stays empty and the setting's id is used.
                    if (string.IsNullOrEmpty(txt))
                    {
                        if (string.IsNullOrEmpty(Setting.ClientId))
                        {
                            Setting.ClientId = Guid.NewGuid().ToString();
                            SaveSettingForce();
                            File.WriteAllText(filePath, Setting.ClientId);
                        }
                    }
                    else if (txt != Setting.ClientId)
                    {
                        // A non-empty file that differs from the setting overwrites it, and the
                        // setting is saved.
                        Setting.ClientId = txt;
                        SaveSettingForce();
                    }
                }
            }
            catch { }

            // Any file-system error above is swallowed, and this check still guarantees a
            // non-empty id before caching.
            if (string.IsNullOrEmpty(Setting.ClientId))
            {
                Setting.ClientId = Guid.NewGuid().ToString();
                SaveSettingForce();
            }
            _clientId = Setting.ClientId;
            return Setting.ClientId;
        }

        /// <summary>
        /// Updates the setting and rewrites the id file only if the file already exists. It neither
        /// saves the setting nor changes the cached _clientId; UpdateAllClientId adds both.
        /// </summary>
        public void UpdateClientId(string clientId)
        {
            try
            {
                Setting.ClientId = clientId;
                var filePath = Path.Combine(Path.GetTempPath(), "ObdeNix");
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                filePath = Path.Combine(filePath, Global.IsVMS ? "vms_id.txt" : "alpr_id.txt");
                if (File.Exists(filePath))
                {
                    File.WriteAllText(filePath, clientId);
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the new id to the file, the setting, the cache and the saved configuration, so
        /// GetClientId returns it from then on.
        /// </summary>
        public void UpdateAllClientId(string clientId)
        {
            UpdateClientId(clientId);
            Setting.ClientId = clientId;
            _clientId = clientId;
            SaveSettingForce();
        }

        /// <summary>
        /// Accepts "H:M" with optional spaces and returns it zero-padded, so " 7:5 " gives "07:05".
        /// Only the format is checked, not the range, so "25:70" passes as "25:70". Any other shape
        /// throws with the INVALID_ACTIVITY_TIME text.
        /// </summary>
        public string CheckWorkingTime(string workingTime)
        {
            workingTime = workingTime.Trim();
            if (workingTime.Length == 0)
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            var times = workingTime.Split(new char[] { ':' });
            if (times.Length != 2)
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            int hour;
            if (!Int32.TryParse(times[0].Trim(), out hour))
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }
            int minute;
            if (!Int32.TryParse(times[1].Trim(), out minute))
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            return hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// Null when the day has no entry in WorkingTimeTimes.
        /// </summary>
        public WorkingTime GetWorkingTime(DayOfWeek dayOfWeek)
        {
            if (Setting.WorkingTimeTimes.ContainsKey(dayOfWeek))
            {
                return Setting.WorkingTimeTimes[dayOfWeek];
            }
            return null;
        }

        /// <summary>
        /// Clamps 24 and above to 23; lower values, including negatives, pass through.
        /// </summary>
        public int GetWorkingHour(int hour)
        {
            if (hour >= 24)
                return 23;
            return hour;
        }

        /// <summary>
        /// Pairs with GetWorkingHour: an hour of 24 or more forces minute 59, so 24:30 becomes
        /// 23:59 rather than 23:30.
        /// </summary>
        public int GetWorkingMinute(int minute, int hour)
        {
            if (minute >= 60 || hour >= 24)
                return 59;
            return minute;
        }

        public List<ComboboxItem<bool>> GetStyles()
        {
            return new List<ComboboxItem<bool>>() {
                new ComboboxItem<bool>(false, StringResources.Find("LIGHT_MODE")),
                new ComboboxItem<bool>(true, StringResources.Find("DARK_MODE")),
            };
        }

        /// <summary>
        /// Matches GetStyles, where index 0 is light mode and index 1 is dark mode.
        /// </summary>
        public int GetStyleSelectedIndex(bool isDarkMode)
        {
            return isDarkMode ? 1 : 0;
        }

        public List<ComboboxItem<LANGUAGE_ENUM>> GetLanguages()
        {
            return new List<ComboboxItem<LANGUAGE_ENUM>>() {
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Eng, StringResources.Find("ENGLISH")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Jpn, StringResources.Find("JAPANESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Vie, StringResources.Find("VIETNAMESE")),
            };
        }

        /// <summary>
        /// Index into GetLanguages, ordered English, Japanese, Vietnamese; an unknown language
        /// selects 0, which is English.
        /// </summary>
        public int GetLanguageSelectedIndex(LANGUAGE_ENUM lang)
        {
            var langs = GetLanguages();
            for (var i = 0; i < langs.Count; i++)
            {
                if (langs[i].Value == lang)
                    return i;
            }
            return 0;
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Created on first access with the app config file name.
        /// </summary>
        public static AppSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AppSettingViewModel(LocalConfigurationHelper.AppConfigFileName);
                return _instance;
            }
        }
        #endregion
    }
}
