/*
 * Exercises the SQLite-backed repositories against real database files: time records kept in one
 * file per year, event records, recognition history with filters and paging, customer visits keyed
 * by transaction id, and the migration that creates the files. The constructor points the static
 * SqliteRepository.DataFolder at a new temporary folder, and Dispose puts the earlier value back.
 * Every repository created inside a test therefore reads and writes only that folder. Small
 * helpers build the models, so each test states only a start time and a duration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Entities;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.Common.Base;
using Xunit;

namespace Tests.Repository
{
    /// <summary>
    /// Each test keeps its database files in a temporary folder of its own.
    /// </summary>
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// Unique for every test, because xUnit builds a new instance of the class per test; the
        /// "N" format gives 32 hex digits with no dashes.
        /// </summary>
        private readonly string _folder;
        /// <summary>
        /// The static folder value from before this test, put back in Dispose.
        /// </summary>
        private readonly string _previousFolder;

        public RepositoryTests()
        {
            _folder = Path.Combine(Path.GetTempPath(), "repo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            // Read before it is overwritten on the next line, or the earlier value would be lost.
            _previousFolder = SqliteRepository.DataFolder;
            SqliteRepository.DataFolder = _folder;
        }

        public void Dispose()
        {
            // Restored before the delete, so a failing delete cannot leave the static pointing at
            // a removed folder.
            SqliteRepository.DataFolder = _previousFolder;
            // The delete is recursive, and any exception is swallowed so cleanup never fails a
            // test; a folder that cannot be removed stays in the temp directory.
            try { Directory.Delete(_folder, true); } catch { }
        }

        /// <summary>
        /// The end is derived from the start, so 10:00:00 with 30 seconds gives a span that ends at
        /// 10:00:30.
        /// </summary>
        private static TimeRecordModel Span(int cameraId, string path, DateTime start, int seconds)
        {
            return new TimeRecordModel { CameraId = cameraId, RecordPath = path, TimeStart = start, TimeEnd = start.AddSeconds(seconds) };
        }

        [Fact]
        public void TimeRecordsOfTwoYearsComeBackByCameraRangeAndDay()
        {
            var repo = new TimeRecordRepository();
            var d2023 = new DateTime(2023, 12, 31, 10, 0, 0);
            var d2024 = new DateTime(2024, 1, 2, 8, 0, 0);
            // Inserted out of order, with a span of another camera in between.
            Assert.True(repo.InsertTimeRecord(Span(1, @"C:\rec\02_01_2024\1", d2024, 30)));
            // This span falls in the earlier year, so it goes to a different year file than the
            // insert before it.
            Assert.True(repo.InsertTimeRecord(Span(1, @"C:\rec\31_12_2023\1", d2023, 30)));
            Assert.True(repo.InsertTimeRecord(Span(2, @"C:\rec\31_12_2023\2", d2023.AddMinutes(1), 30)));
            var early = Span(1, @"C:\rec\31_12_2023\1", d2023.AddHours(-2), 30);
            Assert.True(repo.InsertTimeRecord(early));
            // InsertTimeRecord writes the new row id back into the model it was given.
            Assert.True(early.Id > 0);
            // The file name comes from the year of TimeStart: one insert per year is enough to
            // create that year's file.
            Assert.True(File.Exists(Path.Combine(_folder, "record-data-2023.db")));
            Assert.True(File.Exists(Path.Combine(_folder, "record-data-2024.db")));

            // The range crosses the year boundary, so rows come from both files, merged and sorted
            // by TimeStart: 08:00 and 10:00 on the earlier day, then 08:00 on the later day.
            // Camera 2's 10:01 span is left out by the camera filter.
            var camera1 = repo.GetTimeRecords(1, new DateTime(2023, 12, 31), new DateTime(2024, 1, 3));
            Assert.Equal(new[] { d2023.AddHours(-2), d2023, d2024 }, camera1.Select(x => x.TimeStart));
            Assert.All(camera1, x => Assert.Equal(1, x.CameraId));
            // Index 2 is the later-year span, so its path shows the row read from the second file
            // is intact.
            Assert.Equal(@"C:\rec\02_01_2024\1", camera1[2].RecordPath);

            // Only spans overlapping the range: the 10:00 span ends at 10:00:30.
            Assert.Single(repo.GetTimeRecords(1, d2023.AddSeconds(20), d2023.AddMinutes(5)));
            // A range that starts at 10:00:31, one second after that end, matches nothing.
            Assert.Empty(repo.GetTimeRecords(1, d2023.AddSeconds(31), d2023.AddMinutes(5)));
            // With no camera filter, camera 1's 10:00 span and camera 2's 10:01 span both overlap
            // 10:00 to 10:05; the 08:00 span does not.
            Assert.Equal(2, repo.GetTimeRecordsBetweenTime(d2023, d2023.AddMinutes(5)).Count);

            // GetDayRecords returns distinct dates with the time dropped, taken over all listed
            // cameras. Both cameras recorded on one day only, so one date comes back.
            Assert.Equal(new[] { new DateTime(2023, 12, 31) }, repo.GetDayRecords(new List<int> { 1, 2 }, 2023));
            Assert.Equal(new[] { new DateTime(2024, 1, 2) }, repo.GetDayRecords(new List<int> { 1 }, 2024));
            // Camera 2 recorded nothing in the later year, so the list is empty, not null.
            Assert.Empty(repo.GetDayRecords(new List<int> { 2 }, 2024));

            // A year without a file reads as empty and stays without a file.
            Assert.Empty(repo.GetDayRecords(new List<int> { 1 }, 2022));
            Assert.Empty(repo.GetTimeRecords(1, new DateTime(2022, 5, 1), new DateTime(2022, 5, 2)));
            // Reading an absent year must not create its file; only writes do.
            Assert.False(File.Exists(Path.Combine(_folder, "record-data-2022.db")));
        }

        [Fact]
        public void SaveTimeRecordExtendsTheSpanItContinuesAndKeepsGaps()
        {
            var repo = new TimeRecordRepository();
            var start = new DateTime(2024, 3, 1, 10, 0, 0);
            // The first span covers 10:00:00 to 10:00:59.
            Assert.True(repo.SaveTimeRecord(Span(1, "p", start, 59)));
            Assert.True(repo.SaveTimeRecord(Span(1, "p", start.AddMinutes(1), 59)));   // 1 s after: joined
            Assert.True(repo.SaveTimeRecord(Span(1, "p", start.AddMinutes(1), 10)));   // already covered
            Assert.True(repo.SaveTimeRecord(Span(1, "p", start.AddMinutes(5), 20)));   // gap: new span
            Assert.True(repo.SaveTimeRecord(Span(1, "other", start.AddMinutes(5).AddSeconds(20), 5))); // other folder

            var spans = repo.GetTimeRecords(1, start.Date, start.Date.AddDays(1));
            // The three spans are 10:00:00 to 10:01:59 after the join, 10:05:00 to 10:05:20, and
            // the "other" span. That last one starts exactly at 10:05:20 yet stays apart, because
            // its path differs.
            Assert.Equal(3, spans.Count);
            // The joining save moved the first span's end instead of adding a row, and the covered
            // save changed nothing.
            Assert.Equal(start.AddMinutes(1).AddSeconds(59), spans[0].TimeEnd);
            Assert.Equal(start.AddMinutes(5), spans[1].TimeStart);
            Assert.Equal("other", spans[2].RecordPath);
        }

        [Fact]
        public void DeleteTimeRecordRemovesTheFolderRowsOfThatYear()
        {
            var repo = new TimeRecordRepository();
            var day = new DateTime(2024, 6, 1, 9, 0, 0);
            // InsertTimeRecords takes the target year as an argument; all three rows go into that
            // year's file.
            repo.InsertTimeRecords(new List<TimeRecordModel>
            {
                Span(1, @"D:\records\01_06_2024\1", day, 10),
                Span(1, @"D:\records\01_06_2024\1", day.AddMinutes(3), 10),
                Span(2, @"D:\records\01_06_2024\2", day, 10),
            }, 2024);

            // Deleting from a year without a file returns false.
            Assert.False(repo.DeleteTimeRecord(@"D:\records\01_06_2024\1", 2023)); // no such year file
            // Both camera 1 rows with this exact path are removed. The repeated call returns
            // false, so the result reports whether any row went.
            Assert.True(repo.DeleteTimeRecord(@"D:\records\01_06_2024\1", 2024));
            Assert.False(repo.DeleteTimeRecord(@"D:\records\01_06_2024\1", 2024));

            // Only camera 2's row, stored under another path, remains for the day.
            var left = repo.GetTimeRecordsBetweenTime(day.Date, day.Date.AddDays(1));
            Assert.Single(left);
            Assert.Equal(2, left[0].CameraId);
        }

        [Fact]
        public void EventRecordsComeBackByCameraInRangeWithTheirType()
        {
            var repo = new EventRecordRepository();
            var t = new DateTime(2024, 2, 1, 12, 0, 0);
            // The two camera 4 events are saved latest first, so the read must sort them.
            Assert.True(repo.SaveEventRecord(new EventRecordModel { CameraId = 4, RecordType = (int)RecordType.RecordMotion, TimeStart = t.AddMinutes(2), TimeEnd = t.AddMinutes(3) }));
            Assert.True(repo.SaveEventRecord(new EventRecordModel { CameraId = 4, RecordType = (int)RecordType.RecordTime, TimeStart = t, TimeEnd = t.AddSeconds(20) }));
            Assert.True(repo.SaveEventRecord(new EventRecordModel { CameraId = 5, RecordType = 0, TimeStart = t, TimeEnd = t.AddSeconds(20) }));

            // The range 11:59:30 to 12:10 holds both camera 4 events. They come back ordered by
            // start: the 12:00 RecordTime event (type 0), then the 12:02 motion event (type 1).
            var events = repo.GetEventRecords(4, t.AddSeconds(-30), t.AddMinutes(10));
            Assert.Equal(new[] { 0, 1 }, events.Select(x => x.RecordType));
            // The assert shows that the stored RecordMotion value equals the playback motion type.
            Assert.Equal((int)PLAYBACK_EVENT_RECORD_TYPE.EVENT_RECORD_TYPE_MOTION, events[1].RecordType);
            // A range with no events gives an empty list.
            Assert.Empty(repo.GetEventRecords(4, t.AddYears(-3), t.AddYears(-3).AddDays(1)));
        }

        /// <summary>
        /// The search text is derived from the name by StringHelper.ToSearchText, UpdatedTime is
        /// one second after the recognition, and FaceImg is built from the track id so the
        /// face-path filter can single out a row.
        /// </summary>
        private static ImageProcessingHistoryModel History(string track, string camera, string area, int behavior, float confidence, string code, string name, DateTime time)
        {
            return new ImageProcessingHistoryModel
            {
                TrackId = track, CameraName = camera, AreaName = area, BehaviorType = behavior, Confidence = confidence,
                CustomerCode = code, CustomerName = name, CustomerNameSearch = ObdeNix.Common.Helpers.StringHelper.ToSearchText(name, true),
                RecognitionTime = time, UpdatedTime = time.AddSeconds(1), FaceImg = "face/" + track + ".jpg",
            };
        }

        [Fact]
        public void HistorySearchAppliesEachFilterAndPagesWithTheTotal()
        {
            var repo = new ImageProcessingHistoryRepository();
            var t = new DateTime(2024, 4, 1, 8, 0, 0);
            // t4 is a day later than the rest. t2 and t4 have no customer code and confidence 0.
            var rows = new[]
            {
                History("t1", "Cam A", "Gate", 0, 90, "C001", "Nguyễn Văn An", t),
                History("t2", "Cam A", "[ENTER] Park", 6, 0, "", "No name", t.AddMinutes(1)),
                History("t3", "Cam B", "Gate", 5, 75, "C002", "Bob", t.AddMinutes(2)),
                History("t4", "Cam B", "Hall", 5, 0, "", "No name", t.AddDays(1)),
            };
            foreach (var row in rows)
                Assert.True(repo.Save(row));
            // Save sets Id, and ids grow in the order the rows were saved.
            Assert.True(rows[3].Id > rows[0].Id);

            // A page of 100 holds every row; only TotalItems is read.
            Func<SearchImageProcessingHistoryParams, int> count = p => repo.Search(p, 0, 100).TotalItems;
            // Default parameters apply no filter.
            Assert.Equal(4, count(new SearchImageProcessingHistoryParams()));
            // The one-hour window leaves out t4, recognized a day later.
            Assert.Equal(3, count(new SearchImageProcessingHistoryParams { FromTime = t, ToTime = t.AddHours(1) }));
            // A partial code matches: "002" finds C002.
            Assert.Equal(1, count(new SearchImageProcessingHistoryParams { CustomerCode = "002" }));
            // Lowercase words without accents find the accented name through its search text.
            Assert.Equal(1, count(new SearchImageProcessingHistoryParams { CustomerName = "van an" }));
            // The two results split the four rows two and two: t1 and t3 have a code and a
            // confidence, t2 and t4 have neither.
            Assert.Equal(2, count(new SearchImageProcessingHistoryParams { DetectedResult = DETECTED_RESULT_ENUM.HAVE_FACE }));
            Assert.Equal(2, count(new SearchImageProcessingHistoryParams { DetectedResult = DETECTED_RESULT_ENUM.HAVE_NPO_FACE }));
            Assert.Equal(2, count(new SearchImageProcessingHistoryParams { Cameras = new List<string> { "Cam B" } }));
            // An empty camera list is a filter that matches nothing, unlike the null default,
            // which applies none.
            Assert.Equal(0, count(new SearchImageProcessingHistoryParams { Cameras = new List<string>() }));
            // Behaviors 5 and 6 match t2, t3 and t4.
            Assert.Equal(3, count(new SearchImageProcessingHistoryParams { Behaviors = new List<int> { 5, 6 } }));
            // Finds the row whose area is "[ENTER] Park", so the stored area need not equal the
            // filter value exactly.
            Assert.Equal(1, count(new SearchImageProcessingHistoryParams { Areas = new List<string> { "Park" } }));
            // Rows whose FaceImg is in the list are left out, here t2.
            Assert.Equal(3, count(new SearchImageProcessingHistoryParams { IgnoreFaceUrl = new List<string> { "face/t2.jpg" } }));
            Assert.Equal(1, count(new SearchImageProcessingHistoryParams { TrackId = "t3" }));

            // Newest recognition first; a page of two from offset 1 still counts all four.
            var page = repo.Search(new SearchImageProcessingHistoryParams(), 1, 2);
            Assert.Equal(4, page.TotalItems);
            // Newest first, the order is t4, t3, t2, t1; skipping one and taking two gives t3, t2.
            Assert.Equal(new[] { "t3", "t2" }, page.Items.Select(x => x.TrackId));
            // 2 is t2's position in that newest-first order. A time a year later finds nothing and
            // gives -1.
            Assert.Equal(2, repo.SearchIndexByFaceUrl(rows[1].UpdatedTime));
            Assert.Equal(-1, repo.SearchIndexByFaceUrl(t.AddYears(1)));

            // Update by id, by track and by customer.
            var t2 = repo.SearchByTrackId("t2");
            // The changes are written by UpdateMany, which matches the row by its id.
            t2.CustomerCode = "C009";
            t2.Confidence = 100;
            Assert.True(repo.UpdateMany(new List<ImageProcessingHistoryModel> { t2 }));
            Assert.True(repo.UpdateRecordFileByTrackId("t2", "rec/t2.nit"));
            // Returns false when no row has that track id.
            Assert.False(repo.UpdateRecordFileByTrackId("none", "x"));
            var reread = repo.SearchByTrackId("t2");
            Assert.Equal("C009", reread.CustomerCode);
            Assert.Equal("rec/t2.nit", reread.RecordVideoPath);
            Assert.Null(repo.SearchByTrackId("none"));
            Assert.True(repo.IsArrivedToDay("C009", t));
            // For the same code, the answer differs between 08:00 and 09:00 on the same day, so
            // the given time itself, not only its date, decides the result.
            Assert.False(repo.IsArrivedToDay("C009", t.AddHours(1)));
        }

        [Fact]
        public void VisitIsSavedUpdatedByTransactionAndFoundBySearch()
        {
            var repo = new VisitCustomerRepository();
            var t = new DateTime(2024, 5, 10, 7, 30, 0);
            // Only the entry side is filled in; the exit side is added later through the update.
            var visit = new VisitCustomerModel
            {
                TransactionId = "tx-1", LicensePlate = "51F-123.45", CustomerName = "Trần Bình", CustomerType = 2,
                HasIn = true, InTime = t, InCameraName = "Gate In", InConfidence = 0.9f, InFullImgPath = "in.jpg",
            };
            Assert.True(repo.Save(visit));
            Assert.True(visit.Id > 0);
            // The second visit has no plate, is flagged NotFoundPlate, and enters five minutes
            // later.
            repo.Save(new VisitCustomerModel { TransactionId = "tx-2", NotFoundPlate = true, HasIn = true, InTime = t.AddMinutes(5), InCameraName = "Gate In" });

            var found = repo.SearchByTransactionId("tx-1");
            found.HasOut = true;
            found.OutTime = t.AddHours(2);
            found.OutCameraName = "Gate Out";
            found.OutConfidence = 0.3f;
            // The exit fields are written to the row with the same transaction id; an id that
            // matches no row gives false.
            Assert.True(repo.UpdateByTransactionId(found));
            Assert.False(repo.UpdateByTransactionId(new VisitCustomerModel { TransactionId = "missing" }));
            Assert.Null(repo.SearchByTransactionId("missing"));

            var byDay = new SearchVisitCustHistoryParams { FromTime = t.Date, ToTime = t.Date.AddDays(1) };
            var all = repo.Search(byDay, 0, 10);
            Assert.Equal(2, all.TotalItems);
            // tx-2 comes first because it entered five minutes later.
            Assert.Equal(new[] { "tx-2", "tx-1" }, all.Items.Select(x => x.TransactionId));
            var updated = all.Items[1];
            Assert.True(updated.HasOut);
            Assert.Equal("Gate Out", updated.OutCameraName);
            // The entry image path read with the row is still there after the update.
            Assert.Equal("in.jpg", updated.InFullImgPath);

            Func<Action<SearchVisitCustHistoryParams>, string[]> search = set =>
            {
                // Every search covers the whole day with a threshold of 40; the lambda then sets
                // one filter on top.
                var p = new SearchVisitCustHistoryParams { FromTime = t.Date, ToTime = t.Date.AddDays(1), NotFoundPlateConfPercent = 40 };
                set(p);
                return repo.Search(p, 0, 10).Items.Select(x => x.TransactionId).ToArray();
            };
            // "f12345" finds "51F-123.45", so plate matching ignores case, the dash and the dot.
            Assert.Equal(new[] { "tx-1" }, search(p => p.LicensePlate = "f12345"));
            Assert.Equal(new[] { "tx-1" }, search(p => p.CustomerName = "tran binh"));
            // Only tx-1 has an exit side.
            Assert.Equal(new[] { "tx-1" }, search(p => p.Direction = DIRECTION_ENUM.OUT));
            Assert.Equal(new[] { "tx-1" }, search(p => p.Cameras = new List<string> { "Gate Out" }));
            Assert.Equal(new[] { "tx-1" }, search(p => p.CustomerTypes = new List<CUSTOMER_TYPE_ENUM> { (CUSTOMER_TYPE_ENUM)2 }));
            // With the threshold at 40, HAVE_FACE picks the visit with a plate and HAVE_NPO_FACE
            // picks the NotFoundPlate visit.
            Assert.Equal(new[] { "tx-1" }, search(p => p.DetectedResult = DETECTED_RESULT_ENUM.HAVE_FACE));
            Assert.Equal(new[] { "tx-2" }, search(p => p.DetectedResult = DETECTED_RESULT_ENUM.HAVE_NPO_FACE));
            // Direction IN from 08:30 finds nothing, although tx-1 exits at 09:30, so the IN
            // direction is judged by the entry time.
            Assert.Empty(search(p => { p.Direction = DIRECTION_ENUM.IN; p.FromTime = t.AddHours(1); }));

            // The compact plate matches the stored one. The answer is true at midnight but false
            // at 07:31, one minute after the entry.
            Assert.True(repo.IsArrivedToDay("51F12345", t.Date));
            Assert.False(repo.IsArrivedToDay("51F12345", t.AddMinutes(1)));
        }

        [Fact]
        public void MigrationCreatesTheDatabasesAndThrowsWhenItCannot()
        {
            // Update creates the history file and the current year's record file.
            new MigrationRepository().Update();
            Assert.True(File.Exists(Path.Combine(_folder, "history-data.db")));
            Assert.True(File.Exists(Path.Combine(_folder, $"record-data-{DateTime.Now.Year}.db")));

            // The parent folders do not exist, and Update throws instead of carrying on.
            SqliteRepository.DataFolder = Path.Combine(_folder, "missing", "folder");
            Assert.ThrowsAny<Exception>(() => new MigrationRepository().Update());
        }
    }
}
