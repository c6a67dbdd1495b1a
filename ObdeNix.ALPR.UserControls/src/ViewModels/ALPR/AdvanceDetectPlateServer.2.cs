/*
 * Starts the plate-detection server executable from the img_processing_cpu folder and reports its
 * pipe name to the native camera layer through CameraWrapper. StartServer runs on a background
 * thread and calls InitializeDetectCarServerLib every second until OpenServer succeeds; OpenServer
 * kills any copy already running from that folder, launches a new one with _pipeName, and polls
 * until it is running. HandleDetectMessage sorts server messages into a faulty-model case, which
 * triggers an app restart, and failure or error cases, which are throttled. The _isInit,
 * _isConnecting and _isInRestartApp flags keep these steps from running twice at once, and
 * _sendDiscordTimes limits how often warnings go to the webhook.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Helpers;
using LanbeRio;
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace ObdeNix.ALPR.UserControls.ViewModels.ALPR
{
    public class AdvanceDetectPlateServer
    {
        private string _rootPath;
        private bool _isInit = false;
        private string SERVER_FILE_NAME = "ObdeNix.LPR.Server.exe";
        private StreamReader _reader = null;
        private StreamWriter _writer = null;
        private NamedPipeClientStream _pipeClient = null;
        private string _pipeName = "";
        /// <summary>
        /// Starts at 100 and is shared by every warning path. The check uses the value before the
        /// increment, so the first counted event (100 &gt; 100) does not send and the second (101
        /// &gt; 100) does. After a reset to 0, the 102nd counted event is the next one to send.
        /// </summary>
        private short _sendDiscordTimes = 100;
        private DateTime _lastShowWarningTime = DateTime.Now;
        private bool _isCheckOpenServer = false;
        private bool _isInRestartApp = false;
        private bool _isConnecting = false;

        private static AdvanceDetectPlateServer _instance;

        public AdvanceDetectPlateServer()
        {
            // Gives each instance a new 32-character hex pipe name, a GUID without its hyphens.
            _pipeName = Guid.NewGuid().ToString().Replace("-", "");

            _rootPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img_processing_cpu");
        }

        private void OpenServer()
        {
            var apiPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img_processing_cpu", SERVER_FILE_NAME);
            if (!File.Exists(apiPath))
                throw new Exception($"Not found detect car server file {SERVER_FILE_NAME}");

            var workingPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img_processing_cpu");
            try
            {
                // Only copies whose path matches workingPath are stopped. The two-second wait
                // gives the old process time to exit before the new one is launched.
                if (ProcessHelper.IsProcessRunning(SERVER_FILE_NAME, workingPath, true))
                {
                    ProcessHelper.KillProcess(SERVER_FILE_NAME, workingPath, true);

                    Thread.Sleep(2000);
                }
            }
            catch
            {
                // If the check or the kill throws, the old server may still hold the previous
                // pipe, so the new server is given a fresh name.
                _pipeName = Guid.NewGuid().ToString().Replace("-", "");
            }

            // _pipeName is read at launch time, so it must be settled before this call.
            ProcessHelper.RunApplication(SERVER_FILE_NAME, workingPath, _pipeName, true, false);

            WaitServerStarted(workingPath, SERVER_FILE_NAME);
        }

        private void WaitServerStarted(string workingPath, string appName, int timeOut = 5000)
        {
            // Sleeps before each check. With the default 5000 the loop runs for i = 5000, 4000,
            // 3000, 2000 and 1000, which gives five checks over about five seconds. A timeOut of 0
            // or less skips the loop and throws at once.
            for (int i = timeOut; i > 0; i -= 1000)
            {
                Thread.Sleep(1000);

                if (ProcessHelper.IsProcessRunningSafe(appName, workingPath, true))
                    return;
            }

            throw new Exception("Server not started");
        }

        public void HandleDetectMessage(string msg)
        {
            if (string.IsNullOrWhiteSpace(msg)) return;

            if (msg.EndsWith("was faulty"))
            {
                // Only the first faulty report starts a restart; nothing in this class clears the
                // flag again.
                if (_isInRestartApp) return;

                _isInRestartApp = true;

                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg, 5000);
                });

                // Deletes the v6.txt marker file so that the model file can be downloaded again
                // after the restart.
                var lprV10File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img_processing_cpu", "v6.txt");
                if (File.Exists(lprV10File))
                    File.Delete(lprV10File);

                // Sends without checking the counter, then resets it so that later failures start
                // a new count.
                SendWarningToDiscord(msg);
                _sendDiscordTimes = 0;

                Global.WriteDebugLog("Auto restart app for download faulty detect car model file");

                Global.AsyncProcess(() =>
                {
                    WorkerService.Instance.AutoRestartAppProc(true);
                }, 2000);
            }
            else if (msg.EndsWith("model fail") ||
                    msg == "Initialize fail!" ||
                    msg.EndsWith("Modelize fail")
                    )
            {
                var now = DateTime.Now;
                var ts = now - _lastShowWarningTime;
                // This branch and the no:/err: branch share _lastShowWarningTime, so any such
                // message within five seconds of the last one shown is dropped.
                if (ts.TotalSeconds < 5)
                    return;

                _lastShowWarningTime = now;

                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord(msg);
                    _sendDiscordTimes = 0;
                }

                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg, 5000);
                });
            }
            else if (msg.StartsWith("no:") || msg.StartsWith("err:"))
            {
                var now = DateTime.Now;
                var ts = now - _lastShowWarningTime;
                if (ts.TotalSeconds < 5)
                    return;

                _lastShowWarningTime = now;

                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord(msg);
                    _sendDiscordTimes = 0;
                }

                Global.MainFormInvoker(() =>
                {
                    Notification.Warning(msg, 5000);
                });
            }
        }

        public void InitializeDetectCarServerLib()
        {
            try
            {
                // _isInit is set before OpenServer runs, so a second call while it is starting
                // returns at once. The catch clears it again on failure.
                if (_isInit) return;

                _isInit = true;

                OpenServer();

                Global.WriteLog($"InitializeDetectCarServerLib: true");
            }
            catch (Exception ex)
            {
                Global.WriteLog($"InitializeDetectCarServerLib: false, pipeName: {_pipeName}, msg: {ex.Message}");

                // A failed start may leave the old pipe name in use, so the next retry launches
                // with a new one.
                _pipeName = Guid.NewGuid().ToString().Replace("-", "");

                if (_sendDiscordTimes++ > 100)
                {
                    SendWarningToDiscord($"InitializeDetectCarServerLib false, {ex.Message}");
                    _sendDiscordTimes = 0;
                }

                _isInit = false;
            }
        }

        private void SendWarningToDiscord(string msg)
        {
            HttpController.SendPostRequest("https://discord.com/api/webhooks/WEBHOOK_ID/WEBHOOK_TOKEN", new
            {
                content = $"Detect car server của client {AppSettingViewModel.Instance.GetClientId()} đang bị lỗi: {msg}, vs: {Global.IsInstalledCPlusPlus.ToString()}",
                username = "ALPR",
                avatar_url = ""
            });
        }

        private void SendToCPlusPlus()
        {
            // Passes the current _isInit state and the pipe name to the native side, so this must
            // run after the start loop has finished.
            CameraWrapper.StartAdvancedImageProcessingEnd(_isInit, _pipeName);
        }

        public void StartServer(bool isForce)
        {
            // Stops a second call from starting another background thread while one is still
            // trying to connect.
            if (_isConnecting)
                return;

            _isConnecting = true;

            new BackgroundThread(() =>
            {
                // Clearing _isInit makes the loop call OpenServer again, which kills the running
                // server and launches a new one.
                if (isForce) _isInit = false;

                if (_isInit)
                {
                    _isConnecting = false;

                    SendToCPlusPlus();

                    return;
                }

                // Has no attempt limit: it retries every second until a start succeeds.
                while (true)
                {
                    InitializeDetectCarServerLib();

                    if (_isInit)
                    {
                        break;
                    }

                    Thread.Sleep(1000);
                }

                _isConnecting = false;

                SendToCPlusPlus();
            }).Start();
        }

        public static AdvanceDetectPlateServer Instance
        {
            get
            {
                // Created the first time it is read.
                if (_instance == null) _instance = new AdvanceDetectPlateServer();

                return _instance;
            }
        }
    }
}
