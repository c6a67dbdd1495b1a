using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.Repository.Base
{
    /// <summary>
    /// Filters of the visit history search. An empty text or a null list does not filter.
    /// </summary>
    public class SearchVisitCustHistoryParams
    {
        public DateTime FromTime { get; set; }
        public DateTime ToTime { get; set; }
        public string LicensePlate { get; set; }
        public string CustomerName { get; set; }
        public DIRECTION_ENUM Direction { get; set; }
        public DETECTED_RESULT_ENUM DetectedResult { get; set; }
        /// <summary>
        /// Visits read with a confidence below this percent count as "plate not found", like the
        /// visits with NotFoundPlate.
        /// </summary>
        public int NotFoundPlateConfPercent { get; set; }
        /// <summary>Camera names.</summary>
        public List<string> Cameras { get; set; }
        public List<CUSTOMER_TYPE_ENUM> CustomerTypes { get; set; }
    }
}
