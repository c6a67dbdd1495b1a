/*
 * Writes and reads event records in the per-year record-data files. A save goes only to the file
 * for the event's start year. A range query opens every year's file from the year before the range
 * start through the range end year, skips years with no file, and appends each file's matches.
 * This produces one list for the camera.
 */
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.Repository.Repositories
{
    /// <summary>
    /// Event records in the per-year files, beside the time records: an event belongs to the year
    /// of its TimeStart. A year without a file reads as empty.
    /// </summary>
    public class EventRecordRepository : SqliteRepository
    {
        /// <summary>
        /// True when the insert added a row. The event's TimeStart alone picks the file, even if
        /// TimeEnd falls in a later year.
        /// </summary>
        public bool SaveEventRecord(EventRecordModel eventRecord)
        {
            using (var connection = OpenRecordData(eventRecord.TimeStart.Year))
            {
                using (var command = CreateCommand(connection,
                    "INSERT INTO EventRecord (CameraId, RecordType, TimeStart, TimeEnd) VALUES (@cameraId, @recordType, @timeStart, @timeEnd)"))
                {
                    AddParameter(command, "@cameraId", eventRecord.CameraId);
                    AddParameter(command, "@recordType", eventRecord.RecordType);
                    AddParameter(command, "@timeStart", eventRecord.TimeStart);
                    AddParameter(command, "@timeEnd", eventRecord.TimeEnd);
                    return command.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// The camera's events that overlap [timeStart, timeEnd], in start order.
        /// </summary>
        public List<EventRecordModel> GetEventRecords(int cameraId, DateTime timeStart, DateTime timeEnd)
        {
            // Results from all visited files are collected into this one list.
            var eventRecords = new List<EventRecordModel>();
            // An event stored in the previous year's file may still reach into the range.
            for (int year = timeStart.Year - 1; year <= timeEnd.Year; year++)
            {
                // A null connection means that year has no file. C#'s using accepts null, so
                // skipping needs no extra disposal.
                using (var connection = OpenExistingRecordData(year))
                {
                    if (connection == null)
                        continue;

                    // Overlap test with inclusive ends: an event ending exactly at timeStart, or
                    // starting exactly at timeEnd, is returned. Id breaks ties between events that
                    // start at the same time.
                    using (var command = CreateCommand(connection,
                        @"SELECT CameraId, RecordType, TimeStart, TimeEnd FROM EventRecord
                          WHERE CameraId = @cameraId AND TimeEnd >= @timeStart AND TimeStart <= @timeEnd
                          ORDER BY TimeStart, Id"))
                    {
                        AddParameter(command, "@cameraId", cameraId);
                        AddParameter(command, "@timeStart", timeStart);
                        AddParameter(command, "@timeEnd", timeEnd);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                eventRecords.Add(new EventRecordModel
                                {
                                    CameraId = ReadInt(reader, "CameraId"),
                                    RecordType = ReadInt(reader, "RecordType"),
                                    TimeStart = ReadDateTime(reader, "TimeStart"),
                                    TimeEnd = ReadDateTime(reader, "TimeEnd"),
                                });
                            }
                        }
                    }
                }
            }
            // Files are read in ascending year order and each event lives in its start year's
            // file, so events from year Y-1 all start before those from Y. Appending file by file
            // therefore keeps the whole list in start order. For a range entirely inside year Y,
            // only files Y-1 and Y are read.
            return eventRecords;
        }
    }
}
