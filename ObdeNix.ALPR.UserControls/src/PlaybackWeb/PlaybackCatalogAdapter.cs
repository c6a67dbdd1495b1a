using System;
using System.Collections.Generic;
using System.IO;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.WebServer.Playback.Contracts;

namespace ObdeNix.ALPR.UserControls.PlaybackWeb
{
    /// <summary>read-only bridge over the desktop camera list and the record databases.</summary>
    public sealed class PlaybackCatalogAdapter : IPlaybackCatalog
    {
        /// <summary>
        /// Instance fields: each adapter holds its own repositories for its lifetime.
        /// </summary>
        private readonly TimeRecordRepository _timeRecords = new TimeRecordRepository();
        private readonly EventRecordRepository _eventRecords = new EventRecordRepository();

        public IList<PlaybackCameraDto> GetCameras()
        {
            var cameras = new List<PlaybackCameraDto>();
            // Both lists are copied before use so a concurrent replacement by the desktop cannot
            // break the loop below.
            var source = Snapshot(() => CameraSettingViewModel.Instance.Cameras);
            var groups = Snapshot(() => CameraSettingViewModel.Instance.CameraGroups);
            foreach (Camera camera in source)
            {
                cameras.Add(new PlaybackCameraDto
                {
                    Id = camera.Id,
                    Name = camera.CameraName,
                    Group = FindGroupName(groups, camera.Id),
                });
            }

            return cameras;
        }

        public IList<DateTime> GetDaysWithRecords(int cameraId, int year)
        {
            if (!RecordDatabaseExists(year))
            {
                // a year with no database yet is normal, so an empty answer
                // short-circuits the query the repository could not answer anyway.
                return new List<DateTime>();
            }

            var ids = new List<int> { cameraId };
            // Only one camera is queried, wrapped in a list because the repository takes several
            // ids.
            return _timeRecords.GetDayRecords(ids, year);
        }

        public IList<PlaybackTimeRecordDto> GetTimeRecords(int cameraId, DateTime from, DateTime to)
        {
            var records = new List<PlaybackTimeRecordDto>();
            // Only the year of the start is probed; a range crossing into a year without a
            // database still reaches the repository.
            if (!RecordDatabaseExists(from.Year))
            {
                return records;
            }

            foreach (var record in _timeRecords.GetTimeRecords(cameraId, from, to))
            {
                records.Add(new PlaybackTimeRecordDto
                {
                    Start = record.TimeStart,
                    End = record.TimeEnd,
                    RecordPath = record.RecordPath,
                });
            }

            return records;
        }

        public IList<PlaybackEventDto> GetEvents(int cameraId, DateTime from, DateTime to)
        {
            var events = new List<PlaybackEventDto>();
            if (!RecordDatabaseExists(from.Year))
            {
                return events;
            }

            foreach (var record in _eventRecords.GetEventRecords(cameraId, from, to))
            {
                events.Add(new PlaybackEventDto
                {
                    Start = record.TimeStart,
                    End = record.TimeEnd,
                    IsMotion = record.RecordType == (int)PLAYBACK_EVENT_RECORD_TYPE.EVENT_RECORD_TYPE_MOTION,
                });
            }

            return events;
        }

        public int ServerUtcOffsetMinutes
        {
            // Offset at the current moment, so it shifts with daylight saving; for UTC+02:00 this
            // yields 120.
            get { return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes; }
        }

        /// <summary>the desktop can replace the list while it is read; a bare foreach then throws. The retry is safe — this is a pure copy and mutates nothing. A second failure propagates.</summary>
        private static List<T> Snapshot<T>(Func<List<T>> source)
        {
            try
            {
                return new List<T>(source());
            }
            catch (InvalidOperationException) // collection changed during enumeration
            {
                // The second attempt is not wrapped, so a repeated failure reaches the caller.
                return new List<T>(source());
            }
            catch (ArgumentException)
            {
                return new List<T>(source());
            }
        }

        /// <summary>the desktop names the years it records under; a year with no file yet must not make the repository throw, and the probe must not create the file either.</summary>
        private static bool RecordDatabaseExists(int year)
        {
            // The file is looked up beside the executable, e.g. record-data-2023.db for year 2023.
            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format("record-data-{0}.db", year)));
        }

        private static string FindGroupName(List<CameraGroup> groups, int cameraId)
        {
            foreach (var group in groups)
            {
                if (group.CameraIds != null && group.CameraIds.Contains(cameraId))
                {
                    // Groups with a null id list are skipped rather than throwing.
                    return group.GroupName;
                }
            }

            return null;
        }
    }
}
