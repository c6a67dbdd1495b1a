using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.WebServer.Playback.Contracts
{
    /// <summary>
    /// Turns recorded files into an init segment and media segments for the browser. Quality
    /// "orig" is always served; other names may be refused with
    /// InvalidOperationException("quality_unavailable").
    /// </summary>
    public interface IPlaybackMedia
    {
        bool SupportsTranscode { get; }

        /// <summary>null when the file cannot be read.</summary>
        MediaProbe Probe(string path);

        /// <summary>opens the files as one run; the handle must be disposed.</summary>
        IMediaRunHandle OpenRun(IList<MediaRunFile> files, out MediaRun run);

        byte[] BuildInit(IMediaRunHandle handle, string quality);

        byte[] BuildSegment(IMediaRunHandle handle, int segmentIndex, string quality);
    }

    /// <summary>an open run; disposing it releases what the run holds.</summary>
    public interface IMediaRunHandle : IDisposable
    {
    }

    public class MediaProbe
    {
        public string Codec { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool HasAudio { get; set; }
    }

    /// <summary>one recorded file and the second of its day at which it starts.</summary>
    public class MediaRunFile
    {
        public string Path { get; set; }
        public int WallStartSec { get; set; }
    }

    /// <summary>the description of an open run; times are in TickRate units.</summary>
    public class MediaRun
    {
        public string Codec { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Profile { get; set; }
        public int Level { get; set; }
        public int TickRate { get; set; }
        public long TotalTicks { get; set; }
        public long BitrateBps { get; set; }
        public int FirstWallSec { get; set; }
        public bool Truncated { get; set; }
        public string TruncateReason { get; set; }
        public byte[] Extradata { get; set; }
        public List<MediaSegment> Segments { get; set; }
    }

    public class MediaSegment
    {
        public int Index { get; set; }
        public long StartTicks { get; set; }
        public long DurationTicks { get; set; }
    }
}
