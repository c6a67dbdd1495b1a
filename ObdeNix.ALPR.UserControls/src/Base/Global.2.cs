/*
 * Defines the app-wide enums and a static hub that starts the client, routes embedded web-server
 * requests, manages a helper supervisor process, writes logs and moves callbacks between threads.
 * InitializeAll reads the application configuration and applies the license held in
 * LicenseKeyInfo. It then migrates the database, starts the native wrapper and registers its
 * callback, and finally starts the API/server and storage settings and the worker service.
 * LicenseKeyInfo should be filled by IsValidLicenseKey before InitializeAll, because
 * ApplyLicenseKeyInfo reads it once to set LPR support and the channel limit. Many UI and license
 * helpers go through the static mainForm, so it must be assigned before they are used. ExitApp
 * sets the exit flag that Sleep polls, then shuts down servers, settings, cameras and the native
 * wrapper.
 */
using ObdeNix.ALPR.Core.Model;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Constants;
using ObdeNix.ALPR.UserControls.Controls.Common.ToolBars;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Camera.ALPR;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.LicenseKey.Core;
using LanbeRio;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GlobalUlti;
using System.Runtime.CompilerServices;
using ObdeNix.ALPR.UserControls.ViewModels.Notification;

namespace ObdeNix.ALPR.UserControls.Base
{
    public enum DIALOG_BUTTON_ENUM
    {
        SAVE,
        CANCEL,
        APPLY
    }
    public enum RESULT_CODE_ENUM
    {
        OK,
        IGNORE,
        FAIL
    }
    /// <summary>
    /// The three forcing options are 1, 2 and 4, so each has its own bit; NONE is 0.
    /// </summary>
    public enum SECURITY_ENUM
    {
        NONE,
        FORCE_LOGIN_WHEN_STARTUP,
        FORCE_ENTER_PASS_WHEN_EXIT,
        FORCE_ENTER_PASS_WHEN_GOTO_SETTING = 4
    }
    /// <summary>
    /// Single-grid values equal the number in the name; each _2 variant is 1000 plus its base
    /// number, so DIVISION_8_2 is 1008 and never collides with a plain value.
    /// </summary>
    public enum DIVISION_ENUM
    {
        NONE,
        DIVISION_1 = 1,
        DIVISION_2 = 2,
        DIVISION_4 = 4,
        DIVISION_5 = 5,
        DIVISION_6 = 6,
        DIVISION_8 = 8,
        DIVISION_9 = 9,
        DIVISION_12 = 12,
        DIVISION_13 = 13,
        DIVISION_16 = 16,
        DIVISION_25 = 25,
        DIVISION_36 = 36,
        DIVISION_64 = 64,
        DIVISION_100 = 100,
        DIVISION_144 = 144,

        DIVISION_2_2 = 1002,
        DIVISION_5_2 = 1005,
        DIVISION_6_2 = 1006,
        DIVISION_8_2 = 1008,
        DIVISION_12_2 = 1012
    }
    /// <summary>
    /// NONE (-1) is the start value of Global.ViewMode; GetChannelHandle serves ALPR, PLAYBACK,
    /// SETTING and SERVICE, while HISTORY and NONE get IntPtr.Zero.
    /// </summary>
    public enum VIEW_MODE_ENUM
    {
        NONE = -1,
        ALPR = 0,
        PLAYBACK = 1,
        SETTING = 2,
        HISTORY = 3,
        SERVICE = 4
    }


    public enum CAMERA_TYPE_ENUM
    {
        ONVIF,
        RTSP,
        FILE,
        AXIS_PTZ,
        AXIS_URL
    }

    public enum CAMERA_TREEVIEW_ITEM_TYPE_ENUM
    {
        NONE,
        GROUP,
        CAMERA,
        CAMERA_GROUP
    }


    public enum FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM
    {
        NONE,
        PRIVATE,
        SHARE,
        GROUP,
        VIEW
    }

    public enum SETTING_PAGE_ENUM
    {
        APP_SETTING,
        CAMERA_SETTING,
        STORAGE_RECORD_SETTING,
        API_SERVER_SETTING,
        ACTION_NOTIFY_SETTING,
        USER_SECURITY_SETTING
    }

    /// <summary>
    /// Every non-zero value is a distinct power of two, so a set of permissions fits in one integer
    /// by OR and is tested by AND, e.g. 1 | 512 = 513 allows both the settings page and the user
    /// settings page.
    /// </summary>
    public enum USER_PERMISSION_ENUM
    {
        NONE = 0,

        ALLOW_ACCESS_SETTING_PAGE = 1,
        ALLOW_ACCESS_HISTORY_PAGE = 2,

        ALLOW_ADD_CAMERA_TO_CHANNEL = 4,
        ALLOW_REMOVE_CAMERA_IN_CHANNEL = 8,

        ALLOW_ACCESS_CAMERA_SETTING_PAGE = 16,
        ALLOW_CREATE_CAMERA_IN_SETTING_PAGE = 64,
        ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE = 128,
        ALLOW_DELETE_CAMERA_IN_SETTING_PAGE = 256,

        ALLOW_ACCESS_USER_SETTING_PAGE = 512,
        ALLOW_CREATE_USER_IN_SETTING_PAGE = 1024,
        ALLOW_UPDATE_USER_IN_SETTING_PAGE = 2048,
        ALLOW_DELETE_USER_IN_SETTING_PAGE = 4096,

        ALLOW_ACCESS_API_SERVER_SETTING_PAGE = 8192,
        ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE = 16384,

        ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE = 32768,
        ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE = 65536,

        ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE = 131072,
        ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE = 262144,

        ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE = 524288

    }

    public enum VIEW_EVENT_TYPE_ENUM
    {
        ADD_CAMERA,
        REMOVE_CAMERA,
        CHANGE_DIVISION,
        CAMERA_CONNECTED,
        CAMERA_LOST_CONNECT,
        FULL_SCREEN_CHANGED,
        CHANNEL_ACTIVED,
        CHANNEL_UNACTIVED,
        SWAP_CHANNEL
    }

    /// <summary>
    /// All members are static, so the flags and mainForm here are shared by the whole process.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// Launcher executable that StartSupervisorApp and RestartApp run from the base directory;
        /// both do nothing when it is missing there.
        /// </summary>
        private const string wakeUpApplicationName = "ObdeNix.WakeUpApplication.exe";
        private const string japaneseALPRServerAppName = "Japanese.ALPR.Server.exe";
        /// <summary>
        /// Process that the supervisor helpers check, kill and pass to the launcher, always looked
        /// up in the app's base directory.
        /// </summary>
        public const string SupervisorAppName = "Supervision.exe";
        public const string ObdeNixCommandAppName = "ObdeNix.Command";

        /// <summary>
        /// Stays null until IsValidLicenseKey gets a license; while null, IsVMS is false and
        /// ApplyLicenseKeyInfo turns LPR support off.
        /// </summary>
        public static RegeditLicenseKeyInfo LicenseKeyInfo { get; set; } = null;
        /// <summary>
        /// Set only by ParseArguments.
        /// </summary>
        public static bool IsAutoLogin { get; private set; } = false;
        /// <summary>
        /// Same test GetAppTitle uses for its SLAVE suffix: this instance is not master and a
        /// master web address is set.
        /// </summary>
        public static bool IsSlaveServer { get { return !APIAndServerSettingViewModel.Instance.Setting.IsMaster && !string.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.MasterWebAddress); } }
        public static bool AllowUpdateCheckOutHistory { get; private set; } = false;
        public static string ReplaceL02LD { get; private set; } = "";
        public static VIEW_MODE_ENUM ViewMode { get; set; } = VIEW_MODE_ENUM.NONE;
        public static bool PreventAutoUpdate { get; private set; } = false;
        /// <summary>
        /// Needs both a loaded license and its camera monitoring feature; AppTitle picks its text
        /// from this.
        /// </summary>
        public static bool IsVMS { get { return LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.SUPPORT_CAMERA_MONITORING); } }
        /// <summary>
        /// Reflects the value ApplyLicenseKeyInfo writes during InitializeAll.
        /// </summary>
        public static bool IsSupportLPR { get { return GlobalProvider.IsSupportLPR; } }
        public static string AppTitle { get { return IsVMS ? "OBDENIX VMS CLIENT" : "OBDENIX ALPR CLIENT"; } }

        public static int ChannelToolBarHeight { get; set; } = 16;

        /// <summary>
        /// Main window used by the license, invoke and spinner helpers; it must be set before any
        /// of them runs.
        /// </summary>
        public static IMainForm mainForm = null;

        /// <summary>
        /// Order matters: ReadAppConfig fills the debug, GPU and camera view values first, and
        /// ApplyLicenseKeyInfo must run before CSharpWrapper.InitAll because InitAll receives
        /// GlobalProvider.IsSupportLPR, which ApplyLicenseKeyInfo sets.
        /// </summary>
        public static void InitializeAll()
        {
            ReadAppConfig();
            ApplyLicenseKeyInfo();
            SetMaxCameraViewWidth();
            // Migration errors are shown as a notification and not rethrown, so startup continues
            // even when the update fails.
            InitializeDatabase();

            CSharpWrapper.InitAll(GlobalProvider.IsSupportLPR);

            // Registers the managed callback with the native library, so native messages reach
            // CSWrapperClass.CSWrapperFuntion.
            SetCSWrapperFuntion(csWrapperFuntion);

            APIAndServerSettingViewModel.Instance.InitializeAll();
            StorageRecordSettingViewModel.Instance.InitializeAll();
            WorkerService.Instance.Start();


            StartJapaneseALPRServerApp();
        }

        private static void SetMaxCameraViewWidth()
        {
        }

        /// <summary>
        /// Reads option/value pairs: --skey sets the auto-login key and --language the language
        /// number, and a later duplicate wins. With no arguments nothing changes and nothing is
        /// saved; otherwise the language is always saved, even when unchanged.
        /// </summary>
        public static void ParseArguments(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return;
            }
            string skey = string.Empty;
            // The stored language is the starting value, so without --language it is saved back
            // unchanged.
            int language = (int)AppSettingViewModel.Instance.Setting.Language;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--skey")
                {
                    skey = args[i + 1].Trim();
                }
                else if (args[i] == "--language")
                {
                    language = Utils.ParseInt(args[i + 1].Trim(), language);
                }
            }
            // Auto-login is on only when the trimmed --skey value equals this exact key; any other
            // value, or no --skey, turns it off.
            IsAutoLogin = skey == "AUTO_LOGIN_KEY_PLACEHOLDER";
            AppSettingViewModel.Instance.Setting.Language = (LANGUAGE_ENUM)language;
            // Persists the possibly changed language setting.
            AppSettingViewModel.Instance.SaveSettingForce();
        }

        public static void InitializeLanguage()
        {
            // Loads string resources from the Internationalization source for the stored language;
            // call it after ParseArguments so a --language option takes effect.
            StringResources.SetLanguage(AppSettingViewModel.Instance.Setting.Language, "Internationalization");
        }

        /// <summary>
        /// Reloads the license for mainForm.AppType into LicenseKeyInfo. A null result opens the
        /// activation app in English and returns false. An exception shows an error box and returns
        /// false, leaving LicenseKeyInfo as it was before the call.
        /// </summary>
        public static bool IsValidLicenseKey()
        {
            try
            {
                LicenseKeyInfo = new LicenseKeyCore().GetLicenseKeyInfo(mainForm.AppType);
                if (LicenseKeyInfo == null)
                {
                    OpenLicenseKeyActivationApp(LANGUAGE_ENUM.ENGLISH);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// Passes the current AppTitle, which depends on whether LicenseKeyInfo is loaded.
        /// </summary>
        public static void OpenLicenseKeyActivationApp(LANGUAGE_ENUM lang)
        {
            new LicenseKeyCore().OpenLicenseKeyActivationApp(mainForm.AppType, AppTitle, lang);
        }

        /// <summary>
        /// Kept in a static field so the delegate handed to native code stays referenced and is not
        /// garbage collected while the native side may still call it.
        /// </summary>
        private static CSWrapperFuntionPrototype csWrapperFuntion = new CSWrapperFuntionPrototype(CSWrapperClass.CSWrapperFuntion);
        /// <summary>
        /// Signature must match the native callback prototype; WrapperEventArgs holds the same five
        /// values.
        /// </summary>
        public delegate void CSWrapperFuntionPrototype(CS_MSG_ENUM _msg, Object _param1, Object _param2, int _param3, int _param4);

        /// <summary>
        /// The StdCall convention must match how the native library declares the function.
        /// </summary>
        [DllImport("ObdeNix.ALPR.Core.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern void SetCSWrapperFuntion(CSWrapperFuntionPrototype _Pfunc);


        /// <summary>
        /// Dispatches an embedded web-server request by message type, passing obj through unchanged
        /// as the raw request text. Data requests return the view model's own APIResponse; message
        /// types without a case return a fresh, untouched APIResponse.
        /// </summary>
        public static APIResponse WebServerWrapperFunc(WRAPPER_MESSAGE_ENUM message, String obj)
        {
            APIResponse response = new APIResponse();
            switch (message)
            {
                case WRAPPER_MESSAGE_ENUM.RECOGNIZE:
                    // A null result leaves success unset and puts a fixed not-found text in
                    // message; any list, even an empty one, counts as success.
                    List<LicensePlateRecognitionResult2> result = CSharpWrapper.Recognition(obj);
                    if(result == null)
                    {
                        response.message = "Không tìm thấy biển số";
                    }
                    else
                    {
                        response.success = true;
                        response.message = result;
                    }                  
                    break;
                case WRAPPER_MESSAGE_ENUM.MASTER_RESURRECTED:
                    // Only notifies the worker service and always reports success.
                    WorkerService.Instance.MasterResurrected();
                    response.success = true;
                    break;
                case WRAPPER_MESSAGE_ENUM.MASTER_SETTING:
                    // Loads the current master settings and returns the whole container as the
                    // message.
                    MasterSettingContainer setting = new MasterSettingContainer();
                    setting.Load();
                    response.success = true;
                    response.message = setting;
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_API_CAMERAS:
                    response = CameraSettingViewModel.Instance.GetApiCameras(obj);
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_API_RECORD_DATAS:
                    response = RecordCameraViewModel.Instance.GetApiRecordDatas(obj);
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_API_DAY_RECODS:
                    response = RecordCameraViewModel.Instance.GetApiDayRecords(obj);
                    break;
                case WRAPPER_MESSAGE_ENUM.GET_API_BOOKMARKS:
                    response = PlaybackBookmarkViewModel.Instance.GetApiBookmarks(obj);
                    break;
                case WRAPPER_MESSAGE_ENUM.SAVE_API_BOOKMARKS:
                    response = PlaybackBookmarkViewModel.Instance.SaveApiBookmark(obj);
                    break;
                case WRAPPER_MESSAGE_ENUM.DELETE_API_BOOKMARKS:
                    response = PlaybackBookmarkViewModel.Instance.DeleteApiBookmark(obj);
                    break;
            }
            return response;
        }

        /// <summary>
        /// Starts the supervisor through the launcher. Returns quietly when either executable is
        /// missing from the base directory or the supervisor is already running from it; errors are
        /// logged, not thrown.
        /// </summary>
        public static void StartSupervisorApp(String appName)
        {
            try
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!File.Exists(Path.Combine(appPath, Global.wakeUpApplicationName)) ||
                    !File.Exists(Path.Combine(appPath, Global.SupervisorAppName)))
                {
                    return;
                }

                if (ProcessHelper.IsProcessRunning(Global.SupervisorAppName, appPath))
                {
                    return;
                }

                string pname = ProcessHelper.GetCurrentProcessName() + ".exe";
                // E.g. appName Client in process App gives --app-name "Supervision.exe" --pname
                // "App.exe" --name "Client".
                string args = string.Format(" --app-name \"{0}\" --pname \"{1}\" --name \"{2}\" ", Global.SupervisorAppName, pname, appName);
                ProcessHelper.RunApplication(Global.wakeUpApplicationName, appPath, args, false);
            }
            catch (Exception ex)
            {
                WriteLog(ex);
            }
        }

        /// <summary>
        /// Asks the supervisor to exit over a named pipe and kills it when the reply is anything
        /// but ok or when any step throws.
        /// </summary>
        public static void StopSupervisorApp()
        {
            try
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!ProcessHelper.IsProcessRunning(Global.SupervisorAppName, appPath))
                {
                    return;
                }

                // The pipe name is the base directory with every run of non-letters removed, plus
                // SupervisorMsg, e.g. C:\App\Bin\ gives CAppBinSupervisorMsg, so each install
                // directory has its own pipe.
                using (NamedPipeClientHelper client = new NamedPipeClientHelper(Regex.Replace(appPath, "[^A-Za-z]+", string.Empty) + "SupervisorMsg"))
                {
                    var response = client.SendRequest("EXIT");
                    if (response != "ok")
                    {
                        ProcessHelper.KillProcess(Global.SupervisorAppName, appPath);
                    }
                }
            }
            catch
            {
                ProcessHelper.KillProcess(Global.SupervisorAppName, AppDomain.CurrentDomain.BaseDirectory);
            }
        }

        /// <summary>
        /// Any exception yields false; timeouts, recognised by their exact message text, are not
        /// logged.
        /// </summary>
        public static bool IsSupervisorRunning()
        {
            try
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                return ProcessHelper.IsProcessRunning(Global.SupervisorAppName, appPath);
            }
            catch (Exception ex)
            {
                if (ex.Message != "The operation has timed out.")
                {
                    WriteLog(ex);
                }
            }
            return false;
        }

        private static void StartJapaneseALPRServerApp()
        {
        }

        /// <summary>
        /// Prepends six spaces, then adds a role suffix. It adds SLAVE when this instance is not
        /// master and a master address is set, and MASTER when it is master and a slave address is
        /// set. There is no suffix otherwise, or when isAppendAppMode is false.
        /// </summary>
        public static string GetAppTitle(bool isAppendAppMode = true)
        {
            string appTitle = "      " + AppTitle;
            if (!isAppendAppMode)
            {
                return appTitle;
            }
            if (!APIAndServerSettingViewModel.Instance.Setting.IsMaster && !string.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.MasterWebAddress))
            {
                appTitle = appTitle + " - SLAVE";
            }
            else if (APIAndServerSettingViewModel.Instance.Setting.IsMaster && !string.IsNullOrEmpty(APIAndServerSettingViewModel.Instance.Setting.SlaveWebAddress))
            {
                appTitle = appTitle + " - MASTER";
            }
            return appTitle;
        }

        /// <summary>
        /// Only runs the launcher with this process's executable name and returns true; closing the
        /// current instance is left to the caller. Returns false without doing anything when the
        /// launcher is missing.
        /// </summary>
        public static bool RestartApp()
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(Path.Combine(appPath, Global.wakeUpApplicationName)))
            {
                return false;
            }

            string pname = ProcessHelper.GetCurrentProcessName() + ".exe";
            string args = string.Format("--app-name \"{0}\"", pname);
            ProcessHelper.RunApplication(Global.wakeUpApplicationName, appPath, args, false);
            return true;
        }

        /// <summary>
        /// Boolean keys are on only for the exact lowercase text true. VAProcessAreaTop,
        /// CameraViewWidth and CameraViewHeight must exist and be integers, or int.Parse throws and
        /// InitializeAll stops before the license and database steps.
        /// </summary>
        private static void ReadAppConfig()
        {
            UltiFunctions.IsWriteDebugLog = ConfigurationManager.AppSettings["Debug"] == "true";
            UltiFunctions.UseGPU = ConfigurationManager.AppSettings["UseGPU"] == "true";
            GlobalProvider.DebugCamera = ConfigurationManager.AppSettings["DebugCamera"] != "";
            GlobalProvider.DebugCameraIds = ConfigurationManager.AppSettings["DebugCamera"];
            GlobalProvider.VAProcessAreaTop = int.Parse(ConfigurationManager.AppSettings["VAProcessAreaTop"]);
            GlobalProvider.CameraViewWidth = int.Parse(ConfigurationManager.AppSettings["CameraViewWidth"]);
            GlobalProvider.CameraViewHeight = int.Parse(ConfigurationManager.AppSettings["CameraViewHeight"]);
            AllowUpdateCheckOutHistory = ConfigurationManager.AppSettings["UpdateCheckOut"] == "true";
            ReplaceL02LD = ConfigurationManager.AppSettings["ReplaceL02LD"];
            // PreventAutoUpdate stays false when the key is absent.
            PreventAutoUpdate = ConfigurationManager.AppSettings["PreventAutoUpdate"] != null ? ConfigurationManager.AppSettings["PreventAutoUpdate"] == "true" : false;
        }

        /// <summary>
        /// Without a license, LPR support and IsPhilipinCountryCode are off and the channel limit
        /// keeps its current value; with one, LPR is on for any country code except NONE.
        /// </summary>
        private static void ApplyLicenseKeyInfo()
        {
            GlobalProvider.IsSupportLPR = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode != ALPR_COUNTRY_ENUM.NONE;
            GlobalProvider.IsPhilipinCountryCode = LicenseKeyInfo != null && LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.PHILIPIN;

            COMMON_COST.maxChannelSupport = LicenseKeyInfo != null ? LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport : COMMON_COST.maxChannelSupport;
        }

        private static void InitializeDatabase()
        {
            try
            {
                new MigrationRepository().Update();
            }
            catch (Exception ex)
            {
                Notification.Error(string.Format("{0}: {1}", StringResources.Find("CREATE_DATABASE_FAIL"), ex.Message));
            }
        }

        /// <summary>
        /// Sets the exit flag first so Global.Sleep loops end early, then stops servers, saves
        /// settings, releases cameras and shuts the native wrapper last.
        /// </summary>
        public static void ExitApp(CloseReason closeReason)
        {
            GlobalProvider.IsAppExited = true;
            APIAndServerSettingViewModel.Instance.StopAllServer();
            AppSettingViewModel.Instance.SaveSettingForce();
            CameraService.Exit();
            CSharpWrapper.Exit();
        }

        /// <summary>
        /// Returns true without asking when the exit-password option is off or the logged-in user
        /// has Id 2; otherwise returns the result of the password prompt.
        /// </summary>
        public static bool CheckPassWhenExit()
        {
            if (!UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceEnterPassWhenExit())
            {
                return true;
            }
            if (LoginViewModel.Instance.CurrentUserLogin.Id == 2)
            {
                return true;
            }
            return EnterPasswordViewModel.Instance.CheckExitPass();
        }

        /// <summary>
        /// Does nothing in the settings view; elsewhere it pauses rendering at once.
        /// </summary>
        public static void PauseSDLRender()
        {
            if (ViewMode != VIEW_MODE_ENUM.SETTING)
            {
                CameraWrapper.SetPauseRender(true);
            }
        }
        /// <summary>
        /// Resumes rendering from a background thread after 100 ms, and never in the settings view.
        /// </summary>
        public static void ResumeSDLRender()
        {
            if (ViewMode != VIEW_MODE_ENUM.SETTING)
            {
                Global.AsyncProcess(() =>
                {
                    CameraWrapper.SetPauseRender(false);
                }, 100);
            }
        }

        /// <summary>
        /// Ghi log khi thao tác trong app
        /// </summary>
        /// <param name="logMsg"></param>
        /// <param name="lineNumber"></param>
        /// <param name="callerFunction"></param>
        public static void WriteLog(String logMsg, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] String callerFunction = null)
        {
            // Caller name and line come from the compiler attributes; Global is used when no
            // member name is supplied.
            UltiFunctions.WriteLiveViewLog2(logMsg, callerFunction ?? "Global", lineNumber);
        }

        /// <summary>
        /// Ghi log khi chương trình bị exception
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="lineNumber"></param>
        /// <param name="callerFunction"></param>
        public static void WriteLog(Exception ex, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] String callerFunction = null)
        {
            // Builds one entry from the message, one level of inner exception message, and the
            // stack trace only when debug logging is on.
            String logMsg = ex.Message;
            if (ex.InnerException != null)
            {
                logMsg += "\n InnerException = " + ex.InnerException.Message;
            }
            if (UltiFunctions.IsWriteDebugLog)
            {
                logMsg += "\n StackTrace = " + ex.StackTrace;
            }
            UltiFunctions.WriteLiveViewLog2(logMsg, callerFunction ?? "Global", lineNumber);
        }

        /// <summary>
        /// Writes nothing unless debug logging is on. string.Format runs only when arguments are
        /// given, so a message with braces and no arguments is logged as is; the line number is
        /// always 2.
        /// </summary>
        public static void WriteDebugLog(string logMsg, params Object[] p)
        {
            if (!UltiFunctions.IsWriteDebugLog)
            {
                return;
            }
            if (p.Length > 0)
            {
                UltiFunctions.WriteLiveViewLog2(string.Format(logMsg, p), "Global", 2);
            }
            else
            {
                UltiFunctions.WriteLiveViewLog2(logMsg, "Global", 2);
            }
        }

        /// <summary>
        /// Returns the native handle of a camera's channel in the given view, or IntPtr.Zero for
        /// NONE, HISTORY, or a view without a user control.
        /// </summary>
        public static IntPtr GetChannelHandle(int cameraId, VIEW_MODE_ENUM viewMode)
        {
            switch (viewMode)
            {
                case VIEW_MODE_ENUM.ALPR:
                    return ALPRViewModel.Instance.GetChannelHandle(cameraId);

                case VIEW_MODE_ENUM.PLAYBACK:
                case VIEW_MODE_ENUM.SETTING:
                case VIEW_MODE_ENUM.SERVICE:
                    ViewUserControl userControl = null;
                    switch (viewMode)
                    {
                        case VIEW_MODE_ENUM.SETTING:
                            userControl = SettingViewModel.Instance.GetViewUserControl();
                            break;
                        case VIEW_MODE_ENUM.PLAYBACK:
                            userControl = PlaybackViewModel.Instance.GetViewUserControl();
                            break;
                        case VIEW_MODE_ENUM.SERVICE:
                            userControl = ALPRServiceView.Instance.GetViewUserControl();
                            break;
                    }
                    if (userControl != null)
                    {
                        return userControl.GetHandle(cameraId);
                    }
                    break;
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// With 0 the callback is queued through mainForm right away; otherwise a background thread
        /// sleeps first, so the default posts it about 500 ms later.
        /// </summary>
        public static void AsyncThread(Action callback, int sleepTimeMS = 500)
        {
            if (sleepTimeMS == 0)
            {
                mainForm.BeginMainFormInvoke(callback);
            }
            else
            {
                new BackgroundThread(new ThreadStart(() =>
                {
                    Thread.Sleep(sleepTimeMS);
                    mainForm.BeginMainFormInvoke(callback);
                })).Start();
            }
        }

        /// <summary>
        /// Same timing as the main-form overload but posts to the given control; BeginInvoke
        /// failures, such as a control with no handle yet or already disposed, are swallowed.
        /// </summary>
        public static void AsyncThread(Control control, Action callback, int sleepTimeMS = 500)
        {
            if (sleepTimeMS == 0)
            {
                try
                {
                    control.BeginInvoke(callback);
                }
                catch { }
            }
            else
            {
                new BackgroundThread(new ThreadStart(() =>
                {
                    Thread.Sleep(sleepTimeMS);
                    Global.BeginInvoker(control, callback);
                })).Start();
            }
        }

        /// <summary>
        /// Sleeps at least one interval, then keeps sleeping while waitCon returns true, checking
        /// it on the background thread. E.g. with 500 ms and a condition that turns false at 1.2 s,
        /// the callback is posted after about 1.5 s. With 0, waitCon is ignored and the callback is
        /// posted at once.
        /// </summary>
        public static void AsyncThread(Control control, Action callback, Func<bool> waitCon, int sleepTimeMS = 500)
        {
            if (sleepTimeMS == 0)
            {
                try
                {
                    control.BeginInvoke(callback);
                }
                catch { }
            }
            else
            {
                BackgroundThread thread = new BackgroundThread(new ThreadStart(() =>
                {
                    do
                    {
                        Thread.Sleep(sleepTimeMS);
                    }
                    while (waitCon());
                    try
                    {
                        control.BeginInvoke(callback);
                    }
                    catch { }
                }));
                thread.Start();
            }
        }

        /// <summary>
        /// Always queues, even when already on the control's thread, and ignores any failure.
        /// </summary>
        public static void BeginInvoker(Control control, Action callback)
        {
            try
            {
                control.BeginInvoke(callback);
            }
            catch { }
        }

        /// <summary>
        /// Runs the callback inline on the control's thread and queues it otherwise; exceptions,
        /// including those from an inline callback, are swallowed.
        /// </summary>
        public static void BeginInvokerSafe(Control control, Action callback)
        {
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
        /// Blocks the calling thread until the callback has run on the control's thread; exceptions
        /// from the call or the callback are swallowed.
        /// </summary>
        public static void Invoker(Control control, Action callback)
        {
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
        /// Same as Invoker, applied to mainForm.FormControl.
        /// </summary>
        public static void MainFormInvoker(Action callback)
        {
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
        /// Runs the callback on a new background thread, not the UI thread, after an optional
        /// delay; its exceptions are not caught here.
        /// </summary>
        public static void AsyncProcess(Action callback, int sleepTimeMS = 500)
        {
            new BackgroundThread(new ThreadStart(() =>
            {
                if (sleepTimeMS == 0)
                {
                    callback();
                }
                else
                {
                    Thread.Sleep(sleepTimeMS);
                    callback();
                }
            })).Start();
        }

        /// <summary>
        /// Like the main-form AsyncThread, except that even a zero delay posts from a new
        /// background thread.
        /// </summary>
        public static void AsyncMainFormProcess(Action callback, int sleepTimeMS = 500)
        {
            new BackgroundThread(new ThreadStart(() =>
            {
                if (sleepTimeMS == 0)
                {
                    mainForm.BeginMainFormInvoke(callback);
                }
                else
                {
                    Thread.Sleep(sleepTimeMS);
                    mainForm.BeginMainFormInvoke(callback);
                }
            })).Start();
        }

        /// <summary>
        /// Shows a spinner while doWork runs on a background thread. The 100 ms pause gives
        /// ShowCustomDialog time to display it, since the close calls act only when IsShowing is
        /// true. An exception closes the spinner and is reported; the finally block closes it again
        /// if still open and ignores any error from doing so.
        /// </summary>
        public static void ShowWaittingSpinner(Action doWork, String msg = "PLEASE_WAIT")
        {
            msg = StringResources.Find(msg);
            WaittingSpinner loadingSpinner = new WaittingSpinner(msg, FormStartPosition.CenterParent);
            BackgroundThread thread = new BackgroundThread(new ThreadStart(() =>
            {
                Thread.Sleep(100);
                try
                {
                    doWork();
                }
                catch (Exception ex)
                {
                     mainForm.MainFormInvoke(() =>{ if (loadingSpinner.IsShowing) { loadingSpinner.Close(); } });
                    Notification.ErrorInvoke(ex);
                }
                finally
                {
                    try
                    {
                        mainForm.MainFormInvoke(() => { if (loadingSpinner.IsShowing) { loadingSpinner.Close(); } });
                    }
                    catch (Exception)
                    {
                    }
                }
            }));
            thread.Start();
            loadingSpinner.ShowCustomDialog(false);
        }

        /// <summary>
        /// Same as ShowWaittingSpinner but returns doWork's result, or false on exception, with a
        /// 50 ms head start; result is read after ShowCustomDialog returns.
        /// </summary>
        public static bool ShowWaittingSpinner2(Func<bool> doWork, String msg = "PLEASE_WAIT")
        {
            msg = StringResources.Find(msg);
            bool result = false;
            WaittingSpinner loadingSpinner = new WaittingSpinner(msg, FormStartPosition.CenterParent);
            BackgroundThread thread = new BackgroundThread(new ThreadStart(() =>
            {
                Thread.Sleep(50);
                try
                {
                    result = doWork();
                }
                catch (Exception ex)
                {
                    mainForm.MainFormInvoke(() => { if (loadingSpinner.IsShowing) { loadingSpinner.Close(); } });
                    Notification.ErrorInvoke(ex);
                    result = false;
                }
                finally
                {
                    try
                    {
                        mainForm.MainFormInvoke(() => { if (loadingSpinner.IsShowing) { loadingSpinner.Close(); } });
                    }
                    catch (Exception)
                    {
                    }
                }
            }));
            thread.Start();
            loadingSpinner.ShowCustomDialog(false);
            return result;
        }

        /// <summary>
        /// Sleeps in 1 s steps and stops early once the app is exiting. It sleeps
        /// floor(timeOut/1000)+1 times: 2500 gives i = 2500, 1500, 500, about 3 s; 0 still sleeps 1
        /// s; a negative value does not sleep. Returns false when the app is exiting.
        /// </summary>
        public static bool Sleep(int timeOut)
        {
            for (int i = timeOut; i >= 0; i -= 1000)
            {
                if (GlobalProvider.IsAppExited)
                {
                    break;
                }
                Thread.Sleep(1000);
            }
            return !GlobalProvider.IsAppExited;
        }

        /// <summary>
        /// Shows the form without blocking the caller.
        /// </summary>
        public static void ShowTestForm()
        {
            new TestForm().Show();
        }
    }
}
