// Stand-in for the native plate reader (see NativeModule.cs). Each image file in a camera's source
// is one detection; the plate is read from a text file beside the image with the same name and
// the extension ".txt": the first line is the plate, an optional second line the confidence (0 to
// 1), an optional third line "in" or "out". No text file gives a "not found plate" result. A camera
// whose plate detection goes to another VA server sends each image there instead, and the plate
// that server reads comes back as the image's result. See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

internal static partial class NativeModule
{
    private static readonly string[] imageExtensions = { ".jpg", ".jpeg", ".png", ".bmp" };
    private static int detectionSessionId;

    /// <summary>
    /// The image files of a local source in name order: the file itself, or a folder's images.
    /// </summary>
    internal static List<string> ListImages(string path)
    {
        List<string> images = new List<string>();
        if (File.Exists(path))
        {
            if (IsImage(path))
            {
                images.Add(path);
            }
        }
        else if (Directory.Exists(path))
        {
            foreach (string file in Directory.GetFiles(path))
            {
                if (IsImage(file))
                {
                    images.Add(file);
                }
            }
            images.Sort(StringComparer.Ordinal);
        }
        return images;
    }

    private static bool IsImage(string path)
    {
        return Array.IndexOf(imageExtensions, Path.GetExtension(path).ToLowerInvariant()) >= 0;
    }

    /// <summary>
    /// Reads every image of the channel's source not read before in this play; each gives motion
    /// start, the plate result and motion stop.
    /// </summary>
    private static void ReadPlates(Channel channel)
    {
        string path;
        if (!IsLocalSource(channel.Url, out path))
        {
            return;
        }
        foreach (string image in ListImages(path))
        {
            if (channel.Stopped.WaitOne(0) || !channel.EnableDetectPlate)
            {
                return;
            }
            if (!channel.ReadImages.Add(image))
            {
                continue;
            }
            DebugLog(channel.CameraId, "image " + image);
            if (SendToOtherServer(channel, image))
            {
                continue;
            }
            LicensePlateRecognitionResult result = ReadPlate(channel.CameraId, image);
            DebugLog(channel.CameraId, result.notFoundPlate ? "no plate" : "plate " + result.licensePlateNumber);
            int viewMode = channel.MessageViewMode;
            if (viewMode == 0)
            {
                SendMessage(CS_MSG_ENUM.CAMERA_MOTIONING, null, null, channel.CameraId, 0);
            }
            SendMessage(CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED, result, null, channel.CameraId, viewMode);
            if (viewMode == 0)
            {
                SendMessage(CS_MSG_ENUM.CAMERA_MOTIONING, null, null, channel.CameraId, -1);
            }
        }
    }

    private static readonly Dictionary<int, string> otherServerImages = new Dictionary<int, string>();

    /// <summary>
    /// Asks GET_ENABLE_PLATE_DETECT; where its second value (detect by another VA server) is on,
    /// the image goes out as DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA (base64, camera id, a new
    /// session) instead of being read here. False when it is off.
    /// </summary>
    private static bool SendToOtherServer(Channel channel, string image)
    {
        CSWrapperReturnResult answer = new CSWrapperReturnResult();
        SendMessage(CS_MSG_ENUM.GET_ENABLE_PLATE_DETECT, answer, null, channel.CameraId, channel.MessageViewMode);
        if (!answer.boolValue2)
        {
            return false;
        }
        DetectOtherServerVAParams item = new DetectOtherServerVAParams { imageData = Convert.ToBase64String(File.ReadAllBytes(image)), cameraId = (short)channel.CameraId, detectionSessionId = Interlocked.Increment(ref detectionSessionId) };
        lock (otherServerImages)
        {
            otherServerImages[item.detectionSessionId] = image;
        }
        DebugLog(channel.CameraId, "image sent to another VA server, session " + item.detectionSessionId);
        SendMessage(CS_MSG_ENUM.DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA, item, null, channel.CameraId, channel.MessageViewMode);
        return true;
    }

    /// <summary>
    /// The plate another VA server read for an image SendToOtherServer sent becomes that image's
    /// result (NEW_LICENSE_PLATE_DETECTED, useOtherServerVA), while its camera plays.
    /// </summary>
    internal static unsafe void AlprCoreOtherServerVADetected(void* h, int cameraId, int sessionId, string licensePlate, float confidence)
    {
        string image;
        lock (otherServerImages)
        {
            if (!otherServerImages.TryGetValue(sessionId, out image))
            {
                return;
            }
            otherServerImages.Remove(sessionId);
        }
        Channel channel = FindChannel(cameraId);
        if (channel == null)
        {
            return;
        }
        LicensePlateRecognitionResult result = NewPlateResult(cameraId, image, sessionId);
        result.licensePlateNumber = licensePlate ?? "";
        result.notFoundPlate = string.IsNullOrEmpty(licensePlate);
        result.confidence = confidence;
        result.useOtherServerVA = true;
        result.numOfCandidateResult = 1;
        result.analyzeResults.Add(new AnalyzeResultCS { licensePlate = licensePlate, confidence = confidence });
        DebugLog(cameraId, "plate " + licensePlate + " from another VA server, session " + sessionId);
        SendMessage(CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED, result, null, cameraId, channel.MessageViewMode);
    }

    /// <summary>
    /// The image's result at this time in the detection session, with no plate filled in yet.
    /// </summary>
    private static LicensePlateRecognitionResult NewPlateResult(int cameraId, string imagePath, int sessionId)
    {
        DateTime now = DateTime.Now;
        LicensePlateRecognitionResult result = new LicensePlateRecognitionResult();
        result.cameraId = cameraId;
        result.fullImgPath = imagePath;
        result.plateImgPath = imagePath;
        result.time = now;
        result.timeSeconds = (ulong)new DateTimeOffset(now).ToUnixTimeMilliseconds();
        result.detectedSessionId = sessionId;
        result.analyzeResults = new List<AnalyzeResultCS>();
        return result;
    }

    internal static LicensePlateRecognitionResult ReadPlate(int cameraId, string imagePath)
    {
        LicensePlateRecognitionResult result = NewPlateResult(cameraId, imagePath, Interlocked.Increment(ref detectionSessionId));

        string textPath = Path.ChangeExtension(imagePath, ".txt");
        string[] lines = File.Exists(textPath) ? File.ReadAllLines(textPath) : new string[0];
        string plate = lines.Length > 0 ? lines[0].Trim() : "";
        if (plate.Length == 0)
        {
            result.notFoundPlate = true;
            result.licensePlateNumber = "";
            return result;
        }

        float confidence;
        if (lines.Length < 2 || !float.TryParse(lines[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out confidence))
        {
            confidence = 1.0f;
        }
        result.licensePlateNumber = plate;
        result.confidence = confidence;
        result.inDirection = lines.Length < 3 || !lines[2].Trim().Equals("out", StringComparison.OrdinalIgnoreCase);
        result.hasDirection = lines.Length > 2;
        result.numOfCandidateResult = 1;
        result.analyzeResults.Add(new AnalyzeResultCS { licensePlate = plate, confidence = confidence });
        return result;
    }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// An image given as bytes has no text file beside it, so the plate reader finds no plate.
    /// </summary>
    internal static List<LanbeRio.LicensePlateRecognitionResult2> SimpleLprRecognize(void* h, byte[] image)
    {
        return new List<LanbeRio.LicensePlateRecognitionResult2>();
    }
}
