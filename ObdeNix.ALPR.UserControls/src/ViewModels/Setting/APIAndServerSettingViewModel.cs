/*
 * Holds the API and server settings as a lazily created singleton and applies their side effects.
 * SettingChanged compares the previous setting with Setting. For each group that changed, it
 * recomputes the shared image count in GlobalProvider, reserves the URL, installs HTTPS and
 * restarts MyHttpServer, restarts the virtual FTP server, or rebuilds HttpController.Proxy, then
 * reloads the cached settings page. InitializeAll applies the same effects once, without a
 * comparison. The remaining methods parse comma- or newline-separated URL lists, some tagged with
 * a trailing camera id in brackets, resolve per-camera API URLs and check recognition confidence
 * against configured minimums.
 */
using ObdeNix.ALPR.FtpServer;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class APIAndServerSettingViewModel : BaseSettingViewModel<APIAndServerSetting>
    {
        /// <summary>
        /// Page built on the first Open and reused until Clear; SettingChanged reloads it only
        /// while this field is set.
        /// </summary>
        private APIAndServerSettingUserControl _apiWebServerSettingUserControl = null;

        #region Properties

        /// <summary>
        /// Passed to the base constructor for every instance of this view model.
        /// </summary>
        private static bool isEncryptData = true;
        private static APIAndServerSettingViewModel _instance;

        #endregion

        #region Constructors

        public APIAndServerSettingViewModel(string configFileName) : base(configFileName, isEncryptData)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Open API Web Server setting user control
        /// </summary>
        /// <param name="mainContentUserControl"></param>
        public void Open(Interfaces.IMainContentUserControl mainContentUserControl)
        {
            // Only the first showing goes through Global.AsyncThread on the host form; later calls
            // assign the cached page to MainContent directly.
            if (_apiWebServerSettingUserControl == null)
            {
                _apiWebServerSettingUserControl = new APIAndServerSettingUserControl();
                Global.AsyncThread(mainContentUserControl.Form, () =>
                {
                    mainContentUserControl.MainContent = _apiWebServerSettingUserControl;
                }, 100);
            }
            else
            {
                mainContentUserControl.MainContent = _apiWebServerSettingUserControl;
            }
        }

        /// <summary>
        /// Clear old setting box
        /// </summary>
        public void Clear()
        {
            // Dropping the cache makes the next Open build a fresh page and stops SettingChanged
            // from reloading the old one.
            _apiWebServerSettingUserControl = null;
        }

        protected override void SettingChanged(APIAndServerSetting oldSetting)
        {
            // Set GlobalProvider.NumOfImgRecognitionResultNeedSave
            if (oldSetting.NumOfImgSendToCheckInAPI != Setting.NumOfImgSendToCheckInAPI
                || oldSetting.NumOfImgSendToCheckOutAPI != Setting.NumOfImgSendToCheckOutAPI)
            {
                // Runs when either image count changed, because the stored value is the larger of
                // the two.
                SetNumOfImgRecognitionResultNeedSave();
            }

            #region Web Server
            // The web server is restarted when it is toggled, its port moves or its HTTPS settings
            // differ. StopWebServer always runs but StartWebServer returns early while the server
            // is inactive, so switching it off just stops it.
            if (oldSetting.ActiveWebServer != Setting.ActiveWebServer || oldSetting.WebServerPort != Setting.WebServerPort || Setting.IsHttpsChanged(oldSetting))
            {
                // Web Server start/stop and change port
                OpenWebPort(Setting.WebServerPort);
                InstallHttps(oldSetting);
                StopWebServer();
                StartWebServer(Setting.WebServerPort);
            }
            #endregion

            #region VirtualFTP Server
            // Toggling the virtual FTP server or changing its port stops it and then calls the
            // start routine.
            if (oldSetting.ActiveVirtualFTPServer != Setting.ActiveVirtualFTPServer
                || oldSetting.VirtualFTPServerPort != Setting.VirtualFTPServerPort)
            {
                // Virtual FTP Server start/stop and change port
                StopVirutalFTPServer();
                StartVirutalFTPServer();
            }
            #endregion

            #region Proxy
            if (Setting.IsChangeProxy(oldSetting))
            {
                // Proxy
                Setting.ResetProxy();
                // ResetProxy on Setting runs first, then the result of CreateProxy replaces the
                // static HttpController.Proxy used for outgoing requests.
                HttpController.Proxy = Setting.CreateProxy();
            }
            #endregion

            if (_apiWebServerSettingUserControl != null)
            {
                _apiWebServerSettingUserControl.ReloadPage();
            }
        }

        private void InstallHttps(APIAndServerSetting oldSetting)
        {
            // IsHttpsChanged is checked again because SettingChanged also reaches this call for a
            // port or activation change; the certificate is installed only when the HTTPS settings
            // themselves differ.
            if (Setting.ActiveWebServer && Setting.ActiveHttps && Setting.IsHttpsChanged(oldSetting))
            {
                try
                {
                    WebServerHttpsService.Install(Setting.HttpsPort, Setting.HttpsCertificateFile, Setting.HttpsCertificatePassword);
                }
                catch (Exception ex)
                {
                    // A failed install is logged and shown, but the stop and start that follow in
                    // SettingChanged still run.
                    Global.WriteLog(ex);
                    Forms.Notification.Error(ex, 5000);
                }
            }
        }

        private void OpenWebPort(int port)
        {
            if (!Setting.ActiveWebServer) return;

            var netshCommand = $"netsh http add urlacl url=\"http://+:{port}/\" user=everyone";

            var process = new Process();
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd.exe";
            startInfo.Arguments = "/C " + netshCommand;
            startInfo.Verb = "runas";
            process.StartInfo = startInfo;
            process.Start();
            process.WaitForExit();
        }

        public string ParseUrlList(string urlList)
        {
            var urls = urlList.Split(new char[] { ',', '\n' });
            foreach (var url in urls)
            {
                var url1 = url.Trim();
                if (url.Contains("[") && url.Trim().EndsWith("]"))
                {
                    var index = url.LastIndexOf("[");
                    url1 = url.Substring(0, index).Trim();
                }

                if (!ObdeNix.Common.Helpers.Utils.IsUrl(url1))
                {
                    throw new Exception(StringResources.Find("INVALID_URL", url));
                }
            }
            return string.Join("\n", urls);
        }

        /// <summary>
        /// Returns the trimmed entries that IsUrl accepts and silently drops the rest; empty or
        /// whitespace input gives an empty list. Bracketed camera tags are not stripped here.
        /// </summary>
        public List<string> ParseUrlListFormat(string urlList)
        {
            if (string.IsNullOrWhiteSpace(urlList))
            {
                return new List<string>();
            }
            List<string> result = new List<string>();

            var urls = urlList.Trim().Split(new char[] { ',', '\n' });
            foreach (var url in urls)
            {
                if (ObdeNix.Common.Helpers.Utils.IsUrl(url.Trim()))
                {
                    result.Add(url.Trim());
                }
            }
            return result;
        }

        public Dictionary<string, List<string>> ParseUrlAndCameraListFormat(string urlList)
        {
            if (string.IsNullOrWhiteSpace(urlList))
            {
                return new Dictionary<string, List<string>>();
            }
            Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();

            var urls = urlList.Trim().Split(new char[] { ',', '\n' });
            foreach (var url in urls)
            {
                // The check runs on the untrimmed entry, so only entries beginning exactly with //
                // are skipped.
                if (url.StartsWith("//")) continue;

                if (url.Contains("[") && url.Trim().EndsWith("]"))
                {
                    var index = url.LastIndexOf("[");
                    var cameraId = url.Substring(index + 1).Trim();
                    cameraId = "-" + cameraId.Substring(0, cameraId.Length - 1).Replace(" ", "") + "-";
                    var url1 = url.Substring(0, index).Trim();
                    if (ObdeNix.Common.Helpers.Utils.IsUrl(url1))
                    {
                        if (!result.ContainsKey(cameraId))
                            result.Add(cameraId, new List<string>());
                        if (!result[cameraId].Contains(url1))
                            result[cameraId].Add(url1);
                    }
                }
                else if (ObdeNix.Common.Helpers.Utils.IsUrl(url.Trim()))
                {
                    if (!result.ContainsKey("all"))
                        result.Add("all", new List<string>());
                    if (!result["all"].Contains(url.Trim()))
                        result["all"].Add(url.Trim());
                }
            }
            return result;
        }
        #endregion

        public string GetFullLocalImgPath(string img)
        {
            return Route.GetImageRouteUrl(img);
        }

        public string GetFullLocalVideoPathUrl(string videoUrl)
        {
            return Route.GetVideoRouteUrl(videoUrl);
        }

        public void InitializeAll()
        {
            // Proxy
            HttpController.Proxy = Setting.CreateProxy();

            // Set GlobalProvider.NumOfImgRecognitionResultNeedSave
            SetNumOfImgRecognitionResultNeedSave();

            // Server init state
            StartAllServer();
        }

        private void SetNumOfImgRecognitionResultNeedSave()
        {
            // Stores the larger of the two counts; for example, 3 for check-in and 5 for check-out
            // gives 5.
            GlobalProvider.NumOfImgRecognitionResultNeedSave = Setting.NumOfImgSendToCheckInAPI > Setting.NumOfImgSendToCheckOutAPI ? Setting.NumOfImgSendToCheckInAPI : Setting.NumOfImgSendToCheckOutAPI;
        }

        public string GetApiBranchCodeFromApiUrl(int cameraId)
        {
            if (!GlobalProvider.IsSupportImageProcessing)
                return string.Empty;

            var api = CameraSettingViewModel.Instance.GetCameraApiSetting(cameraId, true);
            if (string.IsNullOrEmpty(api.CheckInAPIs))
                return string.Empty;
            var apis = api.CheckInAPIs.Split(new char[] { '\n', ',' });
            foreach (var url in apis)
            {
                if (url.Contains("branchCode="))
                {
                    int index = url.IndexOf("branchCode=") + "branchCode=".Length;
                    int index2 = url.IndexOf("&", index + 1);
                    if (index2 != -1)
                    {
                        return url.Substring(index, index2 - index);
                    }
                }
            }

            return string.Empty;
        }

        #region Start/Stop Server
        /// <summary>
        /// Starts the web server on the configured port, then calls the virtual FTP start routine;
        /// both return early when their server is inactive.
        /// </summary>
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
            if (!Setting.ActiveWebServer)
                return;
            try
            {
                // The HTTPS port is passed as 0 when HTTPS is off. After Start returns, any text
                // in HttpsError is shown as a notification.
                MyHttpServer.Instance.Start(webServerPort,
                Setting.ActiveHttps ? Setting.HttpsPort : 0,
                Global.WebServerWrapperFunc);

                if (!string.IsNullOrEmpty(MyHttpServer.Instance.HttpsError))
                {
                    Forms.Notification.Error(StringResources.Find("HTTPS_START_FAILED") + ": " + MyHttpServer.Instance.HttpsError, 5000);
                }
            }
            catch (Exception ex)
            {
                Forms.Notification.Error(ex, 5000);
                // An exception message containing both " already " and " use " exits the
                // application instead of retrying.
                if (ex.Message.Contains(" already ") && ex.Message.Contains(" use "))
                {
                    Application.Exit();
                    return;
                }
                // Other failures retry through RestartWebServer, which calls this method again.
                // The retry chain ends once Start succeeds, or once the server is turned off or
                // moved to another port.
                if (Setting.ActiveWebServer && Setting.WebServerPort == webServerPort)
                    RestartWebServer(webServerPort);
            }
        }

        private void RestartWebServer(int webServerPort)
        {
            Global.WriteLog("RestartWebServer");
            Global.AsyncMainFormProcess(() => { StartWebServer(webServerPort); }, 3000);
        }

        private void StopWebServer()
        {
            MyHttpServer.Instance.Stop();
        }

        /// <summary>
        /// Empty while the server is inactive; otherwise the address MyHttpServer reports.
        /// </summary>
        public string GetWebServerHomeUrl()
        {
            if (!Setting.ActiveWebServer)
                return string.Empty;
            return MyHttpServer.Instance.GetWebServerAddress();
        }

        private void StartVirutalFTPServer()
        {
            if (!Setting.ActiveVirtualFTPServer)
                return;
        }

        private void StopVirutalFTPServer()
        {
            VirtualFTPServer.Instance.Stop();
        }
        #endregion

        #region HTTP/HTTPS

        public List<ComboboxItem<HTTP_CONTENT_TYPE>> GetHttpContentTypes()
        {
            return new List<ComboboxItem<HTTP_CONTENT_TYPE>>() {
                new ComboboxItem<HTTP_CONTENT_TYPE>(HTTP_CONTENT_TYPE.ApplicationJson, "application/json"),
                new ComboboxItem<HTTP_CONTENT_TYPE>(HTTP_CONTENT_TYPE.ApplicationFormUrlencoded, "x-www-form-urlencoded"),
            };
        }

        public List<ComboboxItem<HTTP_CONTENT_ENCODING>> GetHttpContentEncodings()
        {
            return new List<ComboboxItem<HTTP_CONTENT_ENCODING>>() {
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.UTF8, "UTF-8"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.ASCII, "ASCII"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.ShiftJis, "SHIFT-JIS"),
            };
        }

        /// <summary>
        /// Returns the check-in URL list whose key contains "-id-", for example "-3-" for camera 3.
        /// Falls back to the "all" entry, and returns null when neither exists. The first matching
        /// key in enumeration order wins.
        /// </summary>
        public List<string> GetCheckInAPIUrlFormat(int cameraId, APIAndServerSetting setting)
        {
            var cameraKey = "-" + cameraId.ToString() + "-";
            var value = setting.GetCheckInAPIUrlFormat();
            foreach (var key in value)
            {
                if (key.Key.Contains(cameraKey))
                {
                    return key.Value;
                }
            }
            if (value.ContainsKey("all"))
            {
                return value["all"];
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetCheckInAPIUrlFormat, over the check-out URL map.
        /// </summary>
        public List<string> GetCheckOutAPIUrlFormat(int cameraId, APIAndServerSetting setting)
        {
            var cameraKey = "-" + cameraId.ToString() + "-";
            var value = setting.GetCheckOutAPIUrlFormat();
            foreach (var key in value)
            {
                if (key.Key.Contains(cameraKey))
                {
                    return key.Value;
                }
            }
            if (value.ContainsKey("all"))
            {
                return value["all"];
            }
            return null;
        }

        /// <summary>
        /// Settings store percentages; dividing by 100 turns 85 into 0.85.
        /// </summary>
        public float GetMinConfidenceSendToApi(bool inDirection, APIAndServerSetting setting)
        {
            if (inDirection)
                return setting.MinConfidenceCheckInAPI / 100.0f;
            else
                return setting.MinConfidenceCheckOutAPI / 100.0f;
        }

        /// <summary>
        /// Same conversion, but reading the per-camera API setting that CameraSettingViewModel
        /// returns for this direction.
        /// </summary>
        public float GetMinConfidenceSendToApi(bool inDirection, int cameraId)
        {
            var setting = CameraSettingViewModel.Instance.GetCameraApiSetting(cameraId, inDirection);
            if (inDirection)
                return setting.MinConfidenceCheckInAPI / 100.0f;
            else
                return setting.MinConfidenceCheckOutAPI / 100.0f;
        }

        /// <summary>
        /// Accepts one number or exactly four, separated by commas, or by spaces when there is no
        /// comma. "80" becomes {80,80,80,80} and "70, 75, 80, 85" parses to four values. "70 75
        /// 80", an unparsable part, or blank input returns null.
        /// </summary>
        private float[] ParseConfidenceParts(string confidenceParts)
        {
            if (string.IsNullOrWhiteSpace(confidenceParts))
            {
                return null;
            }
            var tmp = confidenceParts.Split(new char[] { ',' });
            if (tmp.Length == 1)
            {
                tmp = confidenceParts.Split(new char[] { ' ' });
            }
            float l;
            if (tmp.Length == 1 && float.TryParse(tmp[0], out l))
            {
                return new float[] { l, l, l, l };
            }
            if (tmp.Length != 4)
            {
                return null;
            }
            var minConfidenceParts = new float[tmp.Length];
            for (var i = 0; i < tmp.Length; i++)
            {
                float ji;
                if (!float.TryParse(tmp[i].Trim(), out ji))
                {
                    return null;
                }
                minConfidenceParts[i] = ji;
            }

            return minConfidenceParts;
        }

        /// <summary>
        /// inDetection selects the check-in or check-out minimums. A null or wrong-length minimum
        /// array means no restriction, so the result is true. Otherwise each part must reach its
        /// minimum: minimums {80,80,80,80} against parts {90,79,85,88} fail at index 1.
        /// </summary>
        public bool IsValidConfidenceParts(APIAndServerSetting setting, bool inDetection, float[] confidenceParts)
        {
            var minValues = ParseConfidenceParts(inDetection ? setting.MinConfidencePartsCheckInAPI : setting.MinConfidencePartsCheckOutAPI);

            if (minValues == null || minValues.Length != confidenceParts.Length)
            {
                return true;
            }

            for (var i = 0; i < minValues.Length; i++)
            {
                if (confidenceParts[i] < minValues[i])
                    return false;
            }
            return true;
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Created on first access with the API web server config file name and then held in the
        /// static field.
        /// </summary>
        public static APIAndServerSettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new APIAndServerSettingViewModel(LocalConfigurationHelper.APIWebServerConfigFileName);
                return _instance;
            }
        }
        #endregion
    }
}
