using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.Repository.Base
{
    /// <summary>
    /// Filters of the image-processing history search. A null time, an empty text or a null list
    /// does not filter; a list filters on its values.
    /// </summary>
    public class SearchImageProcessingHistoryParams
    {
        public DateTime? FromTime { get; set; }
        public DateTime? ToTime { get; set; }
        public string CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public string TrackId { get; set; }
        public DETECTED_RESULT_ENUM DetectedResult { get; set; } = DETECTED_RESULT_ENUM.ALL;
        /// <summary>Camera names.</summary>
        public List<string> Cameras { get; set; }
        public List<int> Behaviors { get; set; }
        public List<string> Areas { get; set; }
        /// <summary>Rows whose FaceImg is one of these are left out.</summary>
        public List<string> IgnoreFaceUrl { get; set; }
    }
}
