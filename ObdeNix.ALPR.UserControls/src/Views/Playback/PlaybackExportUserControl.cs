/*
 * Gathers an export request (cameras, a from/to time, output size, frame rate, bitrate and output
 * folder) and validates it. It then hides the settings table behind a progress panel and exports
 * each camera in turn on a BackgroundThread. A camera is exported either locally through
 * CameraWrapper.ExportVideo or, when a playback server is selected, by starting the job on that
 * server, polling it every five seconds and downloading the finished file with the nested
 * MyWebClient. Progress goes to a log of label rows and to an ExportTimeLine marked per hour and
 * minute. A shared exporting flag keyed by _exportID is set before the worker starts, read before
 * each camera and by UpdateExportProcess, and cleared when the loop ends or on cancel.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.CustomControls.PlaybackControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.WebServer.Controlllers;
using Newtonsoft.Json;
using ObdeNix.ALPR.Repository.Models;
using LanbeRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackExportUserControl : UserControl, ISideBarUserControl,
        IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Generated once per control instance and never reassigned, so every export started from
        /// this control uses the same id for the exporting flag, the server job, progress reports
        /// and the cancel call.
        /// </summary>
        private string _exportID = Guid.NewGuid().ToString();
        /// <summary>
        /// Supplies the camera list, the playback date, the timeline cursor, the selected playback
        /// server and the sidebar that hosts this control.
        /// </summary>
        private PlaybackUserControl _playbackUserControl;
        private ExportLocationsControl _exportLocationsControl;
        private ExportTimeLine _exportTimeLine;

        private bool _isExportMode;
        private bool _onDialog;
        /// <summary>
        /// Kept in a field so StopExportVideo can cancel a server download from the UI thread; a
        /// new client replaces it for each download and it is never set back to null.
        /// </summary>
        private MyWebClient _downloadExportFileWebClient;
        /// <summary>
        /// Assigned through the Dialog property and used by extendButton_Click to close the dialog
        /// when the control is already shown in one.
        /// </summary>
        private IDialog _dialog;

        #region ISideBarUserControl Members
        public string Title { get; set; } = StringResources.Find("EXPORT_VIDEO");
        public Image Icon { get; set; } = Resources.export_video_sidebar_icon;

        public bool IsCollapse { get; set; } = true;
        #endregion

        #region Constructors & Load & LifeCircle

        public PlaybackExportUserControl(PlaybackUserControl playbackUserControl)
        {
            _playbackUserControl = playbackUserControl;
            Dock = DockStyle.Fill;

            InitializeComponent();
            // Must follow InitializeComponent, because it writes into the pickers, comboboxes and
            // exportLocationsPanel that InitializeComponent creates.
            InitializeAll();
        }

        private void InitializeAll()
        {
            //Init Datetime Picker
            InitializeDateTimePicker();

            //Init Combobox
            InitializeCombobox();

            //Init Export Location
            InitializeExportLocation();
        }

        /// <summary>
        /// The location picker is built in code and placed inside the designer panel;
        /// ValidExportInfo reads the output folder from it and GetContentHeight adds its height.
        /// </summary>
        private void InitializeExportLocation()
        {
            _exportLocationsControl = new ExportLocationsControl();
            _exportLocationsControl.Dock = DockStyle.Fill;
            _exportLocationsControl.Margin = new Padding(4, 0, 4, 0);
            exportLocationsPanel.Controls.Add(_exportLocationsControl);
        }

        private void InitializeCombobox()
        {
            //Init Cameras
            camerasCombobox.AllText = StringResources.Find("ALL");
            camerasCombobox.NoneText = "NONE";

            //Init Video Info
            videoSizeCombobox.DataSource = GetVideoSizes();
            // Only the lists are set here; PlaybackExportUserControl_Load picks the defaults by
            // index, so reordering or inserting items changes which size, rate or bitrate is
            // preselected.
            videoFPSCombobox.DataSource = GetVideoFPS();
            videoBitrateCombobox.DataSource = GetVideoBitrates();
        }

        /// <summary>
        /// Both pickers share the display format from the string resources, and the range defaults
        /// to the hour ending now.
        /// </summary>
        private void InitializeDateTimePicker()
        {
            fromDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            toDateTimePicker.DateTimeFormat = fromDateTimePicker.DateTimeFormat;

            DateTime now = DateTime.Now;
            fromDateTimePicker.Value = now.AddHours(-1);
            // Keeps the default range within one day: at 00:30 the start would fall at 23:30 on
            // the previous day, so it is set to 00:00 of today instead.
            if (fromDateTimePicker.Value.Value.Date != now.Date)
                fromDateTimePicker.Value = now.Date;
            toDateTimePicker.Value = now;
        }
        #endregion

        #region Utils

        /// <summary>
        /// The integer values are only positions; GetSelectedVideoSize ignores them and parses
        /// width and height from the text in parentheses. Any new entry must keep the form "(W×H)"
        /// with the multiplication sign, e.g. "HD (1280×720)" yields Point(1280, 720).
        /// </summary>
        private List<ComboboxItem<int>> GetVideoSizes()
        {
            return new List<ComboboxItem<int>>() {
                new ComboboxItem<int>(0, "Mobile (480×320)"),
                new ComboboxItem<int>(1, "SD (720×480)"),
                new ComboboxItem<int>(2, "HD (1280×720)"),
                new ComboboxItem<int>(3, "Full HD (1920×1080)"),
                new ComboboxItem<int>(4, "2K (2560×1440)"),
                new ComboboxItem<int>(5, "4K (4096×2160)"),
                new ComboboxItem<int>(6, "8K (7680×4320)"),
                new ComboboxItem<int>(7, "4:3 (2592×1944)")
            };
        }

        private List<ComboboxItem<int>> GetVideoFPS()
        {
            List<ComboboxItem<int>> list = new List<ComboboxItem<int>>();
            // Produces the twelve rates 5, 10, …, 60 with text equal to the value; index 4 is 25,
            // the default chosen in Load.
            for (int i = 5; i <= 60; i += 5)
            {
                list.Add(new ComboboxItem<int>(i, i.ToString()));
            }
            return list;
        }

        /// <summary>
        /// The integer value, not the label, is what GetSelectedVideoBitrate returns and the export
        /// receives as BitRate; index 2, the Load default, gives 4000000.
        /// </summary>
        private List<ComboboxItem<int>> GetVideoBitrates()
        {
            return new List<ComboboxItem<int>>() {
                new ComboboxItem<int>(1000000, "1M (1024)"),
                new ComboboxItem<int>(2000000, "2M (2048)"),
                new ComboboxItem<int>(4000000, "4M (4096)"),
                new ComboboxItem<int>(8000000, "8M (8192)"),
                new ComboboxItem<int>(10000000, "10M (10240)"),
                new ComboboxItem<int>(12000000, "12M (12288)"),
            };
        }

        /// <summary>
        /// Turns the playback camera list into id/name items for camerasCombobox;
        /// UpdateWhenCamerasChanged also uses it to look up previously selected ids.
        /// </summary>
        private List<ComboboxItem<int>> GetCameras()
        {
            List<ComboboxItem<int>> list = new List<ComboboxItem<int>>();
            foreach (Camera camera in _playbackUserControl.CameraListUserControl.GetCameras())
            {
                list.Add(new ComboboxItem<int>(camera.Id, camera.CameraName));
            }
            return list;
        }

        /// <summary>
        /// Combines the date chosen in the playback settings with the time of day under the
        /// timeline cursor. Only Hours, Minutes and Seconds of the converted TimeSpan are used, so
        /// any whole-day part and any fraction of a second are dropped.
        /// </summary>
        private DateTime GetSelectedPbTime()
        {
            DateTime selectedPbDate = _playbackUserControl.PBSettingUserControl.PlaybackDateSelected;
            TimeSpan pbTimeSpan = PlaybackViewModel.Instance.ConvertSecondsToStringTime(_playbackUserControl.PBTimeLineUserControl.CurrentPlaybackSec);
            return new DateTime(selectedPbDate.Year, selectedPbDate.Month, selectedPbDate.Day, pbTimeSpan.Hours, pbTimeSpan.Minutes, pbTimeSpan.Seconds);
        }

        #endregion

        #region Handle Export

        /// <summary>
        /// Created lazily on the first switch into export mode and reused by later exports from
        /// this control.
        /// </summary>
        private void CreateExportTimeLine()
        {
            _exportTimeLine = new ExportTimeLine();
            exportTimeLinePanel.Controls.Add(_exportTimeLine);
        }

        /// <summary>
        /// The settings table and the progress panel fill the same area, and exactly one is
        /// visible. Raising ContentChanged afterwards lets the host resize to the height
        /// GetContentHeight gives for the new mode.
        /// </summary>
        private void SwitchExportProcess(bool isExportProcessMode)
        {
            _isExportMode = isExportProcessMode;

            exportProcessPanel.Dock = DockStyle.Fill;

            bufferTableLayoutPanel1.Dock = DockStyle.Fill;

            exportProcessPanel.Visible = isExportProcessMode;
            bufferTableLayoutPanel1.Visible = !isExportProcessMode;

            if (isExportProcessMode && _exportTimeLine == null)
                CreateExportTimeLine();

            OnContentChanged();
        }

        /// <summary>
        /// Reapplies fixed sizes to existing log rows after the control moves between the sidebar
        /// and the dialog. Rows named "hr" are separators; in every other row the label named
        /// "logTime" is pinned to the left at 60 pixels.
        /// </summary>
        private void ResetLogTimeWidth()
        {
            foreach (Control control in logContainerPanel.Controls)
            {
                if (control.Name == "hr")
                {
                    Panel hr = control as Panel;
                    hr.Height = 7;
                    hr.Padding = new Padding(3, 3, 3, 3);
                    hr.AutoSize = false;
                }
                else
                {
                    Panel pn = control as Panel;
                    foreach (Control c in pn.Controls)
                    {
                        if (c is Label && c.Name == "logTime")
                        {
                            Label label = c as Label;
                            label.Dock = DockStyle.Left;
                            label.AutoSize = false;
                            label.Width = 60;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends a 7-pixel separator row drawn as a filled inner panel inside 3-pixel padding;
        /// ExportVideoProc adds one before each camera's start line.
        /// </summary>
        private void AddExportLogHr()
        {
            Global.BeginInvokerSafe(logContainerPanel, () =>
            {
                Panel logHr = new Panel();
                logHr.Dock = DockStyle.Top;
                logHr.AutoSize = false;
                logHr.Height = 7;
                logHr.Name = "hr";
                logHr.Padding = new Padding(3, 3, 3, 3);

                Panel hr = new Panel();
                hr.Dock = DockStyle.Fill;
                hr.BackColor = StyleManager.CurrentStyle.ControlForeColor2;

                logHr.Controls.Add(hr);
                logContainerPanel.Controls.Add(logHr);
            });
        }

        /// <summary>
        /// Appends one log row without waiting for it to be built. logType picks the text colour (0
        /// normal, 1 green, 2 red, 3 yellow; other values keep the default) and is stored in Tag,
        /// which LogMsg_MouseClick reads to decide whether a left click opens a path.
        /// </summary>
        private void AddExportLog(string msg, int logType = 0, bool isShowTime = true)
        {
            Global.BeginInvokerSafe(logContainerPanel, () =>
            {
                Panel logItem = new Panel();
                logItem.Dock = DockStyle.Top;
                logItem.AutoSize = false;
                logItem.Padding = new Padding(0, 3, 0, 3);

                Label logTime = new Label();
                logTime.Text = DateTime.Now.ToString("HH:mm:ss");
                logTime.ForeColor = StyleManager.CurrentStyle.ControlDisabledForeColor;
                logTime.Dock = DockStyle.Left;
                logTime.AutoSize = false;
                logTime.Name = "logTime";
                logTime.Width = 60;

                Label logMsg = new Label();
                logMsg.Text = msg;
                logMsg.Dock = DockStyle.Fill;
                logMsg.AutoSize = true;
                logMsg.Tag = logType;
                logMsg.MouseClick += LogMsg_MouseClick;

                if (logType == 0)
                {
                    logMsg.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
                }
                else if (logType == 2)//err
                {
                    logMsg.ForeColor = Color.Red;
                }
                else if (logType == 1)//success
                {
                    logMsg.ForeColor = Color.LightGreen;
                }
                else if (logType == 3)
                {
                    logMsg.ForeColor = Color.Yellow;
                }

                // Docking lays out the last-added child first, so adding the Fill message before
                // the Left time label lets the time take its 60 pixels and the message fill the
                // rest. For the same reason each new Top-docked row appears above the older ones.
                logItem.Controls.Add(logMsg);
                if (isShowTime)
                    logItem.Controls.Add(logTime);

                // Height is the text measured with no width limit plus 10, so explicit line breaks
                // add height but long single lines do not.
                Size textSize = TextRenderer.MeasureText(logMsg.Text, logMsg.Font);
                logItem.Height = textSize.Height + 10;
                logContainerPanel.Controls.Add(logItem);
                logTime.Width = 60;
            });
        }

        /// <summary>
        /// Builds the same row through Global.InvokerSafe and returns the message label so the
        /// caller can rewrite it later. DownloadExportVideoFromPBServer uses this to update one
        /// line with the download percentage instead of adding a row per step.
        /// </summary>
        private Label AddExportLogSync(string msg, int logType = 0, bool isShowTime = true)
        {
            Label logMsg = new Label();
            Global.InvokerSafe(logContainerPanel, () =>
            {
                Panel logItem = new Panel();
                logItem.Dock = DockStyle.Top;
                logItem.AutoSize = false;
                logItem.Padding = new Padding(0, 3, 0, 3);

                Label logTime = new Label();
                logTime.Text = DateTime.Now.ToString("HH:mm:ss");
                logTime.ForeColor = StyleManager.CurrentStyle.ControlDisabledForeColor;
                logTime.Dock = DockStyle.Left;
                logTime.AutoSize = false;
                logTime.Name = "logTime";
                logTime.Width = 60;

                logMsg.Text = msg;
                logMsg.Dock = DockStyle.Fill;
                logMsg.AutoSize = true;
                logMsg.Tag = logType;
                logMsg.Name = "logMsg";
                logMsg.MouseClick += LogMsg_MouseClick;

                if (logType == 0)
                {
                    logMsg.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
                }
                else if (logType == 2)//err
                {
                    logMsg.ForeColor = Color.Red;
                }
                else if (logType == 1)//success
                {
                    logMsg.ForeColor = Color.LightGreen;
                }
                else if (logType == 3)
                {
                    logMsg.ForeColor = Color.Yellow;
                }

                logItem.Controls.Add(logMsg);
                if (isShowTime)
                    logItem.Controls.Add(logTime);

                Size textSize = TextRenderer.MeasureText(logMsg.Text, logMsg.Font);
                logItem.Height = textSize.Height + 10;
                logContainerPanel.Controls.Add(logItem);
                logTime.Width = 60;
            });
            return logMsg;
        }

        /// <summary>
        /// A message that starts with "OPEN_VIDEO_FILE:" has its prefix stripped before it is
        /// logged, and only that hour and minute is marked failed on the timeline. Any other
        /// message is logged in red and the timeline is left as it is.
        /// </summary>
        private void ParseExportError(string msg, int hour, int minute)
        {

            if (msg.StartsWith("OPEN_VIDEO_FILE:"))
            {
                AddExportLog(msg.Substring("OPEN_VIDEO_FILE: ".Length), 2);
                _exportTimeLine.SetFail(hour, minute);
            }
            else
            {
                AddExportLog(msg, 2);
            }
        }

        /// <summary>
        /// Runs on the export worker thread and blocks until the file is saved to
        /// exportInfo.OutputVideoPath, rewriting one log line from 0 percent as progress arrives.
        /// After the download it asks the server to cancel the job with this _exportID and ignores
        /// any failure of that call. If Download throws, the success line and the cancel call are
        /// skipped, and the exception is caught by GetExportPBServerProcessProc as a failed poll.
        /// </summary>
        private void DownloadExportVideoFromPBServer(PlaybackServerInfoModel pbServer, ExportVideoInfoCS exportInfo, string downloadUrl)
        {
            Label logMsg = AddExportLogSync(StringResources.Find("DOWNLOAD_EXPORT_VIDEO_FILE", 0));
            _downloadExportFileWebClient = new MyWebClient();
            _downloadExportFileWebClient.ProgressChanged = (int percent) =>
            {
                Global.BeginInvokerSafe(logContainerPanel, () =>
                {
                    logMsg.Text = StringResources.Find("DOWNLOAD_EXPORT_VIDEO_FILE", percent);
                });
            };

            _downloadExportFileWebClient.Download(downloadUrl, exportInfo.OutputVideoPath);
            AddExportLog(StringResources.Find("EXPORT_VIDEO_SUCCESS", exportInfo.OutputVideoPath), 1);
            try
            {
                PlaybackServerViewModel.Instance.CancelExportPBVideo(pbServer, _exportID);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Performs one poll of the server job. It returns false after logging the message when the
        /// reply is null, cannot be deserialised or any later step throws; otherwise it returns
        /// true. isDone becomes true once the server reports IsExporting false.
        /// </summary>
        private bool GetExportPBServerProcessProc(PlaybackServerInfoModel pbServer, ExportVideoInfoCS exportInfo, out bool isDone)
        {
            isDone = false;
            try
            {
                object recievedData = PlaybackServerViewModel.Instance.GetExportPBVideoProcess(pbServer, _exportID);
                if (recievedData == null)
                    throw new Exception("Data invalid");

                var cvp = JsonConvert.DeserializeObject<ExportPBVideoController.ExportVideoProcess>(recievedData.ToString());
                if (cvp == null)
                    throw new Exception("Data invalid");

                // Set before the log walk, so a throw during the walk (including a failed
                // download) still reports the server's done state together with the false result.
                isDone = cvp.IsExporting == false;

                // Walks from the newest entry back. With logs [error A, "EXPORT_SUCCESSFUL:x",
                // error B], B is forwarded to UpdateExportProcess, then the success entry starts
                // the download and ends the walk, so A is not visited in this poll.
                for (int i = cvp.ExportVideoProcessLogs.Count - 1; i >= 0; i--)
                {
                    ExportPBVideoController.ExportVideoProcessLog log = cvp.ExportVideoProcessLogs[i];
                    if (log.IsError)
                    {
                        Global.BeginInvokerSafe(this, () =>
                        {
                            UpdateExportProcess(log.ErrMsg, _exportID, log.Hour, log.Minute);
                        });
                    }
                    else
                    {
                        if (log.ErrMsg.StartsWith("EXPORT_SUCCESSFUL:"))
                        {
                            AddExportLog(StringResources.Find("EXPORT_VIDEO_SUCCESS", ""), 1);
                            // The URL is ServerWebAddress followed by "/download-video/" and the
                            // text after the success prefix; a log entry
                            // "EXPORT_SUCCESSFUL:abc.mp4" gives ServerWebAddress +
                            // "/download-video/abc.mp4".
                            DownloadExportVideoFromPBServer(pbServer, exportInfo, pbServer.ServerWebAddress + "/download-video/" + log.ErrMsg.Substring("EXPORT_SUCCESSFUL:".Length));
                            break;
                        }
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                AddExportLog(err.Message, 2);
                return false;
            }
        }

        /// <summary>
        /// Sleeps 5 seconds before every poll and stops when a poll reports done, even if that poll
        /// also failed. Failures are counted over the whole run and later successes do not reset
        /// the count. A third failed poll that is not done throws EXPORT_VIDEO_PB_SERVER_ERROR to
        /// ExportPBServer.
        /// </summary>
        private void GetExportPBServerProcess(PlaybackServerInfoModel pbServer, ExportVideoInfoCS exportInfo)
        {
            int errCount = 0;
            while (true)
            {
                Thread.Sleep(5000);
                bool isError = !GetExportPBServerProcessProc(pbServer, exportInfo, out bool isDone);

                if (isError)
                    errCount++;

                if (isDone)
                    break;
                else
                {
                    if (errCount <= 2)  //If Error count > 2 => Cancel Export
                        continue;
                    else
                        throw new Exception(StringResources.Find("EXPORT_VIDEO_PB_SERVER_ERROR", pbServer.ServerWebAddress));
                }

            }
        }

        /// <summary>
        /// The server path reads local time records only to draw the timeline; the server receives
        /// the camera id, the range and the size, rate, bitrate and id. If StartExportPBVideo
        /// returns false the method returns with nothing logged beyond the start and end lines. Any
        /// exception, including the give-up after failed polls, is logged and the whole timeline is
        /// marked failed.
        /// </summary>
        private void ExportPBServer(Camera camera, DateTime fromTime, DateTime toTime, string outputPath, Point videoSize, int fps, int birate, PlaybackServerInfoModel pbServer)
        {
            try
            {
                //Get Time Records For Camera
                List<TimeRecordModel> timeRecords = RecordCameraViewModel.Instance.GetTimeRecords(camera.Id, fromTime, toTime);
                // Only null is rejected here; an empty list still starts the server job.
                if (timeRecords == null)
                    throw new Exception(StringResources.Find("NOT_EXPORT_DATA", fromTime.ToString(), toTime.ToString()));

                _exportTimeLine.SetExportTimeLines(camera.Id, timeRecords, fromTime, toTime);

                //Handle Export
                ExportVideoInfoCS exportInfo = new ExportVideoInfoCS();
                exportInfo.Width = videoSize.X;
                exportInfo.Height = videoSize.Y;
                exportInfo.FPS = fps;
                exportInfo.BitRate = birate;
                exportInfo.ExportId = _exportID;

                //StartProcess
                bool isSuccess = PlaybackServerViewModel.Instance.StartExportPBVideo(pbServer, camera.Id, fromTime, toTime, exportInfo);
                if (!isSuccess)
                    return;

                // The local file name is chosen only after the server accepted the job, and the
                // download writes to it.
                exportInfo.OutputVideoPath = GetOutputVideoPath(outputPath, camera, fromTime, toTime);
                GetExportPBServerProcess(pbServer, exportInfo);
            }
            catch (Exception err)
            {
                AddExportLog(err.Message, 2);
                _exportTimeLine.AllError();
            }
        }

        /// <summary>
        /// In the local path exceptions are not caught here; they reach ExportVideoProc, which logs
        /// them. The timeline is filled first because its GetExportPaths list is the input file
        /// list for the export, and an empty list means nothing was recorded in the range.
        /// </summary>
        private void ExportPBLocal(Camera camera, DateTime fromTime, DateTime toTime, string outputPath, Point videoSize, int fps, int birate)
        {
            //Get Time Records For Camera
            List<TimeRecordModel> timeRecords = RecordCameraViewModel.Instance.GetTimeRecords(camera.Id, fromTime, toTime);
            if (timeRecords == null)
                throw new Exception(StringResources.Find("NOT_EXPORT_DATA", fromTime.ToString(), toTime.ToString()));

            _exportTimeLine.SetExportTimeLines(camera.Id, timeRecords, fromTime, toTime);

            //Get Export Paths
            List<string> exportPaths = _exportTimeLine.GetExportPaths();
            if (exportPaths.Count == 0)
                throw new Exception(StringResources.Find("NOT_EXPORT_DATA", fromTime.ToString(), toTime.ToString()));

            string path = GetOutputVideoPath(outputPath, camera, fromTime, toTime);

            //Handle Export
            ExportVideoInfoCS exportInfo = new ExportVideoInfoCS();
            exportInfo.Width = videoSize.X;
            exportInfo.Height = videoSize.Y;
            exportInfo.FPS = fps;
            exportInfo.OutputVideoPath = path;
            exportInfo.ExportPathList = exportPaths;
            exportInfo.TimeStartSeconds = PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(fromTime);
            exportInfo.TimeEndSeconds = PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(toTime);
            // Only the day of the month of the end time is sent alongside the start and end values
            // from ConvertTimeToTotalSeconds.
            exportInfo.TimeEndDay = toTime.Day;

            exportInfo.BitRate = birate;
            exportInfo.ExportId = _exportID;

            ExportVideoResult result = CameraWrapper.ExportVideo(camera.Id, exportInfo);

            // Read after the blocking export returns. A cleared flag means StopExportVideo ran
            // during the export, so the output file is deleted and neither success nor failure is
            // logged.
            if (!GlobalProvider.cameraProvider.GetIsExporting(_exportID))
            {
                PlaybackViewModel.Instance.DeleteExportFile(path);
                return;
            }

            if (result.IsSuccess)
            {
                // Success messages passed back by HandleWhenExportSuccess are logged as type 3
                // (yellow) before the green success line.
                PlaybackViewModel.Instance.HandleWhenExportSuccess(path, (msg) => { AddExportLog(msg, 3); });
                AddExportLog(StringResources.Find("EXPORT_VIDEO_SUCCESS", path), 1);
            }
            else
            {
                AddExportLog(StringResources.Find("EXPORT_VIDEO_FAIL", path, result.ErrMessage), 2);
            }

            if (!result.IsSuccess)
                _exportTimeLine.AllError();
        }

        /// <summary>
        /// Exports one camera on the worker thread. The finally block always stops the timeline and
        /// logs an end line, using the numeric id when the camera was not found, so even an unknown
        /// id gets an error entry and an end entry, though no separator or start line.
        /// </summary>
        private void ExportVideoProc(int cameraId, DateTime fromTime, DateTime toTime, string outputPath, Point videoSize, int fps, int birate, PlaybackServerInfoModel pbServer)
        {
            //Get Camera
            Camera camera = _playbackUserControl.CameraListUserControl.FindCameraById(cameraId);

            try
            {

                if (camera == null)
                    throw new Exception(StringResources.Find("ERR_NOT_FOUND_CAMERA", cameraId));

                // The camera name label is set through Global.AsyncThread with this control rather
                // than assigned directly from the worker thread.
                Global.AsyncThread(this, () =>
                {
                    exportCameraNameLabel.Text = camera.CameraName;
                });


                AddExportLogHr();
                AddExportLog(StringResources.Find("START_EXPORT_VIDEO", GetExportProcessCameraName(camera.CameraName, pbServer)));
                if (pbServer != null)
                    ExportPBServer(camera, fromTime, toTime, outputPath, videoSize, fps, birate, pbServer);
                else
                    ExportPBLocal(camera, fromTime, toTime, outputPath, videoSize, fps, birate);
            }
            catch (Exception err)
            {
                AddExportLog(err.Message, 2);
            }
            finally
            {
                _exportTimeLine.Stop();
                AddExportLog(StringResources.Find("END_EXPORT_VIDEO", GetExportProcessCameraName(camera?.CameraName ?? cameraId.ToString(), pbServer)));
            }
        }

        /// <summary>
        /// With camera "Gate", server "S1" and a PLAYBACK_SERVER text of "Playback Server", this
        /// returns "Gate, playback server S1"; for a local export it returns the name alone.
        /// </summary>
        private string GetExportProcessCameraName(string cameraName, PlaybackServerInfoModel pbServer)
        {
            if (pbServer == null)
                return cameraName;
            return $"{cameraName}, {StringResources.Find("PLAYBACK_SERVER").ToLower()} {pbServer.ServerName}";
        }

        /// <summary>
        /// Names the file video_playback_{id}_{from date as
        /// yyyy-MM-dd}_{fromHour}_{fromMinute}__{toHour}_{toMinute}.mp4 with no zero padding, so
        /// camera 7 from 09:05 to 10:30 ends in "_9_5__10_30.mp4". If that file exists, the name
        /// gets "(1)", then "(2)" and so on. Only the start date appears, even when the range ends
        /// on a later day.
        /// </summary>
        private string GetOutputVideoPath(string outputPath, Camera camera, DateTime fromTime, DateTime toTime)
        {
            int count = 0;
            while (true)
            {
                string countText = count > 0 ? $"({count})" : "";
                string path = Path.Combine(outputPath, $"video_playback_{camera.Id}_{fromTime.ToString("yyyy-MM-dd")}_{fromTime.Hour}_{fromTime.Minute}__{toTime.Hour}_{toTime.Minute}{countText}.mp4");
                if (!File.Exists(path))
                    return path;
                count++;
            }
        }

        /// <summary>
        /// Sets the shared flag for _exportID that the worker loop, ExportPBLocal and
        /// UpdateExportProcess read.
        /// </summary>
        private void UpdateExportStatus(bool isExporting)
        {
            GlobalProvider.cameraProvider.SetIsExporting(_exportID, isExporting);
            Global.BeginInvokerSafe(this, () =>
            {
            });
        }

        /// <summary>
        /// Takes the text between the first "(" and the last character and splits it on "×": "Full
        /// HD (1920×1080)" gives pos 8, substring "1920×1080" and Point(1920, 1080).
        /// </summary>
        private Point GetSelectedVideoSize()
        {
            ComboboxItem<int> selectedItem = this.videoSizeCombobox.SelectedItem as ComboboxItem<int>;
            int pos = selectedItem.Text.IndexOf("(");
            string[] arrSizes = selectedItem.Text.Substring(pos + 1, selectedItem.Text.Length - pos - 2)
                                                    .Split('×');
            return new Point(int.Parse(arrSizes[0]), int.Parse(arrSizes[1]));
        }

        /// <summary>
        /// Returns the item value itself, e.g. 25 for the default index 4.
        /// </summary>
        private int GetSelectedVideoFPS()
        {
            return (this.videoFPSCombobox.SelectedItem as ComboboxItem<int>).Value;
        }

        private int GetSelectedVideoBitrate()
        {
            return (this.videoBitrateCombobox.SelectedItem as ComboboxItem<int>).Value;
        }
        #endregion

        #region Export Video

        /// <summary>
        /// Reads every input on the UI thread before starting the worker, so later edits to the
        /// form do not change a running export. The flag is set before the thread starts, so the
        /// first camera always passes the check. Clearing the flag stops the loop before the next
        /// camera, but the camera in progress runs on until its call returns.
        /// </summary>
        private void ExportVideoThread(List<int> selectedCameraIds, string outputPath)
        {
            //Get Time
            DateTime fromTime = fromDateTimePicker.Value.Value;
            DateTime toTime = toDateTimePicker.Value.Value;

            //Get Video info
            Point videoSize = GetSelectedVideoSize();
            int fps = GetSelectedVideoFPS();
            int bitrate = GetSelectedVideoBitrate();
            // Read once here; the server selected at this point is used for every camera in this
            // run.
            PlaybackServerInfoModel pbServer = GetPBServerInfo();

            UpdateExportStatus(true);
            new BackgroundThread(() =>
            {
                foreach (int cameraId in selectedCameraIds)
                {
                    if (!GlobalProvider.cameraProvider.GetIsExporting(_exportID))
                        break;
                    ExportVideoProc(cameraId, fromTime, toTime, outputPath, videoSize, fps, bitrate, pbServer);
                }
                UpdateExportStatus(false);
            }).Start();
        }

        /// <summary>
        /// Runs both checks and reports each failure on its own, so an empty camera selection and a
        /// missing folder give two notifications and both fields are flagged. Returns true only
        /// when neither check failed.
        /// </summary>
        private bool ValidExportInfo(out List<int> selectedCameraIds, out string outputPath)
        {
            bool hasError = false;
            selectedCameraIds = camerasCombobox.GetValues<int>(true);
            outputPath = _exportLocationsControl.GetPath();

            if (selectedCameraIds == null || selectedCameraIds.Count == 0)
            {
                hasError = true;
                camerasCombobox.IsError = true;
                Forms.Notification.Error(StringResources.Find("BOOKMARK_CAMERA_EMPTY"), 5000);
            }

            if (outputPath == null)
            {
                hasError = true;
                _exportLocationsControl.IsError = true;
                Notification.Error(StringResources.Find("EXPORT_OUTPUT_FOLDER_REQUIRED"), 5000);
            }

            return !hasError;
        }

        /// <summary>
        /// Validation order is: the fields, then a silent return if either time is missing, then an
        /// error if the start is not strictly before the end (equal times fail too). Only then is
        /// the progress panel shown and the worker started. Errors here become a notification,
        /// since the log panel is still hidden.
        /// </summary>
        private void StartExportVideo()
        {
            try
            {
                //Get Info
                bool isSuccess = ValidExportInfo(out List<int> selectedCameraIds, out string outputPath);
                if (!isSuccess)
                    return;

                if (fromDateTimePicker.Value == null)
                    return;

                if (toDateTimePicker.Value == null)
                    return;

                if (fromDateTimePicker.Value.Value >= toDateTimePicker.Value.Value)
                    throw new Exception(StringResources.Find("BOOKMARK_TIME_INVALID"));

                SwitchExportProcess(true);
                ExportVideoThread(selectedCameraIds, outputPath);

            }
            catch (Exception err)
            {
                Forms.Notification.Error(err, 5000);
            }
        }

        /// <summary>
        /// For a selected server it cancels the current download and asks the server to cancel
        /// _exportID; a local export is stopped only through the flag. The server is read from the
        /// current selection, not the one captured at start. The finally block clears the flag and
        /// returns to the settings view even if these calls throw.
        /// </summary>
        private void StopExportVideo()
        {
            try
            {
                PlaybackServerInfoModel pbServer = GetPBServerInfo();

                if (pbServer != null && _downloadExportFileWebClient != null)
                    _downloadExportFileWebClient.Cancel();

                if (pbServer != null)
                    PlaybackServerViewModel.Instance.CancelExportPBVideo(pbServer, _exportID);
            }
            catch (Exception err)
            {
                AddExportLog(err.Message, 2);
            }
            finally
            {
                UpdateExportStatus(false);
                SwitchExportProcess(false);
            }
        }
        #endregion

        #region Handle Event
        /// <summary>
        /// Passes the height from GetContentHeight to whoever hosts the control, after a mode or
        /// dialog change.
        /// </summary>
        private void OnContentChanged()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }
        private bool IsNetworkPBServer()
        {
            if (_playbackUserControl == null)
                return false;
            return _playbackUserControl.PBSettingUserControl.GetSelectedPbServerId() != Guid.Empty;
        }

        /// <summary>
        /// A selection of Guid.Empty means local playback and yields null, which the export code
        /// treats as the local path.
        /// </summary>
        private PlaybackServerInfoModel GetPBServerInfo()
        {
            if (_playbackUserControl == null)
                return null;

            var selectedId = _playbackUserControl.PBSettingUserControl.GetSelectedPbServerId();
            if (selectedId == Guid.Empty)
                return null;
            return PlaybackServerSettingViewModel.Instance.FindPbServerById(selectedId);
        }
        #endregion

        #region external control
        /// <summary>
        /// Ignores reports when no export is running or the id is not this control's and returns
        /// false. A null errMsg marks the hour and minute as exported; otherwise ParseExportError
        /// handles it. For example, ("OPEN_VIDEO_FILE: x", this id, 10, 15) logs "x" and marks
        /// 10:15 as failed.
        /// </summary>
        public bool UpdateExportProcess(string errMsg, string exportId, int hour, int minute)
        {
            if (!GlobalProvider.cameraProvider.GetIsExporting(_exportID) || _exportID != exportId)
                return false;

            if (errMsg != null)
                ParseExportError(errMsg, hour, minute);
            else
                _exportTimeLine.SetSuccess(hour, minute);

            return true;
        }


        /// <summary>
        /// Sets the selection to the given cameras plus any earlier selected ids that GetCameras
        /// still lists, skipping ids already present. For example, with 1 and 2 selected and
        /// cameras [3] the selection becomes 3, 1, 2. The list itself (DataSource) is not changed.
        /// </summary>
        public void UpdateWhenCamerasChanged(List<Camera> cameras)
        {
            List<ComboboxItem<int>> items = new List<ComboboxItem<int>>();
            foreach (var camera in cameras)
            {
                items.Add(new ComboboxItem<int>(camera.Id, camera.CameraName));
            }

            List<int> selectedIds = camerasCombobox.GetValues<int>(true);
            if (selectedIds != null && selectedIds.Count > 0)
            {
                List<ComboboxItem<int>> allItems = GetCameras();
                foreach (int id in selectedIds)
                {
                    ComboboxItem<int> combItem = allItems.Find(x => x.Value == id);
                    if (combItem != null && items.Find(x => x.Value == id) == null)
                        items.Add(combItem);
                }
            }

            camerasCombobox.SelectedItems = items;
        }

        /// <summary>
        /// Reloads the camera list for the newly selected server and empties the selection.
        /// </summary>
        public void UpdateWhenPlaybackServerChanged()
        {
            //Init Cameras
            camerasCombobox.DataSource = GetCameras();
            camerasCombobox.SelectedItems = new List<ComboboxItem<int>>();
        }

        public void UpdateWhenPBDateChanged(DateTime selectedPbTime)
        {
        }

        /// <summary>
        /// Reloads the camera list but leaves SelectedItems as it was.
        /// </summary>
        public void UpdateWhenPlaybackOpen()
        {
            camerasCombobox.DataSource = GetCameras();
        }
        #endregion

        #region Handle Controls
        /// <summary>
        /// Copies the time under the playback cursor into the start picker; the second pick button
        /// does the same for the end picker.
        /// </summary>
        private void pickFromButton_Click(object sender, EventArgs e)
        {
            DateTime pbTime = GetSelectedPbTime();
            fromDateTimePicker.Value = pbTime;
        }

        private void pickToButon_Click(object sender, EventArgs e)
        {
            DateTime pbTime = GetSelectedPbTime();
            toDateTimePicker.Value = pbTime;
        }


        /// <summary>
        /// These indices point into the lists the constructor assigned: 3 is Full HD 1920×1080, 4
        /// is 25 fps and 2 is 4000000.
        /// </summary>
        private void PlaybackExportUserControl_Load(object sender, EventArgs e)
        {
            this.ForeColor = StyleManager.CurrentStyle.ControlForeColor;

            this.videoSizeCombobox.SelectedIndex = 3;//Full HD video
            this.videoFPSCombobox.SelectedIndex = 4;//25Fps
            this.videoBitrateCombobox.SelectedIndex = 2;//4M
        }

        private void cancelExportButton_Click(object sender, EventArgs e)
        {
            StopExportVideo();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            StartExportVideo();
        }

        /// <summary>
        /// Toggles between the sidebar and a modal dialog. When already in a dialog, the button
        /// closes it. Otherwise _onDialog is set and ContentChanged raised before the dialog opens,
        /// so the sidebar is given height 1; ShowDialog then blocks until the dialog closes.
        /// </summary>
        private void extendButton_Click(object sender, EventArgs e)
        {
            if (_onDialog)
            {
                _dialog.Close();
            }
            else
            {
                _onDialog = true;
                OnContentChanged();
                DialogForm dialogForm = new DialogForm(this, "SAVE", false);
                dialogForm.ShowDialog();
            }
        }

        /// <summary>
        /// A right click copies the row text. A left click on a success row opens each Windows path
        /// found in the text in the file explorer. A left click on another row whose text names a
        /// certain web site opens that site.
        /// </summary>
        private void LogMsg_MouseClick(object sender, MouseEventArgs e)
        {
            Label msg = sender as Label;
            if (e.Button == MouseButtons.Right)
            {
                Clipboard.SetText(msg.Text);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Tag holds the int logType, so ToString gives "1" for success rows.
                if (msg.Tag != null && msg.Tag.ToString() == "1")
                {
                    // Matches a "\\name" prefix or a drive letter and colon, then an optional run
                    // of backslash segments ending in a backslash, then any characters other than
                    // <, > and colon. For "Saved C:\out\a.mp4" the match is "C:\out\a.mp4".
                    string pattern = @"(?:\\\\[^\\]+|[a-zA-Z]:)((?:\\[^\\]+)+\\)?([^<>:]*)";
                    Regex regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    foreach (Match m in regex.Matches(msg.Text))
                    {
                        Process.Start("explorer.exe", m.Value);
                    }
                }
                else if (msg.Text.Contains("videolan.org"))
                {
                    Process.Start("https://www.videolan.org/");
                }
            }
        }
        #endregion

        #region IDialogContentUserControl Members
        public event EventHandler<int> ContentChanged;

        /// <summary>
        /// Reports 1 while shown in a dialog, 165 before the location control exists, 300 in export
        /// mode, and otherwise 248 plus the location control's own height.
        /// </summary>
        public int GetContentHeight()
        {
            if (_onDialog)
                return 1;

            if (_exportLocationsControl == null)
                return 165;

            if (_isExportMode)
            {
                return 300;
            }
            else
            {
                return 248 + _exportLocationsControl.GetHeight();
            }
        }

        public Control GetThis()
        {
            return this;
        }

        public string DialogTitle => StringResources.Find("EXPORT_VIDEO");

        public int DialogWidth => 1000;

        public int DialogHeight => 500;

        public IDialog Dialog
        {
            set { _dialog = value; }
            get { return _dialog; }
        }

        /// <summary>
        /// Runs when the dialog closes: the sidebar item's container is emptied and refilled with
        /// this control first and the title box second. Log label widths are then reset and the
        /// sidebar height reported.
        /// </summary>
        public void FormClosing()
        {
            _onDialog = false;
            extendButton.Text = StringResources.Find("EXTEND");



            SidebarUserControl.SideBarControlItem sideBarItem = _playbackUserControl.SidebarUControl.GetSideBarItem(this);
            sideBarItem.ItemContainerPanel.Controls.Clear();
            sideBarItem.ItemContainerPanel.Controls.Add(this);
            sideBarItem.ItemContainerPanel.Controls.Add(sideBarItem.TitleBox);

            ResetLogTimeWidth();
            OnContentChanged();
        }

        /// <summary>
        /// Runs when the dialog opens: it sets the dialog state again, renames the toggle button
        /// and resets log label widths.
        /// </summary>
        public void FormOpening()
        {
            _onDialog = true;
            extendButton.Text = StringResources.Find("CLOSE");

            ResetLogTimeWidth();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }
        #endregion

        #region ISettingFooterToolbarAction Members

        /// <summary>
        /// None of the footer actions change anything; SaveClicked and IsCancel return true.
        /// </summary>
        public bool SaveClicked()
        {
            return true;
        }

        public void CloseClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public bool IsCancel()
        {
            return true;
        }

        public void ApplyButtonClicked()
        {
        }
        #endregion

        #region Download From Server

        /// <summary>
        /// Lets the worker thread wait for a WebClient download while reporting percent progress
        /// from the file's size on disk, and lets another thread cancel it. IsDownloading is locked
        /// because Download and Cancel run on different threads.
        /// </summary>
        class MyWebClient
        {
            /// <summary>
            /// Called on the downloading thread, so the handler must marshal any UI work itself, as
            /// DownloadExportVideoFromPBServer does.
            /// </summary>
            public Action<int> ProgressChanged;
            object _lockCS = new object();

            private WebClient _client;
            private bool _isDownloading;
            public bool IsDownloading
            {
                get
                {
                    lock (_lockCS)
                    {
                        return _isDownloading;
                    }
                }
                set
                {
                    lock (_lockCS)
                    {
                        _isDownloading = value;
                    }
                }
            }
            /// <summary>
            /// Starts the asynchronous download and waits for the response headers to read
            /// Content-Length. It then polls every 500 ms, reporting bytes on disk × 100 /
            /// Content-Length; 25 MB of 100 MB gives 25. When the client is no longer busy it waits
            /// for the completion event, rethrows its error if there is one, reports 100 and
            /// disposes the client. Any exception disposes the client and is rethrown;
            /// IsDownloading is reset in every case.
            /// </summary>
            public void Download(string downloadUrl, string outputPath)
            {
                try
                {
                    IsDownloading = true;
                    _client = new WebClient();
                    // A configured proxy is used when CreateProxy returns one; otherwise the
                    // client keeps its default.
                    if (APIAndServerSettingViewModel.Instance.Setting.CreateProxy() != null)
                        _client.Proxy = (IWebProxy)APIAndServerSettingViewModel.Instance.Setting.CreateProxy();
                    Exception downloadError = null;
                    ManualResetEventSlim completed = new ManualResetEventSlim(false);
                    _client.DownloadFileCompleted += (s, e) => { downloadError = e.Error; completed.Set(); };
                    _client.DownloadFileAsync(new Uri(downloadUrl), outputPath);
                    // Waits in 100 ms steps until headers arrive or the client stops, for example
                    // after an early failure.
                    while (_client.ResponseHeaders == null && _client.IsBusy)
                        Thread.Sleep(100);
                    // Content-Length is read once the headers have arrived. A missing header
                    // throws, which disposes the client and rethrows to the caller.
                    long fileSize = _client.ResponseHeaders == null ? 0 : long.Parse(_client.ResponseHeaders.Get("Content-Length"));

                    // This blocks the calling export thread until the WebClient finishes or Cancel
                    // calls CancelAsync. The loop then exits and reports 100 unless the download
                    // failed.
                    while (_client.IsBusy)
                    {
                        FileInfo fi = new FileInfo(outputPath);
                        if (fi.Exists)
                        {
                            int progress = (int)((fi.Length * 100) / fileSize);
                            ProgressChanged(progress);
                        }
                        Thread.Sleep(500);
                    }
                    // Waiting on the event ensures the completion handler has stored downloadError
                    // before it is read, whatever order IsBusy and the event change in.
                    completed.Wait();
                    if (downloadError != null)
                        throw downloadError;
                    ProgressChanged(100);
                    _client.Dispose();
                }
                catch (Exception err)
                {
                    if (_client != null)
                        _client.Dispose();

                    throw err;
                }
                finally
                {
                    IsDownloading = false;
                }
            }

            /// <summary>
            /// Returns true only while a download is running. CancelAsync ends the busy loop in
            /// Download, which finishes on the downloading thread; the flag is cleared here without
            /// waiting for that.
            /// </summary>
            public bool Cancel()
            {
                if (IsDownloading && _client != null)
                {
                    _client.CancelAsync();
                    IsDownloading = false;
                    return true;
                }
                return false;
            }
        }


        #endregion

    }
}
