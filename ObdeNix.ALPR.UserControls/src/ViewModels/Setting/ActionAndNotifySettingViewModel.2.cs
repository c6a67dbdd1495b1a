/*
 * Provides the shared, lazily built view model for the action and notification settings page.
 * Settings load encrypted through the base class, the page control is cached and shown in the main
 * content area, and a saved change only reloads that page. The remaining methods are converters
 * for the page: they split comma or newline separated text into integers, validated emails or
 * pipe-joined strings, map an audio key to a file in the Audio folder, and build the speech
 * language combo list with index and label lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// ActionAndNotifySettingViewModel
    /// </summary>
    public class ActionAndNotifySettingViewModel : BaseSettingViewModel<ActionAndNotifySetting>
    {
        #region Private fields
        /// <summary>
        /// Built on the first Open and reused afterwards; Clear drops it so the next Open builds a
        /// fresh control.
        /// </summary>
        private ActionAndNotifySettingUserControl _actionAndNotifySettingUserControl = null;
        private const bool isEncryptData = true;
        private static ActionAndNotifySettingViewModel _instance = null;
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Constructors
        public ActionAndNotifySettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// A newly built control is assigned through Global.AsyncThread with a delay value of 100,
        /// while a cached one is assigned immediately.
        /// </summary>
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (_actionAndNotifySettingUserControl == null)
            {
                _actionAndNotifySettingUserControl = new ActionAndNotifySettingUserControl();

                Global.AsyncThread(mainContentUserControl.Form, () => {
                    mainContentUserControl.MainContent = _actionAndNotifySettingUserControl;
                }, 100);
            }
            else
            {
                mainContentUserControl.MainContent = _actionAndNotifySettingUserControl;
            }
        }

        /// <summary>
        /// Once the field is null, SettingChanged skips the page reload until Open runs again.
        /// </summary>
        public void Clear()
        {
            _actionAndNotifySettingUserControl = null;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Protected methods
        protected override void SettingChanged(ActionAndNotifySetting oldSetting)
        {
            // reload current view
            if (_actionAndNotifySettingUserControl != null)
            {
                _actionAndNotifySettingUserControl.ReloadPage();
            }
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Utility methods
        public List<int> ConvertStringToListInt(string str)
        {
            // Null or empty text gives an empty list, and entries that do not parse as int are
            // skipped, so '1, x,3' gives 1 and 3.
            if (string.IsNullOrEmpty(str))
            {
                return new List<int>();
            }

            string[] strArray = str.Split(new char[] { ',', '\n' });
            List<int> list = new List<int>();
            foreach (string one in strArray)
            {
                int value;
                if (int.TryParse(one.Trim(), out value))
                {
                    list.Add(value);
                }
            }
            return list;
        }

        public string ConvertStringToEmails(string str)
        {
            // Every entry must pass Utils.IsEmail, or a localized INVALID_EMAIL exception naming
            // the raw entry is thrown; valid entries come back trimmed and comma joined.
            string[] strArray = str.Split(new char[] { ',', '\n' });
            List<string> list = new List<string>();
            foreach (string one in strArray)
            {
                if (!Utils.IsEmail(one.Trim()))
                {
                    throw new Exception(StringResources.Find("INVALID_EMAIL", one));
                }
                list.Add(one.Trim());
            }
            return string.Join(",", list);
        }

        public string ConvertStringToStringFormat(string str)
        {
            // Blank entries are dropped and the rest are trimmed, so 'a, b' followed by an empty
            // line and ' c' gives 'a|b|c'.
            string[] strArray = str.Split(new char[] { ',', '\n' });
            List<string> list = new List<string>();
            foreach (string one in strArray)
            {
                if (one.Trim().Length > 0)
                {
                    list.Add(one.Trim());
                }
            }
            return string.Join("|", list);
        }

        /// <summary>
        /// A known key maps to its file in the Audio folder under the app base directory, for
        /// example 'default' to default.wav there; any other value is returned unchanged as a path.
        /// </summary>
        public string GetAudioFileLocalPath(string audioFile)
        {
            foreach (KeyValuePair<string, string> supportAudioFile in SupportAudioFiles)
            {
                if (supportAudioFile.Key == audioFile)
                {
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Audio", supportAudioFile.Value);
                }
            }
            return audioFile;
        }
        #endregion

        #region Audio for speak video log on speaker
        /// <summary>
        /// Key-to-file-name table searched by GetAudioFileLocalPath.
        /// </summary>
        public readonly KeyValuePair<string, string>[] SupportAudioFiles = new KeyValuePair<string, string>[]
{
            new KeyValuePair<string, string>("default", "default.wav")
};

        public List<ComboboxItem<LANGUAGE_ENUM>> GetSpeakLanguages()
        {
            // NONE is labelled AUTO and placed first, so it sits at index 0.
            return new List<ComboboxItem<LANGUAGE_ENUM>>
            {
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.NONE, StringResources.Find("AUTO")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.VI, StringResources.Find("VIETNAMESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.JA, StringResources.Find("JAPANESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.EN, StringResources.Find("ENGLISH"))
            };
        }

        /// <summary>
        /// Returns the language's position in GetSpeakLanguages, falling back to 0, which is AUTO,
        /// when it is absent.
        /// </summary>
        public int GetLanguageSelectedIndex(LANGUAGE_ENUM lang)
        {
            List<ComboboxItem<LANGUAGE_ENUM>> list = GetSpeakLanguages();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Value == lang)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Matches on the enum's integer value and returns an empty string for an unknown value.
        /// </summary>
        public string GetLanguageSelectedText(int lang)
        {
            List<ComboboxItem<LANGUAGE_ENUM>> list = GetSpeakLanguages();
            for (int i = 0; i < list.Count; i++)
            {
                if ((int)list[i].Value == lang)
                {
                    return list[i].Text;
                }
            }

            return "";
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Singleton
        public static ActionAndNotifySettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The first access creates the instance with the action and notify config file
                    // name, which loads the settings.
                    _instance = new ActionAndNotifySettingViewModel(LocalConfigurationHelper.ActionAndNotifyConfigFileName);
                }
                return _instance;
            }
        }
        #endregion
    }
}
