/*
 * Stores and queries camera recording metadata: continuous time-record rows and event or motion
 * rows, all written through TimeRecordRepository and EventRecordRepository. Save methods look up
 * the camera, skip cameras with recording disabled, and log database or exception failures instead
 * of throwing. Read methods go to the local repositories, or to the playback server when
 * PlaybackServerViewModel has one selected, while the Api variants parse a JSON string of string
 * values and always read locally. Export helpers clip stored records to a requested range and map
 * each covered minute to a per-hour file path. The InRecordTime checks decide from the current
 * hour whether a camera should be recording.
 */
using ObdeNix.ALPR.Repository.Entities;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.ViewModels.Common
{
    public class RecordCameraViewModel
    {
        /// <summary>
        /// Event windows span this many seconds on each side of the event: an event at 12:00:30 is
        /// stored as 12:00:20 to 12:00:40.
        /// </summary>
        const int eventRecordDurationTime = 10;
        private static RecordCameraViewModel _instance;
        TimeRecordRepository _timeRecordRepository = new TimeRecordRepository();
        EventRecordRepository _eventRecordRepository = new EventRecordRepository();

        /// <summary>
        /// All second values are taken within the minute of recordTime. Each extra range and the
        /// main range are saved only if they span at least 2 s: startSec 5 and endSec 6 is skipped,
        /// while 5 and 7 is saved. Seconds must be 0 to 59 or the DateTime constructor in
        /// GetRecordTime throws, and that throw is not caught here.
        /// </summary>
        public void SaveRecordCameraTimeRecord(Camera cam, string recordPath, DateTime recordTime, int startSec, int endSec, List<Tuple<int,int>> listTimes)
        {
            if(listTimes != null && listTimes.Count>0)
            {
                foreach(Tuple<int,int> t in listTimes)
                {
                    if(t.Item1 + 1 < t.Item2)
                    {
                        DateTime timeStart, timeEnd;
                        GetRecordTime(recordTime, t.Item1, t.Item2, out timeStart, out timeEnd);
                        SaveRecordCameraTimeRecord(cam, recordPath, timeStart, timeEnd);
                    }
                }
            }

            if (startSec+1 >= endSec)
                return;

            DateTime timeStart2, timeEnd2;
            GetRecordTime(recordTime, startSec, endSec, out timeStart2, out timeEnd2);
            SaveRecordCameraTimeRecord(cam, recordPath, timeStart2, timeEnd2);
        }

        public void SaveRecordCameraTimeRecord(Camera cam, string recordPath, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                TimeRecordModel timeRecord = new TimeRecordModel();
                timeRecord.CameraId = cam.Id;
                timeRecord.RecordPath = recordPath;
                timeRecord.TimeStart = timeStart;
                timeRecord.TimeEnd = timeEnd;

                if(!_timeRecordRepository.SaveTimeRecord(timeRecord))
                {
                    Global.WriteLog($"SaveTimeRecord camId = {cam.CameraName}, timeStart = {timeStart}, timeEnd = {timeEnd} to database fail");
                }
            }
            catch(Exception ex)
            {
                Global.WriteLog("Error SaveTimeRecord " + ex.Message);
            }
        }


        /// <summary>
        /// Copies only the four data fields, so the insert makes a new row rather than reusing the
        /// old record's Id. It returns the new model's Id as it stands after a successful insert,
        /// or -1 if the insert fails.
        /// </summary>
        public int InsertBookmarkTimeRecord(TimeRecordModel oldTimeRecord)
        {
            TimeRecordModel timeRecord = new TimeRecordModel();
            timeRecord.CameraId = oldTimeRecord.CameraId;
            timeRecord.RecordPath = oldTimeRecord.RecordPath;
            timeRecord.TimeStart = oldTimeRecord.TimeStart;
            timeRecord.TimeEnd = oldTimeRecord.TimeEnd;
            if (_timeRecordRepository.InsertTimeRecord(timeRecord))
                return timeRecord.Id;
            return -1;
        }

        public void SaveRecordCameraEventRecord(int camId, DateTime eventTime, bool notFoundPlate, float confidence)
        {
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            if (cam == null || cam.RecordSetting.EnableRecord == false )
                return;

            try
            {
                float minConfidenceMobile = APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(true, camId);
                float minConfidenceParking = APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(false, camId);

                // && binds tighter than ||, so the event is low confidence when no plate was found
                // or the confidence is below both thresholds. With thresholds 0.6 and 0.8, a
                // confidence of 0.7 is not low and is saved as RecordTime; 0.5 is low and is saved
                // as RecordMotion.
                bool lowConfidence = notFoundPlate || confidence < minConfidenceMobile && confidence < minConfidenceParking;

                EventRecordModel eventRecord = new EventRecordModel();
                eventRecord.CameraId = cam.Id;
                eventRecord.RecordType = lowConfidence ? (int)RecordType.RecordMotion : (int)RecordType.RecordTime;
                eventRecord.TimeStart = eventTime.AddSeconds(-eventRecordDurationTime);
                eventRecord.TimeEnd = eventTime.AddSeconds(eventRecordDurationTime);

                if (!_eventRecordRepository.SaveEventRecord(eventRecord))
                {
                    Global.WriteLog($"SaveRecordCameraEventRecord camId = {cam.CameraName}, timeStart = {eventRecord.TimeStart}, timeEnd = {eventRecord.TimeEnd} to database fail");
                }
            }
            catch(Exception ex)
            {
                Global.WriteLog("Error SaveRecordCameraEventRecord " + ex.Message);
            }
        }

        /// <summary>
        /// Always stores RecordTime with the exact given bounds. Exceptions are swallowed without a
        /// log; only a false result from the repository is logged.
        /// </summary>
        public void SaveEventRecord(int cameraId, DateTime timeStart, DateTime timeEnd)
        {
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(cameraId);
            if (cam == null || cam.RecordSetting.EnableRecord == false)
                return;

            try
            {
                EventRecordModel eventRecord = new EventRecordModel();
                eventRecord.CameraId = cameraId;
                eventRecord.RecordType = (int)RecordType.RecordTime;
                eventRecord.TimeStart = timeStart;
                eventRecord.TimeEnd = timeEnd;

                if (!_eventRecordRepository.SaveEventRecord(eventRecord))
                {
                    Global.WriteLog($"SaveEventRecord camId = {cam.CameraName}, timeStart = {eventRecord.TimeStart}, timeEnd = {eventRecord.TimeEnd} to database fail");
                }
            }
            catch
            {

            }
        }

        public void SaveRecordCameraMotionRecordAsync(int camId, DateTime startTime, DateTime endTime)
        {
            var cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            if (cam == null || cam.RecordSetting.EnableRecord == false)
                return;

            // Motion spans under 1.2 s are dropped. Spans under 5 s get 5 s added to the end, so
            // 10:00:00 to 10:00:03 becomes 10:00:00 to 10:00:08. If that pushes the end onto a
            // different date than today, it is clamped to the current time.
            double timeRange = endTime.Subtract(startTime).TotalSeconds;
            if (timeRange < 1.2)
                return;

            if(timeRange < 5)
            {
                endTime = endTime.AddSeconds(5);

                if (endTime.Date != DateTime.Now.Date)
                    endTime = DateTime.Now;
            }

            // The lambda captures startTime and endTime after the adjustments above, and the
            // database write runs off the caller's thread.
            BackgroundThread thread = new BackgroundThread(() => {
                try
                {
                    EventRecordModel eventRecord = new EventRecordModel();
                    eventRecord.CameraId = cam.Id;
                    eventRecord.RecordType = (int)RecordType.RecordMotion;
                    eventRecord.TimeStart = startTime;
                    eventRecord.TimeEnd = endTime;

                    if (!_eventRecordRepository.SaveEventRecord(eventRecord))
                    {
                        Global.WriteLog($"SaveRecordCameraMotionRecord camId = {cam.CameraName}, timeStart = {eventRecord.TimeStart}, timeEnd = {eventRecord.TimeEnd} to database fail");
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog("Error SaveRecordCameraMotionRecord " + ex.Message);
                }
            });
            thread.Start();

        }

        /// <summary>
        /// Keeps the year through minute of recordTime and replaces only the seconds: recordTime
        /// 10:15:42 with 5 and 59 gives 10:15:05 and 10:15:59.
        /// </summary>
        private void GetRecordTime(DateTime recordTime, int startSec, int endSec, out DateTime timeStart, out DateTime timeEnd)
        {
            timeStart = new DateTime(recordTime.Year, recordTime.Month, recordTime.Day, recordTime.Hour, recordTime.Minute, startSec);
            timeEnd = new DateTime(recordTime.Year, recordTime.Month, recordTime.Day, recordTime.Hour, recordTime.Minute, endSec);
        }

        public KeyValuePair<List<TimeRecordModel>,List<EventRecordModel>> GetRecordDatas(int cameraId, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                // With no playback server selected, both lists come from the local repositories;
                // any exception yields two empty lists instead of a throw.
                if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                {
                    var oldTimeRecords = _timeRecordRepository.GetTimeRecords(cameraId, timeStart, timeEnd);
                    var eventRecords = _eventRecordRepository.GetEventRecords(cameraId, timeStart, timeEnd);
                    return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(oldTimeRecords, eventRecords);
                }

                return PlaybackServerViewModel.Instance.GetPBServerRecordDatas(PlaybackServerViewModel.Instance.SelectedPBServer, cameraId, timeStart, timeEnd);
            }
            catch(Exception ex)
            {
                Global.WriteLog(ex);
                return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(new List<TimeRecordModel>(), new List<EventRecordModel>());
            }
        }

        /// <summary>
        /// Expects a JSON object whose camId, timeStart and timeEnd values are strings. A missing
        /// key or bad number ends in the catch, which returns success false with the exception
        /// message. This path ignores any selected playback server.
        /// </summary>
        public APIResponse GetApiRecordDatas(string obj)
        {
            APIResponse res = new APIResponse();
            try
            {
                Dictionary<string, string> dict = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);
                int cameraId = int.Parse(dict["camId"]);
                DateTime timeStart = Utils.ConvertStringToDateTime(dict["timeStart"]);
                DateTime timeEnd = Utils.ConvertStringToDateTime(dict["timeEnd"]);

                var oldTimeRecords = _timeRecordRepository.GetTimeRecords(cameraId, timeStart, timeEnd);
                var eventRecords = _eventRecordRepository.GetEventRecords(cameraId, timeStart, timeEnd);

                res.message = new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(oldTimeRecords, eventRecords);
                res.success = true;
            }
            catch (Exception ex)
            {
                res.success = false;
                res.message = ex.Message;
            }
            return res;
        }

        public List<DateTime> GetDayRecords(List<Camera> cameras, int selectedYear)
        {
            try
            {
                if (cameras == null || cameras.Count == 0)
                    return new List<DateTime>();

                List<int> cameraIds = new List<int>();
                foreach (var cam in cameras)
                {
                    cameraIds.Add(cam.Id);
                }
                if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                {
                    return _timeRecordRepository.GetDayRecords(cameraIds, selectedYear);
                }
                return PlaybackServerViewModel.Instance.GetPBServerDayRecords(PlaybackServerViewModel.Instance.SelectedPBServer, cameraIds, selectedYear);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return new List<DateTime>();
            }
        }

        /// <summary>
        /// cameraIds is a comma-separated string parsed by ConvertStringToIntList, so bad entries
        /// are skipped rather than failing. Dates go back as yyyy-MM-dd HH:mm:ss strings.
        /// </summary>
        public APIResponse GetApiDayRecords(string obj)
        {
            APIResponse res = new APIResponse();
            try
            {
                Dictionary<string, string> dict = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);
                var cameraIds = ConvertStringToIntList(dict["cameraIds"]);
                var yearStr = dict["year"];
                int year = int.Parse(yearStr);
                var dates = _timeRecordRepository.GetDayRecords(cameraIds, year);
                List<string> datesStr = new List<string>();
                foreach (DateTime d in dates)
                {
                    datesStr.Add(d.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                res.message = datesStr;
                res.success = true;
            }
            catch (Exception ex)
            {
                res.success = false;
                res.message = ex.Message;
            }
            return res;
        }

        public bool DeleteTimeRecord(string recordPath, int deletedYear)
        {
            try
            {
                return _timeRecordRepository.DeleteTimeRecord(recordPath, deletedYear);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return false;
            }
        }
        public List<TimeRecordModel> GetTimeRecordsBetweenTime(DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                return _timeRecordRepository.GetTimeRecordsBetweenTime(timeStart, timeEnd);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records wholly outside the range are skipped, and the rest are copied and clipped to it,
        /// leaving the repository's objects unchanged. A record from 09:58 to 10:05 queried for
        /// 10:00 to 10:30 comes back as 10:00 to 10:05.
        /// </summary>
        public List<TimeRecordModel> GetTimeRecords(int cameraId, DateTime fromTime, DateTime toTime)
        {
            var timeRecords = _timeRecordRepository.GetTimeRecords(cameraId, fromTime, toTime);
            List<TimeRecordModel> exportTimes = new List<TimeRecordModel>();
            foreach(TimeRecordModel timeRecord in timeRecords)
            {
                if (timeRecord.TimeEnd < fromTime || timeRecord.TimeStart > toTime)
                    continue;

                TimeRecordModel exportTime = new TimeRecordModel();
                exportTime.TimeStart = timeRecord.TimeStart;
                exportTime.TimeEnd = timeRecord.TimeEnd;
                exportTime.RecordPath = timeRecord.RecordPath;
                exportTime.CameraId = timeRecord.CameraId;

                if (exportTime.TimeStart < fromTime)
                    exportTime.TimeStart = fromTime;
                if (exportTime.TimeEnd > toTime)
                    exportTime.TimeEnd = toTime;

                exportTimes.Add(exportTime);
            }
            return exportTimes;
        }

        public List<string> GetExportPaths(int cameraId, DateTime fromTime, DateTime toTime)
        {
            var timeRecords = GetTimeRecords(cameraId, fromTime, toTime);
            List<string> exportPaths = new List<string>();
            foreach (TimeRecordModel timeRecord in timeRecords)
            {
                // Both ends are truncated to the minute, so every minute the record touches is
                // visited, including the last one.
                DateTime startTimeRecord = new DateTime(timeRecord.TimeStart.Year, timeRecord.TimeStart.Month, timeRecord.TimeStart.Day, timeRecord.TimeStart.Hour, timeRecord.TimeStart.Minute, 0);
                DateTime endTimeRecord = new DateTime(timeRecord.TimeEnd.Year, timeRecord.TimeEnd.Month, timeRecord.TimeEnd.Day, timeRecord.TimeEnd.Hour, timeRecord.TimeEnd.Minute, 0);
                for (DateTime d = startTimeRecord; d <= endTimeRecord; d = d.AddMinutes(1))
                {
                    // Hour and minute are not zero-padded and the date is not in the path.
                    // 10:58:30 to 11:01:10 yields 10/vid_58.nit, 10/vid_59.nit, 11/vid_0.nit and
                    // 11/vid_1.nit under RecordPath. Only files that exist are added, each once.
                    string exportPath = Path.Combine(timeRecord.RecordPath, d.Hour.ToString(), "vid_" + d.Minute.ToString() + ".nit");
                    if (File.Exists(exportPath) && !exportPaths.Contains(exportPath))
                        exportPaths.Add(exportPath);
                }
            }
            return exportPaths;
        }

        public bool InRecordTime(int camId)
        {
            var cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            return InRecordTime(cam);
        }

        /// <summary>
        /// Returns false while CameraService.IsSlaveEntered is set or recording is off. Otherwise
        /// the window covers the start hour but not the end hour: with 8 to 18, 17:59 is inside and
        /// 18:00 is outside.
        /// </summary>
        public bool InRecordTime(Camera cam)
        {
            if (CameraService.IsSlaveEntered)
                return false;

            if (cam == null || cam.RecordSetting == null || cam.RecordSetting.EnableRecord == false)
                return false;
            
            int hour = DateTime.Now.Hour;
            return hour >= cam.RecordSetting.RecordFromHour && hour < cam.RecordSetting.RecordToHour;
        }

        /// <summary>
        /// Like InRecordTime, but it also accepts minute 0 of RecordToHour. With an end hour of 18,
        /// every time from 18:00:00 to 18:00:59 returns true.
        /// </summary>
        public bool InRecordTime2(Camera cam)
        {
            if (CameraService.IsSlaveEntered)
                return false;

            if(cam == null || cam.RecordSetting == null || cam.RecordSetting.EnableRecord == false)
                return false;

            int hour = DateTime.Now.Hour;
            if (hour >= cam.RecordSetting.RecordFromHour)
            {
                if (hour < cam.RecordSetting.RecordToHour)
                    return true;
                else if (hour == cam.RecordSetting.RecordToHour)
                    return DateTime.Now.Minute == 0;
                else
                    return false;
            }
            else return false;
        }

        /// <summary>
        /// Splits on commas and keeps only pieces int.TryParse accepts, which allows surrounding
        /// spaces: "1, 2,x,3" gives 1, 2 and 3, and an empty string gives an empty list.
        /// </summary>
        public static List<int> ConvertStringToIntList(string str)
        {
            List<int> list = new List<int>();
            string[] arr = str.Trim().Split(',');
            foreach(string intStr in arr)
            {
                int intValue;
                if (int.TryParse(intStr, out intValue))
                    list.Add(intValue);

            }

            return list;
        }
        public bool IsSupportRecord()
        {
            return GlobalProvider.IsSupportRecord;
        }


        /// <summary>
        /// Created on first access and reused afterward.
        /// </summary>
        public static RecordCameraViewModel Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RecordCameraViewModel();
                return _instance;
            }
        }
    }
}
