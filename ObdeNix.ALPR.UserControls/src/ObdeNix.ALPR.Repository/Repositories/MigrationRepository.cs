using ObdeNix.ALPR.Repository.Base;
using System;

namespace ObdeNix.ALPR.Repository.Repositories
{
    /// <summary>
    /// Creates the tables at startup: those of history-data.db and of the current year's record
    /// file. Other years' record files get theirs when first written. Any failure is thrown to
    /// the caller.
    /// </summary>
    public class MigrationRepository : SqliteRepository
    {
        public void Update()
        {
            using (OpenHistoryData())
            {
            }
            using (OpenRecordData(DateTime.Now.Year))
            {
            }
        }
    }
}
