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

        public static unsafe void UpdatePlaybackSpeed(int camId, float speed)
        {
            NativeModule.CameraUpdatePlaybackSpeed(NativeModule.camera, camId, speed);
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
