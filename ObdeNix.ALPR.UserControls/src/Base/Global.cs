/*
 * Holds the client's process-wide state and the routines that start it up, serve it and shut it
 * down. ParseArguments and ReadAppConfig fill flags and timing values from the command line and
 * app.config. IsValidLicenseKey stores LicenseKeyInfo, which ApplyLicenseKeyInfo turns into
 * feature flags, so the license check has to run before InitializeAll or every license-based flag
 * stays false. InitializeAll then runs database migration, hardware probes, native wrapper setup,
 * services and library downloads in a fixed order. WebServerWrapperFunc routes requests from the
 * embedded web server to view models. The remaining helpers start or stop the supervisor process,
 * write logs and move callbacks between background threads and the UI thread, through mainForm or
 * a given Control.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Speech.Synthesis;
using System.Windows.Forms;
using static ObdeNix.ALPR.UserControls.ViewModels.ALPR.JPLPRServerViewModel;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using System.IO;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Setting;
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Helpers;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using Microsoft.Win32;
using System.Threading;
using ObdeNix.LicenseKey.Core;
using System.Configuration;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.WebServer.Controlllers;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Interfaces;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Globalization;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using System.Linq;
using System.Drawing.Drawing2D;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.UserControls.Forms;
using LanbeRio;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views;

namespace ObdeNix.ALPR.UserControls.Base
{
    /// <summary>
    /// Global variables and function
    /// </summary>
    public static class Global
    {
        // Main form
        public static IMainForm mainForm = null;

        // Current view mode
        public static VIEW_MODE_ENUM ViewMode { get; set; } = VIEW_MODE_ENUM.NONE;

        /// <summary>
        /// Set by IsValidLicenseKey and read by ApplyLicenseKeyInfo, HasInstallVSCPlusPlus and
        /// IsVietnamCountryCode; while it is null, those treat every licensed feature as
        /// unavailable.
        /// </summary>
        public static RegeditLicenseKeyInfo LicenseKeyInfo { get; set; } = null;

        /// <summary>
        /// If set true app will start and login automatic.
        /// </summary>
        public static bool IsAutoLogin { get; private set; } = false;

        /// <summary>
        /// Camera id that has advance image processing need to download lib
        /// </summary>
        public static String DownloadAdvancedLibForCameraId { get; private set; } = null;

        /// <summary>
        /// Allow update check out history for camera that no checked-in plate yet
        /// </summary>
        public static bool AllowUpdateCheckOutHistory { get; private set; } = false;

        /// <summary>
        /// Update ld plate info(+Null) from L0..2+Ld for countryCode = VN
        /// Update ld plate info(+Non cancel) from L1..2+Ld for countryCode = VN
        /// </summary>
        public static String ReplaceL02LD { get; private set; } = "";

        /// <summary>
        /// True if auto update exe in run folder not ext_bin 
        /// </summary>
        public static bool PreventAutoUpdate { get; private set; } = false;

        /// <summary>
        /// Have VMS function or not
        /// </summary>
        public static bool IsVMS { get; private set; } = false;

        /// <summary>
        /// Is supoort PTZ camera or not
        /// </summary>
        public static bool IsSupportPTZ { get; private set; } = true;

        /// <summary>
        /// Read by AppTitle, by InitializeAll to load the extra "parking" language file, and copied
        /// into GlobalProvider by ApplyLicenseKeyInfo.
        /// </summary>
        public static bool IsParking { get; private set; } = false;

        /// <summary>
        /// Replaced in ReadAppConfig by GetRenderDevice and passed to CSharpWrapper.InitAll, so it
        /// has to be final before InitializeAll reaches that call.
        /// </summary>
        public static String RenderDevice { get; private set; } = "direct3d";

        /// <summary>
        /// Keeping the callback delegate in a static field keeps it reachable, so the garbage
        /// collector does not reclaim it while native code still holds the pointer that
        /// SetCSWrapperFuntion hands over.
        /// </summary>
        private static CSWrapperFuntionPrototype csWrapperFuntion = CSWrapperClass.CSWrapperFuntion;
        /// <summary>
        /// Helper executable that StartSupervisorApp and RestartApp run from the application folder
        /// to launch other programs; both methods return early when it is not present there.
        /// </summary>
        private const string wakeUpApplicationName = "ObdeNix.WakeUpApplication.exe";
        /// <summary>
        /// Process name used to detect, stop or kill the supervisor; it is matched together with
        /// the application folder, so copies running from other folders are ignored.
        /// </summary>
        public const string SupervisorAppName = "Supervision.exe";
        public const string ObdeNixCommandAppName = "ObdeNix.Command";
        public const string JPLPRServerLibFolderName = "ext_lib";

        /// <summary>
        /// User stop supervisor app manual. Supervisor app will exit when user exit ALPR app so we have to use this variable to keep supervisor running
        /// </summary>
        public static bool UserStopSuppervisorApp = false;

        /// <summary>
        /// True if install visual c++
        /// </summary>
        public static bool IsInstalledCPlusPlus = true;

        /// <summary>
        /// Delegate call C++ wrapper function. To have function return value call UltiFunctions.CSharpWrapper.SendCSharpMessageWithReturnValue(...)
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_param1"></param>
        /// <param name="_param2"></param>
        /// <param name="_param3"></param>
        /// <param name="_param4"></param>
        public delegate void CSWrapperFuntionPrototype(CS_MSG_ENUM _msg, object _param1, object _param2, int _param3, int _param4);
        /// <summary>
        /// Registers the managed callback with the native core. InitializeAll calls it only after
        /// CSharpWrapper.InitAll has set up the native side.
        /// </summary>
        [DllImport("ObdeNix.ALPR.Core.dll", EntryPoint = "SetCSWrapperFuntion", CallingConvention = CallingConvention.StdCall)]
        internal static extern void SetCSWrapperFuntion(CSWrapperFuntionPrototype _Pfunc);

        /// <summary>
        /// Save bad image if true
        /// </summary>
        public static bool SaveBadImg { get; set; } = false;
        /// <summary>
        /// Is this slave server
        /// </summary>
        public static bool IsSlaveServer { get => !APIAndServerSettingViewModel.Instance.Setting.IsMaster && !string.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.MasterWebAddress); }

        /// <summary>
        /// Have ALPR function or not 
        /// </summary>
        public static bool IsSupportLPR { get => GlobalProvider.IsSupportLPR; }

        /// <summary>
        /// App title
        /// </summary>
        public static string AppTitle
        {
            // Both IsParking branches produce the same text, so only IsVMS changes the title here;
            // GetAppTitle adds padding and the MASTER/SLAVE suffix.
            get
            {
                return IsVMS ? "OBDENIX VMS CLIENT" : (IsParking ? "OBDENIX ALPR CLIENT" : "OBDENIX ALPR CLIENT");
            }
        }

        /// <summary>
        /// Initilize global variables and function
        /// </summary>
        public static void InitializeAll()
        {
            // Must come first, because ApplyLicenseKeyInfo reads
            // GlobalProvider.IsVietnamCountryCode, which is set here from the "VN" config key.
            ReadAppConfig();

            // License-derived flags must be in place before the CUDA probe
            // (IsSupportImageProcessing), CSharpWrapper.InitAll and the Japanese library steps,
            // all of which read them.
            ApplyLicenseKeyInfo();
            if (Global.IsParking) {
                StringResources.LoadMoreLang("parking", "Internationalization");
            }

            // A migration failure only raises a notification; startup continues with whatever
            // database state exists.
            InitializeDatabase();
            CheckComputerHasInstallCuda();
            DownloadAdvanceImageProcessingLib();

            // Runs after ReadAppConfig so that saved user settings override the config file
            // values, except where a setting is -1.
            SetAppSetting();

            // Native initialization receives the license-derived support flags and the chosen
            // render device; the callback is registered right after it.
            CSharpWrapper.InitAll(GlobalProvider.IsSupportLPR, GlobalProvider.IsSupportImageProcessing, RenderDevice);
            SetCSWrapperFuntion(csWrapperFuntion);
            APIAndServerSettingViewModel.Instance.InitializeAll();
            StorageRecordSettingViewModel.Instance.InitializeAll();
            // The Japanese LPR library steps come last, after the worker service is running; both
            // return at once unless the license is Japanese with LPR support.
            WorkerService.Instance.Start();
            DownloadJPLPRServerLib();
            AutoInitializeLPRServerLib();
        }

        /// <summary>
        /// For Japanese LPR licenses only: checks the Visual C++ runtime, then either opens the
        /// download form or marks the library as ready. A missing runtime only shows a notification
        /// and does not stop the download logic.
        /// </summary>
        private static void DownloadJPLPRServerLib()
        {
            if (!GlobalProvider.IsJapaneseCountryCode || !GlobalProvider.IsSupportLPR) return;

            // Check system has installed Microsoft Visual C++ 2015-2022 Redistributable (x64)
            try
            {
                HasInstallVSCPP();
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex.Message, 5000);
            }

            String currentVersionInfo = null;
            if (JPLPRServerViewModel.Instance.IsNeedDownloadData(out currentVersionInfo))
            {
                // When data is needed but no camera has plate detection enabled and no ext_lib
                // folder exists, it returns without calling DownloadComplete, so nothing is
                // downloaded or marked ready.
                if (!JPLPRServerViewModel.Instance.HasCameraEnableDetectPlate() && !JPLPRServerViewModel.Instance.ExistExtLibFolder()) return;

                // The flag is raised before the non-modal form opens, so other code can see a
                // download in progress while the form works.
                JPLPRServerViewModel.Instance.DownloadingLib = true;
                // Show download form
                DownloadJPLPRServerLibForm frm = new DownloadJPLPRServerLibForm(currentVersionInfo, true);
                frm.Show();
            }
            else
            {
                // Done
                JPLPRServerViewModel.Instance.DownloadComplete();
            }
        }

        /// <summary>
        /// Uses the same Japanese-and-LPR guard as DownloadJPLPRServerLib; InitializeAll calls it
        /// right after that method.
        /// </summary>
        private static void AutoInitializeLPRServerLib()
        {
            if (!GlobalProvider.IsJapaneseCountryCode || !GlobalProvider.IsSupportLPR) return;

            JPLPRServerViewModel.Instance.AutoInitializeLPRServerLib();

        }

        /// <summary>
        /// The camera id comes from the --download command-line argument, so ParseArguments must
        /// run before InitializeAll for a download to start here.
        /// </summary>
        private static void DownloadAdvanceImageProcessingLib()
        {
            if (String.IsNullOrWhiteSpace(DownloadAdvancedLibForCameraId)) return;

            ImageProcessingViewModel.Instance.DownloadAdvanceImageProcessingLib(DownloadAdvancedLibForCameraId);
        }

        /// <summary>
        /// Sets GlobalProvider.HasCudaInstalled only when image processing is licensed, CUDA_PATH
        /// is set and "nvcc --version" prints both expected markers within one second. The
        /// "UseCuda" config key can still turn it off. In every other case the flag keeps its
        /// previous value, and errors are swallowed.
        /// </summary>
        private static void CheckComputerHasInstallCuda()
        {
            if (!GlobalProvider.IsSupportImageProcessing) return;

            try
            {
                // A missing or empty CUDA_PATH is treated as "no CUDA" and the probe ends here
                // without logging.
                if (String.IsNullOrEmpty(Environment.GetEnvironmentVariable("CUDA_PATH"))) return;
            }
            catch
            {

            }

            try
            {
                ProcessStartInfo start = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    Arguments = "/c nvcc --version",
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };

                Process process = new Process();
                process.StartInfo = start;
                process.Start();

                // Waits at most 1000 ms; if nvcc is still running at that point, its output is
                // never read and the flag stays unchanged.
                process.WaitForExit(1000);
                if (process.HasExited)
                {
                    string output = process.StandardOutput.ReadToEnd();
                    if (output != null && output.Contains("NVIDIA") && output.Contains("Cuda compilation tools"))
                    {
                        // Any value other than "false", including a missing key, enables CUDA once
                        // the nvcc output matches.
                        GlobalProvider.HasCudaInstalled = ConfigurationManager.AppSettings["UseCuda"] != "false";
                    }
                }
                WriteDebugLog($"CheckComputerHasInstallCuda: {GlobalProvider.HasCudaInstalled}");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parse app-run arguments
        /// </summary>
        /// <param name="args"></param>
        public static void ParseArguments(string[] args)
        {
            // Each switch takes the following argument as its value. Example:
            // ["--language","2","--download","7"] gives lang = 2 and
            // DownloadAdvancedLibForCameraId = "7". With no arguments it returns before touching
            // settings, so nothing is saved.
            if (args == null || args.Length == 0) return;

            string skey = string.Empty;
            // Starts from the stored language, so a missing --language switch or a non-numeric
            // value keeps the current one.
            int lang = (int)AppSettingViewModel.Instance.Setting.Language;

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--skey")
                {
                    skey = args[i + 1].Trim();
                }
                else if (args[i] == "--language")
                {
                    lang = Common.Helpers.Utils.ParseInt(args[i + 1].Trim(), lang);
                }
                else if (args[i] == "--download")
                {
                    DownloadAdvancedLibForCameraId = args[i + 1].Trim();
                }
            }

            // Auto-login is enabled only when --skey exactly matches this fixed value after
            // trimming; any other value, or no --skey at all, leaves it false.
            IsAutoLogin = skey == "<AUTO_LOGIN_KEY>";
            AppSettingViewModel.Instance.Setting.Language = (LANGUAGE_ENUM)lang;

            // The client id is requested and the settings are force-saved on every run with
            // arguments, which persists the chosen language.
            AppSettingViewModel.Instance.GetClientId();
            AppSettingViewModel.Instance.SaveSettingForce();
        }

        /// <summary>
        /// Set app langauge
        /// </summary>
        public static void InitializeLanguage()
        {
            // Loads strings for the language stored in settings, so it should run after
            // ParseArguments has applied any --language value.
            StringResources.SetLanguage(AppSettingViewModel.Instance.Setting.Language, "Internationalization");
        }

        /// <summary>
        /// Valid license key
        /// </summary>
        /// <returns></returns>
        public static bool IsValidLicenseKey()
        {
            // Needs mainForm to be set, because the license type comes from mainForm.AppType. On
            // success LicenseKeyInfo holds the data that InitializeAll later applies.
            try
            {
                LicenseKeyInfo = new LicenseKeyCore().GetLicenseKeyInfo(mainForm.AppType);
                if (LicenseKeyInfo == null)
                {
                    // With no license info the activation app opens in Japanese, whatever the
                    // current UI language, and the check fails.
                    OpenLicenseKeyActivationApp(LANGUAGE_ENUM.Japaness);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors while reading the license show a message box and fall through to return
                // false; LicenseKeyInfo keeps whatever was assigned before the exception.
                CustomMessageBox.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// Show key activation form
        /// </summary>
        public static void OpenLicenseKeyActivationApp(LANGUAGE_ENUM lang)
        {
            // Passes the app type and AppTitle, so IsVMS must already reflect the license for the
            // activation app to get the VMS title.
            new LicenseKeyCore().OpenLicenseKeyActivationApp(mainForm.AppType, AppTitle, lang);
        }

        /// <summary>
        /// Check system has install Microsoft Visual C++ 2015-2022 Redistributable (x64) or not
        /// https://stackoverflow.com/questions/12206314/detect-if-visual-c-redistributable-for-visual-studio-2012-is-installed
        /// https://stackoverflow.com/questions/34309979/detecting-the-existence-of-microsoft-visual-c-2015-runtime
        /// https://stackoverflow.com/questions/28705925/best-way-to-check-if-visual-c-redistributable-2013-64-bit-is-installed-in-a-c
        /// </summary>
        public static bool HasInstallVSCPlusPlus()
        {
            // The runtime is only required when the license has the
            // YoloV4LicensePlateRecognitionChina feature; without a license or without that
            // feature it returns true without checking.
            if (LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.YoloV4LicensePlateRecognitionChina))
            {
                try
                {
                    return HasInstallVSCPP();
                }
                catch (Exception ex)
                {
                    // Turns the exception thrown by HasInstallVSCPP into a five-second
                    // notification and a false result.
                    Notification.ErrorInvoke(ex, 5000);
                    return false;
                }
            }

            return true; ;
        }

        /// <summary>
        /// Check system has install Microsoft Visual C++ 2015-2022 Redistributable (x64) or not
        /// https://stackoverflow.com/questions/12206314/detect-if-visual-c-redistributable-for-visual-studio-2012-is-installed
        /// https://stackoverflow.com/questions/34309979/detecting-the-existence-of-microsoft-visual-c-2015-runtime
        /// https://stackoverflow.com/questions/28705925/best-way-to-check-if-visual-c-redistributable-2013-64-bit-is-installed-in-a-c
        /// </summary>
        private static bool HasInstallVSCPP()
        {
            // Reset first so that the flag stays false when the method throws below.
            IsInstalledCPlusPlus = false;
            // Opens the 64-bit registry view explicitly, so the same keys are read whether the
            // process runs as 32-bit or 64-bit.
            using (var hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
            {
                using (var key = hklm.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\14.0\VC\Runtimes\x64"))
                {
                    // If the first runtime key is missing, a second key is accepted as a fallback;
                    // only when both are missing does it throw.
                    if (key == null)
                    {
                        using (var key2015 = hklm.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\10.0\VC\VCRedist\x64"))
                        {
                            if (key2015 == null)
                            {
                                // Throws with a localized message instead of returning false, so
                                // callers must catch; this method never returns false.
                                throw new Exception(StringResources.Find("WARNING_INSTALL_VISUAL_C_MSG"));
                            }
                        }
                    }

                    IsInstalledCPlusPlus = true;
                    return true;
                }
            }
        }

        /// <summary>
        /// Suport recognition license plate
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static List<LicensePlateRecognitionResult2> Recognition(dynamic data)
        {
            // Expects a dynamic object with "location" and "imgData", where imgData is a base64
            // image. Returns null when the detector returns null and possibly an empty list when
            // nothing matches; WebServerWrapperFunc treats only null as "not found".
            String location = data.location.ToString();
            if (location == "JP")
            {
                // The JP path sends the image to an external server whose URL must be in
                // app.config; without the key it throws, and the caller turns that into an error
                // message.
                String jpLPRServerUrl = ConfigurationManager.AppSettings["JPLPRServerUrl"];
                if (jpLPRServerUrl == null) throw new Exception("Setting not found");

                var dynObj = OtherServerVAService.Instance.DetectLicensePlateSync(data.imgData.ToString(), jpLPRServerUrl);
                if (dynObj == null) return null;

                List<LicensePlateRecognitionResult2> lr = new List<LicensePlateRecognitionResult2>();
                foreach (OtherServerVAService.RecognitionResult obj in dynObj)
                {
                    LicensePlateRecognitionResult2 lp = new LicensePlateRecognitionResult2();
                    // The server reports confidence as a percentage, which is scaled to 0..1; for
                    // example 87 becomes 0.87.
                    lp.confidence = obj.Confidence / 100f;
                    lp.countryCode = "JP";
                    lp.licensePlateNumber = obj.LicensePlate;
                    lp.x = obj.Rect.X;
                    lp.y = obj.Rect.Y;
                    lp.width = obj.Rect.Width;
                    lp.height = obj.Rect.Height;
                    lr.Add(lp);
                }

                return lr;
            }

            // Non-JP locations use the native recognizer on the decoded bytes; invalid base64
            // throws FormatException.
            dynamic imgBytes = Convert.FromBase64String(data.imgData.ToString());
            dynamic lpList = CSharpWrapper.Recognition(imgBytes);
            if (lpList == null) return null;

            List<LicensePlateRecognitionResult2> list = new List<LicensePlateRecognitionResult2>();
            foreach (dynamic lp in lpList)
            {
                // Keeps only plates whose country code equals the requested location; a request
                // for "VN" drops plates the native side labelled otherwise.
                if (lp.countryCode == location) list.Add(lp);
            }

            return list;
        }

        /// <summary>
        /// Handle message from web server
        /// </summary>
        /// <param name="message"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static APIResponse WebServerWrapperFunc(WRAPPER_MESSAGE_ENUM message, object obj)
        {
            // Each case fills rs or replaces it with a view model result; a message with no
            // matching case returns the freshly created response unchanged.
            APIResponse rs = new APIResponse();
            switch (message)
            {
                // The code reads "imgData" and "location" from the ExpandoObject, and any
                // exception becomes the response message.
                case WRAPPER_MESSAGE_ENUM.RECOGNISOTION: //obj= {imgStr: "", location: "" }
                    try
                    {
                        // Recognisotion ...
                        dynamic data = (obj as ExpandoObject);
                        dynamic response = Recognition(data);
                        if (response == null)
                        {
                            // A null result gives a fixed not-found message with success left
                            // unset; an empty list still counts as success.
                            rs.message = (object)"Không tìm thấy biển số";
                        }
                        else
                        {
                            // Save data to visit
                            VisitCustomerViewModel.Instance.SaveVisitCustAsync(response, data.imgData.ToString());

                            rs.success = true;
                            rs.message = response;
                        }
                    }
                    catch (Exception ex)
                    {
                        rs.message = ex.Message;
                    }
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_APP_READY:
                    rs.success = true;
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_MASTER_SETTING:
                    // Return config...
                    MasterSettingContainer masterSetting = new MasterSettingContainer();
                    masterSetting.Load();
                    rs.success = true;
                    rs.message = masterSetting;
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_CONFIG_CAMERAS:
                    // Camera, recording, bookmark and export requests pass obj as a string, or
                    // null, to the matching view model, whose response is returned as is.
                    rs = CameraSettingViewModel.Instance.GetApiCameras(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERAS:
                    rs = RecordCameraViewModel.Instance.GetApiRecordDatas(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERA_BY_DAY:
                    rs = RecordCameraViewModel.Instance.GetApiDayRecords(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERA_BOOKMARKS:
                    rs = PlaybackBookmarkViewModel.Instance.GetApiBookmarks(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.SAVE_RECORD_CAMERA_BOOKMARK:
                    rs = PlaybackBookmarkViewModel.Instance.SaveApiBookmark(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.DELETE_RECORD_CAMERA_BOOKMARK:
                    rs = PlaybackBookmarkViewModel.Instance.DeleteApiBookmark(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.EXPORT_RECORD_CAMERA_BOOKMARK:
                    rs = PlaybackViewModel.Instance.StartExportVideoAPI(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.CANCEL_EXPORT_RECORD_CAMERA_BOOKMARK:
                    rs = PlaybackViewModel.Instance.CancelExportVideoAPI(obj?.ToString());
                    break;
                case WRAPPER_MESSAGE_ENUM.START_STREAM_LOG:
                    // The stream log is registered first; only on success is the stream id
                    // returned and camera debug logging switched on for all cameras through "all".
                    StreamLogContext sc = obj as StreamLogContext;
                    rs.success = StreamLogService.Instance.Add(sc);
                    // Returns the new stream id when registration worked and sc is not null,
                    // otherwise a failure text.
                    rs.message = rs.success && (sc != null) ? sc.Id : "Start stream log fail";
                    if (rs.success)
                    {
                        GlobalProvider.DebugCameraIds = "all";
                        GlobalProvider.DebugCamera = true;
                    }
                    break;
                case WRAPPER_MESSAGE_ENUM.STOP_STREAM_LOG:
                    {
                        // An empty or blank id stops every stream log; otherwise only the given
                        // one is removed. Both paths report success.
                        string id = obj?.ToString();
                        if (string.IsNullOrWhiteSpace(id))
                        {
                            StreamLogService.Instance.RemoveAll();
                        }
                        else
                        {
                            StreamLogService.Instance.Remove(id);
                        }
                    }
                    rs.success = true;
                    rs.message = "Stopped";
                    break;
            }

            return rs;
        }

        /// <summary>
        /// Start supervisor app.
        /// Supervisor app will restart alpr app if alpr app hangs or crashs
        /// </summary>
        /// <param name="appName">app of active process name</param>
        public static void StartSupervisorApp(string appName)
        {
            // Cleared first, so the supervisor counts as wanted again even when the launch below
            // is skipped or fails.
            UserStopSuppervisorApp = false;

            try
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory;
                string strSuppervisorPath = Path.Combine(appDir, Global.SupervisorAppName);
                string strWakeUpPath = Path.Combine(appDir, Global.wakeUpApplicationName);
                // Both the wake-up helper and the supervisor must exist in the application folder;
                // otherwise it returns silently.
                if (!File.Exists(strWakeUpPath) || !File.Exists(strSuppervisorPath))
                {
                    return;
                }

                // Đã chạy supervisor?
                if (ProcessHelper.IsProcessRunning(SupervisorAppName, appDir, false)) return;

                // The current executable name is passed on, together with the supervisor name and
                // appName, so the helper can start the supervisor with the process it should
                // watch.
                string currentProcessExecutableName = ProcessHelper.GetCurrentProcessName() + ".exe";

                ProcessHelper.RunApplication(Global.wakeUpApplicationName, appDir, $@" --app-name ""{Global.SupervisorAppName}"" --pname ""{currentProcessExecutableName}"" --name ""{appName}"" ", false, true);
            }
            catch (Exception ex)
            {
                WriteLog(ex);
            }
        }

        /// <summary>
        /// Stop supervisor app.
        /// </summary>
        public static bool StopSupervisorApp()
        {
            // Set before stopping, so a supervisor that exits on purpose is known to be a user
            // choice.
            UserStopSuppervisorApp = true;
            try
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory;

                // Đã chạy supervisor?
                if (!ProcessHelper.IsProcessRunning(SupervisorAppName, appDir, false)) return true;

                // The pipe name is built from the application folder with every run of non-letters
                // removed, e.g. "C:\App 1\" gives "CApp" + "SupervisorMsg", so each install folder
                // has its own channel.
                using (var clt = new NamedPipeClientHelper(Regex.Replace(appDir, "[^A-Za-z]+", string.Empty) + "SupervisorMsg", 500))
                {
                    var rs = clt.SendRequest("EXIT");  //EXIT
                    if (rs != "ok")
                    {
                        // Any reply other than "ok" ends the supervisor by force; a pipe error in
                        // the catch below does the same.
                        ProcessHelper.KillProcess(SupervisorAppName, appDir, false);
                    }
                }
            }
            catch
            {
                ProcessHelper.KillProcess(SupervisorAppName, AppDomain.CurrentDomain.BaseDirectory, false);
            }

            // Polls every 50 ms for up to 5000 ms (100 checks); returns true once the supervisor
            // has gone, false if it is still running after that.
            int totalTime = 5000;
            while (totalTime > 0)
            {
                Thread.Sleep(50);
                totalTime -= 50;

                // Đã chạy supervisor?
                string currentDir = AppDomain.CurrentDomain.BaseDirectory;
                if (!ProcessHelper.IsProcessRunning(SupervisorAppName, currentDir, false)) return true;
            }

            return false;
        }

        /// <summary>
        /// Is supervisor running or not
        /// </summary>
        /// <returns></returns>
        public static bool IsSupervisorRunning()
        {
            // Errors count as "not running"; timeouts are not logged, while other errors are.
            try
            {
                // Đã chạy supervisor?
                string appDir = AppDomain.CurrentDomain.BaseDirectory;
                return ProcessHelper.IsProcessRunning(SupervisorAppName, appDir, false);
            }
            catch (Exception ex)
            {
                if (ex.Message != "The operation has timed out.")
                {
                    WriteLog(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Get app title
        /// </summary>
        /// <param name="isAppendAppMode">True if append app mode. Example SLAVE, MASTER</param>
        /// <returns></returns>
        public static String GetAppTitle(bool isAppendAppMode = true)
        {
            // The title starts with six spaces of padding. Without isAppendAppMode it never gets a
            // role suffix.
            string titleText = "      " + AppTitle;
            if (!isAppendAppMode) return titleText;

            // SLAVE uses the same test as IsSlaveServer; MASTER needs IsMaster plus a slave
            // address. With neither, no suffix is added.
            if (!APIAndServerSettingViewModel.Instance.Setting.IsMaster && !String.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.MasterWebAddress))
            {
                titleText += " - SLAVE";
            }
            else if (APIAndServerSettingViewModel.Instance.Setting.IsMaster && !String.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.SlaveWebAddress))
            {
                titleText += " - MASTER";
            }

            return titleText;
        }

        /// <summary>
        /// Only launches the wake-up helper with the current executable name and reports whether it
        /// could; closing the running instance is left to the caller.
        /// </summary>
        public static bool RestartApp()
        {
            string appDir = AppDomain.CurrentDomain.BaseDirectory; //app path
            string strWakeUpPath = Path.Combine(appDir, Global.wakeUpApplicationName);
            if (!File.Exists(strWakeUpPath)) return false;

            string currentProcessExecutableName = ProcessHelper.GetCurrentProcessName() + ".exe";
            ProcessHelper.RunApplication(Global.wakeUpApplicationName, appDir, $@"--app-name ""{currentProcessExecutableName}""", false, true);
            return true;
        }

        /// <summary>
        /// Shared toolbar height, starting at 16.
        /// </summary>
        public static int ChannelToolBarHeight
        {
            get;
            set;
        } = 16;

        /// <summary>
        /// Copies app.config keys into static flags. Most boolean keys are true only when the value
        /// is exactly "true", while UseGPU is true unless it is exactly "false". Numbers fall back
        /// to the defaults shown when a key is missing or unparsable.
        /// </summary>
        private static void ReadAppConfig()
        {
            // Debug ...
            GlobalUlti.UltiFunctions.IsWriteDebugLog = ConfigurationManager.AppSettings["Debug"] == "true";
            GlobalUlti.UltiFunctions.UseGPU = ConfigurationManager.AppSettings["UseGPU"] == null || ConfigurationManager.AppSettings["UseGPU"] != "false";
            GlobalProvider.DebugCamera = ConfigurationManager.AppSettings["DebugCamera"] != "";
            // The raw DebugCamera value is kept as the camera id list; START_STREAM_LOG later
            // replaces it with "all".
            GlobalProvider.DebugCameraIds = ConfigurationManager.AppSettings["DebugCamera"];
            GlobalProvider.VAProcessAreaTop = ParseInt(ConfigurationManager.AppSettings["VAProcessAreaTop"], 100);
            GlobalProvider.CameraViewWidth = ParseInt((ConfigurationManager.AppSettings["CameraViewWidth"]), 1280);
            GlobalProvider.CameraViewHeight = ParseInt(ConfigurationManager.AppSettings["CameraViewHeight"], 480);
            // ForceGPU comes from the ForceGPU key or, when that key is absent, from the Windows
            // build number (see IsSupportRenderGPU).
            GlobalProvider.ForceGPU = IsSupportRenderGPU();
            GlobalProvider.CSF = ParseFloat(ConfigurationManager.AppSettings["CSF"], GlobalProvider.CSF);
            GlobalProvider.IsDetectForceIsPlate = ConfigurationManager.AppSettings["DetectForceIsPlate"] == "true";
            GlobalProvider.IsVietnamCountryCode = ConfigurationManager.AppSettings["VN"] == "true";
            GlobalProvider.LogLevel = ParseLogLevel(ConfigurationManager.AppSettings["LogLevel"]);
            RenderDevice = GetRenderDevice();
            AllowUpdateCheckOutHistory = ConfigurationManager.AppSettings["UpdateCheckOut"] == "true";
            // Stored as read, so it is null when the key is missing.
            ReplaceL02LD = ConfigurationManager.AppSettings["ReplaceL02LD"];
            PreventAutoUpdate = ConfigurationManager.AppSettings["PreventAutoUpdate"] != null && ConfigurationManager.AppSettings["PreventAutoUpdate"] == "true";

            // The config value is in minutes and converted to seconds; "1.5" or "1,5" gives 90,
            // and a missing key gives 60.
            ARRIVED_TO_DAY_SECONDS = (int)(ParseFloat(ConfigurationManager.AppSettings["ARRIVED_TO_DAY_MINITES"], 1) * 60);
            MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION = ParseInt(ConfigurationManager.AppSettings["MIN_SECONDS_BETWEEN_TRANSACTION_SAM_DIRECTION"], 120);
            MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION = ParseInt(ConfigurationManager.AppSettings["MIN_SECONDS_BETWEEN_TRANSACTION_OPP_DIRECTION"], 60);
            // A missing or invalid value leaves -1.
            JP_DETECTION_RESULT_NIGHT_TIME_HOUR = (short)ParseInt(ConfigurationManager.AppSettings["JP_DETECTION_RESULT_NIGHT_TIME_HOUR"], -1);
        }

        /// <summary>
        /// User settings override the config minimum intervals unless they hold -1; for example
        /// MinSecSameDirection = 300 replaces the default 120.
        /// </summary>
        private static void SetAppSetting()
        {
            if (AppSettingViewModel.Instance.Setting.MinSecSameDirection != -1)
            {
                MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION = AppSettingViewModel.Instance.Setting.MinSecSameDirection;
            }
            if (AppSettingViewModel.Instance.Setting.MinSecDiffDirection != -1)
            {
                MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION = AppSettingViewModel.Instance.Setting.MinSecDiffDirection;
            }
        }

        /// <summary>
        /// Matching ignores case: empty or "all" gives 0, "info" gives 1, and any other text, such
        /// as "error" or "Warn", gives 2.
        /// </summary>
        private static short ParseLogLevel(string logLevel)
        {
            if (String.IsNullOrEmpty(logLevel)) return 0;

            logLevel = logLevel.ToLower();
            if (logLevel == "all")
            {
                return 0;
            }
            else if (logLevel == "info")
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// A non-empty RenderDevice key always wins. Without it, processor 0's name is checked: a
        /// name containing both "AMD" and "5700" gives "software", anything else "direct3d". After
        /// an exception it returns the config value, or "direct3d" when the key is missing.
        /// </summary>
        private static String GetRenderDevice()
        {
            try
            {
                if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["RenderDevice"]))
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", false))
                    {
                        if (key != null)
                        {
                            string processor_name = key.GetValue("ProcessorNameString") as string;
                            if (processor_name != null && processor_name.Contains("AMD") && processor_name.Contains("5700"))
                            {
                                Global.WriteLog("Render Device: " + processor_name);
                                return "software";
                            }
                        }
                    }

                    return "direct3d";
                }
                return ConfigurationManager.AppSettings["RenderDevice"];
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }

            if (ConfigurationManager.AppSettings["RenderDevice"] == null)
            {
                return "direct3d";
            }
            return ConfigurationManager.AppSettings["RenderDevice"];
        }

        /// <summary>
        /// A non-empty ForceGPU key decides directly ("true" means yes, anything else no). Without
        /// it, the Windows CurrentBuild value decides: 19045 returns true, 22631 returns false. A
        /// missing or unparsable value ends in the catch and returns false.
        /// </summary>
        private static bool IsSupportRenderGPU()
        {
            try
            {
                if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["ForceGPU"]))
                {
                    RegistryKey currentVersion = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                    string currentBuildNumber = (string)currentVersion.GetValue("CurrentBuild");
                    int buildNumber = int.Parse(currentBuildNumber);
                    Global.WriteLog($"Current build {currentBuildNumber}");

                    return buildNumber < 22000;
                }

                return ConfigurationManager.AppSettings["ForceGPU"] == "true";
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }

            return false;
        }

        /// <summary>
        /// A true config flag wins. Otherwise the license country must be Vietnam and the local
        /// time zone's daylight name must equal "SE Asia Daylight Time"; both conditions are
        /// required.
        /// </summary>
        private static bool IsVietnamCountryCode(bool configValue)
        {
            if (configValue) return true;

            return LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.Vietnam && System.TimeZone.CurrentTimeZone.DaylightName == "SE Asia Daylight Time";
        }

        /// <summary>
        /// Returns defaultValue for null or text Int32.TryParse rejects, e.g. "12a" with default
        /// 100 gives 100.
        /// </summary>
        public static int ParseInt(String value, int defaultValue = 0)
        {
            if (value == null) return defaultValue;

            int result;
            if (Int32.TryParse(value, out result))
            {
                return result;
            }
            return defaultValue;
        }

        /// <summary>
        /// Commas are turned into dots and the text is parsed with the invariant culture, so "0,5"
        /// and "0.5" both give 0.5 whatever the machine's locale.
        /// </summary>
        private static float ParseFloat(String value, float defaultValue = 0)
        {
            if (value == null) return defaultValue;

            float result;
            if (float.TryParse(value.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defaultValue;
        }
        /// <summary>
        /// Seconds computed in ReadAppConfig from the ARRIVED_TO_DAY_MINITES key; 60 until then.
        /// </summary>
        public static int ARRIVED_TO_DAY_SECONDS = 60;
        /// <summary>
        /// These defaults are replaced by ReadAppConfig and then possibly by SetAppSetting, in that
        /// order.
        /// </summary>
        public static int MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION = 120;//Ngăn chặn thời gian biển số xuất hiện 2 lần (cùng hướng) ở tất cả các camera
        public static int MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION = 60; //ngăn chặn thời gian biển số xuất hiện 2 lần (khác hướng) ở tất cả các camera
        /// <summary>
        /// Stays -1 unless ReadAppConfig reads a valid value.
        /// </summary>
        public static short JP_DETECTION_RESULT_NIGHT_TIME_HOUR = -1;

        /// <summary>
        /// Apply cost license key info
        /// </summary>
        private static void ApplyLicenseKeyInfo()
        {
            // With no license every flag here becomes false, except maxChannelSupport, which keeps
            // its current value, and the Vietnam flag, which can still be true from config.
            IsVMS = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.VMS);
            GlobalProvider.IsSupportLPR = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode != ALPR_COUNTRY_ENUM.None;
            GlobalProvider.IsSupportImageProcessing = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.YoloV4LicensePlateRecognitionChina);
            GlobalProvider.IsPhilipinCountryCode = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.Philippies;
            GlobalProvider.IsJapaneseCountryCode = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.Japanese;
            // Receives the config-based value from ReadAppConfig and can only turn it on, never
            // off.
            GlobalProvider.IsVietnamCountryCode = IsVietnamCountryCode(GlobalProvider.IsVietnamCountryCode);
            GlobalProvider.IsSupportRecord = LicenseKeyInfo != null && !LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.NoRecord);
            // Mirrors the local IsParking into GlobalProvider for code that reads only the
            // provider.
            GlobalProvider.IsParking = IsParking;
            // The licensed camera count replaces the channel limit only when a license exists.
            COMMON_COST.maxChannelSupport = LicenseKeyInfo != null ? LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport : COMMON_COST.maxChannelSupport;
            IsSupportPTZ = LicenseKeyInfo != null && !LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.NoPTZ);

            WriteDebugLog($"IsVMS = {IsVMS}, IsSupportLPR = {GlobalProvider.IsSupportLPR}, IsJapaneseLPR ={GlobalProvider.IsJapaneseCountryCode}, IsVietnamLPR = {GlobalProvider.IsVietnamCountryCode}, IsSupportImageProcessing = {GlobalProvider.IsSupportImageProcessing}, IsSupportRecord = {GlobalProvider.IsSupportRecord}, maxChannelSupport = {COMMON_COST.maxChannelSupport}");

        }

        /// <summary>
        /// Create database if need
        /// </summary>
        private static void InitializeDatabase()
        {
            try
            {
                // Runs the repository migration; a failure shows a five-second error and startup
                // carries on.
                new Repository.Repositories.MigrationRepository().Update();
            }
            catch (Exception ex)
            {
                Notification.Error($"{StringResources.Find("CREATE_DATABASE_FAIL")}: {ex.Message}", 5000);
                return;
            }
        }

        /// <summary>
        /// Release all resouce
        /// </summary>
        public static async void ExitApp(CloseReason closeReason)
        {
            // Set first so loops that check IsAppExited, such as Sleep, stop while shutdown
            // continues.
            GlobalProvider.IsAppExited = true;
            // As an async void method it returns to the caller at this first await, so the caller
            // cannot wait for the servers, cameras and native wrapper to be released.
            await Task.Delay(100);
            APIAndServerSettingViewModel.Instance.StopAllServer();

            await Task.Delay(100);
            // Camera service and native wrapper are shut down only after the servers have been
            // stopped and another 100 ms has passed.
            CameraService.Exit();
            CSharpWrapper.Exit();

        }

        /// <summary>
        /// Check pass when exit
        /// </summary>
        /// <returns></returns>
        public static bool CheckPassWhenExit()
        {
            // Exit needs no password when the security setting does not ask for one or when the
            // guest user is logged in; otherwise the exit-password check decides.
            if (!UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceEnterPassWhenExit()) return true;

            if (LoginViewModel.Instance.CurrentUserLogin.Id == UserAndSecuritySettingViewModel.defaultGuestId) return true;
            return EnterPasswordViewModel.Instance.CheckExitPass();
        }

        /// <summary>
        /// Set IsPause = isPause for all camera thread
        /// </summary>
        /// <param name="isPause"></param>
        public static void SetPauseCPlusPlusThread(bool isPause)
        {
            // Set pause for all thread
            CameraWrapper.UpdateIsPauseThread(isPause);
        }

        /// <summary>
        /// Pause SDL render
        /// </summary>
        public static void PauseSDLRender()
        {
            // The pause flag is not set while the setting view is active; ResumeSDLRender follows
            // the same rule.
            if (Global.ViewMode != VIEW_MODE_ENUM.SETTING)
            {
                GlobalUlti.UltiFunctions.IsPauseRender = true;
            }
        }

        /// <summary>
        /// Resume SDL render
        /// </summary>
        public static void ResumeSDLRender()
        {
            // Clears the pause flag 100 ms later on a background thread instead of right away.
            if (Global.ViewMode != VIEW_MODE_ENUM.SETTING)
            {
                Global.AsyncProcess(new System.Action(() =>
                {
                    GlobalUlti.UltiFunctions.IsPauseRender = false;
                }), 100);
            }
        }

        /// <summary>
        /// Thông báo log
        /// </summary>
        /// <param name="logMsg"></param>
        /// <param name="lineNumber"></param>
        /// <param name="callerFunction"></param>
        public static void WriteLog(string logMsg, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string callerFunction = null)
        {
            // The compiler fills in the caller's line number and member name; "Global" is used
            // when no member name is available.
            GlobalUlti.UltiFunctions.WriteLiveViewLog2(logMsg, callerFunction ?? "Global", lineNumber);
        }

        /// <summary>
        /// Thông báo log
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="lineNumber"></param>
        /// <param name="callerFunction"></param>
        public static void WriteLog(Exception ex, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string callerFunction = null)
        {
            // The message always contains the outer and, if present, the inner exception message;
            // the stack trace is added only in debug mode.
            String msg = ex.Message;
            if (ex.InnerException != null)
            {
                msg += "\n InnerException = " + ex.InnerException.Message;
            }

            if (GlobalUlti.UltiFunctions.IsWriteDebugLog)
            {
                msg += "\n StackTrace = " + ex.StackTrace;
            }

            GlobalUlti.UltiFunctions.WriteLiveViewLog2(msg, callerFunction ?? "Global", lineNumber);
        }

        /// <summary>
        /// Returns the line number of the call site, filled in by the compiler.
        /// </summary>
        public static int GetCurrentLineNumber([CallerLineNumber] int lineNumber = 0)
        {
            return lineNumber;
        }

        /// <summary>
        /// Thông báo debug log
        /// </summary>
        /// <param name="logMsg"></param>
        public static void WriteDebugLog(string logMsg, params object[] p)
        {
            // Does nothing unless debug logging is on. string.Format is applied only when
            // arguments are given, so a message containing braces and no arguments is logged
            // unchanged.
            if (GlobalUlti.UltiFunctions.IsWriteDebugLog)
            {
                if (p.Length > 0)
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(string.Format(logMsg, p), "Global");
                }
                else
                {
                    GlobalUlti.UltiFunctions.WriteLiveViewLog2(logMsg, "Global");
                }
            }
        }

        /// <summary>
        /// Get window handle of camera's view
        /// </summary>
        /// <param name="cameraId">channel mode = -1, not channel mode > 1</param>
        /// <param name="viewMode"></param>
        /// <returns>Return zero or null window handle</returns>
        public static IntPtr GetChannelHandle(int cameraId, VIEW_MODE_ENUM viewMode)
        {
            // NONE asks the live view for the handle; the listed modes ask their view control. Any
            // other mode, including ALPR, leaves activePlayerGroup null and returns IntPtr.Zero.
            if (viewMode == VIEW_MODE_ENUM.NONE)
            {
                return ALPRViewModel.Instance.GetChannelHandle(cameraId);
            }
            else
            {
                ViewUserControl activePlayerGroup = null;

                switch (viewMode)
                {
                    case VIEW_MODE_ENUM.SETTING:
                        activePlayerGroup = SettingViewModel.Instance.GetViewUserControl();
                        break;

                    case VIEW_MODE_ENUM.PLAYBACK:
                        activePlayerGroup = PlaybackViewModel.Instance.GetViewUserControl();
                        break;

                    case VIEW_MODE_ENUM.SERVICE:
                        activePlayerGroup = ALPRServiceView.Instance.GetViewUserControl();
                        break;
                    case VIEW_MODE_ENUM.IMAGE_PROCESSING:
                        activePlayerGroup = CameraSettingViewModel.Instance.ImgProcessingSettingUserControl.ViewUserControl;
                        break;
                }

                return activePlayerGroup?.GetHandle(cameraId) ?? IntPtr.Zero;
            }
        }

        /// <summary>
        /// Get view user control camera for custom mode or channel mode
        /// </summary>
        /// <param name="cameraId"></param>
        /// <param name="viewMode"></param>
        /// <returns></returns>
        public static Camera GetViewUserControlCamera(int cameraId, VIEW_MODE_ENUM viewMode)
        {
            // Unlike GetChannelHandle, ALPR is handled like NONE here. Unlisted modes return null.
            if (viewMode == VIEW_MODE_ENUM.NONE || viewMode == VIEW_MODE_ENUM.ALPR)
            {
                return ALPRViewModel.Instance.GetChannelCamera(cameraId);
            }
            else
            {
                ViewUserControl activePlayerGroup = null;

                switch (viewMode)
                {
                    case VIEW_MODE_ENUM.SETTING:
                        activePlayerGroup = SettingViewModel.Instance.GetViewUserControl();
                        break;

                    case VIEW_MODE_ENUM.PLAYBACK:
                        activePlayerGroup = PlaybackViewModel.Instance.GetViewUserControl();
                        break;

                    case VIEW_MODE_ENUM.SERVICE:
                        activePlayerGroup = ALPRServiceView.Instance.GetViewUserControl();
                        break;
                    case VIEW_MODE_ENUM.IMAGE_PROCESSING:
                        activePlayerGroup = CameraSettingViewModel.Instance.ImgProcessingSettingUserControl.ViewUserControl;
                        break;
                }

                return activePlayerGroup?.FindCameraById(cameraId);
            }
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncThread(Action callback, int sleepTimeMS = 500)
        {
            // With 0 the callback is queued on the main form right away without a thread.
            // Otherwise a background thread sleeps first, then queues it. The caller never waits.
            if (sleepTimeMS == 0)
            {
                mainForm.BeginMainFormInvoke(callback);
                return;
            }

            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                // Chờ sleep time
                System.Threading.Thread.Sleep(sleepTimeMS);

                // Update UI 
                mainForm.BeginMainFormInvoke(callback);
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncThread(this Control control, Action callback, int sleepTimeMS = 500)
        {
            // Extension form bound to a specific control. BeginInvoke errors, such as a control
            // without a handle or already disposed, are swallowed and the callback is silently
            // dropped.
            if (sleepTimeMS == 0)
            {
                try
                {
                    control.BeginInvoke(callback);
                    return;
                }
                catch { }
                return;
            }

            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                // Chờ sleep time
                System.Threading.Thread.Sleep(sleepTimeMS);

                // Update UI 
                BeginInvoker(control, callback);
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncThreadSafe(Control control, Action callback, int sleepTimeMS = 500)
        {
            // Same as the extension version, except that after the delay BeginInvokerSafe runs the
            // callback inline when the thread already owns the control.
            if (sleepTimeMS == 0)
            {
                try
                {
                    control.BeginInvoke(callback);
                    return;
                }
                catch { }
                return;
            }

            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                // Chờ sleep time
                System.Threading.Thread.Sleep(sleepTimeMS);

                // Update UI 
                BeginInvokerSafe(control, callback);
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncThread(Control control, Action callback, Func<bool> waitCon, int sleepTimeMS = 500)
        {
            // Sleeps at least once, then repeats while waitCon() is true; with 500 ms and a
            // condition that stays true for 1.2 s the callback is queued after about 1.5 s.
            // waitCon is evaluated on the background thread.
            if (sleepTimeMS == 0)
            {
                try
                {
                    control.BeginInvoke(callback);
                }
                catch { }
                return;
            }

            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                do
                {
                    // Chờ sleep time
                    System.Threading.Thread.Sleep(sleepTimeMS);
                } while (waitCon());


                // Update UI
                try
                {
                    control.BeginInvoke(callback);
                }
                catch
                {
                }
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Thực hiện hành động bất đồng bộ runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void BeginInvoker(this Control control, Action callback)
        {
            // Always queues the callback asynchronously, even from the UI thread; failures are
            // ignored.
            try
            {
                control.BeginInvoke(callback);
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động bất đồng bộ runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void BeginInvokerSafe(Control control, Action callback)
        {
            // Queues the callback when called from another thread and runs it directly on the
            // owning thread; failures, including those thrown by the callback itself, are
            // swallowed.
            try
            {
                if (control.InvokeRequired)
                {
                    control.BeginInvoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void Invoker(Control control, Action callback)
        {
            // Blocks the calling thread until the callback has run on the control's thread;
            // exceptions are swallowed.
            try
            {
                if (control.InvokeRequired)
                {
                    control.Invoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void InvokerSafe(Control control, Action callback)
        {
            // Despite the name this does not block: off the UI thread it queues with BeginInvoke,
            // the same as BeginInvokerSafe.
            try
            {
                if (control.InvokeRequired)
                {
                    control.BeginInvoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void MainFormInvoker(Action callback)
        {
            // Waits for the callback on the main form's thread. If mainForm is still null, the
            // resulting exception is swallowed and the callback does not run.
            try
            {
                if (mainForm.FormControl.InvokeRequired)
                {
                    mainForm.FormControl.Invoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động bất đồng bộ runtime
        /// </summary>
        /// <param name="callback"></param>
        public static void MainFormBeginInvoker(Action callback)
        {
            // Non-blocking version of MainFormInvoker, with the same behaviour when mainForm is
            // null.
            try
            {
                if (mainForm.FormControl.InvokeRequired)
                {
                    mainForm.FormControl.BeginInvoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncProcess(Action callback, int sleepTimeMS = 500)
        {
            // The callback runs on the background thread itself, never on the UI thread, so it
            // must marshal any control access on its own.
            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                if (sleepTimeMS == 0)
                {
                    callback();
                }
                else
                {
                    // Chờ sleep time
                    System.Threading.Thread.Sleep(sleepTimeMS);

                    // Update UI 
                    callback();
                }
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Thực hiện hành động trong background thread
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="sleepTimeMS">nếu 0 thực hiện hành động trực tiếp</param>
        public static void AsyncMainFormProcess(Action callback, int sleepTimeMS = 500)
        {
            // Always starts a thread, even for 0, and then queues the callback on the main form.
            BackgroundThread backgroundThread = new BackgroundThread(() =>
            {
                if (sleepTimeMS == 0)
                {
                    mainForm.BeginMainFormInvoke(callback);
                }
                else
                {
                    // Chờ sleep time
                    System.Threading.Thread.Sleep(sleepTimeMS);

                    // Update UI 
                    mainForm.BeginMainFormInvoke(callback);
                }
            });

            backgroundThread.Start();
        }

        /// <summary>
        /// Hiển thị waitting spinner
        /// </summary>
        /// <param name="doWork"></param>
        /// <param name="msg">Message</param>
        public static void ShowWaittingSpinner(Action doWork, String msg = "PLEASE_WAIT")
        {
            // msg is a resource key resolved here. The worker thread starts before the dialog is
            // shown, and its short sleep gives the UI thread time to display the spinner.
            // Exceptions close the spinner and raise a notification; the finally block closes it
            // again, guarded by IsShowing.
            msg = StringResources.Find(msg);
            WaittingSpinner loadingSpinner = new WaittingSpinner(msg, FormStartPosition.CenterParent);
            BackgroundThread loadingThread = new BackgroundThread(() =>
            {
                // Giữ dialog show để chờ user action
                Thread.Sleep(100);

                try
                {
                    // Dowork ...
                    doWork();
                }
                catch (Exception ex)
                {
                    mainForm.MainFormInvoke(new Action(() =>
                    {
                        if (loadingSpinner.IsShowing)
                        {
                            loadingSpinner.Close();
                        }
                    }));

                    Notification.ErrorInvoke(ex, 5000);
                }
                finally
                {
                    // Đóng dialog
                    try
                    {
                        mainForm.MainFormInvoke(new Action(() =>
                        {
                            if (loadingSpinner.IsShowing)
                            {
                                loadingSpinner.Close();
                            }
                        }));
                    }
                    catch (Exception)
                    {
                    }
                }
            });

            // Hiển thị WaittingSpinner
            loadingThread.Start();
            // The spinner is shown after the worker has been started; the worker closes it through
            // the main form once doWork ends.
            loadingSpinner.ShowCustomDialog(false);
        }

        /// <summary>
        /// Hiển thị waitting spinner
        /// </summary>
        /// <param name="doWork"></param>
        /// <param name="msg">Message</param>
        public static bool ShowWaittingSpinner2(Func<bool> doWork, String msg = "PLEASE_WAIT")
        {
            // Same flow as ShowWaittingSpinner with a 50 ms start delay. It returns whatever the
            // worker has stored in result when ShowCustomDialog returns, and false after an
            // exception in doWork.
            msg = StringResources.Find(msg);
            bool result = false;
            WaittingSpinner loadingSpinner = new WaittingSpinner(msg, FormStartPosition.CenterParent);
            BackgroundThread loadingThread = new BackgroundThread(() =>
            {
                // Giữ dialog show để chờ user action
                Thread.Sleep(50);

                try
                {
                    // Dowork ...
                    result = doWork();
                }
                catch (Exception ex)
                {
                    mainForm.MainFormInvoke(new Action(() =>
                    {
                        if (loadingSpinner.IsShowing)
                        {
                            loadingSpinner.Close();
                        }
                    }));

                    Notification.ErrorInvoke(ex, 5000);

                    result = false;
                }
                finally
                {
                    // Đóng dialog
                    try
                    {
                        mainForm.MainFormInvoke(new Action(() =>
                        {
                            if (loadingSpinner.IsShowing)
                            {
                                loadingSpinner.Close();
                            }
                        }));
                    }
                    catch (Exception)
                    {
                    }
                }
            });

            // Hiển thị WaittingSpinner
            loadingThread.Start();
            // result is read only after this call returns.
            loadingSpinner.ShowCustomDialog(false);

            return result;
        }

        /// <summary>
        /// Ngừng thread trong thời gian timeOut
        /// </summary>
        /// <param name="timeOut">Millisecond</param>
        /// <returns></returns>
        public static bool Sleep(int timeOut)
        {
            // Sleeps in one-second steps, checking the exit flag before each. The loop runs
            // floor(timeOut/1000)+1 times: 2500 gives 3 s and 0 gives 1 s. Returns false once the
            // app has begun exiting.
            for (int i = timeOut; i >= 0; i -= 1000)
            {
                if (GlobalProvider.IsAppExited) break;

                Thread.Sleep(1000);
            }

            return !GlobalProvider.IsAppExited;
        }

        /// <summary>
        /// The form is created only when the security password check passes, and IsDebugFormShowing
        /// is set at the same moment.
        /// </summary>
        public static DebugForm DebugFrm = null;
        public static bool IsDebugFormShowing = false;
        public static void ShowDebugForm()
        {
            if (EnterPasswordViewModel.Instance.CheckSecurityPass())
            {
                DebugFrm = new DebugForm();
                IsDebugFormShowing = true;
                DebugFrm.Show();
            }
        }

        public static void ShowSyncConfigForm()
        {
            // Shows the sync settings modally, then disposes the dialog and the user control it
            // hosted.
            SyncSettingUserControl uc = new SyncSettingUserControl();
            DialogForm frm = new DialogForm(uc, "BACK", false);
            frm.ShowDialog();
            frm.Dispose();
            uc.Dispose();
        }
    }
}
