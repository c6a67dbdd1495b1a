// Stand-in for the native engine (the C++ half of the original LanbeRio assembly): camera
// decoding, rendering and recording, the plate reader, image processing. It keeps the state the
// managed wrappers hand it and renders nothing. A camera whose source is a local path connects
// when the path exists; a network camera connects when a TCP connection to its host and port
// succeeds. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

internal static unsafe partial class NativeModule
{
    internal static void* camera;
    internal static void* alprCore;
    internal static void* imageProcessing;
    internal static void* simpleLPR;

    /// <summary>How often a playing channel looks at its source again.</summary>
    internal static int pollIntervalMS = 500;

    /// <summary>How long a network camera may take to accept a TCP connection.</summary>
    private const int connectTimeoutMS = 2000;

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

        public string Url;
        public int Width;
        public int Height;
        /// <summary>0 not yet known, 1 connected, -1 lost.</summary>
        public int State;
        public readonly ManualResetEvent Stopped = new ManualResetEvent(false);
        public readonly HashSet<string> ReadImages = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public readonly HashSet<string> ReadDetections = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public PlaybackPosition Playback;
        public bool IsPlaybackRunning;
        public Timer PlaybackTimer;

        /// <summary>
        /// The fourth message parameter: 0 (all views) for a live channel, else the
        /// CAMERA_VIEW_MODE_ENUM value of the channel.
        /// </summary>
        public int MessageViewMode
        {
            get { return ViewMode == (int)CAMERA_VIEW_MODE_ENUM.LIVE ? 0 : ViewMode; }
        }
    }

    internal class PlaybackPosition
    {
        public string RecordPath;
        public int TimeSeconds;
        public bool IsPlaying;
        /// <summary>The playing second of the day, moved on by PlayPlayback.</summary>
        public double PlayingSecond;
    }

    internal static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
    internal static bool isPauseImageProcessing;
    internal static bool isPauseAlprCore;
    internal static bool isAdvancedImageProcessingServerUp;
    internal static string advancedImageProcessingPipeName;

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

    internal static Channel FindChannel(int cameraId)
    {
        lock (channels)
        {
            Channel channel;
            channels.TryGetValue(cameraId, out channel);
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
        lock (playbackChannels)
        {
            foreach (int camId in new List<int>(playbackChannels.Keys))
            {
                CameraResetPlayback(h, camId);
            }
        }
        FreeModule(ref camera);
    }

    internal static void AlprCoreExit(void* h) { FreeModule(ref alprCore); }

    internal static void SimpleLprExit(void* h) { FreeModule(ref simpleLPR); }

    /// <summary>
    /// Starts a live channel: a worker looks at the source every poll interval, reports connect
    /// and lost connection when the state changes, and reads plates while detection is on.
    /// </summary>
    internal static void CameraPlay(void* h, int cameraId, string url, int width, int height, bool enableRecordCamera, bool enableDetectPlace, bool isRenderFrame, IntPtr hwnd, sbyte viewMode)
    {
        CameraStop(h, cameraId);
        Channel channel = GetChannel(cameraId);
        channel.Url = url;
        channel.Width = width;
        channel.Height = height;
        channel.EnableRecord = enableRecordCamera;
        channel.EnableDetectPlate = enableDetectPlace;
        channel.IsRender = isRenderFrame;
        channel.Handle = hwnd;
        channel.ViewMode = viewMode;
        GlobalProvider.cameraProvider.SetIsPlaying(cameraId, true);

        Thread worker = new Thread(() => RunChannel(channel));
        worker.IsBackground = true;
        worker.Name = "camera " + cameraId;
        worker.Start();
    }

    private static void RunChannel(Channel channel)
    {
        do
        {
            try
            {
                bool connected = IsSourceReachable(channel.Url);
                if (channel.Stopped.WaitOne(0))
                {
                    return;
                }
                if (connected && channel.State != 1)
                {
                    channel.State = 1;
                    CameraResolution resolution = ReadResolution(channel.Url) ?? new CameraResolution { Width = channel.Width, Height = channel.Height };
                    GlobalProvider.cameraProvider.SetResolution(channel.CameraId, resolution.Width, resolution.Height);
                    GlobalProvider.cameraProvider.SetIsConnected(channel.CameraId, true);
                    SendMessage(CS_MSG_ENUM.CAMERA_CONNECTED, null, null, channel.CameraId, channel.MessageViewMode);
                    SendMessage(CS_MSG_ENUM.UPDATE_CAMERA_RESOLUTION, GlobalProvider.cameraProvider.GetResolution(channel.CameraId), null, channel.CameraId, channel.MessageViewMode);
                    DebugLog(channel.CameraId, "connected to " + channel.Url);
                    SendAudioSupport(channel);
                    StartAdvancedServer(channel);
                }
                else if (!connected && channel.State != -1)
                {
                    channel.State = -1;
                    GlobalProvider.cameraProvider.SetIsConnected(channel.CameraId, false);
                    SendMessage(CS_MSG_ENUM.CAMERA_LOST_CONNECTION, null, null, channel.CameraId, channel.MessageViewMode);
                    DebugLog(channel.CameraId, "lost connection to " + channel.Url);
                }

                if (connected && channel.EnableDetectPlate && !isPauseAlprCore)
                {
                    ReadPlates(channel);
                }
                if (connected && imageProcessing != null && !isPauseImageProcessing)
                {
                    ReadImageProcessingDetections(channel);
                }
            }
            catch (Exception ex)
            {
                GlobalUlti.UltiFunctions.WriteLiveViewLog2("camera " + channel.CameraId + ": " + ex.Message, "NativeModule");
            }
        }
        while (!channel.Stopped.WaitOne(pollIntervalMS));
    }

    private static readonly string[] audioExtensions = { ".wav", ".mp3", ".aac" };

    /// <summary>
    /// A local source that is, or whose folder holds, an audio file has audio: on connecting, and
    /// on each new window while connected, the engine asks whether the channel's view plays it
    /// (GET_ENABLE_AUDIO) and reports the audio with that answer (CAMERA_SUPPORT_AUDIO).
    /// </summary>
    private static void SendAudioSupport(Channel channel)
    {
        string path;
        if (!IsLocalSource(channel.Url, out path))
        {
            return;
        }
        string[] files = Directory.Exists(path) ? Directory.GetFiles(path) : new[] { path };
        if (!Array.Exists(files, x => Array.IndexOf(audioExtensions, Path.GetExtension(x).ToLowerInvariant()) >= 0))
        {
            return;
        }
        CSWrapperReturnResult answer = new CSWrapperReturnResult();
        SendMessage(CS_MSG_ENUM.GET_ENABLE_AUDIO, answer, null, channel.CameraId, channel.MessageViewMode);
        SendMessage(CS_MSG_ENUM.CAMERA_SUPPORT_AUDIO, answer.boolValue, null, channel.CameraId, channel.MessageViewMode);
    }

    /// <summary>
    /// A camera with advanced plate detection asks the program to start the advanced server
    /// while that server is not up and its library (the img_processing_cpu folder beside the
    /// program, with the server program) is there.
    /// </summary>
    private static void StartAdvancedServer(Channel channel)
    {
        VASetting vaSetting = GlobalProvider.cameraProvider.GetVASetting(channel.CameraId);
        if (vaSetting == null || vaSetting.anotherServerVASetting == null || !vaSetting.anotherServerVASetting.EnableAdvancedDetectPlate || isAdvancedImageProcessingServerUp
            || !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "img_processing_cpu", "ObdeNix.LPR.Server.exe")))
        {
            return;
        }
        SendMessage(CS_MSG_ENUM.START_ADVANCED_IMG_PROCESSING_SERVER, false, null, channel.CameraId, channel.MessageViewMode);
    }

    /// <summary>
    /// A URL naming an existing file or folder, or any source without a scheme, is a local path.
    /// </summary>
    internal static bool IsLocalSource(string url, out string path)
    {
        path = url;
        if (string.IsNullOrEmpty(url))
        {
            return true;
        }
        if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
        {
            path = new Uri(url).LocalPath;
            return true;
        }
        return File.Exists(url) || Directory.Exists(url) || url.IndexOf("://", StringComparison.Ordinal) < 0;
    }

    internal static bool IsSourceReachable(string url)
    {
        string path;
        if (IsLocalSource(url, out path))
        {
            return !string.IsNullOrEmpty(path) && (File.Exists(path) || Directory.Exists(path));
        }

        Uri uri;
        if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || string.IsNullOrEmpty(uri.Host))
        {
            return false;
        }
        int port = uri.Port;
        if (port <= 0)
        {
            port = uri.Scheme.Equals("rtsp", StringComparison.OrdinalIgnoreCase) ? 554 : 80;
        }
        try
        {
            using (TcpClient client = new TcpClient())
            {
                IAsyncResult connecting = client.BeginConnect(uri.Host, port, null, null);
                if (!connecting.AsyncWaitHandle.WaitOne(connectTimeoutMS))
                {
                    return false;
                }
                client.EndConnect(connecting);
                return client.Connected;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The size of the first image in a local source, or null when it has none.
    /// </summary>
    private static CameraResolution ReadResolution(string url)
    {
        string path;
        if (!IsLocalSource(url, out path))
        {
            return null;
        }
        List<string> images = ListImages(path);
        if (images.Count == 0)
        {
            return null;
        }
        try
        {
            using (FileStream stream = File.OpenRead(images[0]))
            using (Image image = Image.FromStream(stream, false, false))
            {
                return new CameraResolution { Width = image.Width, Height = image.Height };
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    internal static void CameraStop(void* h, int cameraId)
    {
        Channel channel;
        lock (channels)
        {
            if (channels.TryGetValue(cameraId, out channel))
            {
                channels.Remove(cameraId);
            }
        }
        if (channel != null)
        {
            channel.Stopped.Set();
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
        if (channel.State == 1)
        {
            // The new window learns of the sound as a new connection would.
            SendAudioSupport(channel);
        }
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

    /// <summary>
    /// Playback channels, apart from the live ones, so a camera can play back while it plays
    /// live. They leave the live state in CameraProvider alone.
    /// </summary>
    internal static readonly Dictionary<int, Channel> playbackChannels = new Dictionary<int, Channel>();

    private static Channel GetPlaybackChannel(int camId, bool create)
    {
        lock (playbackChannels)
        {
            Channel channel;
            if (!playbackChannels.TryGetValue(camId, out channel) && create)
            {
                channel = new Channel { CameraId = camId, IsPlayback = true, ViewMode = (int)CAMERA_VIEW_MODE_ENUM.PLAYBACK };
                playbackChannels[camId] = channel;
            }
            return channel;
        }
    }

    /// <summary>
    /// Shows the recorded minute that holds the asked second: the channel connects when that
    /// minute's file covers the second and reports lost connection otherwise.
    /// </summary>
    internal static void CameraUpdatePlayback(void* h, int camId, string recordPath, int playbackTimeSeconds, float speed, bool isPlaying, IntPtr hwnd)
    {
        Channel channel = GetPlaybackChannel(camId, true);
        channel.Handle = hwnd;
        if (speed > 0)
        {
            channel.PlaybackSpeed = speed;
        }
        channel.Playback = new PlaybackPosition { RecordPath = recordPath, TimeSeconds = playbackTimeSeconds, IsPlaying = isPlaying, PlayingSecond = playbackTimeSeconds };

        NitFile nit = NitFile.Read(GetMinuteFilePath(recordPath, playbackTimeSeconds));
        bool covered = nit != null && nit.Covers(playbackTimeSeconds % 60);
        channel.IsPlaybackRunning = covered && isPlaying;
        if (channel.IsPlaybackRunning && channel.PlaybackTimer == null)
        {
            channel.PlaybackTimer = new Timer(x => PlayPlayback(channel), null, pollIntervalMS, pollIntervalMS);
        }
        if (covered)
        {
            channel.State = 1;
            SendMessage(CS_MSG_ENUM.CAMERA_CONNECTED, null, null, camId, channel.MessageViewMode);
            SendMessage(CS_MSG_ENUM.UPDATE_CAMERA_RESOLUTION, new CameraResolution { Width = nit.Width, Height = nit.Height }, null, camId, channel.MessageViewMode);
        }
        else
        {
            channel.State = -1;
            SendMessage(CS_MSG_ENUM.CAMERA_LOST_CONNECTION, null, null, camId, channel.MessageViewMode);
        }
    }

    /// <summary>
    /// Plays a running playback channel on each poll interval: its second moves by the play speed,
    /// over the seconds its minute file covers, and goes out as UPDATE_PLAYBACK_TIME. Past the
    /// file's last covered second the channel waits for the program to give it the next minute
    /// (GOTO_NEXT_PLAYBACK_MIN). A minute file that can no longer be read resets the channel, as
    /// CameraResetPlayback does, and asks the program to reset it (RESET_PLAYBACK).
    /// </summary>
    private static void PlayPlayback(Channel channel)
    {
        PlaybackPosition position = channel.Playback;
        lock (channel)
        {
            if (!channel.IsPlaybackRunning || position == null)
            {
                return;
            }
            NitFile nit = NitFile.Read(GetMinuteFilePath(position.RecordPath, position.TimeSeconds));
            if (nit == null)
            {
                CameraResetPlayback(camera, channel.CameraId);
            }
            else
            {
                int minuteStart = position.TimeSeconds - position.TimeSeconds % 60;
                int before = (int)position.PlayingSecond;
                position.PlayingSecond += channel.PlaybackSpeed * pollIntervalMS / 1000.0;
                while ((int)position.PlayingSecond - minuteStart <= nit.EndSec && !nit.Covers((int)position.PlayingSecond - minuteStart))
                {
                    position.PlayingSecond = (int)position.PlayingSecond + 1;
                }
                if ((int)position.PlayingSecond - minuteStart > nit.EndSec)
                {
                    channel.IsPlaybackRunning = false;
                    SendMessage(CS_MSG_ENUM.GOTO_NEXT_PLAYBACK_MIN, minuteStart + 60, null, channel.CameraId, channel.MessageViewMode);
                }
                else if ((int)position.PlayingSecond != before)
                {
                    SendMessage(CS_MSG_ENUM.UPDATE_PLAYBACK_TIME, (int)position.PlayingSecond, null, channel.CameraId, channel.MessageViewMode);
                }
                return;
            }
        }
        SendMessage(CS_MSG_ENUM.RESET_PLAYBACK, null, null, channel.CameraId, channel.MessageViewMode);
    }

    internal static bool CameraIsPlaybackRunning(void* h, int camId)
    {
        Channel channel = GetPlaybackChannel(camId, false);
        return channel != null && channel.IsPlaybackRunning;
    }

    internal static void CameraStopPlayback(void* h, int camId)
    {
        Channel channel = GetPlaybackChannel(camId, false);
        if (channel != null)
        {
            channel.IsPlaybackRunning = false;
        }
    }

    /// <summary>
    /// Forgets the playback channel and its position.
    /// </summary>
    internal static void CameraResetPlayback(void* h, int camId)
    {
        Channel channel = GetPlaybackChannel(camId, false);
        lock (playbackChannels)
        {
            playbackChannels.Remove(camId);
        }
        if (channel != null)
        {
            channel.IsPlaybackRunning = false;
            if (channel.PlaybackTimer != null)
            {
                channel.PlaybackTimer.Dispose();
            }
        }
    }

    internal static void CameraUpdatePlaybackSpeed(void* h, int camId, float speed)
    {
        GetPlaybackChannel(camId, true).PlaybackSpeed = speed;
    }

    internal static void ImageProcessingParkingLotCheckoutArea(void* h, int cameraId, long areaId)
    {
    }

    internal static void ImageProcessingAdvancedServerStarted(void* h, bool isInit, string pipeName)
    {
        isAdvancedImageProcessingServerUp = isInit;
        advancedImageProcessingPipeName = pipeName;
    }

    internal static bool ReadNitFile(std.bg* path, int wallStartSec, NitFileData* output, std.bf* error)
    {
        return false;
    }

    internal static void Delete(void* p, ulong size)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }
}
