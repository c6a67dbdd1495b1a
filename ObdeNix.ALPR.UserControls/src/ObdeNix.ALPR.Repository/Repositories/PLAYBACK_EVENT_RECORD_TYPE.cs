namespace ObdeNix.ALPR.Repository.Repositories
{
    /// <summary>
    /// EventRecordModel.RecordType as the web playback reads it; equal to Entities.RecordType.
    /// </summary>
    public enum PLAYBACK_EVENT_RECORD_TYPE
    {
        EVENT_RECORD_TYPE_MOTION = Entities.RecordType.RecordMotion,
    }
}
