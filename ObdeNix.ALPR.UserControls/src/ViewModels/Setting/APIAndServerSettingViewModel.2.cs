/*
 * Holds the single shared view model for the API and server settings page. It loads the encrypted
 * settings through the base class and shows a cached settings control in the main content area.
 * When a save changes settings, it recomputes how many recognition images must be kept, and it
 * stops and starts the web or virtual FTP server when that server's active flag or port changed.
 * It also parses comma or newline separated URL lists, where each entry may end with a bracketed
 * camera key, into per-camera lookup tables that camera code queries by id, falling back to an
 * "all" entry. InitializeAll is the startup entry that sets the image count and then starts the
 * servers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.OnvifCamera;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    /// <summary>
    /// APIAndServerSettingViewModel
    /// </summary>
    public class APIAndServerSettingViewModel : BaseSettingViewModel<APIAndServerSetting>
    {
        #region Private fields
        /// <summary>
        /// Built on the first Open and reused on later calls; Clear drops it so the next Open
        /// builds a fresh control.
        /// </summary>
        private APIAndServerSettingUserControl _apiWebServerSettingUserControl = null;
        /// <summary>
        /// Passed to the base constructor, so this config file is loaded and saved with encryption
        /// on.
        /// </summary>
        private const bool isEncryptData = true;
        /// <summary>
        /// Backing field for Instance, filled on first access without any locking.
        /// </summary>
        private static APIAndServerSettingViewModel _instance = null;
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Constructors
        public APIAndServerSettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }
        #endregion

        #region Public methods
        public void Open(IMainContentUserControl mainContentUserControl)
        {
            // A newly built control is assigned through Global.AsyncThread on the host form with a
            // delay value of 100, while a cached control is assigned at once.
            if (_apiWebServerSettingUserControl == null)
            {
                _apiWebServerSettingUserControl = new APIAndServerSettingUserControl();

                Global.AsyncThread(mainContentUserControl.Form, () => {
                    mainContentUserControl.MainContent = _apiWebServerSettingUserControl;
                }, 100);
            }
            else
            {
                mainContentUserControl.MainContent = _apiWebServerSettingUserControl;
            }
        }

        /// <summary>
        /// Once the control is forgotten, SettingChanged skips the page reload until Open runs
        /// again.
        /// </summary>
        public void Clear()
        {
            _apiWebServerSettingUserControl = null;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Protected methods
        protected override void SettingChanged(APIAndServerSetting oldSetting)
        {
            // This runs only after the base SaveSetting has copied the new values in, so Setting
            // holds the new state and oldSetting the previous one.
            if (oldSetting.NumOfImgSendToCheckInAPI != Setting.NumOfImgSendToCheckInAPI
                || oldSetting.NumOfImgSendToCheckOutAPI != Setting.NumOfImgSendToCheckOutAPI)
            {
                SetNumOfImgRecognitionResultNeedSave();
            }

            // Stop always runs first; StartWebServer returns at once when ActiveWebServer is now
            // false, so switching the flag off leaves the server stopped.
            if (oldSetting.ActiveWebServer != Setting.ActiveWebServer
                || oldSetting.WebServerPort != Setting.WebServerPort)
            {
                StopWebServer();
                StartWebServer(Setting.WebServerPort);
            }

            // The virtual FTP server uses the same stop-then-start pattern when its flag or port
            // changes.
            if (oldSetting.ActiveVirtualFTPServer != Setting.ActiveVirtualFTPServer
                || oldSetting.VirtualFTPServerPort != Setting.VirtualFTPServerPort)
            {
                StopVirutalFTPServer();
                StartVirutalFTPServer();
            }

            // reload current view
            if (_apiWebServerSettingUserControl != null)
            {
                // Refreshes the open page so it shows the values that were just saved.
                _apiWebServerSettingUserControl.ReloadPage();
            }
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Utility methods
        public string ParseUrlList(string urlList)
        {
            string[] strArray = urlList.Split(new char[] { ',', '\n' });
            foreach (string one in strArray)
            {
                string one2 = one.Trim();
                if (one.Contains("[") && one.Trim().EndsWith("]"))
                {
                    int posIndex = one.LastIndexOf("[");
                    one2 = one.Substring(0, posIndex).Trim();
                }

                if (!Utils.IsUrl(one2))
                {
                    // The first entry that fails aborts the whole parse with a localized
                    // INVALID_URL message that includes the raw entry.
                    throw new Exception(StringResources.Find("INVALID_URL", one));
                }
            }
            // Returns the original untrimmed pieces joined by newlines, so commas in the input
            // become line breaks.
            return string.Join("\n", strArray);
        }

        /// <summary>
        /// Returns the trimmed entries that pass Utils.IsUrl and silently drops the rest; null or
        /// blank input gives an empty list.
        /// </summary>
        public List<string> ParseUrlListFormat(string urlList)
        {
            if (String.IsNullOrWhiteSpace(urlList))
            {
                return new List<string>();
            }

            List<string> result = new List<string>();

            string[] strArray = urlList.Trim().Split(new char[] { ',', '\n' });
            foreach (string url in strArray)
            {
                if (Utils.IsUrl(url.Trim()))
                {
                    result.Add(url.Trim());
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a camera key to its URL list. Bracketed entries go under a key built from the
        /// bracket text with spaces removed and wrapped in dashes; plain URLs go under "all". A URL
        /// is stored only once per key.
        /// </summary>
        public Dictionary<string, List<string>> ParseUrlAndCameraListFormat(string urlList)
        {
            if (String.IsNullOrWhiteSpace(urlList))
            {
                return new Dictionary<string, List<string>>();
            }

            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>(); ;

            string[] strArray = urlList.Trim().Split(new char[] { ',', '\n' });
            foreach (string item in strArray)
            {
                if (item.Contains("[") && item.Trim().EndsWith("]"))
                {
                    // API URL: 'http://192.168.1.2/api/callback?lane=1[1]'
                    int posIndex = item.LastIndexOf("[");
                    string key = item.Substring(posIndex + 1).Trim();
                    key = ("-" + key.Substring(0, key.Length - 1).Replace(" ", "") + "-");
                    string url = item.Substring(0, posIndex).Trim();

                    // A bracketed entry whose URL part fails the check is dropped without an
                    // error.
                    if (Utils.IsUrl(url))
                    {
                        if (!result.ContainsKey(key))
                        {
                            result.Add(key, new List<string>());
                        }
                        if (!result[key].Contains(url))
                        {
                            result[key].Add(url);
                        }
                    }
                }
                else if (Utils.IsUrl(item.Trim()))
                {
                    if (!result.ContainsKey("all"))
                    {
                        result.Add("all", new List<string>());
                    }
                    if (!result["all"].Contains(item.Trim()))
                    {
                        result["all"].Add(item.Trim());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both path helpers map a local file reference to the URL the built-in web server serves
        /// it under, through Route.
        /// </summary>
        public string GetFullLocalImgPath(string img)
        {
            return Route.GetImageRouteUrl(img);
        }

        public string GetFullLocalVideoPathUrl(string videoUrl)
        {
            return Route.GetVideoRouteUrl(videoUrl);
        }

        #endregion

        #region Server
        /// <summary>
        /// Sets the shared image count first, so it is in place before any server starts handling
        /// requests.
        /// </summary>
        public void InitializeAll()
        {
            SetNumOfImgRecognitionResultNeedSave();
            StartAllServer();
        }

        private void SetNumOfImgRecognitionResultNeedSave()
        {
            // Stores the larger of the check-in and check-out image counts; for example, 3 and 5
            // give 5, so enough recognition images are kept for either API.
            GlobalProvider.NumOfImgRecognitionResultNeedSave = Setting.NumOfImgSendToCheckInAPI > Setting.NumOfImgSendToCheckOutAPI ? Setting.NumOfImgSendToCheckInAPI : Setting.NumOfImgSendToCheckOutAPI;
        }

        public void StartAllServer()
        {
            StartWebServer(Setting.WebServerPort);
            StartVirutalFTPServer();
        }

        public void StopAllServer()
        {
            StopWebServer();
            StopVirutalFTPServer();
        }

        private void StartWebServer(int webServerPort)
        {
            // Does nothing when the web server is disabled.
            if (!Setting.ActiveWebServer)
            {
                return;
            }

            try
            {
                MyHttpServer.Instance.Start(webServerPort, Global.WebServerWrapperFunc);
            }
            catch (Exception ex)
            {
                Notification.Error(ex);

                // Every failure is reported. A message containing both ' already ' and ' use '
                // ends the whole application. Other failures retry only while the server is still
                // active on the same port, so a later port change ends the retry chain.
                if (ex.Message.Contains(" already ") && ex.Message.Contains(" use "))
                {
                    // port already in use
                    Application.Exit();
                }
                else if (Setting.ActiveWebServer && Setting.WebServerPort == webServerPort)
                {
                    RestartWebServer(webServerPort);
                }
            }
        }

        /// <summary>
        /// Schedules StartWebServer again on the main form process with a delay value of 3000; a
        /// further failure schedules another retry, so retries continue until a start succeeds or
        /// the retry condition no longer holds.
        /// </summary>
        private void RestartWebServer(int webServerPort)
        {
            Global.WriteLog("RestartWebServer");

            Global.AsyncMainFormProcess(() => {
                StartWebServer(webServerPort);
            }, 3000);
        }

        private void StopWebServer()
        {
            MyHttpServer.Instance.Stop();
        }

        /// <summary>
        /// Returns an empty string when the server is disabled; otherwise returns the address
        /// reported by the server instance.
        /// </summary>
        public string GetWebServerHomeUrl()
        {
            if (!Setting.ActiveWebServer)
            {
                return string.Empty;
            }
            return MyHttpServer.Instance.GetWebServerAddress();
        }

        private void StartVirutalFTPServer()
        {
            if (!Setting.ActiveVirtualFTPServer)
            {
                return;
            }
        }

        private void StopVirutalFTPServer()
        {
            ObdeNix.ALPR.FtpServer.VirtualFTPServer.Instance.Stop();
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region API Content-Type, URL Encoding
        public List<ComboboxItem<HTTP_CONTENT_TYPE>> GetHttpContentTypes()
        {
            // Each item pairs an enum value with the label shown in the combo box.
            return new List<ComboboxItem<HTTP_CONTENT_TYPE>>
            {
                new ComboboxItem<HTTP_CONTENT_TYPE>(HTTP_CONTENT_TYPE.JSON,        "application/json"),
                new ComboboxItem<HTTP_CONTENT_TYPE>(HTTP_CONTENT_TYPE.URL_ENCODED, "x-www-form-urlencoded")
            };
        }

        public List<ComboboxItem<HTTP_CONTENT_ENCODING>> GetHttpContentEncodings()
        {
            return new List<ComboboxItem<HTTP_CONTENT_ENCODING>>
            {
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.UTF8, "UTF-8"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.ASCII, "ASCII"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.SHIFT_IIS, "SHIFT-JIS")
            };
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Utility methods for Camera Class
        public List<string> GetCheckInAPIUrlFormat(int cameraId)
        {
            // Camera 1 gives '-1-', which matches dash-wrapped keys such as '-1-' or '-1-2-'. The
            // first matching key in dictionary enumeration order wins, then "all" is tried, and
            // otherwise null is returned, which callers must handle.
            string cameraIdCode = ("-" + cameraId.ToString() + "-");

            Dictionary<string, List<string>> dictAPIsConfig = Setting.GetCheckInAPIUrlFormat();
            foreach (var item in dictAPIsConfig)
            {
                if (item.Key.Contains(cameraIdCode))
                {
                    return item.Value;
                }
            }

            if (dictAPIsConfig.ContainsKey("all"))
            {
                return dictAPIsConfig["all"];
            }

            return null;
        }

        public List<string> GetCheckOutAPIUrlFormat(int cameraId)
        {
            // Same lookup as the check-in variant, run against the check-out URL table.
            string cameraIdCode = ("-" + cameraId.ToString() + "-");

            Dictionary<string, List<string>> dictAPIsConfig = Setting.GetCheckOutAPIUrlFormat();
            foreach (var item in dictAPIsConfig)
            {
                if (item.Key.Contains(cameraIdCode))
                {
                    return item.Value;
                }
            }

            if (dictAPIsConfig.ContainsKey("all"))
            {
                return dictAPIsConfig["all"];
            }

            return null;
        }

        public float GetMinConfidenceSendToApi(bool inDirection)
        {
            if (inDirection)
            {
                // Settings hold the confidence as a percentage, so 80 becomes 0.8; the check-in
                // value applies when inDirection is true and the check-out value otherwise.
                return Setting.MinConfidenceCheckInAPI / 100f;
            }
            return Setting.MinConfidenceCheckOutAPI / 100f;
        }
        #endregion

        // ======================================================================================================================================
        // ======================================================================================================================================
        // ======================================================================================================================================

        #region Singleton
        public static APIAndServerSettingViewModel Instance
        {
            get
            {
                // The first access creates the instance with the API web server config file name,
                // which also loads the settings.
                if (_instance == null)
                {
                    _instance = new APIAndServerSettingViewModel(LocalConfigurationHelper.APIWebServerConfigFileName);
                }
                return _instance;
            }
        }
        #endregion
    }
}
