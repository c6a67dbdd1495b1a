using System;

namespace ObdeNix.ALPR.Repository.Models
{
    /// <summary>
    /// One span of recorded video of one camera. RecordPath is the camera/day folder that holds
    /// the minute files. The property names are also the JSON names sent between instances.
    /// </summary>
    public class TimeRecordModel
    {
        public int Id { get; set; }
        public int CameraId { get; set; }
        public string RecordPath { get; set; }
        public DateTime TimeStart { get; set; }
        public DateTime TimeEnd { get; set; }
    }
}
