/*
 * Pairs an event record from the repository with its start and end times, each as seconds since
 * midnight. It also carries two positions that Reset sets to -1.
 */
using ObdeNix.ALPR.Repository.Models;

namespace ObdeNix.ALPR.UserControls.Models.Record
{
    public class EventRecordInfoModel
    {
        public EventRecordModel EventRecordDb { get; set; }

        public int TimeStartPos { get; set; }
        public int TimeEndPos { get; set; }

        public int TimeStartSeconds { get; set; } = -1;
        public int TimeEndSeconds { get; set; } = -1;

        public EventRecordInfoModel()
        {

        }

        public EventRecordInfoModel(EventRecordModel eventRecordDb)
        {
            EventRecordDb = eventRecordDb;
            Reset();
        }

        /// <summary>
        /// For example, a start time of 01:02:03 gives 3600 + 120 + 3 = 3723. The date part is
        /// dropped. This needs EventRecordDb to be set; the parameterless constructor leaves both
        /// second values at -1.
        /// </summary>
        public void Reset()
        {
            TimeStartSeconds = EventRecordDb.TimeStart.Hour * 3600 + EventRecordDb.TimeStart.Minute * 60 + EventRecordDb.TimeStart.Second;

            TimeEndSeconds = EventRecordDb.TimeEnd.Hour * 3600 + EventRecordDb.TimeEnd.Minute * 60 + EventRecordDb.TimeEnd.Second;

            // Positions stay -1 until a caller assigns them.
            TimeStartPos = -1;
            TimeEndPos = -1;
        }

    }
}
