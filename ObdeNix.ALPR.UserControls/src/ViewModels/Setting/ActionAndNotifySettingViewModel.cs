/*
 * Holds the action and notification settings as a lazily created singleton and caches its settings
 * page, which SettingChanged reloads whenever a change arrives while the page exists. The
 * remaining helpers normalize comma- or newline-separated input into integers, a validated
 * comma-joined email list or a pipe-joined string. They also map audio keys to files under the
 * Audio folder beside the executable and build the speech language choices.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class ActionAndNotifySettingViewModel : BaseSettingViewModel<ActionAndNotifySetting>
    {
        private ActionAndNotifySettingUserControl _actionAndNotifySettingUserControl = null;

        #region Properties

        private static bool isEncryptData = true;
        private static ActionAndNotifySettingViewModel _instance;
        /// <summary>
        /// Maps an audio key to a file name under the Audio folder; GetAudioFileLocalPath resolves
        /// only the keys listed here.
        /// </summary>
        public readonly KeyValuePair<string, string>[] SupportAudioFiles = {
            new KeyValuePair<string, string>("default", "default.wav"),
        };

        #endregion

        #region Constructors

        public ActionAndNotifySettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Open Action and Notify setting user control
        /// </summary>
        /// <param name="mainContentUserControl"></param>
        public void Open(Interfaces.IMainContentUserControl mainContentUserControl)
        {
            // The first Open builds the page and shows it through Global.AsyncThread; later calls
            // reuse it directly until Clear drops it.
            if (_actionAndNotifySettingUserControl == null)
            {
                _actionAndNotifySettingUserControl = new ActionAndNotifySettingUserControl();
                Global.AsyncThread(mainContentUserControl.Form, () =>
                {
                    mainContentUserControl.MainContent = _actionAndNotifySettingUserControl;
                }, 100);
            }
            else
            {
                mainContentUserControl.MainContent = _actionAndNotifySettingUserControl;
            }
        }

        /// <summary>
        /// Clear old setting box
        /// </summary>
        public void Clear()
        {
            _actionAndNotifySettingUserControl = null;
        }

        protected override void SettingChanged(ActionAndNotifySetting oldSetting)
        {
            if (_actionAndNotifySettingUserControl != null)
            {
                _actionAndNotifySettingUserControl.ReloadPage();
            }
        }

        /// <summary>
        /// Unparsable entries are skipped without error, so "1, x,3" gives [1, 3]. Null or empty
        /// input gives an empty list.
        /// </summary>
        public List<int> ConvertStringToListInt(string str)
        {
            if (string.IsNullOrEmpty(str))
                return new List<int>();

            var fStrings = str.Split(new char[] { ',', '\n' });

            var result = new List<int>();
            foreach (var s in fStrings)
            {
                int tmp;
                if (Int32.TryParse(s.Trim(), out tmp))
                {
                    result.Add(tmp);
                }
            }
            return result;
        }

        public string ConvertStringToEmails(string str)
        {
            var fStrings = str.Split(new char[] { ',', '\n' });
            var result = new List<string>();
            foreach (var s in fStrings)
            {
                if (!ObdeNix.Common.Helpers.Utils.IsEmail(s.Trim()))
                {
                    throw new Exception(StringResources.Find("INVALID_EMAIL", s));
                }
                result.Add(s.Trim());
            }

            return string.Join(",", result);
        }

        /// <summary>
        /// Blank entries are dropped and the rest trimmed and joined with '|': "a,\n ,b" gives
        /// "a|b".
        /// </summary>
        public string ConvertStringToStringFormat(string str)
        {
            var fStrings = str.Split(new char[] { ',', '\n' });
            var result = new List<string>();
            foreach (var s in fStrings)
            {
                if (s.Trim().Length > 0)
                    result.Add(s.Trim());
            }

            return string.Join("|", result);
        }

        #endregion

        #region Audio

        /// <summary>
        /// The "default" key resolves to BaseDirectory\Audio\default.wav; any other value is
        /// returned unchanged.
        /// </summary>
        public string GetAudioFileLocalPath(string audioFile)
        {
            foreach (var item in SupportAudioFiles)
            {
                if (item.Key == audioFile)
                    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Audio", item.Value);
            }
            return audioFile;
        }

        #endregion

        #region Speak Language

        public List<ComboboxItem<LANGUAGE_ENUM>> GetSpeakLanguages()
        {
            return new List<ComboboxItem<LANGUAGE_ENUM>>() {
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Auto, StringResources.Find("AUTO")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Vie, StringResources.Find("VIETNAMESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Jpn, StringResources.Find("JAPANESE")),
                new ComboboxItem<LANGUAGE_ENUM>(LANGUAGE_ENUM.Eng, StringResources.Find("ENGLISH")),
            };
        }

        /// <summary>
        /// Index into GetSpeakLanguages, ordered Auto, Vietnamese, Japanese, English; an unknown
        /// language selects 0, which is Auto.
        /// </summary>
        public int GetLanguageSelectedIndex(LANGUAGE_ENUM lang)
        {
            var langs = GetSpeakLanguages();
            for (var i = 0; i < langs.Count; i++)
            {
                if (langs[i].Value == lang)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Matches on the enum's integer value and returns the localized text, or an empty string
        /// when nothing matches.
        /// </summary>
        public string GetLanguageSelectedText(int lang)
        {
            var langs = GetSpeakLanguages();
            for (var i = 0; i < langs.Count; i++)
            {
                if ((int)langs[i].Value == lang)
                    return langs[i].Text;
            }
            return "";
        }

        #endregion

        #region Singleton
        /// <summary>
        /// Created on first access with the action and notify config file name.
        /// </summary>
        public static ActionAndNotifySettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ActionAndNotifySettingViewModel(LocalConfigurationHelper.ActionAndNotifyConfigFileName);
                return _instance;
            }
        }
        #endregion
    }
}
