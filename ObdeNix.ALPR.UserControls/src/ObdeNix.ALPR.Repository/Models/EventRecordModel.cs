using System;

namespace ObdeNix.ALPR.Repository.Models
{
    /// <summary>
    /// One detection or motion span of one camera. RecordType holds the int value of
    /// Entities.RecordType: 0 for a detection, 1 for motion or a low-confidence detection.
    /// </summary>
    public class EventRecordModel
    {
        public int CameraId { get; set; }
        public int RecordType { get; set; }
        public DateTime TimeStart { get; set; }
        public DateTime TimeEnd { get; set; }
    }
}
