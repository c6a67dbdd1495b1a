// Stand-in for the native engine's recording, the NIT minute file format, export and the web
// playback runs (see NativeModule.cs). A NIT file here is a plain text file that records the
// camera, its picture size and the seconds of its minute that were covered; export writes a plain
// text file that lists the covered seconds of each exported minute. No video is kept.
// See README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using LanbeRio;

internal static unsafe partial class NativeModule
{
    internal const string NitCodec = "h264";

    /// <summary>
    /// One recorded minute: the camera, its size and the covered spans of seconds (0 to 59).
    /// </summary>
    internal class NitFile
    {
        private const string Magic = "NIT 1";

        public int CameraId;
        public int Width;
        public int Height;
        public string Codec = NitCodec;
        public List<Tuple<int, int>> Spans = new List<Tuple<int, int>>();

        public int BeginSec { get { return Spans.Count == 0 ? -1 : Spans[0].Item1; } }
        public int EndSec { get { return Spans.Count == 0 ? -1 : Spans[Spans.Count - 1].Item2; } }

        public int CoveredSeconds
        {
            get
            {
                int total = 0;
                foreach (Tuple<int, int> span in Spans)
                {
                    total += span.Item2 - span.Item1 + 1;
                }
                return total;
            }
        }

        public bool Covers(int second)
        {
            foreach (Tuple<int, int> span in Spans)
            {
                if (second >= span.Item1 && second <= span.Item2)
                {
                    return true;
                }
            }
            return false;
        }

        public string Write(string path)
        {
            StringBuilder text = new StringBuilder();
            text.Append(Magic).Append('\n');
            text.Append("camera ").Append(CameraId).Append('\n');
            text.Append("size ").Append(Width).Append(' ').Append(Height).Append('\n');
            text.Append("codec ").Append(Codec).Append('\n');
            foreach (Tuple<int, int> span in Spans)
            {
                text.Append("span ").Append(span.Item1).Append(' ').Append(span.Item2).Append('\n');
            }
            string content = text.ToString();
            File.WriteAllText(path, content, Encoding.ASCII);
            return content;
        }

        /// <summary>
        /// Null when the file is missing, is not a NIT file or covers no second.
        /// </summary>
        public static NitFile Read(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return null;
                }
                string[] lines = File.ReadAllLines(path, Encoding.ASCII);
                if (lines.Length == 0 || lines[0] != Magic)
                {
                    return null;
                }
                NitFile nit = new NitFile();
                for (int i = 1; i < lines.Length; i++)
                {
                    string[] parts = lines[i].Split(' ');
                    switch (parts[0])
                    {
                        case "camera":
                            nit.CameraId = int.Parse(parts[1], CultureInfo.InvariantCulture);
                            break;
                        case "size":
                            nit.Width = int.Parse(parts[1], CultureInfo.InvariantCulture);
                            nit.Height = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            break;
                        case "codec":
                            nit.Codec = parts[1];
                            break;
                        case "span":
                            int begin = int.Parse(parts[1], CultureInfo.InvariantCulture);
                            int end = int.Parse(parts[2], CultureInfo.InvariantCulture);
                            if (begin < 0 || end > 59 || begin > end)
                            {
                                return null;
                            }
                            nit.Spans.Add(Tuple.Create(begin, end));
                            break;
                    }
                }
                return nit.Spans.Count == 0 ? null : nit;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// &lt;record path&gt;\&lt;hour&gt;\vid_&lt;minute&gt;.nit for a second of the day.
    /// </summary>
    internal static string GetMinuteFilePath(string recordPath, int secondOfDay)
    {
        if (string.IsNullOrEmpty(recordPath))
        {
            return null;
        }
        return Path.Combine(recordPath, (secondOfDay / 3600).ToString(), "vid_" + (secondOfDay % 3600 / 60) + ".nit");
    }

    /// <summary>
    /// The hour and minute a minute file is named after (…\&lt;hour&gt;\vid_&lt;minute&gt;.nit),
    /// or false when the path does not follow that form.
    /// </summary>
    internal static bool ParseMinuteFilePath(string path, out int hour, out int minute)
    {
        hour = -1;
        minute = -1;
        string name = Path.GetFileNameWithoutExtension(path);
        string hourDir = Path.GetFileName(Path.GetDirectoryName(path));
        return name.StartsWith("vid_") && int.TryParse(name.Substring(4), out minute) && int.TryParse(hourDir, out hour);
    }

    /// <summary>
    /// Records the camera into filePath from now until the minute ends, the camera stops or its
    /// recording is switched off. Seconds while the camera is not connected are left out, so the
    /// result lists every covered span: the last in startSec/endSec, the earlier ones in listTime.
    /// </summary>
    internal static RecordCameraResult CameraRecord(void* h, int cameraId, string filePath)
    {
        RecordCameraResult result = new RecordCameraResult();
        Channel channel = FindChannel(cameraId);
        if (channel == null || string.IsNullOrEmpty(filePath))
        {
            result.writeOK = false;
            return result;
        }

        DateTime minute = DateTime.Now;
        minute = new DateTime(minute.Year, minute.Month, minute.Day, minute.Hour, minute.Minute, 0);
        NitFile nit = new NitFile { CameraId = cameraId };
        int spanBegin = -1;
        int spanEnd = -1;
        try
        {
            while (true)
            {
                DateTime now = DateTime.Now;
                bool inMinute = now >= minute && now < minute.AddMinutes(1);
                bool recording = inMinute && channel.EnableRecord && !channel.Stopped.WaitOne(0);
                if (recording && channel.State == 1)
                {
                    if (spanBegin == -1)
                    {
                        spanBegin = now.Second;
                    }
                    spanEnd = now.Second;
                }
                else if (spanBegin != -1)
                {
                    nit.Spans.Add(Tuple.Create(spanBegin, spanEnd));
                    spanBegin = -1;
                }

                if (!recording)
                {
                    break;
                }
                CameraResolution resolution = GlobalProvider.cameraProvider.GetResolution(cameraId);
                if (resolution != null)
                {
                    nit.Width = resolution.Width;
                    nit.Height = resolution.Height;
                }
                List<Tuple<int, int>> spans = new List<Tuple<int, int>>(nit.Spans);
                if (spanBegin != -1)
                {
                    nit.Spans.Add(Tuple.Create(spanBegin, spanEnd));
                }
                if (nit.Spans.Count > 0)
                {
                    nit.Write(filePath);
                }
                nit.Spans = spans;
                channel.Stopped.WaitOne(250);
            }

            if (nit.Spans.Count > 0)
            {
                nit.Write(filePath);
                result.totalFileSize = (int)new FileInfo(filePath).Length;
                Tuple<int, int> last = nit.Spans[nit.Spans.Count - 1];
                result.startSec = last.Item1;
                result.endSec = last.Item2;
                result.listTime = nit.Spans.GetRange(0, nit.Spans.Count - 1);
            }
        }
        catch (Exception ex)
        {
            GlobalUlti.UltiFunctions.WriteLiveViewLog2("record camera " + cameraId + ": " + ex.Message, "NativeModule");
            result.writeOK = false;
        }
        return result;
    }

    /// <summary>
    /// (first covered second, last covered second) of a minute file; (-1, -1) when unreadable.
    /// </summary>
    internal static Tuple<int, int> ReadRecordFile(string path)
    {
        NitFile nit = NitFile.Read(path);
        if (nit == null)
        {
            return Tuple.Create(-1, -1);
        }
        return Tuple.Create(nit.BeginSec, nit.EndSec);
    }

    /// <summary>
    /// Writes the covered seconds of each listed minute that fall in the asked range to the output
    /// file. Each minute is reported by EXPORT_PROCESS (p1 null, or "OPEN_VIDEO_FILE: path" when
    /// the file cannot be read; p2 the export id; p3 hour; p4 minute). A cleared exporting flag
    /// stops the export.
    /// </summary>
    internal static ExportVideoResult CameraExportVideo(void* h, int cameraId, ExportVideoInfoCS info)
    {
        ExportVideoResult result = new ExportVideoResult();
        if (info == null || info.ExportPathList == null || string.IsNullOrEmpty(info.OutputVideoPath))
        {
            result.ErrMessage = "NOT_EXPORT_DATA";
            return result;
        }

        int rangeStart = info.TimeStartSeconds;
        int rangeEnd = info.TimeEndSeconds;
        bool crossesMidnight = rangeEnd < rangeStart;
        if (crossesMidnight)
        {
            rangeEnd += 24 * 3600;
        }

        StringBuilder text = new StringBuilder();
        int totalSeconds = 0;
        int width = info.Width;
        int height = info.Height;
        foreach (string path in info.ExportPathList)
        {
            if (info.ExportId != null && !GlobalProvider.cameraProvider.GetIsExporting(info.ExportId))
            {
                result.ErrMessage = "USER_CANCEL";
                return result;
            }

            int hour, minute;
            ParseMinuteFilePath(path, out hour, out minute);
            NitFile nit = NitFile.Read(path);
            if (nit == null || hour < 0)
            {
                SendMessage(CS_MSG_ENUM.EXPORT_PROCESS, "OPEN_VIDEO_FILE: " + path, info.ExportId, hour, minute);
                continue;
            }

            int minuteStart = hour * 3600 + minute * 60;
            if (crossesMidnight && IsOnDay(path, info.TimeEndDay))
            {
                minuteStart += 24 * 3600;
            }
            foreach (Tuple<int, int> span in nit.Spans)
            {
                int from = Math.Max(minuteStart + span.Item1, rangeStart);
                int to = Math.Min(minuteStart + span.Item2, rangeEnd);
                if (from <= to)
                {
                    text.Append("part ").Append(path).Append(' ').Append(from - minuteStart).Append(' ').Append(to - minuteStart).Append('\n');
                    totalSeconds += to - from + 1;
                }
            }
            if (width <= 0 || height <= 0)
            {
                width = nit.Width;
                height = nit.Height;
            }
            SendMessage(CS_MSG_ENUM.EXPORT_PROCESS, null, info.ExportId, hour, minute);
        }

        if (totalSeconds == 0)
        {
            result.ErrMessage = "NOT_EXPORT_DATA";
            return result;
        }
        try
        {
            string header = "NIT EXPORT 1\ncamera " + cameraId + "\nsize " + width + " " + height + "\nfps " + info.FPS
                + "\nbitrate " + info.BitRate + "\nseconds " + totalSeconds + "\n";
            File.WriteAllText(info.OutputVideoPath, header + text, Encoding.ASCII);
            result.IsSuccess = true;
        }
        catch (Exception ex)
        {
            result.ErrMessage = ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Whether the day folder two levels above the hour folder (dd_MM_yyyy) is the given day of
    /// the month.
    /// </summary>
    private static bool IsOnDay(string minuteFilePath, int day)
    {
        string dayDir = Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(minuteFilePath))));
        DateTime date;
        return DateTime.TryParseExact(dayDir, "dd_MM_yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) && date.Day == day;
    }

    /// <summary>
    /// A web playback run: the readable minute files in order, one segment per covered span,
    /// timed in milliseconds.
    /// </summary>
    internal class RunIndex
    {
        public PlaybackRunInfo Info;
        public List<string> SegmentFiles = new List<string>();
        public List<Tuple<int, int>> SegmentSpans = new List<Tuple<int, int>>();
    }

    private static readonly Dictionary<IntPtr, RunIndex> runIndexes = new Dictionary<IntPtr, RunIndex>();

    internal const int RunTickRate = 1000;

    internal static PlaybackFileProbe ProbeFile(string path)
    {
        NitFile nit = NitFile.Read(path);
        if (nit == null)
        {
            return null;
        }
        return new PlaybackFileProbe { Codec = nit.Codec, Width = nit.Width, Height = nit.Height, HasAudio = false };
    }

    internal static NitRunIndex* RunIndexOpen(PlaybackFileSpec[] specs, out PlaybackRunInfo info)
    {
        RunIndex run = new RunIndex();
        info = new PlaybackRunInfo { Codec = NitCodec, TickRate = RunTickRate, Segments = new List<PlaybackSegmentInfo>(), Extradata = new byte[0], FirstWallSec = -1 };
        long ticks = 0;
        foreach (PlaybackFileSpec spec in specs ?? new PlaybackFileSpec[0])
        {
            NitFile nit = spec == null ? null : NitFile.Read(spec.Path);
            if (nit == null)
            {
                // The run ends at the first file that cannot be read.
                info.Truncated = true;
                info.TruncateReason = "unreadable file " + (spec == null ? "" : spec.Path);
                break;
            }
            if (info.FilesUsed == 0)
            {
                info.Codec = nit.Codec;
                info.Width = nit.Width;
                info.Height = nit.Height;
                info.FirstWallSec = spec.WallStartSec + nit.BeginSec;
            }
            info.FilesUsed++;
            foreach (Tuple<int, int> span in nit.Spans)
            {
                int seconds = span.Item2 - span.Item1 + 1;
                info.Segments.Add(new PlaybackSegmentInfo { Index = info.Segments.Count, StartTicks = ticks, DurationTicks = seconds * (long)RunTickRate, PacketCount = seconds });
                run.SegmentFiles.Add(spec.Path);
                run.SegmentSpans.Add(span);
                ticks += seconds * (long)RunTickRate;
            }
        }
        info.TotalTicks = ticks;
        run.Info = info;

        NitRunIndex* index = (NitRunIndex*)Marshal.AllocHGlobal(sizeof(NitRunIndex));
        lock (runIndexes)
        {
            runIndexes[(IntPtr)index] = run;
        }
        return index;
    }

    private static RunIndex FindRun(NitRunIndex* index)
    {
        lock (runIndexes)
        {
            RunIndex run;
            if (index == null || !runIndexes.TryGetValue((IntPtr)index, out run))
            {
                throw new ObjectDisposedException("PlaybackRunHandle");
            }
            return run;
        }
    }

    /// <summary>
    /// The run's header: codec, size and segment count, as text.
    /// </summary>
    internal static byte[] RunIndexBuildInit(NitRunIndex* index)
    {
        PlaybackRunInfo info = FindRun(index).Info;
        return Encoding.ASCII.GetBytes("NIT INIT 1\ncodec " + info.Codec + "\nsize " + info.Width + " " + info.Height + "\nsegments " + info.Segments.Count + "\n");
    }

    /// <summary>
    /// One segment: the file and the seconds it covers, as text.
    /// </summary>
    internal static byte[] RunIndexBuildSegment(NitRunIndex* index, int segmentIndex)
    {
        RunIndex run = FindRun(index);
        if (segmentIndex < 0 || segmentIndex >= run.SegmentFiles.Count)
        {
            throw new ArgumentOutOfRangeException("segmentIndex");
        }
        Tuple<int, int> span = run.SegmentSpans[segmentIndex];
        PlaybackSegmentInfo segment = run.Info.Segments[segmentIndex];
        return Encoding.ASCII.GetBytes("NIT SEGMENT 1\nindex " + segmentIndex + "\nfile " + run.SegmentFiles[segmentIndex] + "\nseconds " + span.Item1 + " " + span.Item2 + "\nticks " + segment.StartTicks + " " + segment.DurationTicks + "\n");
    }

    /// <summary>
    /// The engine has no video encoder, so it offers no transcoding.
    /// </summary>
    internal static bool TranscodeIsAvailable()
    {
        return false;
    }

    internal static void RunIndexRelease(NitRunIndex* index)
    {
        lock (runIndexes)
        {
            runIndexes.Remove((IntPtr)index);
        }
    }
}
