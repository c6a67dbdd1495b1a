/*
 * Drives the playback screen. It builds the single PlaybackUserControl, shows it in the main form
 * and forwards time, loading, reset, setting and export-progress updates to it, ignoring them
 * until it exists. It also serves API video export: StartExportVideoAPI checks the request and
 * fills the export info, and ExportVideoAPIThread runs the export on a background thread while a
 * per-export flag is set in the camera provider. CancelExportVideoAPI clears that flag, so the
 * thread treats the finished export as canceled. A successful export is rewritten by a downloaded
 * ffmpeg.exe, and every outcome goes to ExportPBVideoController.
 */
using Microsoft.CSharp.RuntimeBinder;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Playback;
using ObdeNix.ALPR.WebServer.Controlllers;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System;
using System.Net;

namespace ObdeNix.ALPR.UserControls.ViewModels.Playback
{
    public class PlaybackViewModel
    {
        private PlaybackUserControl _playbackUserControl = null;
        private static PlaybackViewModel _instance;

        /// <summary>
        /// Sets the view mode and shows the control, creating it only once and reusing it on later
        /// calls.
        /// </summary>
        public void Open()
        {
            Global.ViewMode = Base.VIEW_MODE_ENUM.PLAYBACK;
            if (_playbackUserControl == null)
            {
                _playbackUserControl = new PlaybackUserControl();
            }
            Global.mainForm.MainContent = _playbackUserControl;
        }

        /// <summary>
        /// Creates and shows the control only on the first call; later calls return without
        /// touching the main form or the view mode.
        /// </summary>
        public void Initialize()
        {
            if (_playbackUserControl != null)
            {
                return;
            }

            _playbackUserControl = new PlaybackUserControl();

            Global.mainForm.MainContent = _playbackUserControl;
        }

        public int ConvertTimeToTotalSeconds(DateTime time)
        {
            // Seconds since midnight, with the date ignored; for example 13:05:10 gives 13*3600 +
            // 5*60 + 10 = 47110.
            return time.Hour * 3600 + time.Minute * 60 + time.Second;
        }

        public int ConvertTimeToTotalSeconds(TimeSpan time)
        {
            // Uses only the hour, minute and second parts, so any whole days in the span are not
            // counted.
            return time.Hours * 3600 + time.Minutes * 60 + time.Seconds;
        }


        public string ConvertSecondsToStringTimeFormat(int theSeconds)
        {
            // The first field is whole hours. For example, 3725 gives 1, then (3725 % 3600) / 60 =
            // 2 and 125 % 60 = 5, formatted as "01:02:05".
            int totalMinutes = theSeconds / 3600;
            int minutes = (theSeconds % 3600) / 60;
            int secs = (theSeconds % 3600) % 60;
            return string.Format("{0:D2}:{1:D2}:{2:D2}", totalMinutes, minutes, secs);
        }

        public TimeSpan ConvertSecondsToStringTime(int theSeconds)
        {
            // Same split as the string version, returned as a TimeSpan of hours, minutes and
            // seconds.
            int totalMinutes = theSeconds / 3600;
            int minutes = (theSeconds % 3600) / 60;
            int secs = (theSeconds % 3600) % 60;
            return new TimeSpan(totalMinutes, minutes, secs);
        }

        public void UpdateDivisionView(DIVISION_ENUM division)
        {
            // Applies the layout to the view and also stores it in the app settings so it is kept;
            // nothing is stored while the control does not exist.
            if (_playbackUserControl != null)
            {
                _playbackUserControl.ViewUserControl.UpdateDivision(division);

                AppSettingViewModel.Instance.Setting.PlaybackDivision = division;
                AppSettingViewModel.Instance.SaveSettingForce();
            }
        }

        public ViewUserControl GetViewUserControl()
        {
            if (_playbackUserControl == null)
            {
                return null;
            }

            return _playbackUserControl.GetViewUserControl();
        }

        /// <summary>
        /// #async
        /// </summary>
        public void UpdatePlaybackTimeFromCpp(int totalPbSec)
        {
            // Every forwarding method below returns quietly while the control has not been
            // created, so these calls are safe before the playback screen is first opened.
            if (_playbackUserControl == null)
            {
                return;
            }

            _playbackUserControl.UpdatePlaybackTimeFromCpp(totalPbSec);
        }

        /// <summary>
        /// #async
        /// </summary>
        public void WaitNextPlaybackMinute(int camId, int nextMinTotalSec)
        {
            if (_playbackUserControl == null)
            {
                return;
            }

            _playbackUserControl.WaitNextPlaybackMinute(camId, nextMinTotalSec);
        }

        public void ResetPlayback(int camId)
        {
            if (_playbackUserControl == null)
            {
                return;
            }

            _playbackUserControl.ResetPlayback(camId);
        }

        public void UpdateWhenSettingChanged()
        {
            if (_playbackUserControl == null)
            {
                return;
            }

            _playbackUserControl.UpdateWhenSettingChanged();
        }

        public void CloseView()
        {
            if (_playbackUserControl == null)
            {
                return;
            }
            _playbackUserControl.CloseView();
        }

        public void OpenView()
        {
            if (_playbackUserControl == null)
            {
                return;
            }
            _playbackUserControl.OpenView();
        }

        public void UpdateLoadPlaybackStatus(bool startLoading, int camId)
        {
            if (_playbackUserControl == null || _playbackUserControl.ViewUserControl == null)
            {
                return;
            }

            // Cameras without a channel in the current view are ignored.
            Channel channel = _playbackUserControl.ViewUserControl.FindChannelByCameraId(camId);
            if(channel != null)
            {
                channel.SetLoadingStatus(startLoading);
            }
        }

        public void ReloadTimeLines()
        {
            if (_playbackUserControl == null)
            {
                return;
            }
            _playbackUserControl.ReloadTimeLines();
        }

        public Camera FindPBCameraById(int cameraId)
        {
            if (_playbackUserControl == null)
            {
                return null;
            }

            return _playbackUserControl.CameraListUserControl.FindCameraById(cameraId);
        }

        public List<ComboboxItem<float>> GetPlaybackSpeedList()
        {
            // Each item pairs the speed multiplier used as the value with its display label.
            return new List<ComboboxItem<float>> {
                 new ComboboxItem<float>(0.25f, "0.25X"),
                 new ComboboxItem<float>(0.5f, "0.5X"),
                 new ComboboxItem<float>(1, "1X"),
                 new ComboboxItem<float>(2, "2X"),
                 new ComboboxItem<float>(4, "4X"),
                 new ComboboxItem<float>(8, "8X"),
                 new ComboboxItem<float>(16, "16X"),
            };
        }

        public bool IsSupportPlayback()
        {
            var hasPlaybackFeature = Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(LicenseKey.Core.ALPR_FEATURE_SUPPORT_ENUM.PLAYBACK);
            return !hasPlaybackFeature;
        }

        public void UpdateExportProcess(object errMsgObj, object exportId, int hour, int minute)
        {
            if (_playbackUserControl == null)
            {
                return;
            }

            // When the playback control reports that it did not take the update, the same progress
            // is passed to ExportPBVideoController instead.
            string errMsg = errMsgObj == null ? null : errMsgObj.ToString();
            bool isSuccess = _playbackUserControl.PBExportUserControl.UpdateExportProcess(errMsg, exportId.ToString(), hour, minute);
            if (!isSuccess)
            {
                ExportPBVideoController.Instance.SetExportVideoProcess(errMsg, exportId.ToString(), hour, minute);
            }
        }

        private void DownloadFfMpegLib()
        {
            // Does nothing when ffmpeg.exe is already beside the program. Otherwise it downloads
            // to a ".temp" name and renames only a file larger than 150,000 bytes, so a partial
            // download is not used. Errors are only logged, so callers must check for the file
            // themselves.
            try
            {
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe");
                if (File.Exists(filePath))
                {
                    return;
                }
                string filePathTemp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe.temp");
                using (MyWebClient client = new MyWebClient())
                {
                    // The proxy from the API and server settings is used only when CreateProxy
                    // returns one.
                    if (ViewModels.Setting.APIAndServerSettingViewModel.Instance.Setting.CreateProxy() != null)
                    {
                        client.Proxy = ViewModels.Setting.APIAndServerSettingViewModel.Instance.Setting.CreateProxy();
                    }
                    client.DownloadFile("https://webfile.example/Advanced.Image.Processing.Lib/ffmpeg.exe", filePathTemp);

                    if (File.Exists(filePathTemp) && new FileInfo(filePathTemp).Length > 150 * 1000)
                    {
                        File.Move(filePathTemp, filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        public void HandleWhenExportSuccess(string outputVideoPath, Action<string> warningLog)
        {
            try
            {
                // The size is converted from bytes to GB by dividing by 1024 three times.
                var fileInfo = new FileInfo(outputVideoPath);
                float fileSizeGB = (fileInfo.Length / 1024f) / 1024f / 1024f;
                string rootFolder = Path.GetPathRoot(outputVideoPath);
                float diskFreeSize = StorageRecordSettingViewModel.Instance.UpdatePartitionFreeSize3(rootFolder, fileSizeGB);//this time maybe user import video from other disk. So i need to decrease disk size warning
                // Exported files need free space of more than three times their size; for example,
                // a 2 GB export with 5 GB free gives 6 > 5 and stops with the warning before any
                // rewrite.
                if (fileSizeGB * 3 > diskFreeSize)
                {
                    warningLog(StringResources.Find("EXPORT_VIDEO_WARNING"));
                    return;
                }

                DownloadFfMpegLib();
                string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ffmpeg.exe");
                if (!File.Exists(filePath))
                {
                    return;
                }

                // Inserts before the last four characters, so "D:\v\abc.mp4" becomes
                // "D:\v\abc_output.mp4"; the paths built by StartExportVideoAPI always end in
                // ".mp4".
                string videoOutput2 = outputVideoPath.Insert(outputVideoPath.Length - 4, "_output");

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = filePath;
                // Copies the video and audio streams into the new file without re-encoding them.
                startInfo.Arguments = " -i \"" + outputVideoPath + "\" -c:v copy -c:a copy \"" + videoOutput2 + "\"";
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();
                // Blocks until the rewrite finishes; the export thread waits here before reporting
                // success.
                p.WaitForExit();

                // The original is replaced only when the new file exists, so if the rewrite fails
                // the unrewritten export is kept.
                if (File.Exists(videoOutput2))
                {
                    File.Delete(outputVideoPath);
                    File.Move(videoOutput2, outputVideoPath);
                }
            }
            catch (Exception exception)
            {
                Global.WriteLog(exception);
            }
        }

        /// <summary>
        /// #async
        /// </summary>
        public void DeleteExportFile(string outputVideoPath)
        {
            // A missing file is not an error, and delete failures are only logged.
            try
            {
                if (File.Exists(outputVideoPath))
                {
                    File.Delete(outputVideoPath);
                }
            }
            catch (Exception exception)
            {
                Global.WriteLog(exception);
            }
        }

        /// <summary>
        /// #async
        /// </summary>
        public APIResponse StartExportVideoAPI(string obj)
        {
            // The JSON is read twice: once into the typed export info, and once as a dynamic
            // object to pull out fromTime, toTime and cameraId. Any failure, including a missing
            // export drive or no recorded data, is returned as a failed APIResponse with the
            // exception message, not thrown. Success only means the background export was started.
            try
            {
                LanbeRio.ExportVideoInfoCS exportInfo = JsonConvert2.DeserializeObject<LanbeRio.ExportVideoInfoCS>(obj);

                dynamic objDynamic = JsonConvert2.DeserializeObject<dynamic>(obj);
                DateTime fromTime = objDynamic.fromTime;
                DateTime toTime = objDynamic.toTime;
                int cameraId = objDynamic.cameraId;

                string driveToExportVideo = StorageRecordSettingViewModel.Instance.GetExportVideoPath(cameraId);
                if (driveToExportVideo == null)
                {
                    throw new Exception(StringResources.Find("NOT_FOUND_DRIVE_FOR_EXPORT"));
                }
                // Each export gets a new Guid-named mp4 file on the drive chosen for that camera.
                string outputVideoPath = Path.Combine(driveToExportVideo, string.Format("{0}.mp4", Guid.NewGuid()));

                List<string> exportPaths = RecordCameraViewModel.Instance.GetExportPaths(cameraId, fromTime, toTime);
                if (exportPaths.Count == 0)
                {
                    throw new Exception(StringResources.Find("NOT_EXPORT_DATA", fromTime.ToString(), toTime.ToString()));
                }

                exportInfo.OutputVideoPath = outputVideoPath;
                exportInfo.ExportPathList = exportPaths;
                // Start and end are passed as seconds of the day, and only the day of toTime is
                // kept alongside them.
                exportInfo.TimeStartSeconds = ConvertTimeToTotalSeconds(fromTime);
                exportInfo.TimeEndSeconds = ConvertTimeToTotalSeconds(toTime);
                exportInfo.TimeEndDay = toTime.Day;
                ExportVideoAPIThread(cameraId, exportInfo);
                return new APIResponse(true);
            }
            catch (Exception exception)
            {
                return new APIResponse(false, exception.Message);
            }
        }



        /// <summary>
        /// #async
        /// </summary>
        private void ExportVideoAPIThread(int cameraId, LanbeRio.ExportVideoInfoCS exportInfo)
        {
            // The flag is set before the export and read back after it. A cancel call that clears
            // it in between marks the run as canceled, and the result is then discarded. The flag
            // is cleared afterwards in every case.
            BackgroundThread exportThread = new BackgroundThread(() =>
            {
                GlobalProvider.cameraProvider.SetIsExporting(exportInfo.ExportId, true);
                LanbeRio.ExportVideoResult exportResult = LanbeRio.CameraWrapper.ExportVideo(cameraId, exportInfo);
                bool isCanceled = !GlobalProvider.cameraProvider.GetIsExporting(exportInfo.ExportId);
                GlobalProvider.cameraProvider.SetIsExporting(exportInfo.ExportId, false);

                if (isCanceled)
                {
                    // A canceled export has its output file deleted, and "USER_CANCEL" is reported
                    // with no output path.
                    DeleteExportFile(exportInfo.OutputVideoPath);
                    ExportPBVideoController.Instance.EndExportVideoProcess("USER_CANCEL", exportInfo.ExportId, null);

                    return;
                }
                if (exportResult.IsSuccess)
                {
                    // The no-op callback drops the low-disk warning, so a success is still
                    // reported even when the rewrite step was skipped.
                    HandleWhenExportSuccess(exportInfo.OutputVideoPath, (msg) => { });
                    string shortVideoPath = WebServerHelper.GetShortLocalVideoPath(exportInfo.OutputVideoPath);
                    ExportPBVideoController.Instance.EndExportVideoProcess("EXPORT_SUCCESSFUL:" + shortVideoPath, exportInfo.ExportId, exportInfo.OutputVideoPath);
                }
                else if (!exportResult.IsSuccess)
                {
                    // A failed export has its output file deleted, and the library's error message
                    // is reported with no output path.
                    DeleteExportFile(exportInfo.OutputVideoPath);
                    ExportPBVideoController.Instance.EndExportVideoProcess(exportResult.ErrMessage, exportInfo.ExportId, null);
                }
            });

            exportThread.Start();
        }

        /// <summary>
        /// Gives each request this client makes a 5000 ms timeout, which bounds the ffmpeg.exe
        /// download.
        /// </summary>
        private class MyWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest w = base.GetWebRequest(uri);
                w.Timeout = 5000; // 5 seconds 
                return w;
            }
        }

        public APIResponse CancelExportVideoAPI(string exportId)
        {
            // Only clears the flag; the running export notices after it returns. The response is
            // always "OK", even for an unknown id.
            GlobalProvider.cameraProvider.SetIsExporting(exportId, false);
            return new APIResponse(true, "OK");
        }

        /// <summary>
        /// Created lazily on first access; the playback control itself is created only by Open or
        /// Initialize.
        /// </summary>
        public static PlaybackViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new PlaybackViewModel();
                }
                return _instance;
            }
        }
    }
}
