using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.WebServer.Playback.Contracts
{
    /// <summary>read-only view of the cameras and of what was recorded.</summary>
    public interface IPlaybackCatalog
    {
        IList<PlaybackCameraDto> GetCameras();

        IList<DateTime> GetDaysWithRecords(int cameraId, int year);

        IList<PlaybackTimeRecordDto> GetTimeRecords(int cameraId, DateTime from, DateTime to);

        IList<PlaybackEventDto> GetEvents(int cameraId, DateTime from, DateTime to);

        /// <summary>the server's offset from UTC now, in minutes.</summary>
        int ServerUtcOffsetMinutes { get; }
    }

    public class PlaybackCameraDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
    }

    /// <summary>one span of recorded video; RecordPath is the camera/day folder holding the minute files.</summary>
    public class PlaybackTimeRecordDto
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string RecordPath { get; set; }
    }

    public class PlaybackEventDto
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsMotion { get; set; }
    }
}
