// Stand-in for the native engine (the C++ half of the original LanbeRio assembly): camera
// decoding, rendering and recording, the plate reader, image processing. It keeps the state the
// managed wrappers hand it and renders nothing. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class NativeModule
{
    internal static void* camera;
    internal static void* alprCore;
    internal static void* imageProcessing;
    internal static void* simpleLPR;

    internal class Channel
    {
        public int CameraId;
        public IntPtr Handle;
        public bool EnableRecord;
        public bool EnableDetectPlate;
        public bool IsRender;
        public int ViewMode;
        public float PlaybackSpeed = 1;
        public bool IsPlayback;
    }

    internal static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
    internal static bool isPauseImageProcessing;
    internal static bool isPauseAlprCore;

    private static void* NewModule()
    {
        return (void*)Marshal.AllocHGlobal(1);
    }

    private static void FreeModule(ref void* module)
    {
        if (module != null)
        {
            Marshal.FreeHGlobal((IntPtr)module);
            module = null;
        }
    }

    internal static bool Initialize(bool isSupportLPR, bool isSupportImgProcessing, string renderDevice)
    {
        camera = NewModule();
        alprCore = isSupportLPR ? NewModule() : null;
        imageProcessing = isSupportImgProcessing ? NewModule() : null;
        simpleLPR = isSupportLPR ? NewModule() : null;
        return true;
    }

    internal static Channel GetChannel(int cameraId)
    {
        lock (channels)
        {
            Channel channel;
            if (!channels.TryGetValue(cameraId, out channel))
            {
                channel = new Channel { CameraId = cameraId };
                channels[cameraId] = channel;
            }
            return channel;
        }
    }

    internal static void ImageProcessingExit(void* h) { FreeModule(ref imageProcessing); }

    internal static void CameraExit(void* h)
    {
        lock (channels)
        {
            foreach (int cameraId in new List<int>(channels.Keys))
            {
                CameraStop(h, cameraId);
            }
        }
        FreeModule(ref camera);
    }

    internal static void AlprCoreExit(void* h) { FreeModule(ref alprCore); }

    internal static void SimpleLprExit(void* h) { FreeModule(ref simpleLPR); }

    internal static void CameraStop(void* h, int cameraId)
    {
        lock (channels)
        {
            channels.Remove(cameraId);
        }
        GlobalProvider.cameraProvider.SetIsPlaying(cameraId, false);
        GlobalProvider.cameraProvider.SetIsConnected(cameraId, false);
    }

    internal static void CameraUpdateHandle(void* h, int cameraId, bool enableRecordCamera, bool enableDetectPlace, bool isRenderFrame, IntPtr hwnd, sbyte viewMode)
    {
        Channel channel = GetChannel(cameraId);
        channel.EnableRecord = enableRecordCamera;
        channel.EnableDetectPlate = enableDetectPlace;
        channel.IsRender = isRenderFrame;
        channel.Handle = hwnd;
        channel.ViewMode = viewMode;
    }

    internal static bool AlprCoreCheckAllowMergeJPPlateResult(void* h, int vaIndex, int detectionSessionId)
    {
        return false;
    }

    internal static bool CameraUpdateIsRender(void* h, int camId, bool isRender)
    {
        lock (channels)
        {
            Channel channel;
            if (!channels.TryGetValue(camId, out channel))
            {
                return false;
            }
            channel.IsRender = isRender;
            return true;
        }
    }

    internal static void ImageProcessingUpdateIsPauseThread(void* h, bool isPause) { isPauseImageProcessing = isPause; }

    internal static void AlprCoreUpdateIsPauseThread(void* h, bool isPause) { isPauseAlprCore = isPause; }

    internal static bool CameraIsHangs(void* h, int camId)
    {
        return false;
    }

    internal static bool CameraCheckIsWaitDetecting(void* h, int camId, bool isSet)
    {
        return false;
    }

    internal static void CameraStopPlayback(void* h, int camId)
    {
        lock (channels)
        {
            Channel channel;
            if (channels.TryGetValue(camId, out channel) && channel.IsPlayback)
            {
                channels.Remove(camId);
            }
        }
    }

    internal static void CameraUpdatePlaybackSpeed(void* h, int camId, float speed)
    {
        GetChannel(camId).PlaybackSpeed = speed;
    }

    internal static void ImageProcessingParkingLotCheckoutArea(void* h, int cameraId, long areaId)
    {
    }

    internal static bool ReadNitFile(std.bg* path, int wallStartSec, NitFileData* output, std.bf* error)
    {
        return false;
    }

    internal static void RunIndexRelease(NitRunIndex* index)
    {
    }

    internal static void Delete(void* p, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }
}
