// Stand-in for the native plate reader (see NativeModule.cs). Each image file in a camera's source
// is one detection; the plate is read from a text file beside the image with the same name and
// the extension ".txt": the first line is the plate, an optional second line the confidence (0 to
// 1), an optional third line "in" or "out". No text file gives a "not found plate" result.
// See README "Stand-ins".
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
            LicensePlateRecognitionResult result = ReadPlate(channel.CameraId, image);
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

    internal static LicensePlateRecognitionResult ReadPlate(int cameraId, string imagePath)
    {
        DateTime now = DateTime.Now;
        LicensePlateRecognitionResult result = new LicensePlateRecognitionResult();
        result.cameraId = cameraId;
        result.fullImgPath = imagePath;
        result.plateImgPath = imagePath;
        result.time = now;
        result.timeSeconds = (ulong)new DateTimeOffset(now).ToUnixTimeMilliseconds();
        result.detectedSessionId = Interlocked.Increment(ref detectionSessionId);
        result.analyzeResults = new List<AnalyzeResultCS>();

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
