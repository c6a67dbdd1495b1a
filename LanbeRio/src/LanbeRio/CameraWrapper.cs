using System;

namespace LanbeRio
{
    public class CameraWrapper
    {
        private static bool isInit = false;

        /// <summary>
        /// Starts the native modules once; the plate reader and image processing only when supported.
        /// </summary>
        public static unsafe bool InitializeLib(bool isSupportLPR, bool isSupportImgProcessing, string renderDevice)
        {
            if (!isInit)
            {
                isInit = NativeModule.Initialize(isSupportLPR, isSupportImgProcessing, renderDevice);
            }
            return isInit;
        }

        /// <summary>
        /// Shuts down the native modules in this fixed order, image processing first and the plate
        /// reader last.
        /// </summary>
        public static unsafe void Exit()
        {
            NativeModule.ImageProcessingExit(NativeModule.imageProcessing);
            NativeModule.CameraExit(NativeModule.camera);
            NativeModule.AlprCoreExit(NativeModule.alprCore);
            NativeModule.SimpleLprExit(NativeModule.simpleLPR);
        }

        /// <summary>
        /// Starts the live stream of a camera into a channel window. A running stream of the same
        /// camera is stopped first. viewMode is a CAMERA_VIEW_MODE_ENUM value, narrowed as in
        /// UpdateHandle.
        /// </summary>
        public static unsafe void Play(int cameraId, string url, int width, int height, bool enableRecordCamera, bool enableDetectPlace, bool isRenderFrame, IntPtr handle, short viewMode)
        {
            NativeModule.CameraPlay(NativeModule.camera, cameraId, url, width, height, enableRecordCamera, enableDetectPlace, isRenderFrame, handle, (sbyte)viewMode);
        }

        /// <summary>
        /// Records the playing camera into filePath until the current minute ends, the camera stops
        /// or its recording is switched off. Blocks until then.
        /// </summary>
        public static unsafe RecordCameraResult RecordCamera(int cameraId, string filePath)
        {
            return NativeModule.CameraRecord(NativeModule.camera, cameraId, filePath);
        }

        /// <summary>
        /// Stops a single camera; the other cameras and modules keep running.
        /// </summary>
        public static unsafe void Stop(int cameraId)
        {
            NativeModule.CameraStop(NativeModule.camera, cameraId);
        }

        /// <summary>
        /// viewMode is narrowed to a signed byte, so values outside -128..127 wrap; the camera view
        /// mode values are 1 and 2.
        /// </summary>
        public static unsafe void UpdateHandle(int cameraId, bool enableRecordCamera, bool enableDetectPlace, bool isRenderFrame, IntPtr handle, short viewMode)
        {
            NativeModule.CameraUpdateHandle(NativeModule.camera, cameraId, enableRecordCamera, enableDetectPlace, isRenderFrame, handle, (sbyte)viewMode);
        }

        public static unsafe bool CheckAllowMergeJPPlateResult(int vaIndex, int detectionSessionId)
        {
            return NativeModule.AlprCoreCheckAllowMergeJPPlateResult(NativeModule.alprCore, vaIndex, detectionSessionId);
        }

        public static unsafe bool UpdateIsRender(int camId, bool isRender)
        {
            return NativeModule.CameraUpdateIsRender(NativeModule.camera, camId, isRender);
        }

        /// <summary>
        /// Pauses or resumes image processing and the plate core together, so both stay in the same
        /// state.
        /// </summary>
        public static unsafe void UpdateIsPauseThread(bool isPause)
        {
            NativeModule.ImageProcessingUpdateIsPauseThread(NativeModule.imageProcessing, isPause);
            NativeModule.AlprCoreUpdateIsPauseThread(NativeModule.alprCore, isPause);
        }

        /// <summary>
        /// Whether UpdateIsPauseThread last paused the plate core.
        /// </summary>
        public static bool IsPauseThread()
        {
            return NativeModule.isPauseAlprCore;
        }

        public static unsafe bool IsCameraHangs(int camId)
        {
            return NativeModule.CameraIsHangs(NativeModule.camera, camId);
        }

        /// <summary>
        /// Only ids 0 to 99 reach native code; any other id returns false without querying or
        /// setting anything.
        /// </summary>
        public static unsafe bool CheckIsCameraWaitDetecting(int camId, bool isSet)
        {
            if (camId >= 0 && camId <= 99)
            {
                return NativeModule.CameraCheckIsWaitDetecting(NativeModule.camera, camId, isSet);
            }
            return false;
        }

        /// <summary>
        /// Applies to a camera in playback view, not to live view.
        /// </summary>
        public static unsafe void StopPlayback(int camId)
        {
            NativeModule.CameraStopPlayback(NativeModule.camera, camId);
        }

        /// <summary>
        /// Shows the recorded second playbackCameraInfo asks for in the camera's playback channel.
        /// </summary>
        public static unsafe void UpdatePlayback(int camId, PlaybackCameraInfoCS playbackCameraInfo, bool isPlaying, IntPtr handle)
        {
            NativeModule.CameraUpdatePlayback(NativeModule.camera, camId, playbackCameraInfo.recordPath, playbackCameraInfo.playbackTimeSeconds, playbackCameraInfo.speed, isPlaying, handle);
        }

        public static unsafe bool IsPlaybackRunning(int camId)
        {
            return NativeModule.CameraIsPlaybackRunning(NativeModule.camera, camId);
        }

        /// <summary>
        /// Unlike StopPlayback, also forgets the playback position of the camera.
        /// </summary>
        public static unsafe void ResetPlayback(int camId)
        {
            NativeModule.CameraResetPlayback(NativeModule.camera, camId);
        }

        public static unsafe void UpdatePlaybackSpeed(int camId, float speed)
        {
            NativeModule.CameraUpdatePlaybackSpeed(NativeModule.camera, camId, speed);
        }

        /// <summary>
        /// Blocks until the export ends. Progress comes as EXPORT_PROCESS messages; clearing the
        /// exporting flag of info.ExportId cancels it.
        /// </summary>
        public static unsafe ExportVideoResult ExportVideo(int cameraId, ExportVideoInfoCS info)
        {
            return NativeModule.CameraExportVideo(NativeModule.camera, cameraId, info);
        }

        /// <summary>
        /// (first, last) covered second of a recorded minute file; Item1 is -1 when the file cannot
        /// be read.
        /// </summary>
        public static Tuple<int, int> ReadRecordFile(string path)
        {
            return NativeModule.ReadRecordFile(path);
        }

        /// <summary>
        /// Tells image processing that the advanced processing pipe server is up (or not).
        /// </summary>
        public static unsafe void StartAdvancedImageProcessingEnd(bool isInit, string pipeName)
        {
            NativeModule.ImageProcessingAdvancedServerStarted(NativeModule.imageProcessing, isInit, pipeName);
        }

        /// <summary>
        /// Hands the plate another VA server read for a detection session back to the plate
        /// reader, which reports it as that session's plate result.
        /// </summary>
        public static unsafe void DetectOtherServerVAEnd(int cameraId, int detectionSessionId, string licensePlate, float confidence)
        {
            NativeModule.AlprCoreOtherServerVADetected(NativeModule.alprCore, cameraId, detectionSessionId, licensePlate, confidence);
        }

        /// <summary>
        /// Sends the area id to image processing for the given camera.
        /// </summary>
        public static unsafe void ParkingLotCheckoutArea(int cameraId, long areaId)
        {
            NativeModule.ImageProcessingParkingLotCheckoutArea(NativeModule.imageProcessing, cameraId, areaId);
        }
    }
}
