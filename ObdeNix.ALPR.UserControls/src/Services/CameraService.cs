using System;
using System.Collections.Generic;
using System.Threading;
using LanbeRio;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Services
{
    /// <summary>
    /// Plays the cameras of the views in the engine. A camera has one stream, shown in the window
    /// of the view that played it last; it stops when the last view showing it stops. Settings
    /// are read from CameraSettingViewModel. While a camera plays in its record time, one minute
    /// file after another is recorded and saved as time records.
    /// </summary>
    public static class CameraService
    {
        private static readonly object _lockCS = new object();

        /// <summary>
        /// The view modes each camera plays in, the latest last; a mode appears once per view.
        /// </summary>
        private static readonly Dictionary<int, List<VIEW_MODE_ENUM>> _playingViewModes = new Dictionary<int, List<VIEW_MODE_ENUM>>();

        private static readonly Dictionary<int, Thread> _recordThreads = new Dictionary<int, Thread>();

        /// <summary>
        /// A slave server leaves recording and plate detection to its master.
        /// </summary>
        public static bool IsSlaveEntered
        {
            get { return Global.IsSlaveServer; }
        }

        public static void Play(int cameraId, VIEW_MODE_ENUM viewMode)
        {
            lock (_lockCS)
            {
                List<VIEW_MODE_ENUM> viewModes;
                if (!_playingViewModes.TryGetValue(cameraId, out viewModes))
                {
                    viewModes = new List<VIEW_MODE_ENUM>();
                    _playingViewModes.Add(cameraId, viewModes);
                }
                viewModes.Add(viewMode);
            }
            StartCamera(cameraId);
        }

        /// <summary>
        /// The stream moves to the view that played the camera before; with none left it stops.
        /// </summary>
        public static void Stop(int cameraId, VIEW_MODE_ENUM viewMode, Guid viewId)
        {
            bool isLastView;
            lock (_lockCS)
            {
                List<VIEW_MODE_ENUM> viewModes;
                if (!_playingViewModes.TryGetValue(cameraId, out viewModes))
                {
                    return;
                }
                int index = viewModes.LastIndexOf(viewMode);
                if (index == -1)
                {
                    return;
                }
                viewModes.RemoveAt(index);
                isLastView = viewModes.Count == 0;
                if (isLastView)
                {
                    _playingViewModes.Remove(cameraId);
                }
            }

            if (isLastView)
            {
                CameraWrapper.Stop(cameraId);
            }
            else if (!UpdateChannelHandle(cameraId))
            {
                StartCamera(cameraId);
            }
        }

        /// <summary>
        /// Starts the stream again with the current settings; a camera that is not playing stays
        /// stopped.
        /// </summary>
        public static void Restart(int cameraId)
        {
            if (GetCurrentCamPlayingViewMode(cameraId) == VIEW_MODE_ENUM.NONE)
            {
                return;
            }
            StartCamera(cameraId);
        }

        public static void Delete(int cameraId)
        {
            lock (_lockCS)
            {
                _playingViewModes.Remove(cameraId);
            }
            CameraWrapper.Stop(cameraId);
            CameraWrapper.ResetPlayback(cameraId);
        }

        public static void Exit()
        {
            List<int> cameraIds;
            lock (_lockCS)
            {
                cameraIds = new List<int>(_playingViewModes.Keys);
                _playingViewModes.Clear();
            }
            foreach (int cameraId in cameraIds)
            {
                CameraWrapper.Stop(cameraId);
            }
        }

        public static void UpdateConnectionInfo(int cameraId)
        {
            Restart(cameraId);
        }

        /// <summary>
        /// Hands the changed plate detection and record settings to the running stream.
        /// </summary>
        public static void UpdateVASetting(int cameraId)
        {
            if (UpdateChannelHandle(cameraId))
            {
                StartRecording(cameraId);
            }
        }

        /// <summary>
        /// Moves a playing stream to the window that now shows the camera in its latest view.
        /// False when the camera does not play or no window shows it.
        /// </summary>
        public static bool UpdateChannelHandle(int cameraId)
        {
            VIEW_MODE_ENUM viewMode = GetCurrentCamPlayingViewMode(cameraId);
            Camera camera = CameraSettingViewModel.Instance.FindCameraById(cameraId);
            if (viewMode == VIEW_MODE_ENUM.NONE || camera == null)
            {
                return false;
            }
            IntPtr handle = Global.GetChannelHandle(cameraId, GetHandleViewMode(viewMode));
            if (handle == IntPtr.Zero)
            {
                return false;
            }
            CameraWrapper.UpdateHandle(cameraId, IsRecording(camera), IsDetectPlate(camera), !GlobalUlti.UltiFunctions.IsPauseRender, handle, (short)GetCameraViewMode(viewMode));
            return true;
        }

        public static bool IsCameraConnected(int cameraId)
        {
            return GlobalProvider.cameraProvider.GetIsConnected(cameraId);
        }

        /// <summary>
        /// Whether a view on screen plays the camera; the background service view does not count.
        /// </summary>
        public static bool HasMappingCamera(int cameraId)
        {
            lock (_lockCS)
            {
                List<VIEW_MODE_ENUM> viewModes;
                return _playingViewModes.TryGetValue(cameraId, out viewModes) && viewModes.Exists(x => x != VIEW_MODE_ENUM.SERVICE);
            }
        }

        /// <summary>
        /// Outside working time the engine's threads are paused, and plate detection rests.
        /// </summary>
        public static bool IsInRestedTime()
        {
            return CameraWrapper.IsPauseThread();
        }

        /// <summary>
        /// The view mode the camera played in last, or NONE.
        /// </summary>
        public static VIEW_MODE_ENUM GetCurrentCamPlayingViewMode(int cameraId)
        {
            lock (_lockCS)
            {
                List<VIEW_MODE_ENUM> viewModes;
                if (!_playingViewModes.TryGetValue(cameraId, out viewModes) || viewModes.Count == 0)
                {
                    return VIEW_MODE_ENUM.NONE;
                }
                return viewModes[viewModes.Count - 1];
            }
        }

        public static bool IsPaybackRunning(int cameraId)
        {
            return CameraWrapper.IsPlaybackRunning(cameraId);
        }

        public static void UpdatePlayback(int cameraId, PlaybackCameraInfoCS playbackCameraInfo, bool isPlaying)
        {
            IntPtr handle = Global.GetChannelHandle(cameraId, VIEW_MODE_ENUM.PLAYBACK);
            CameraWrapper.UpdatePlayback(cameraId, playbackCameraInfo, isPlaying, handle);
        }

        public static void StopPlayback(int cameraId)
        {
            CameraWrapper.StopPlayback(cameraId);
        }

        public static void ResetPlayback(int cameraId)
        {
            CameraWrapper.ResetPlayback(cameraId);
        }

        private static void StartCamera(int cameraId)
        {
            VIEW_MODE_ENUM viewMode = GetCurrentCamPlayingViewMode(cameraId);
            Camera camera = CameraSettingViewModel.Instance.FindCameraById(cameraId);
            if (viewMode == VIEW_MODE_ENUM.NONE || camera == null)
            {
                return;
            }

            GlobalProvider.cameraProvider.SetVASetting(cameraId, camera.VASetting);
            GlobalProvider.cameraProvider.SetRecordSetting(cameraId, camera.RecordSetting);
            int width = camera.MainProfileInfo != null ? camera.MainProfileInfo.Width : 0;
            int height = camera.MainProfileInfo != null ? camera.MainProfileInfo.Height : 0;
            IntPtr handle = Global.GetChannelHandle(cameraId, GetHandleViewMode(viewMode));
            CameraWrapper.Play(cameraId, camera.GetFullRtspUrl(), width, height, IsRecording(camera), IsDetectPlate(camera), !GlobalUlti.UltiFunctions.IsPauseRender, handle, (short)GetCameraViewMode(viewMode));
            StartRecording(cameraId);
        }

        private static bool IsRecording(Camera camera)
        {
            return CameraSettingViewModel.Instance.IsEnableRecordCamera(camera);
        }

        private static bool IsDetectPlate(Camera camera)
        {
            return !IsSlaveEntered && CameraSettingViewModel.Instance.IsEnableDetectPlate(camera.Id);
        }

        /// <summary>
        /// The main (ALPR) view's windows are found in channel mode.
        /// </summary>
        private static VIEW_MODE_ENUM GetHandleViewMode(VIEW_MODE_ENUM viewMode)
        {
            return viewMode == VIEW_MODE_ENUM.ALPR ? VIEW_MODE_ENUM.NONE : viewMode;
        }

        /// <summary>
        /// Setting, image processing and service views analyse the stream; the others watch it
        /// live.
        /// </summary>
        private static CAMERA_VIEW_MODE_ENUM GetCameraViewMode(VIEW_MODE_ENUM viewMode)
        {
            switch (viewMode)
            {
                case VIEW_MODE_ENUM.PLAYBACK:
                    return CAMERA_VIEW_MODE_ENUM.PLAY_BACK;
                case VIEW_MODE_ENUM.SETTING:
                case VIEW_MODE_ENUM.IMAGE_PROCESSING:
                case VIEW_MODE_ENUM.SERVICE:
                    return CAMERA_VIEW_MODE_ENUM.ANALYTIC;
                default:
                    return CAMERA_VIEW_MODE_ENUM.LIVE;
            }
        }

        private static void StartRecording(int cameraId)
        {
            lock (_lockCS)
            {
                Thread running;
                if (_recordThreads.TryGetValue(cameraId, out running) && running.IsAlive)
                {
                    return;
                }
                Thread thread = new Thread(() => RecordProc(cameraId));
                thread.IsBackground = true;
                thread.Name = "record camera " + cameraId;
                _recordThreads[cameraId] = thread;
                thread.Start();
            }
        }

        /// <summary>
        /// Records minute after minute while the camera plays in its record time, and saves each
        /// recorded minute as time records of the record folder it was written to.
        /// </summary>
        private static void RecordProc(int cameraId)
        {
            while (!GlobalProvider.IsAppExited && GetCurrentCamPlayingViewMode(cameraId) != VIEW_MODE_ENUM.NONE)
            {
                Camera camera = CameraSettingViewModel.Instance.FindCameraById(cameraId);
                if (camera == null || !IsRecording(camera))
                {
                    return;
                }
                try
                {
                    DateTime recordTime = DateTime.Now;
                    string recordPath;
                    string filePath = StorageRecordSettingViewModel.Instance.GetRecordCameraFilePath(cameraId, recordTime, out recordPath);
                    RecordCameraResult result = CameraWrapper.RecordCamera(cameraId, filePath);
                    if (!result.writeOK)
                    {
                        Global.WriteLog($"Record camera {camera.CameraName} to {filePath} fail");
                        Thread.Sleep(1000);
                        continue;
                    }
                    RecordCameraViewModel.Instance.SaveRecordCameraTimeRecord(camera, recordPath, recordTime, result.startSec, result.endSec, result.listTime);
                    var partitions = StorageRecordSettingViewModel.Instance.GetPartitions();
                    var partition = partitions == null ? null : partitions.Find(x => !string.IsNullOrEmpty(x.PartitionRootPath) && filePath.StartsWith(x.PartitionRootPath));
                    if (partition != null)
                    {
                        StorageRecordSettingViewModel.Instance.UpdatePartitionFreeSize(partition.PartitionRootPath, result.totalFileSize);
                    }
                    // A recording that ended before its minute (the stream restarted or stopped)
                    // waits a moment before the next one.
                    if (DateTime.Now.Minute == recordTime.Minute)
                    {
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog(ex);
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
