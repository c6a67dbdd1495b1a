/*
 * Starts the external plate-detection server process from the img_processing_cpu folder and passes
 * the pipe name it was given to LanbeRio.CameraWrapper. StartServer runs on a background thread
 * and calls InitializeDetectCarServerLib once a second until OpenServer succeeds. OpenServer kills
 * any copy already running from that folder, launches a new one with the pipe name as its
 * argument, and polls until the process is seen. _isInit, _isConnecting and _pipeName are shared
 * by these steps. HandleDetectMessage sorts the server's text messages into a restart case and
 * rate-limited warnings.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    /// <summary>
    /// Launches ObdeNix.LPR.Server.exe from the img_processing_cpu folder under the application
    /// base, passes it a pipe name, and relays its warnings to the UI and the webhook.
    /// </summary>
    public class AdvanceDetectPlateServer
    {
        private string SERVER_FILE_NAME = "ObdeNix.LPR.Server.exe";
        private const string WORKING_FOLDER = "img_processing_cpu";
        string _rootPath;
        bool _isInit = false;
        StreamReader _reader;
        StreamWriter _writer;
        NamedPipeClientStream _pipeClient;
        bool _isCheckOpenServer = false;
        bool _isInRestartApp = false;
        bool _isConnecting = false;
        private string _pipeName = "";

        private static AdvanceDetectPlateServer _instance;
        public AdvanceDetectPlateServer()
        {
            // A GUID with its dashes stripped, so 32 hex characters; a fresh one is made whenever
            // the kill step or initialization throws, so a retry does not reuse the failed
            // attempt's name.
            _pipeName = Guid.NewGuid().ToString().Replace("-", "");
            _rootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WORKING_FOLDER);
        }

        private void OpenServer()
        {
            var serverPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WORKING_FOLDER, SERVER_FILE_NAME);
            if (!File.Exists(serverPath))
            {
                throw new Exception("Not found detect car server file " + SERVER_FILE_NAME);
            }

            var workingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WORKING_FOLDER);
            try
            {
                if (ProcessHelper.IsProcessRunning(SERVER_FILE_NAME, workingPath))
                {
                    // A copy already running from the same folder is killed first, and the 2 s
                    // pause gives it time to exit before the new launch.
                    ProcessHelper.KillProcess(SERVER_FILE_NAME, workingPath);
                    Thread.Sleep(2000); // chờ kill process
                }
            }
            catch
            {
                _pipeName = Guid.NewGuid().ToString().Replace("-", "");
            }

            // The pipe name is the launch argument; WaitServerStarted throws if the process is
            // never seen, and InitializeDetectCarServerLib catches that.
            ProcessHelper.RunApplication(SERVER_FILE_NAME, workingPath, _pipeName);
            WaitServerStarted(workingPath, SERVER_FILE_NAME);
        }

        private void WaitServerStarted(string workingPath, string appName, int timeOut = 5000)
        {
            // Sleeps before each check: the default 5000 checks at about 1, 2, 3, 4 and 5 s; a
            // value of 2500 runs i = 2500, 1500, 500, so three checks.
            for (var i = timeOut; i > 0; i -= 1000)
            {
                Thread.Sleep(1000);
                if (ProcessHelper.IsProcessRunningSafe(appName, workingPath))
                {
                    return;
                }
            }
            throw new Exception("Server not started");
        }

        /// <summary>
        /// Counts warnings between webhook posts. Starting at 100 makes the second counted warning
        /// post (100 &gt; 100 is false, 101 &gt; 100 is true); after each reset to 0 the 102nd
        /// counted warning posts. Init failures share this counter.
        /// </summary>
        private short _sendDiscordTimes = 100;
        /// <summary>
        /// Shared by both warning branches, so any shown warning also mutes the other kind for 5 s.
        /// </summary>
        private DateTime _lastShowWarningTime = DateTime.Now;
        public void HandleDetectMessage(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg))
                return;

            // Handled once while _isInRestartApp is set: deletes v6.txt in the working folder,
            // posts to the webhook regardless of the counter, then queues an app restart.
            if (msg.EndsWith("was faulty"))
            {
                if (_isInRestartApp)
                    return;

                _isInRestartApp = true;
                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg);
                });
                var file2Path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WORKING_FOLDER, "v6.txt");
                if (File.Exists(file2Path))
                {
                    File.Delete(file2Path);
                }
                SendWarningToDiscord(msg);
                _sendDiscordTimes = 0;

                Global.WriteDebugLog("Auto restart app for download faulty detect car model file");
                Global.AsyncProcess(() =>
                {
                    WorkerService.Instance.AutoRestartAppProc(true);
                }, 2000);
                return;
            }

            // Warnings inside the 5 s window are dropped without counting toward the webhook.
            if (msg.EndsWith("model fail") || msg == "Initialize fail!" || msg.EndsWith("Modelize fail"))
            {
                var curTime = DateTime.Now;
                var dif = curTime - _lastShowWarningTime;
                if (dif.TotalSeconds < 5)
                    return;
                _lastShowWarningTime = curTime;
                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord(msg);
                    _sendDiscordTimes = 0;
                }
                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg);
                });
                return;
            }

            // Same throttling as above; any message matching none of these branches is ignored.
            if (msg.StartsWith("no:") || msg.StartsWith("err:"))
            {
                var curTime = DateTime.Now;
                var dif = curTime - _lastShowWarningTime;
                if (dif.TotalSeconds < 5)
                    return;
                _lastShowWarningTime = curTime;
                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord(msg);
                    _sendDiscordTimes = 0;
                }
                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg);
                });
            }
        }


        public void InitializeDetectCarServerLib()
        {
            try
            {
                // _isInit is set before OpenServer so a second call returns early; on failure it
                // is cleared again so StartServer's loop retries with a new pipe name.
                if (_isInit)
                    return;
                _isInit = true;
                OpenServer();
                Global.WriteLog("InitializeDetectCarServerLib: true");
            }
            catch(Exception ex)
            {
                Global.WriteLog("InitializeDetectCarServerLib: false, pipeName: " + _pipeName + ", msg: " + ex.Message);
                _pipeName = Guid.NewGuid().ToString().Replace("-", "");
                
                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord("InitializeDetectCarServerLib false, " + ex.Message);
                    _sendDiscordTimes = 0;
                }
                _isInit = false;
            }
        }

        void SendWarningToDiscord(string msg)
        {
            HttpController.SendPostRequest("https://discord.com/api/webhooks/WEBHOOK_ID/WEBHOOK_TOKEN", new
            {
                content = $"Detect car server của client {AppSettingViewModel.Instance.GetClientId()} đang bị lỗi: {msg}, vs: {Global.IsInstalledCPlusPlus}",
                username = "ALPR",
                avatar_url = ""
            });
        }

        void SendToCPlusPlus()
        {
            LanbeRio.CameraWrapper.StartAdvancedImageProcessingEnd(_isInit, _pipeName);
        }

        public void StartServer(bool isForce)
        {
            // _isConnecting keeps a second call from starting another thread while one runs. With
            // isForce the server is relaunched even if already initialized; the retry loop has no
            // limit, and SendToCPlusPlus runs only once _isInit is true.
            if (_isConnecting)
                return;

            _isConnecting = true;
            BackgroundThread thread = new BackgroundThread(() =>
            {
                if (isForce)
                    _isInit = false;
                if (_isInit)
                {
                    _isConnecting = false;
                    SendToCPlusPlus();
                    return;
                }
                else
                {
                    while (true)
                    {
                        InitializeDetectCarServerLib();
                        if (_isInit)
                            break;
                        Thread.Sleep(1000);
                    }
                    _isConnecting = false;
                    SendToCPlusPlus();
                }
            });
            thread.Start();
        }

        public static AdvanceDetectPlateServer Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AdvanceDetectPlateServer();
                return _instance;
            }
        }
    }
}
