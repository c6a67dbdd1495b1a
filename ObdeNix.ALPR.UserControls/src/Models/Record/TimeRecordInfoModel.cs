using ObdeNix.ALPR.Repository.Models;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models.Record
{
    /// <summary>
    /// Wraps a stored time record with its start and end as seconds since midnight, positions that
    /// start unset, and the events drawn on it.
    /// </summary>
    public class TimeRecordInfoModel
    {
        public TimeRecordModel TimeRecordDb { get; set; }

        public int TimeStartPos { get; set; } = -1;
        public int TimeEndPos { get; set; } = -1;

        public int TimeStartSeconds { get; set; }
        public int TimeEndSeconds { get; set; }

        /// <summary>
        /// Null until the first event is added.
        /// </summary>
        public List<EventRecordInfoModel> EventRecords { get; private set; }

        public TimeRecordInfoModel(TimeRecordModel timeRecordDb)
        {
            TimeRecordDb = timeRecordDb;
            // The date is ignored, like EventRecordInfoModel, so 01:02:03 gives 3723.
            TimeStartSeconds = timeRecordDb.TimeStart.Hour * 3600 + timeRecordDb.TimeStart.Minute * 60 + timeRecordDb.TimeStart.Second;
            TimeEndSeconds = timeRecordDb.TimeEnd.Hour * 3600 + timeRecordDb.TimeEnd.Minute * 60 + timeRecordDb.TimeEnd.Second;
        }

        public void AddEventRecord(EventRecordInfoModel eventRecord)
        {
            if (EventRecords == null)
                EventRecords = new List<EventRecordInfoModel>();
            EventRecords.Add(eventRecord);
        }
    }
}
