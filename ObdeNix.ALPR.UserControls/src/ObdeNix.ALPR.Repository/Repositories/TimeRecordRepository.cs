using Mono.Data.Sqlite;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObdeNix.ALPR.Repository.Repositories
{
    /// <summary>
    /// Time records in the per-year files: a record belongs to the year of its TimeStart. A year
    /// without a file reads as empty.
    /// </summary>
    public class TimeRecordRepository : SqliteRepository
    {
        /// <summary>
        /// Spans this close together, of the same camera and folder, are one span.
        /// </summary>
        private static readonly TimeSpan MergeGap = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Saves a span from the recorder. The recorder reports a minute at a time, so a span that
        /// continues the camera's span of the same folder (overlapping or at most MergeGap after
        /// it) extends that row; any other span is a new row.
        /// </summary>
        public bool SaveTimeRecord(TimeRecordModel timeRecord)
        {
            using (var connection = OpenRecordData(timeRecord.TimeStart.Year))
            {
                using (var command = CreateCommand(connection,
                    @"UPDATE TimeRecord SET TimeEnd = @timeEnd
                      WHERE Id = (SELECT Id FROM TimeRecord
                                  WHERE CameraId = @cameraId AND RecordPath = @recordPath
                                    AND TimeStart <= @timeStart AND TimeEnd >= @mergeFrom
                                  ORDER BY TimeStart DESC LIMIT 1)
                        AND TimeEnd < @timeEnd"))
                {
                    AddParameter(command, "@cameraId", timeRecord.CameraId);
                    AddParameter(command, "@recordPath", timeRecord.RecordPath);
                    AddParameter(command, "@timeStart", timeRecord.TimeStart);
                    AddParameter(command, "@timeEnd", timeRecord.TimeEnd);
                    AddParameter(command, "@mergeFrom", timeRecord.TimeStart - MergeGap);
                    if (command.ExecuteNonQuery() > 0)
                        return true;
                }

                if (IsCovered(connection, timeRecord))
                    return true;

                return Insert(connection, timeRecord);
            }
        }

        /// <summary>
        /// Always adds a new row and sets timeRecord.Id.
        /// </summary>
        public bool InsertTimeRecord(TimeRecordModel timeRecord)
        {
            using (var connection = OpenRecordData(timeRecord.TimeStart.Year))
            {
                return Insert(connection, timeRecord);
            }
        }

        /// <summary>
        /// Adds all rows to the given year's file in one transaction.
        /// </summary>
        public bool InsertTimeRecords(List<TimeRecordModel> timeRecords, int year)
        {
            using (var connection = OpenRecordData(year))
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var timeRecord in timeRecords)
                {
                    Insert(connection, timeRecord);
                }
                transaction.Commit();
                return true;
            }
        }

        /// <summary>
        /// Removes every row of the folder from the given year's file. True when rows were removed.
        /// </summary>
        public bool DeleteTimeRecord(string recordPath, int year)
        {
            using (var connection = OpenExistingRecordData(year))
            {
                if (connection == null)
                    return false;

                using (var command = CreateCommand(connection, "DELETE FROM TimeRecord WHERE RecordPath = @recordPath"))
                {
                    AddParameter(command, "@recordPath", recordPath);
                    return command.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// The camera's spans that overlap [timeStart, timeEnd], in start order, from every year
        /// the range touches.
        /// </summary>
        public List<TimeRecordModel> GetTimeRecords(int cameraId, DateTime timeStart, DateTime timeEnd)
        {
            return Query(cameraId, timeStart, timeEnd);
        }

        /// <summary>
        /// The spans of all cameras that overlap [timeStart, timeEnd], in start order.
        /// </summary>
        public List<TimeRecordModel> GetTimeRecordsBetweenTime(DateTime timeStart, DateTime timeEnd)
        {
            return Query(null, timeStart, timeEnd);
        }

        /// <summary>
        /// The distinct days of the year on which any of the cameras has a span, in date order.
        /// </summary>
        public List<DateTime> GetDayRecords(List<int> cameraIds, int year)
        {
            var days = new List<DateTime>();
            using (var connection = OpenExistingRecordData(year))
            {
                if (connection == null)
                    return days;

                using (var command = new SqliteCommand(connection))
                {
                    string cameraCondition = AddInCondition(command, "CameraId", cameraIds, "c");
                    // A span that runs past midnight also marks the day it ends on.
                    command.CommandText =
                        "SELECT Day FROM (" +
                        " SELECT substr(TimeStart, 1, 10) AS Day FROM TimeRecord WHERE " + cameraCondition +
                        " UNION SELECT substr(TimeEnd, 1, 10) FROM TimeRecord WHERE " + cameraCondition +
                        ") WHERE Day LIKE @yearPrefix ORDER BY Day";
                    AddParameter(command, "@yearPrefix", year.ToString("0000", CultureInfo.InvariantCulture) + "-%");
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            days.Add(DateTime.ParseExact(reader.GetString(0), "yyyy-MM-dd", CultureInfo.InvariantCulture));
                        }
                    }
                }
            }
            return days;
        }

        private static bool IsCovered(SqliteConnection connection, TimeRecordModel timeRecord)
        {
            using (var command = CreateCommand(connection,
                @"SELECT COUNT(*) FROM TimeRecord
                  WHERE CameraId = @cameraId AND RecordPath = @recordPath
                    AND TimeStart <= @timeStart AND TimeEnd >= @timeEnd"))
            {
                AddParameter(command, "@cameraId", timeRecord.CameraId);
                AddParameter(command, "@recordPath", timeRecord.RecordPath);
                AddParameter(command, "@timeStart", timeRecord.TimeStart);
                AddParameter(command, "@timeEnd", timeRecord.TimeEnd);
                return Convert.ToInt64(command.ExecuteScalar(), CultureInfo.InvariantCulture) > 0;
            }
        }

        private static bool Insert(SqliteConnection connection, TimeRecordModel timeRecord)
        {
            using (var command = CreateCommand(connection,
                "INSERT INTO TimeRecord (CameraId, RecordPath, TimeStart, TimeEnd) VALUES (@cameraId, @recordPath, @timeStart, @timeEnd)"))
            {
                AddParameter(command, "@cameraId", timeRecord.CameraId);
                AddParameter(command, "@recordPath", timeRecord.RecordPath);
                AddParameter(command, "@timeStart", timeRecord.TimeStart);
                AddParameter(command, "@timeEnd", timeRecord.TimeEnd);
                if (command.ExecuteNonQuery() == 0)
                    return false;
            }
            timeRecord.Id = (int)LastInsertId(connection);
            return true;
        }

        private static List<TimeRecordModel> Query(int? cameraId, DateTime timeStart, DateTime timeEnd)
        {
            var timeRecords = new List<TimeRecordModel>();
            // A span of a year's file starts in that year but may end in the next, so the year
            // before the range is read too.
            for (int year = timeStart.Year - 1; year <= timeEnd.Year; year++)
            {
                using (var connection = OpenExistingRecordData(year))
                {
                    if (connection == null)
                        continue;

                    string sql = "SELECT Id, CameraId, RecordPath, TimeStart, TimeEnd FROM TimeRecord WHERE TimeEnd >= @timeStart AND TimeStart <= @timeEnd";
                    if (cameraId.HasValue)
                        sql += " AND CameraId = @cameraId";
                    sql += " ORDER BY TimeStart, Id";
                    using (var command = CreateCommand(connection, sql))
                    {
                        AddParameter(command, "@timeStart", timeStart);
                        AddParameter(command, "@timeEnd", timeEnd);
                        if (cameraId.HasValue)
                            AddParameter(command, "@cameraId", cameraId.Value);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                timeRecords.Add(new TimeRecordModel
                                {
                                    Id = ReadInt(reader, "Id"),
                                    CameraId = ReadInt(reader, "CameraId"),
                                    RecordPath = ReadString(reader, "RecordPath"),
                                    TimeStart = ReadDateTime(reader, "TimeStart"),
                                    TimeEnd = ReadDateTime(reader, "TimeEnd"),
                                });
                            }
                        }
                    }
                }
            }
            return timeRecords;
        }
    }
}
