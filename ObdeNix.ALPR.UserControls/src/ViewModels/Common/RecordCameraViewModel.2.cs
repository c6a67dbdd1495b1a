/*
 * Stores and reads recording metadata for cameras. Time records mark spans of a recording file,
 * and event records mark spans around plate detections or motion. Writes go to the local
 * TimeRecordRepository and EventRecordRepository. Reads use those repositories unless a playback
 * server is selected, in which case PlaybackServerViewModel fetches the data. The Api methods take
 * a JSON string of parameters, always read locally, and report errors inside an APIResponse
 * instead of throwing. The InRecordTime methods check the camera's hour window against the current
 * time.
 */
using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.Repository;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.Common.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.Common.Helpers;

namespace ObdeNix.ALPR.UserControls.ViewModels.Common
{
    public class RecordCameraViewModel
    {
        #region Properties
        /// <summary>
        /// Seconds added on each side of a detection time, so each detection event record covers 20
        /// seconds.
        /// </summary>
        private const int eventRecordDurationTime = 10;

        private TimeRecordRepository _timeRecordRepository = new TimeRecordRepository();
        private EventRecordRepository _eventRecordRepository = new EventRecordRepository();

        #endregion

        #region Constructors
        private static RecordCameraViewModel _instance;

        public static RecordCameraViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RecordCameraViewModel();
                }
                return _instance;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Purpose: Save timeRecords to database
        /// </summary>
        public void SaveRecordCameraTimeRecord(Camera cam, string recordPath, DateTime recordTime, int startSec, int endSec, List<Tuple<int, int>> listTimes)
        {
            // Each tuple is a start and end second within the minute of recordTime. A span is
            // saved only when its end is at least two seconds past its start. For example, (5, 40)
            // at 10:15 becomes 10:15:05 to 10:15:40, while (5, 6) is skipped.
            if (listTimes != null && listTimes.Count > 0)
            {
                foreach (Tuple<int, int> t in listTimes)
                {
                    if (t.Item1 + 1 < t.Item2)
                    {
                        DateTime timeStart, timeEnd;
                        // Seconds outside 0 to 59 make the DateTime constructor in GetRecordTime
                        // throw, and this overload does not catch that.
                        GetRecordTime(recordTime, t.Item1, t.Item2, out timeStart, out timeEnd);
                        SaveRecordCameraTimeRecord(cam, recordPath, timeStart, timeEnd);
                    }
                }
            }

            {
                // The startSec to endSec span is also saved, whether or not the list held any
                // spans, under the same two-second rule.
                if (startSec + 1 < endSec)
                {
                    DateTime timeStart, timeEnd;
                    GetRecordTime(recordTime, startSec, endSec, out timeStart, out timeEnd);
                    SaveRecordCameraTimeRecord(cam, recordPath, timeStart, timeEnd);
                }
            }
        }
        /// <summary>
        /// A false result from the repository and any exception, including one from a null camera,
        /// are only logged, so callers get no failure signal.
        /// </summary>
        public void SaveRecordCameraTimeRecord(Camera cam, string recordPath, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                TimeRecordModel _timeRecord = new TimeRecordModel();
                _timeRecord.CameraId = cam.Id;
                _timeRecord.RecordPath = recordPath;
                _timeRecord.TimeStart = timeStart;
                _timeRecord.TimeEnd = timeEnd;

                if (_timeRecordRepository.SaveTimeRecord(_timeRecord) == false)
                {
                    Global.WriteLog(string.Format("SaveTimeRecord camId = {0}, timeStart = {1}, timeEnd = {2} to database fail", cam.CameraName, timeStart, timeEnd));
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog("Error SaveTimeRecord " + ex.Message);
            }
        }

        /// <summary>
        /// Inserts a copy of an existing record's camera, path and span as a new row. It returns
        /// the Id read from the new model after the insert, or -1 when the insert reports failure.
        /// Exceptions are not caught here.
        /// </summary>
        public int InsertBookmarkTimeRecord(TimeRecordModel oldTimeRecord)
        {
            TimeRecordModel _timeRecord = new TimeRecordModel();
            _timeRecord.CameraId = oldTimeRecord.CameraId;
            _timeRecord.RecordPath = oldTimeRecord.RecordPath;
            _timeRecord.TimeStart = oldTimeRecord.TimeStart;
            _timeRecord.TimeEnd = oldTimeRecord.TimeEnd;

            if (_timeRecordRepository.InsertTimeRecord(_timeRecord))
            {
                return _timeRecord.Id;
            }

            return -1;
        }

        /// <summary>
        /// Purpose: Save recordEvents to database
        /// </summary>
        public void SaveRecordCameraEventRecord(int camId, DateTime eventTime, bool notFoundPlate, float confidence)
        {
            // Unknown cameras and cameras with recording disabled get no event record.
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            if (cam == null || !cam.RecordSetting.EnableRecord) return;

            try
            {
                // The event is a detection error (RecordType 1) when no plate was found or the
                // confidence is below both thresholds; otherwise it is 0. With thresholds 0.7 and
                // 0.5, a confidence of 0.6 gives 0 and 0.4 gives 1.
                float apiMinConfidence = APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(true);
                float alertMinConfidence = APIAndServerSettingViewModel.Instance.GetMinConfidenceSendToApi(false);
                bool isDetectionError = notFoundPlate || (confidence < apiMinConfidence && confidence < alertMinConfidence);

                EventRecordModel _eventRecord = new EventRecordModel();
                _eventRecord.CameraId = cam.Id;
                _eventRecord.RecordType = isDetectionError ? 1 : 0;
                _eventRecord.TimeStart = eventTime.AddSeconds(-eventRecordDurationTime);
                _eventRecord.TimeEnd = eventTime.AddSeconds(eventRecordDurationTime);

                if (_eventRecordRepository.SaveEventRecord(_eventRecord) == false)
                {
                    Global.WriteLog(string.Format("SaveRecordCameraEventRecord camId = {0}, timeStart = {1}, timeEnd = {2} to database fail", cam.CameraName, _eventRecord.TimeStart, _eventRecord.TimeEnd));
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog("Error SaveRecordCameraEventRecord " + ex.Message);
            }
        }

        /// <summary>
        /// Purpose: Save motion records to database
        /// </summary>
        public void SaveRecordCameraMotionRecordAsync(int camId, DateTime startTime, DateTime endTime)
        {
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            if (cam == null || !cam.RecordSetting.EnableRecord) return;

            double duration = (endTime - startTime).TotalSeconds;
            // Motion shorter than 1.2 seconds is dropped. Under 5 seconds the end is pushed out 5
            // seconds, so 10:00:00 to 10:00:03 becomes 10:00:00 to 10:00:08. If that puts the end
            // on a date other than today, the current time is used instead.
            if (duration < 1.2) return;

            if (duration < 5)
            {
                endTime = endTime.AddSeconds(5);
                if (endTime.Date != DateTime.Now.Date)
                    endTime = DateTime.Now;
            }

            // The method returns once the thread starts, and failures inside it are only logged.
            // Motion records use RecordType 1, the same value as detection errors.
            BackgroundThread thr = new BackgroundThread(delegate
            {
                try
                {
                    EventRecordModel _eventRecord = new EventRecordModel();
                    _eventRecord.CameraId = cam.Id;
                    _eventRecord.RecordType = 1;
                    _eventRecord.TimeStart = startTime;
                    _eventRecord.TimeEnd = endTime;

                    if (_eventRecordRepository.SaveEventRecord(_eventRecord) == false)
                    {
                        Global.WriteLog(string.Format("SaveRecordCameraMotionRecord camId = {0}, timeStart = {1}, timeEnd = {2} to database fail", cam.CameraName, _eventRecord.TimeStart, _eventRecord.TimeEnd));
                    }
                }
                catch (Exception ex)
                {
                    Global.WriteLog("Error SaveRecordCameraMotionRecord " + ex.Message);
                }

                return;
            });

            thr.Start();
        }

        /// <summary>
        /// Keeps year through minute of recordTime, sets the given seconds, and leaves milliseconds
        /// at zero.
        /// </summary>
        private void GetRecordTime(DateTime recordTime, int startSec, int endSec, out DateTime timeStart, out DateTime timeEnd)
        {
            timeStart = new DateTime(recordTime.Year, recordTime.Month, recordTime.Day, recordTime.Hour, recordTime.Minute, startSec);
            timeEnd = new DateTime(recordTime.Year, recordTime.Month, recordTime.Day, recordTime.Hour, recordTime.Minute, endSec);
        }

        /// <summary>
        /// Key holds time records and Value holds event records. Any exception is logged and gives
        /// two empty lists rather than null.
        /// </summary>
        public KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>> GetRecordDatas(int cameraId, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                {
                    List<TimeRecordModel> temp1 = _timeRecordRepository.GetTimeRecords(cameraId, timeStart, timeEnd);
                    List<EventRecordModel> temp2 = _eventRecordRepository.GetEventRecords(cameraId, timeStart, timeEnd);

                    return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(temp1, temp2);
                }
                else
                {
                    return PlaybackServerViewModel.Instance.GetPBServerRecordDatas(PlaybackServerViewModel.Instance.SelectedPBServer, cameraId, timeStart, timeEnd);
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(new List<TimeRecordModel>(), new List<EventRecordModel>());
            }
        }
        /// <summary>
        /// Expects string fields camId, timeStart and timeEnd. A missing key or unparsable number
        /// sets success to false, with the exception message as message. On success, message holds
        /// the time and event record pair.
        /// </summary>
        public ObdeNix.Common.Base.APIResponse GetApiRecordDatas(string obj)
        {
            ObdeNix.Common.Base.APIResponse rp = new ObdeNix.Common.Base.APIResponse();
            try
            {
                Dictionary<string, string> inputData = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);
                int camId = int.Parse(inputData["camId"]);
                DateTime timeStart = Utils.ConvertStringToDateTime(inputData["timeStart"]);
                DateTime timeEnd = Utils.ConvertStringToDateTime(inputData["timeEnd"]);

                List<TimeRecordModel> temp1 = _timeRecordRepository.GetTimeRecords(camId, timeStart, timeEnd);
                List<EventRecordModel> temp2 = _eventRecordRepository.GetEventRecords(camId, timeStart, timeEnd);
                rp.message = new KeyValuePair<List<TimeRecordModel>, List<EventRecordModel>>(temp1, temp2);
                rp.success = true;
            }
            catch (Exception ex)
            {
                rp.success = false;
                rp.message = ex.Message;
            }
            return rp;
        }
        /// <summary>
        /// Collects the camera ids and asks the local repository, or the selected playback server,
        /// for that year's day records. A null or empty list, or any exception, gives an empty
        /// list.
        /// </summary>
        public List<DateTime> GetDayRecords(List<Camera> cameras, int selectedYear)
        {
            try
            {
                if (cameras == null || cameras.Count == 0)
                {
                    return new List<DateTime>();
                }

                List<int> ids = new List<int>();
                foreach (Camera cam in cameras)
                {
                    ids.Add(cam.Id);
                }

                if (PlaybackServerViewModel.Instance.SelectedPBServer == null)
                {
                    return _timeRecordRepository.GetDayRecords(ids, selectedYear);
                }
                else
                {
                    return PlaybackServerViewModel.Instance.GetPBServerDayRecords(PlaybackServerViewModel.Instance.SelectedPBServer, ids, selectedYear);
                }
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
                return new List<DateTime>();
            }
        }
        /// <summary>
        /// cameraIds is a comma-separated string read by ConvertStringToIntList, and year must
        /// parse as an int. Dates are returned as "yyyy-MM-dd HH:mm:ss" strings.
        /// </summary>
        public ObdeNix.Common.Base.APIResponse GetApiDayRecords(string obj)
        {
            ObdeNix.Common.Base.APIResponse rp = new ObdeNix.Common.Base.APIResponse();
            try
            {
                Dictionary<string, string> inputData = JsonConvert2.DeserializeObject<Dictionary<string, string>>(obj);
                List<int> ids = ConvertStringToIntList(inputData["cameraIds"]);
                int year = int.Parse(inputData["year"]);

                List<DateTime> temp = _timeRecordRepository.GetDayRecords(ids, year);
                List<string> rs = new List<string>();
                foreach (var t in temp)
                {
                    rs.Add(t.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                rp.message = rs;
                rp.success = true;
            }
            catch (Exception ex)
            {
                rp.success = false;
                rp.message = ex.Message;
            }
            return rp;
        }
        /// <summary>
        /// Exceptions are logged and reported as false.
        /// </summary>
        public bool DeleteTimeRecord(string recordPath, int deletedYear)
        {
            try
            {
                return _timeRecordRepository.DeleteTimeRecord(recordPath, deletedYear);
            }
            catch (Exception ex)
            {
                Global.WriteLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Repository exceptions reach the caller.
        /// </summary>
        public List<TimeRecordModel> GetTimeRecordsBetweenTime(DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                return _timeRecordRepository.GetTimeRecordsBetweenTime(timeStart, timeEnd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool InRecordTime(int camId)
        {
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            return InRecordTime(cam);
        }
        /// <summary>
        /// A slave server always gets false, as do a missing camera, missing settings, or disabled
        /// recording. The window includes RecordFromHour and excludes RecordToHour: with 8 and 18,
        /// 17:59 is inside and 18:00 is not. If RecordFromHour is not below RecordToHour, no hour
        /// matches.
        /// </summary>
        public bool InRecordTime(Camera cam)
        {
            if (Global.IsSlaveServer) return false;

            if (cam == null || cam.RecordSetting == null || !cam.RecordSetting.EnableRecord) return false;

            int hour = DateTime.Now.Hour;

            return hour >= cam.RecordSetting.RecordFromHour && hour < cam.RecordSetting.RecordToHour;
        }
        /// <summary>
        /// Same checks as InRecordTime, but the first minute of RecordToHour still counts: with 8
        /// and 18, 18:00 gives true and 18:01 gives false.
        /// </summary>
        public bool InRecordTime2(Camera cam)
        {
            if (Global.IsSlaveServer) return false;

            if (cam == null || cam.RecordSetting == null || !cam.RecordSetting.EnableRecord) return false;

            int hour = DateTime.Now.Hour;

            if (hour < cam.RecordSetting.RecordFromHour)
                return false;

            if (hour >= cam.RecordSetting.RecordToHour)
            {
                if (hour == cam.RecordSetting.RecordToHour)
                    return DateTime.Now.Minute == 0;
                else
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Splits on commas and keeps only parts that parse as int. int.TryParse accepts
        /// surrounding whitespace, so "1, 2,x" gives [1, 2]. A null string throws.
        /// </summary>
        public static List<int> ConvertStringToIntList(string str)
        {
            List<int> list = new List<int>();
            foreach (var temp in str.Trim().Split(','))
            {
                int value;
                if (int.TryParse(temp, out value))
                {
                    list.Add(value);
                }
            }
            return list;
        }
        #endregion
    }
}
