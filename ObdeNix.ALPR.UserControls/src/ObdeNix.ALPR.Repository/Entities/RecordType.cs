namespace ObdeNix.ALPR.Repository.Entities
{
    /// <summary>
    /// Stored values of EventRecordModel.RecordType.
    /// </summary>
    public enum RecordType
    {
        RecordTime = 0,
        RecordMotion = 1,
    }
}
