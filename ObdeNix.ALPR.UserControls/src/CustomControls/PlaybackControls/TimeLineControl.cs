/*
 * Keeps one camera's recorded time ranges for a single day and paints them as one timeline row,
 * and routes playback requests to CameraService. LoadTimeRecord queries the day's records on a
 * background task, converts them, and attaches event records to the time record that contains
 * them. It then repaints through IPlaybackTimeLine and replays any playback request that arrived
 * during loading. Painting maps seconds to pixels with the timeline's WidthSecond and scroll
 * offset: green bars for recordings, yellow for motion events, red for other events, and blue
 * lines for a highlight. The camera, record list, loading flag and pending request are shared
 * between the UI and the loader thread and are changed under _lockCS.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Record;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.PlaybackControls
{
    internal class TimeLineControl : ITimeLineControl
    {
        private Camera _camera;
        private List<TimeRecordInfoModel> _timeRecords;
        /// <summary>
        /// True until a camera is set, so an unassigned row paints in the disabled colour.
        /// </summary>
        private bool _isDisabled = true;
        private object _lockCS = new object();
        private Point _location;
        private int _height = 20;
        private int _width = 100;
        private bool _isLoadingTimeRecord;
        private IPlaybackTimeLine _playbackTimeLine;
        private bool _isPlaying;
        /// <summary>
        /// Holds the latest playback request made while records were loading;
        /// UpdatePlaybackWhenTimeRecordsLoaded replays it once and then clears it.
        /// </summary>
        private LanbeRio.PlaybackCameraInfoCS _playbackCameraInfo;

        public Camera Camera { get { return _camera; } }
        public bool IsDisabled { get { return _isDisabled; } }
        public List<TimeRecordInfoModel> TimeRecords { get { return _timeRecords; } }
        public object LockCS { get { return _lockCS; } }

        public Point Location { get { return _location; } }
        public int Height { get { return _height; } }
        public int Width { get { return _width; } }
        public bool IsRunning { get { return CameraService.IsPaybackRunning(Camera != null ? Camera.Id : -1); } }
        public bool IsError { get; set; }

        public TimeLineControl(IPlaybackTimeLine playbackTimeLine)
        {
            _playbackTimeLine = playbackTimeLine;
        }

        public void SetCamera(Camera camera)
        {
            // Setting a non-null camera keeps the old records and starts no load; LoadTimeRecord
            // must be called to fetch the new camera's records.
            if (_camera == camera)
            {
                return;
            }
            lock (_lockCS)
            {
                _camera = camera;
                _isDisabled = (camera == null);
                if (camera == null)
                {
                    _timeRecords = null;
                }
            }

            if (_camera == null)
            {
                // A repaint is requested only when the camera is cleared, so the row switches to
                // the disabled colour at once.
                _playbackTimeLine.PaintTimeLines();
            }
        }

        public int GetCameraId()
        {
            // -1 means no camera; StopPlayback, ResetPlayback and the record query pass it on
            // unchanged.
            if (_camera == null)
            {
                return -1;
            }

            lock (_lockCS)
            {
                return _camera.Id;
            }
        }

        public void SetPos(Point loc, int w, int h)
        {
            _location = loc;
            _width = w;
            _height = h;
        }

        public void LoadTimeRecord(DateTime playbackDate)
        {
            LoadTimeRecords(playbackDate);
        }

        /// <summary>
        /// Exceptions from the query are caught in GetRecordDataAsyncProc, so this async void
        /// method does not fault. The loading flag makes painting show only the background and
        /// makes playback requests wait. It is cleared before the pending request is replayed, so
        /// the replay is not stored again.
        /// </summary>
        private async void LoadTimeRecords(DateTime playbackDate)
        {
            if (Camera == null)
            {
                return;
            }

            lock (_lockCS)
            {
                _isLoadingTimeRecord = true;
            }
            await GetRecordDataAsync(playbackDate);
            lock (_lockCS)
            {
                _isLoadingTimeRecord = false;
            }
            _playbackTimeLine.PaintTimeLines();

            UpdatePlaybackWhenTimeRecordsLoaded();           
        }

        private Task GetRecordDataAsync(DateTime playbackDate)
        {
            // Task.Factory.StartNew runs the query as a task that the caller awaits, so
            // LoadTimeRecords does not block while it waits.
            return Task.Factory.StartNew(() =>
            {
                GetRecordDataAsyncProc(playbackDate);
            });
        }

        private void GetRecordDataAsyncProc(DateTime playbackDate)
        {
            try
            {
                var cameraId = GetCameraId();
                var fromDate = playbackDate.Date;
                // The range covers the whole calendar day of playbackDate: from midnight through
                // 23:59:59 of that same day.
                var toDateTime = fromDate.AddDays(1).AddSeconds(-1);
                var recordDb =
                    RecordCameraViewModel.Instance.GetRecordDatas(cameraId, fromDate, toDateTime);
                var timeRecordDbs = recordDb.Key;
                var eventRecordDbs = recordDb.Value;
                // The conversion and merge run under the lock, so painting never sees a list whose
                // events are only partly attached.
                lock (_lockCS)
                {
                    IsError = false;
                    _timeRecords = ConvertTimeRecordDbToTimeRecordUI(timeRecordDbs, fromDate);
                    MergeEventRecordDbToTimeRecordUI(eventRecordDbs);
                }
            }
            catch(Exception ex)
            {
                Global.WriteLog(ex, Global.GetCurrentLineNumber(), "GetRecordDataAsyncProc");
                lock (_lockCS)
                {
                    // On failure the row shows no records and IsError is set for the caller to
                    // see.
                    _timeRecords = null;
                    IsError = true;
                }
            }
        }

        private List<TimeRecordInfoModel> ConvertTimeRecordDbToTimeRecordUI(List<Repository.Models.TimeRecordModel> timeRecordDbs, DateTime timeStart)
        {
            // Returns null rather than an empty list; callers treat both alike.
            if (timeRecordDbs == null || timeRecordDbs.Count == 0)
            {
                return null;
            }

            var outTimeRecord = new List<TimeRecordInfoModel>();

            foreach (var x in timeRecordDbs)
            {
                // A record starting at 23:59 on the requested day is dropped.
                if (x.TimeStart.Hour == 23 && x.TimeStart.Minute == 59 && x.TimeStart.Day == timeStart.Day)
                {
                    continue;
                }
                // A record that starts at 23:59 and ends the next day has its start moved to the
                // end day's midnight. The shared database model is changed before it is wrapped.
                if (x.TimeStart.Hour == 23 && x.TimeStart.Minute == 59 && x.TimeStart.Day == x.TimeEnd.Day - 1)
                {
                    x.TimeStart = x.TimeEnd.Date;
                }

                outTimeRecord.Add(new TimeRecordInfoModel(x));
            }

            return outTimeRecord;
        }

        private void MergeEventRecordDbToTimeRecordUI(List<Repository.Models.EventRecordModel> eventRecordDbs)
        {
            if (eventRecordDbs == null || eventRecordDbs.Count == 0 || _timeRecords == null || _timeRecords.Count == 0)
            {
                return;
            }

            foreach (var x in eventRecordDbs)
            {
                var eventRecord = new EventRecordInfoModel(x);
                // Each event goes to the first time record that fully contains it by seconds. An
                // event that crosses a record boundary, or falls outside every record, is dropped.
                var timeRecord = _timeRecords.Find(f => eventRecord.TimeStartSeconds >= f.TimeStartSeconds && eventRecord.TimeEndSeconds <= f.TimeEndSeconds);
                if (timeRecord != null)
                {
                    timeRecord.AddEventRecord(eventRecord);
                }
            }
        }

        private void DrawTimeRecord(PaintEventArgs e, TimeRecordInfoModel timeRecord, int boxX1, int boxX2, PointF loc)
        {
            // Pixel position is seconds times WidthSecond, plus the scroll offset, plus one.
            // Example: start 3600 s and end 7200 s at WidthSecond 0.05 with offset -100 give a
            // start of 180, a left of 81 and a width of 360 - 100 - 81 = 179. The computed
            // positions are also stored on the model.
            timeRecord.TimeStartPos = (int)(timeRecord.TimeStartSeconds * _playbackTimeLine.WidthSecond);
            timeRecord.TimeEndPos = (int)(timeRecord.TimeEndSeconds * _playbackTimeLine.WidthSecond);
            var left1 = timeRecord.TimeStartPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
            var width1 = timeRecord.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX - left1;
            // A record that spans under one pixel still shows as a 1-pixel bar.
            if (width1 < 1)
            {
                width1 = 1;
            }
            // Bars entirely outside boxX1..boxX2 are skipped.
            if (left1 + width1 < boxX1 || left1 > boxX2)
            {
                return;
            }
            // A bar that starts left of the box is redrawn from boxX1, with its width set to its
            // end pixel plus one.
            if (left1 < boxX1)
            {
                left1 = boxX1;
                width1 = timeRecord.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
            }

            // The bar is inset 3 pixels at top and bottom of the row.
            e.Graphics.FillRectangle(Brushes.Green, left1, loc.Y + 3, width1, Height - 6);
        }

        private void DrawMotionRecord(PaintEventArgs e, TimeRecordInfoModel timeRecord, int boxX1, int boxX2, PointF loc)
        {
            // Motion events use the same pixel mapping as the time records and are painted yellow
            // over the green bar.
            foreach (var x in timeRecord.EventRecords)
            {
                if (x.EventRecordDb.RecordType == (int)Repository.Entities.RecordType.RecordMotion)
                {
                    x.TimeStartPos = (int)(x.TimeStartSeconds * _playbackTimeLine.WidthSecond);
                    x.TimeEndPos = (int)(x.TimeEndSeconds * _playbackTimeLine.WidthSecond);
                    var left1 = x.TimeStartPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
                    var width1 = x.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX - left1;
                    if (width1 < 1)
                    {
                        width1 = 1;
                    }
                    if (left1 + width1 < boxX1 || left1 > boxX2)
                    {
                        continue;
                    }
                    if (left1 < boxX1)
                    {
                        left1 = boxX1;
                        width1 = x.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
                    }
                    e.Graphics.FillRectangle(Brushes.Yellow, left1, loc.Y + 3, width1, Height - 6);
                }
            }
        }

        private void DrawEventRecord(PaintEventArgs e, TimeRecordInfoModel timeRecord, int boxX1, int boxX2, PointF loc)
        {
            foreach (var x in timeRecord.EventRecords)
            {
                // Every event type other than motion is painted red, after the yellow pass, so red
                // wins where the two overlap.
                if (x.EventRecordDb.RecordType != (int)Repository.Entities.RecordType.RecordMotion)
                {
                    x.TimeStartPos = (int)(x.TimeStartSeconds * _playbackTimeLine.WidthSecond);
                    x.TimeEndPos = (int)(x.TimeEndSeconds * _playbackTimeLine.WidthSecond);
                    var left1 = x.TimeStartPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
                    var width1 = x.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX - left1;
                    if (width1 < 1)
                    {
                        width1 = 1;
                    }
                    if (left1 + width1 < boxX1 || left1 > boxX2)
                    {
                        continue;
                    }
                    if (left1 < boxX1)
                    {
                        left1 = boxX1;
                        width1 = x.TimeEndPos + _playbackTimeLine.TimeLineScrollOffsetX + 1;
                    }

                    e.Graphics.FillRectangle(Brushes.Red, left1, loc.Y + 3, width1, Height - 6);
                }
            }
        }

        private void DrawHightLightTimeRecord(PaintEventArgs e, int boxX1, int boxX2, PointF loc)
        {
            var timeFromSeconds = (int)(_playbackTimeLine.HightlightFromTimeSeconds * _playbackTimeLine.WidthSecond);
            var timeToSeconds = (int)(_playbackTimeLine.HightlightToTimeSeconds * _playbackTimeLine.WidthSecond);

            var left1 = timeFromSeconds + _playbackTimeLine.TimeLineScrollOffsetX + 1;
            var width1 = timeToSeconds + _playbackTimeLine.TimeLineScrollOffsetX - left1;
            if (width1 < 1)
            {
                width1 = 1;
            }
            if (left1 + width1 < boxX1 || left1 > boxX2)
            {
                return;
            }
            if (left1 < boxX1)
            {
                left1 = boxX1;
                width1 = timeToSeconds + _playbackTimeLine.TimeLineScrollOffsetX + 1;
            }

            // The highlight is drawn as two 2-pixel vertical lines at its start and end, not as a
            // filled area.
            using (var pen = new Pen(Color.Blue, 2))
            {
                e.Graphics.DrawLine(pen, left1, loc.Y + 3, left1, loc.Y + 3 + Height - 6);
                e.Graphics.DrawLine(pen, left1 + width1, loc.Y + 3, left1 + width1, loc.Y + 3 + Height - 6);
            }
        }

        private void DrawTimeRecordData(PaintEventArgs e, PointF loc)
        {
            // The whole paint holds the lock, so the loader cannot swap _timeRecords in the middle
            // of a draw.
            lock (LockCS)
            {
                var fullColorRect = new RectangleF(loc, new SizeF(Width, Height));
                e.Graphics.FillRectangle(StyleManager.CurrentStyle.NormalTimeLineBackColor, fullColorRect);

                // The background is always filled first; while loading, or when there are no
                // records, nothing else is drawn.
                if (_isLoadingTimeRecord || TimeRecords == null || TimeRecords.Count == 0)
                {
                    return;
                }

                // The clip box runs from 0 to the row width set by SetPos.
                var boxX1 = 0;
                var boxX2 = Width;

                foreach (var x in TimeRecords)
                {
                    DrawTimeRecord(e, x, boxX1, boxX2, loc);
                    if (x.EventRecords != null)
                    {
                        DrawMotionRecord(e, x, boxX1, boxX2, loc);
                        DrawEventRecord(e, x, boxX1, boxX2, loc);
                    }
                }

                if (_playbackTimeLine.HasHightlight)
                {
                    DrawHightLightTimeRecord(e, boxX1, boxX2, loc);
                }
            }
        }

        public void DrawTimeRecord(PaintEventArgs e, int y)
        {
            // The row's X comes from SetPos; the caller supplies Y for each paint.
            var loc = new PointF(Location.X, y);
            if (IsDisabled)
            {
                var fullColorRect = new RectangleF(loc, new SizeF(Width, Height));
                e.Graphics.FillRectangle(StyleManager.CurrentStyle.DisableTimeLineBackColor, fullColorRect);
                return;
            }

            DrawTimeRecordData(e, loc);
        }

        public void UpdatePlayback(LanbeRio.PlaybackCameraInfoCS playbackCameraInfo, bool isPlaying)
        {
            if (!IsNeedUpdatePlayback(playbackCameraInfo, isPlaying))
            {
                return;
            }
            // A playback time outside every loaded record shows the no-record image for this
            // camera and stops its playback.
            var timeRecord = GetTimeRecordContainsTimeSeconds(playbackCameraInfo.playbackTimeSeconds);
            if (timeRecord == null)
            {
                var cameraId = GetCameraId();
                _playbackTimeLine.UpdateChannelNoRecordImage(cameraId);
                CameraService.StopPlayback(cameraId);
                return;
            }

            // The clone is given the record path mapped for the playback server from the record
            // containing the playback time.
            var pbCameraInfo = playbackCameraInfo.Clone();

            pbCameraInfo.recordPath =
                PlaybackServerViewModel.Instance.GetRecordPathByServer(timeRecord.TimeRecordDb.RecordPath);
            CameraService.UpdatePlayback(Camera.Id, pbCameraInfo, isPlaying);
        }

        public void UpdatePlaybackSpeed(float speed)
        {
            // Does nothing when no camera is set.
            if (Camera == null)
            {
                return;
            }
            LanbeRio.CameraWrapper.UpdatePlaybackSpeed(Camera.Id, speed);
        }

        private TimeRecordInfoModel GetTimeRecordContainsTimeSeconds(int playbackTimeSeconds)
        {
            lock (_lockCS)
            {
                if(_timeRecords == null || _timeRecords.Count == 0)
                {
                    return null;
                }
                // Both bounds are inclusive, and the first matching record wins.
                return _timeRecords.Find(f => playbackTimeSeconds >= f.TimeStartSeconds && playbackTimeSeconds <= f.TimeEndSeconds);
            }
        }

        private void UpdatePlaybackWhenTimeRecordsLoaded()
        {
            LanbeRio.PlaybackCameraInfoCS playbackCameraInfo = null;
            bool isPlaying = false;
            lock (_lockCS)
            {
                // The pending request is taken and cleared under the lock, then replayed outside
                // it. Only the newest request survives, because each stored request overwrites the
                // last.
                playbackCameraInfo = _playbackCameraInfo;
                isPlaying = _isPlaying;
                _playbackCameraInfo = null;
            }

            if (playbackCameraInfo == null)
            {
                return;
            }

            UpdatePlayback(playbackCameraInfo, isPlaying);
        }

        private bool IsNeedUpdatePlayback(LanbeRio.PlaybackCameraInfoCS playbackCameraInfo, bool isPlaying)
        {
            lock (_lockCS)
            {
                // Returns false when no camera is set. While loading it stores a clone of the
                // request and returns false.
                if (_camera == null)
                {
                    return false;
                }

                if (_isLoadingTimeRecord)
                {
                    _playbackCameraInfo = playbackCameraInfo.Clone();
                    _isPlaying = isPlaying;
                    //Time records are still loading; the request is replayed once they are loaded
                    return false;
                }
            }
            return true;
        }

        public void StopPlayback()
        {
            // Passes -1 when no camera is set.
            ObdeNix.ALPR.UserControls.Services.CameraService.StopPlayback(GetCameraId());
        }
        public void ResetPlayback()
        {
            ObdeNix.ALPR.UserControls.Services.CameraService.ResetPlayback(GetCameraId());
        }
        /// <summary>
        /// True only when records are loaded and one of them contains the given second.
        /// </summary>
        public bool HasRecordDataAtPBTime(int playbackTime)
        {
            return GetTimeRecordContainsTimeSeconds(playbackTime) != null;
        }
    }
}
