/*
 * Manages a separate plate-recognition server process that runs from the ext_lib folder, and the
 * named-pipe link used to send it images and read back results. A shared singleton owns the pipe,
 * the init flags and the warning throttles. Detection and re-init calls go through _lockDetect and
 * lazily start the server: any old process is killed, a new one is launched with the pipe name, an
 * attribute flag and the model file names, and then a handshake is made. Error messages from the
 * server drive warnings, webhook reports, delayed re-inits or an app restart. The model files and
 * their download are checked against the camera settings, which also decide whether the server is
 * needed at all.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    /// <summary>
    /// Holds the client state for one server process. _isInit means a handshake succeeded and the
    /// pipe streams are usable, and _isIniting is set only while InitializeLPRServerLib is running.
    /// </summary>
    public class JPLPRServerViewModel
    {
        /// <summary>
        /// Describes one model file: where it is downloaded from and the file name it is saved
        /// under in ext_lib, which is also the name passed to the server.
        /// </summary>
        public class AIModelInfo
        {
            public string Name { get; private set; }
            public string DownloadUrl { get; set; }

            /// <summary>
            /// Takes the text after the last '/' in the URL, so a URL ending in '/' gives an empty
            /// Name, and a null DownloadUrl throws.
            /// </summary>
            private void ParseName()
            {
                var values = DownloadUrl.Split(new char[] { '/' });
                Name = values[values.Length - 1];
            }

            public AIModelInfo()
            {

            }

            public AIModelInfo(string downloadUrl)
            {
                DownloadUrl = downloadUrl;
                ParseName();
            }

            /// <summary>
            /// The given name gets ".onnx" appended and the URL is not parsed, so the saved file
            /// name can differ from the URL's file name.
            /// </summary>
            public AIModelInfo(string downloadUrl, string name)
            {
                DownloadUrl = downloadUrl;
                Name = name + ".onnx";
            }
        }

        /// <summary>
        /// Counts failures between webhook reports. Starting at 100 means the second failure sends
        /// one (100 &gt; 100 is false, then 101 &gt; 100 is true). After a reset to 0, the 102nd
        /// failure sends the next one.
        /// </summary>
        private short _sendDiscordTimes = 100;
        private string _modelRootPath;

        public bool InstalledLib;
        public bool DownloadingLib;
        /// <summary>
        /// Shared by HandleDetectMessage (5 s window) and ShowWarning (10 s window), so a warning
        /// from either one also mutes the other.
        /// </summary>
        private DateTime _lastShowWarningTime = DateTime.Now;
        private bool _isInit;
        private bool _isIniting;
        /// <summary>
        /// MinValue lets the first AutoReInit call pass its 10-second throttle.
        /// </summary>
        private DateTime _lastReinitTime = DateTime.MinValue;
        /// <summary>
        /// Set once a faulty-model restart has been scheduled, so repeated faulty messages do not
        /// queue more restarts. Nothing in this class clears it.
        /// </summary>
        private bool _isInRestartApp;

        /// <summary>
        /// Each entry uses the two-argument constructor, so the file checked on disk and sent to
        /// the server is the second string plus ".onnx". The array order is the order of the names
        /// in the server's launch arguments.
        /// </summary>
        public AIModelInfo[] ModelInfos = new AIModelInfo[]
        {
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_plate_seg_03_03_2023.onnx", "fghtrcvbcvb_03_03_2023"), // 0
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_plate_yolov7.onnx", "yufhggfyrtyfghrty_01_01_2023"), // 1
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_ocr_province_11_09_2026.onnx", "dfg345fh45_11_09_2026"), // 2
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_ocr_hiragana_10_03_2025.onnx", "tyu5fgfgsd_10_03_2025"), // 3
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_num_model_25_08_2026.onnx", "wef54dfsdfds_25_08_2026"), // 4
            new AIModelInfo("https://models.example/JP_LPR_Models/car_model.onnx", "bnxcdstersdf_01_01_2023"), // 5
            new AIModelInfo("https://models.example/JP_LPR_Models/car_color.onnx", "zxdftetrerg_01_01_2023"), // 6
            new AIModelInfo("https://models.example/JP_LPR_Models/jp_plate_color_model.onnx", "sdfdshtjpswe34x_01_01_2023"), // 7
            new AIModelInfo("https://models.example/JP_LPR_Models/bad_plate_26_05_2026.onnx", "sdf435fghsdfw45dsfsd_26_05_2026"), // 8
       };

        /// <summary>
        /// Pipe name passed to the server at launch and used to connect. It is replaced with a new
        /// GUID whenever an old process can't be killed or an init fails, so a fresh server never
        /// shares a pipe with a stale one.
        /// </summary>
        private string _namedPipeName = "NEXTITLPRSVRNNPI1";
        private string SERVER_FILE_NAME = "ObdeNix.ALPR.LPRServer.exe";

        public JPLPRServerViewModel()
        {
            _modelRootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ext_lib");
        }

        #region Named pipe client

        StreamReader _reader;
        StreamWriter _writer;
        NamedPipeClientStream _pipeClient;

        /// <summary>
        /// Returns null when the pipe fails and clears _isInit, so the next call relaunches the
        /// server. It throws if the server cannot be initialized at all.
        /// </summary>
        public string DetectPlate(string imgData, bool verifyBadPlate, bool detectAttributes = false)
        {
            lock (_lockDetect)
            {
                if (!_isInit)
                    InitializeLPRServerLib();

                if (!_isInit)
                {
                    throw new Exception("Initialize LPR Server fail");
                }

                try
                {
                    // One-line protocol: a single mode character ("2" for attributes, which
                    // overrides the bad-plate flag; "1" for bad-plate check; "0" otherwise), then
                    // the image data, then one line read back as the reply.
                    _writer.WriteLine((detectAttributes ? "2" : verifyBadPlate ? "1" : "0") + imgData);
                    _writer.Flush();

                    return _reader.ReadLine();
                }
                catch (Exception e)
                {
                    Global.WriteLog(e);
                    _isInit = false;
                    return null;
                }
            }
        }

        /// <summary>
        /// Runs without taking _lockDetect, unlike ReInit. It does nothing until the model library
        /// is installed and some camera needs local plate detection.
        /// </summary>
        public void StartLPRServer()
        {
            if (!InstalledLib || DownloadingLib)
                return;
            if (!HasCameraEnableDetectPlate())
                return;

            if (!_isInit)
                InitializeLPRServerLib();
        }

        /// <summary>
        /// Serializes pipe use and init. Monitor locks are re-entrant, so the init paths called
        /// inside it can lock again on the same thread.
        /// </summary>
        private object _lockDetect = new object();

        public void ReInit()
        {
            lock (_lockDetect)
            {
                if (!InstalledLib || DownloadingLib)
                    return;
                if (!HasCameraEnableDetectPlate())
                    return;

                if (!_isInit)
                {
                    InitializeLPRServerLib();
                }
            }
        }

        private bool _serverEnableVehicleAttributeRecognition;

        /// <summary>
        /// The new setting is read before taking the lock. If nothing is initialized yet, nothing
        /// is done, because OpenServer reads the current value when it launches.
        /// </summary>
        public void RestartIfVehicleAttributeSettingChanged()
        {
            var newValue = HasCameraEnableVehicleAttributeRecognition();
            lock (_lockDetect)
            {
                if (_serverEnableVehicleAttributeRecognition == newValue)
                    return;
                if (_isIniting)
                {
                    // An init is in progress, so a background recheck is scheduled instead of
                    // restarting in the middle of that init.
                    WaitServerStarted();
                    return;
                }
                if (!_isInit)
                    return;
                if (!HasCameraEnableDetectPlate())
                {
                    KillLPRServer();
                    return;
                }
                Global.WriteLog($"Restart LPR server because vehicle attribute setting changed: {_serverEnableVehicleAttributeRecognition} -> {newValue}");
                _isInit = false;
                // Clearing this makes OpenServer skip reconnecting to the running process and
                // relaunch it with the new attribute flag.
                _isCheckOpenServer = false;
                InitializeLPRServerLib();
            }
        }

        /// <summary>
        /// Disposes the writer, reader and pipe before killing the process, then clears each field
        /// so ConnectServer starts from nothing. Every failure is logged or ignored, so this never
        /// throws.
        /// </summary>
        private void KillLPRServer()
        {
            _isInit = false;
            if (_writer != null)
            {
                try { _writer.Dispose(); } catch (Exception ex) { Global.WriteLog(ex); }
                _writer = null;
            }
            if (_reader != null)
            {
                try { _reader.Dispose(); } catch (Exception ex) { Global.WriteLog(ex); }
                _reader = null;
            }
            if (_pipeClient != null)
            {
                try { _pipeClient.Dispose(); } catch (Exception ex) { Global.WriteLog(ex); }
                _pipeClient = null;
            }
            try
            {
                var workingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "ext_lib");
                if (ProcessHelper.IsProcessRunning(SERVER_FILE_NAME, workingPath, true))
                {
                    ProcessHelper.KillProcess(SERVER_FILE_NAME, workingPath, true);
                    // Gives the killed process a second to exit before anything else touches the
                    // folder or the pipe.
                    Thread.Sleep(1000);
                }
            }
            catch { }
        }

        /// <summary>
        /// Polls every 10 seconds on a background thread until no init is running, then re-runs the
        /// attribute-setting check, which may restart the server.
        /// </summary>
        private void WaitServerStarted()
        {
            new BackgroundThread(() =>
            {
                Thread.Sleep(10000);
                lock (_lockDetect)
                {
                    if (_isIniting)
                    {
                        WaitServerStarted();
                        return;
                    }
                }
                RestartIfVehicleAttributeSettingChanged();

            }).Start();
        }

        /// <summary>
        /// Tự động init khi bị lỗi
        /// </summary>
        public void AutoReInit()
        {
            // Only one re-init is scheduled per 10 seconds. The timestamp is updated before the
            // delay, so calls during the wait are dropped.
            var now = DateTime.Now;
            if ((now - _lastReinitTime).TotalSeconds < 10)
                return;

            _lastReinitTime = now;

            new BackgroundThread(() =>
            {
                Thread.Sleep(10 * 1000);
                var cameraId = GetCameraIdEnableLocalServerDetect();
                if (cameraId == -1)
                    return;

                // Re-init is triggered indirectly by pushing a detection request for the first
                // camera that uses the local server. The request has session id -123 and a
                // zero-size rectangle, and nothing is pushed if no camera qualifies.
                var item = new DetectOtherServerVAParams();
                item.detectionSessionId = -123;
                item.cameraId = (short)cameraId;
                item.rect = new Rectangle(0, 0, 0, 0);
                OtherServerVAService.Instance.Push(item);
                return;

            }).Start();
        }

        /// <summary>
        /// autoInit: chỉ nên dùng khi gặp exception
        /// </summary>
        public void HandleDetectMessage(string msg, bool autoReinit = false)
        {
            if (msg == "Not found number plate")
            {
                return;
            }
            // The faulty-model case shows a warning, reports it right away, resets the report
            // counter and schedules an app restart with a 2000 delay.
            if (msg.EndsWith("was faulty"))
            {
                //show warning
                if (_isInRestartApp)
                    return;
                _isInRestartApp = true;
                Global.MainFormBeginInvoker(() =>
                {
                    Notification.Warning(msg, 5 * 1000);
                });
                SendWarningToDiscord(msg);
                _sendDiscordTimes = 0;
                Global.WriteDebugLog("Auto restart app for download faulty model file");
                Global.AsyncProcess(() =>
                {
                    WorkerService.Instance.AutoRestartAppProc(true);
                }, 2000);
                return;
            }
            else if (msg.EndsWith("model fail") || msg == "Initialize fail!" || msg.EndsWith("Modelize fail"))
            {

                // Model or init failures show a warning at most once every 5 seconds and are
                // reported through the shared counter. They never lead to a re-init.
                var now = DateTime.Now;
                if ((now - _lastShowWarningTime).TotalSeconds < 5)
                    return;
                _lastShowWarningTime = now;

                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord(msg);
                    _sendDiscordTimes = 0;
                }

                Global.MainFormBeginInvoker(() =>
                {
                    Notification.Warning(msg, 5 * 1000);
                });

                return;
            }

            // Any other message, for example an exception text, leads to a throttled re-init only
            // when the caller asks for it.
            if (autoReinit)
            {
                AutoReInit();
            }
        }

        /// <summary>
        /// Posts a JSON body with content, username and avatar_url. The content includes the client
        /// id and the runtime-installed flag.
        /// </summary>
        private void SendWarningToDiscord(string msg)
        {
            HttpController.SendPostRequest("https://discord.com/api/webhooks/WEBHOOK_ID/WEBHOOK_TOKEN",
                new
                {
                    content = $"LPR Server của client {AppSettingViewModel.Instance.GetClientId()} đang bị lỗi: {msg}, vs: {Global.IsInstalledCPlusPlus}",
                    username = "ALPR",
                    avatar_url = ""
                }
            );
        }

        /// <summary>
        /// Returns (download URL, file name) pairs for the models whose files are missing from
        /// ext_lib. The list is empty when all of them exist.
        /// </summary>
        public List<Tuple<string, string>> GetModelNotYet()
        {
            var notYetDownload = new List<Tuple<string, string>>();
            foreach (var item in ModelInfos)
            {
                var path = Path.Combine(_modelRootPath, item.Name);
                if (!File.Exists(path))
                    notYetDownload.Add(new Tuple<string, string>(item.DownloadUrl, item.Name));
            }
            return notYetDownload;
        }

        /// <summary>
        /// requiredFile is always set to the v38.txt marker path, even when false is returned.
        /// Download is needed if the folder or the marker is missing, or if any model file is
        /// missing.
        /// </summary>
        public bool IsNeedDownloadData(out string requiredFile)
        {
            var modelRootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ext_lib");
            requiredFile = Path.Combine(modelRootPath, "v38.txt");

            if (!Directory.Exists(modelRootPath)
                || !File.Exists(requiredFile)) return true;

            var noExistedModels = GetModelNotYet();
            return noExistedModels.Count > 0;
        }

        /// <summary>
        /// Keeps the ModelInfos order, which the server launch arguments rely on.
        /// </summary>
        private string[] GetModelNames()
        {
            var modelNames = new List<string>();

            foreach (var item in ModelInfos)
            {
                modelNames.Add(item.Name);
            }

            return modelNames.ToArray();
        }

        /// <summary>
        /// Marks the library installed when the folder exists and no model is missing; the marker
        /// file is not checked here. It kills any server already running from that folder, then
        /// tries to start one.
        /// </summary>
        public void DownloadComplete()
        {
            try
            {
                var jpLPRServerLibDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ext_lib");
                InstalledLib = Directory.Exists(jpLPRServerLibDir) && GetModelNotYet().Count == 0;

                DownloadingLib = false;
                try
                {
                    if (ProcessHelper.IsProcessRunning(SERVER_FILE_NAME, jpLPRServerLibDir, false))
                    {
                        ProcessHelper.KillProcess(SERVER_FILE_NAME, jpLPRServerLibDir, false);
                    }
                }
                catch (Exception e)
                {
                    Global.WriteLog(e);
                    // If the old process could not be killed, a new pipe name keeps the next
                    // launch from colliding with its pipe.
                    _namedPipeName = Guid.NewGuid().ToString();
                }
                StartLPRServer();
            }
            catch (Exception e)
            {
                Global.WriteLog(e);
                InstalledLib = false;
            }
        }
        public bool ExistExtLibFolder()
        {
            var jpLPRServerLibDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ext_lib");
            return Directory.Exists(jpLPRServerLibDir);
        }

        /// <summary>
        /// Polls once per second, at most timeOut/1000 times; the default gives 5 checks over about
        /// 5 s. It returns early once the process is seen, and on timeout it simply returns,
        /// leaving the handshake to fail.
        /// </summary>
        private void WaitServerStarted(string workingPath, string appName, int timeOut = 5000)
        {
            for (int i = timeOut; i > 0; i -= 1000)
            {
                Thread.Sleep(1000);
                if (ProcessHelper.IsProcessRunningSafe(appName, workingPath, true))
                    break;
            }
        }

        /// <summary>
        /// Replaces any earlier streams, connects with a 3 s timeout and sends "OK". Only the two
        /// accepted replies return true; any other reply is thrown as an exception. With isThrowEx
        /// false every failure returns false, and with true the error is handled as a detect
        /// message and rethrown.
        /// </summary>
        private bool ConnectServer(bool isThrowEx = false)
        {
            try
            {
                if (_reader != null)
                {
                    _reader.Dispose();
                    _reader = null;
                }
                if (_writer != null)
                {
                    _writer.Dispose();
                    _writer = null;
                }
                if (_pipeClient != null)
                {
                    _pipeClient.Dispose();
                    _pipeClient = null;
                }
                _pipeClient = new NamedPipeClientStream(".", _namedPipeName, PipeDirection.InOut);
                _pipeClient.Connect(3000);

                _writer = new StreamWriter(_pipeClient);
                _reader = new StreamReader(_pipeClient);

                _writer.WriteLine("OK");
                _writer.Flush();

                var resp = _reader.ReadLine();
                var ok = resp == "OK:Initializing"
                    || resp == "OK:NO";//lpr server đang chạy rồi, phải check riêng
                if (ok)
                {
                    return true;
                }

                if (!ok && resp.Contains("was faulty"))
                {
                    // A faulty-model reply starts the restart path before the reply is thrown as
                    // an error.
                    HandleDetectMessage(resp, true);
                }

                throw new Exception(resp);
            }
            catch (Exception e)
            {
                if (isThrowEx)
                {
                    HandleDetectMessage(e.Message, true);
                    throw e;
                }
                return false;
            }
        }

        private bool _isCheckOpenServer = false;

        /// <summary>
        /// After the first launch attempt, a later call first tries to reattach to whatever server
        /// is already listening on the pipe, and only relaunches if that fails.
        /// </summary>
        private void OpenServer()
        {
            if (_isCheckOpenServer && ConnectServer())
            {
                return;
            }
            _isCheckOpenServer = true;
            // The flag is saved here so RestartIfVehicleAttributeSettingChanged can compare it
            // with the camera settings later.
            _serverEnableVehicleAttributeRecognition = HasCameraEnableVehicleAttributeRecognition();

            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                             "ext_lib", SERVER_FILE_NAME);

            if (!File.Exists(filePath))
                throw new Exception($"Not found LPR server file {SERVER_FILE_NAME}");


            var workingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                "ext_lib");

            try
            {
                if (ProcessHelper.IsProcessRunning(SERVER_FILE_NAME, workingPath, true))
                {
                    ProcessHelper.KillProcess(SERVER_FILE_NAME, workingPath, true);
                    Thread.Sleep(1000);
                }
            }
            catch
            {
                _namedPipeName = Guid.NewGuid().ToString();
            }

            // Launch arguments are comma-separated: the pipe name, then 1 or 0 for attribute
            // recognition, then every model file name. Example: "name,0,a.onnx,b.onnx".
            ProcessHelper.RunApplication(SERVER_FILE_NAME, workingPath, $"{_namedPipeName}," +
                $"{(_serverEnableVehicleAttributeRecognition ? 1 : 0)}," + string.Join(",", GetModelNames()), true, false);


            // Pins the current process to the upper half of the logical processors.
            ApplySafeAffinityForApp(isServerApp: false);

            WaitServerStarted(workingPath, SERVER_FILE_NAME);

            // Throws if the handshake fails, so InitializeLPRServerLib sees the error and leaves
            // _isInit false.
            ConnectServer(true);
        }

        /// <summary>
        /// Splits up to 64 logical processors into two halves: true picks the lower half, false the
        /// upper. For example, 16 processors give half = 8, lowMask = 0xFF and mask 0xFF00 for
        /// false. Machines with 8 or fewer processors are left unchanged, and errors are only
        /// printed.
        /// </summary>
        private static void ApplySafeAffinityForApp(bool isServerApp)
        {
            try
            {
                var processorCount = Environment.ProcessorCount;
                if (processorCount <= 8)
                    return;

                var half = Math.Min(processorCount, 64) / 2;
                var lowMask = half >= 64 ? -1L : (1L << half) - 1L;
                var mask = isServerApp ? lowMask : lowMask << half;

                using (var process = Process.GetCurrentProcess())
                {
                    process.ProcessorAffinity = new IntPtr(mask);
                }
                Console.WriteLine($"[Affinity] Set success: 0x{mask:X} for {half}/{processorCount} threads");
            }
            catch (Exception ex)
            {
                Console.WriteLine("[Affinity] Failed: " + ex.Message);
            }
        }

        #endregion

        private static JPLPRServerViewModel _instance;
        /// <summary>
        /// Created lazily on first access, and every caller after that shares the same pipe and
        /// state.
        /// </summary>
        public static JPLPRServerViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new JPLPRServerViewModel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns at once unless the library is installed and no init is done or running. _isInit
        /// is set only after OpenServer returns without throwing, and _isIniting is always cleared
        /// in finally.
        /// </summary>
        public void InitializeLPRServerLib()
        {
            try
            {
                if (!InstalledLib || DownloadingLib || _isInit || _isIniting)
                    return;

                _isIniting = true;
                _isInit = false;
                OpenServer();
                _isInit = true;

                Global.WriteLog($"InitializeLPRServerLib: true, models: {string.Join(", ", GetModelNames())}");
            }
            catch (Exception e)
            {
                Global.WriteLog($"InitializeLPRServerLib: false, {e.Message}, pipeName: {_namedPipeName}");

                // The next attempt will launch and connect on a fresh pipe name instead of the one
                // that just failed.
                _namedPipeName = Guid.NewGuid().ToString();

                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord($"InitializeLPRServerLib false, {e.Message}");
                    _sendDiscordTimes = 0;
                }

                _isInit = false;
            }
            finally
            {
                _isIniting = false;
            }
        }

        public void AutoInitializeLPRServerLib()
        {
            if (!InstalledLib || DownloadingLib)
                return;
            if (!HasCameraEnableDetectPlate())
                return;

            InitializeLPRServerLib();
        }

        /// <summary>
        /// True when any camera needs plate detection on this machine. A camera counts if plate
        /// detection is on, or if an active shape has the LICENSE_PLATE behavior, and its plate
        /// work is not sent elsewhere. It is sent elsewhere only when the other-server setting
        /// exists, its flag is set and its address is not blank.
        /// </summary>
        public bool HasCameraEnableDetectPlate()
        {
            foreach (var item in CameraSettingViewModel.Instance.Cameras)
            {
                if (item.VASetting == null)
                    continue;
                if (item.VASetting.EnablePlateDetect)
                {
                    if (item.VASetting.anotherServerVASetting == null
                            || !item.VASetting.anotherServerVASetting.DetectPlateByAnotherServer
                            || string.IsNullOrWhiteSpace(item.VASetting.anotherServerVASetting.ServerAddress))
                        return true;
                }
                if (item.VASetting.VaShapes != null && item.VASetting.VaShapes.Count > 0
                && item.VASetting.VaShapes.Find(x => x.ActiveArea && x.Behaviors != null && x.Behaviors.Contains(BEHAVIOR_ENUM.LICENSE_PLATE)) != null)
                {
                    if (item.VASetting.anotherServerVASetting == null
                            || !item.VASetting.anotherServerVASetting.DetectPlateByAnotherServer
                            || string.IsNullOrWhiteSpace(item.VASetting.anotherServerVASetting.ServerAddress))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts only cameras whose plate work stays local and that have both attribute
        /// recognition and plate detection turned on; shapes are not considered here.
        /// </summary>
        public bool HasCameraEnableVehicleAttributeRecognition()
        {
            foreach (var item in CameraSettingViewModel.Instance.Cameras)
            {
                if (item.VASetting == null)
                    continue;
                if (item.VASetting.EnableVehicleAttributeRecognition)
                {
                    if (item.VASetting.anotherServerVASetting == null
                            || !item.VASetting.anotherServerVASetting.DetectPlateByAnotherServer
                            || string.IsNullOrWhiteSpace(item.VASetting.anotherServerVASetting.ServerAddress))
                    {
                        if (item.VASetting.EnablePlateDetect)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same local-camera rule as HasCameraEnableDetectPlate but returns the first
        /// matching camera's Id, or -1 when none matches.
        /// </summary>
        public int GetCameraIdEnableLocalServerDetect()
        {
            foreach (var item in CameraSettingViewModel.Instance.Cameras)
            {
                if (item.VASetting == null)
                    continue;
                if (item.VASetting.EnablePlateDetect)
                {
                    if (item.VASetting.anotherServerVASetting == null
                        || !item.VASetting.anotherServerVASetting.DetectPlateByAnotherServer
                        || string.IsNullOrWhiteSpace(item.VASetting.anotherServerVASetting.ServerAddress))
                        return item.Id;
                }
                if (item.VASetting.VaShapes != null && item.VASetting.VaShapes.Count > 0
                    && item.VASetting.VaShapes.Find(x => x.ActiveArea && x.Behaviors != null && x.Behaviors.Contains(BEHAVIOR_ENUM.LICENSE_PLATE)) != null)
                {
                    if (item.VASetting.anotherServerVASetting == null
                            || !item.VASetting.anotherServerVASetting.DetectPlateByAnotherServer
                            || string.IsNullOrWhiteSpace(item.VASetting.anotherServerVASetting.ServerAddress))
                        return item.Id;
                }
            }

            return -1;
        }

        /// <summary>
        /// Shown at most once every 10 seconds. It tells the user either that the download is in
        /// progress or that the library is missing.
        /// </summary>
        public void ShowWarning()
        {
            var now = DateTime.Now;

            if ((now - _lastShowWarningTime).TotalSeconds < 10)
                return;

            _lastShowWarningTime = now;

            if (DownloadingLib)
            {
                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(StringResources.Find("JP_LPR_SERVER_DOWNLOADING"), 5 * 1000);
                });

                return;
            }

            Notification.ErrorInvoke(StringResources.Find("JP_LPR_SERVER_NOT_DOWNLOADED"), 5 * 1000);
        }

        /// <summary>
        /// Offers the download only when the ext_lib folder is missing entirely, nothing is
        /// installed or downloading, and some camera needs local plate detection. If the user
        /// declines, a warning is shown instead.
        /// </summary>
        public void DownloadLib()
        {
            if (ExistExtLibFolder())
                return;

            if (InstalledLib || DownloadingLib)
                return;

            if (!HasCameraEnableDetectPlate())
                return;

            if (IsNeedDownloadData(out string requiredFile))
            {
                if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DOWNLOAD_ADVANCED_LIB_CONFIRM")))
                {
                    // Set before the download form opens, so StartLPRServer and the init paths do
                    // nothing until DownloadComplete clears it.
                    Instance.DownloadingLib = true;
                    new DownloadJPLPRServerLibForm(requiredFile, retryDownload: false).Show();
                    return;
                }

                Notification.Warning(StringResources.Find("JP_LPR_SERVER_REQUIRED_LIB_WARNING"), 5 * 1000);
            }
        }
    }
}
