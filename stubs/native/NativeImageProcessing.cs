// Stand-in for the native image-processing module (see NativeModule.cs): the zones of a camera
// (VA shapes) and their behaviours (face detector, enter/leave/pass/stand in an area, crowd,
// parking lot). It has no detector: each image in a live camera's source that has a detection
// file beside it (same name, extension ".detect.txt") is one detection. The file has "key=value"
// lines:
//   zone=<name or id>       one of the camera's active image-processing zones
//   behavior=<name or no.>  one of that zone's behaviours (BEHAVIOR_ENUM)
//   track=<track id>        the tracked object (a new track when left out)
//   subject=<code>, name=<name>, conf=<0 to 1, default 1>   the recognised subject, optional
// A file naming no such zone or behaviour gives no detection. The engine sends
// IMAGE_PROCESSING_DETECT_RESULT with p1 the detection as the same lines (zone as its id,
// behaviour as its number, "time=" the detection time in Unix milliseconds, "face=" the face
// image: the whole image, as nothing is cropped), p2 the image, p3 the camera id.
// See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal static partial class NativeModule
{
    /// <summary>
    /// Reads every image of a live channel's source not read before in this play that has a
    /// detection file.
    /// </summary>
    private static void ReadImageProcessingDetections(Channel channel)
    {
        string path;
        if (channel.MessageViewMode != 0 || !IsLocalSource(channel.Url, out path))
        {
            return;
        }
        List<VAShape> zones = GlobalProvider.cameraProvider.GetImageProcessingVAShapes(channel.CameraId);
        if (zones == null || zones.Count == 0)
        {
            return;
        }
        foreach (string image in ListImages(path))
        {
            if (channel.Stopped.WaitOne(0) || isPauseImageProcessing)
            {
                return;
            }
            string textPath = Path.ChangeExtension(image, ".detect.txt");
            if (!File.Exists(textPath) || !channel.ReadDetections.Add(image))
            {
                continue;
            }
            string detection = ReadDetection(textPath, image, zones);
            if (detection == null)
            {
                GlobalUlti.UltiFunctions.WriteLiveViewLog2("camera " + channel.CameraId + ": " + textPath + " names no zone and behaviour of the camera", "NativeModule");
                continue;
            }
            SendMessage(CS_MSG_ENUM.IMAGE_PROCESSING_DETECT_RESULT, detection, image, channel.CameraId, 0);
        }
    }

    private static string ReadDetection(string textPath, string image, List<VAShape> zones)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string line in File.ReadAllLines(textPath))
        {
            int equals = line.IndexOf('=');
            if (equals > 0)
            {
                fields[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
        }
        string zoneText, behaviorText, track, conf;
        BEHAVIOR_ENUM behavior;
        fields.TryGetValue("zone", out zoneText);
        VAShape zone = zones.Find(z => z.Id.ToString(CultureInfo.InvariantCulture) == zoneText || z.Name == zoneText);
        if (zone == null || zone.Behaviors == null || !fields.TryGetValue("behavior", out behaviorText)
            || !Enum.TryParse(behaviorText, true, out behavior) || !zone.Behaviors.Contains(behavior))
        {
            return null;
        }
        if (!fields.TryGetValue("track", out track) || track.Length == 0)
        {
            track = Guid.NewGuid().ToString("N");
        }

        StringBuilder text = new StringBuilder();
        text.Append("zone=").Append(zone.Id.ToString(CultureInfo.InvariantCulture)).Append('\n');
        text.Append("behavior=").Append(((uint)behavior).ToString(CultureInfo.InvariantCulture)).Append('\n');
        text.Append("track=").Append(track).Append('\n');
        text.Append("time=").Append(DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture)).Append('\n');
        text.Append("face=").Append(image).Append('\n');
        string subject;
        if (fields.TryGetValue("subject", out subject) && subject.Length > 0)
        {
            float confidence;
            if (!fields.TryGetValue("conf", out conf) || !float.TryParse(conf, NumberStyles.Float, CultureInfo.InvariantCulture, out confidence))
            {
                confidence = 1.0f;
            }
            string name;
            fields.TryGetValue("name", out name);
            text.Append("subject=").Append(subject).Append('\n');
            text.Append("name=").Append(name ?? "").Append('\n');
            text.Append("conf=").Append(confidence.ToString(CultureInfo.InvariantCulture)).Append('\n');
        }
        return text.ToString();
    }
}
