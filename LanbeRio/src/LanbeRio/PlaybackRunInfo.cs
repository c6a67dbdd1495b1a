/*
 * Plain data describing an opened playback run and its segments. It holds the stream format,
 * tick-based timing, dropped leading packets, truncation status and the number of files used.
 */
using System;
using System.Collections.Generic;

namespace LanbeRio
{
    /// <summary>
    /// Timing and packet count for one segment, listed in PlaybackRunInfo.Segments.
    /// </summary>
    public class PlaybackSegmentInfo
    {
        public int Index;
        public long StartTicks;
        public long DurationTicks;
        public int PacketCount;
    }

    public class PlaybackRunInfo
    {
        public string Codec;
        public int Width, Height;
        public int Profile;
        public int Level;
        public int TickRate;
        public long TotalTicks;
        public long LeadingDroppedTicks;
        public int LeadingDroppedPackets;
        public int FirstWallSec;
        public long BitrateBps;
        public bool Truncated;
        public string TruncateReason;
        public int FilesUsed;
        public byte[] Extradata;
        public List<PlaybackSegmentInfo> Segments;
    }
}
