using System;

namespace ObdeNix.ALPR.Repository.Models
{
    /// <summary>
    /// One face or area detection, merged per track. Id 0 is a record not saved yet.
    /// </summary>
    public class ImageProcessingHistoryModel
    {
        public int Id { get; set; }
        public string TrackId { get; set; }
        /// <summary>Parked-vehicle records carry an "[ENTER] " or "[LEAVE] " prefix.</summary>
        public string AreaName { get; set; }
        public string CameraName { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        /// <summary>CustomerName normalised for search.</summary>
        public string CustomerNameSearch { get; set; }
        public string CustomerPhone { get; set; }
        /// <summary>0 to 100; 0 means no face was recognised.</summary>
        public float Confidence { get; set; }
        public DateTime RecognitionTime { get; set; }
        public int BehaviorType { get; set; }
        public DateTime UpdatedTime { get; set; }
        public string FaceImg { get; set; }
        public string FullImg { get; set; }
        /// <summary>Comma-terminated list of face image paths.</summary>
        public string FaceImages { get; set; }
        public string RecordVideoPath { get; set; }
    }
}
