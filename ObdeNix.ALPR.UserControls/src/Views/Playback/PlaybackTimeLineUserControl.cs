/*
 * Draws a day-long playback timeline: a row per camera showing recorded spans, an hour ruler, a
 * marker for the selected second, and a tooltip that shows the time under the pointer. It also
 * pushes playback commands to the per-row timeline controls. Everything rests on one mapping
 * between seconds and pixels: a pixel x in the content panel is second (|_timeLineScrollOffsetX| +
 * x) * 86400 / _timeSheetWidth, and a second s is drawn at s * _widthSecond +
 * _timeLineScrollOffsetX. Dragging changes the offset, Ctrl+wheel changes the zoom and so the
 * width, and the plain wheel scrolls the rows. Each change recomputes the marker position and
 * invalidates both panels. Time changes are reported through TimeChanged.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Record;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static COMMON_COST;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackTimeLineUserControl : UserControl, IPlaybackTimeLine
    {
        /// <summary>
        /// Only the date part matters; SetPlaybackDate reloads the rows' records when it changes.
        /// </summary>
        private DateTime _playbackDate = DateTime.Now.AddDays(-1);
        public DateTime PlaybackDate { get { return _playbackDate; } }

        /// <summary>
        /// Selected second of the day, kept in 0..86399 by SetCurrentPlaybackSecProc.
        /// </summary>
        private int _currentPlaybackSec = 60;
        public int CurrentPlaybackSec { get { return _currentPlaybackSec; } }
        /// <summary>
        /// Pixels per second; this default equals _widthHour (260) / 3600, and UpdateSizeInfo
        /// recomputes it from the zoom.
        /// </summary>
        private float _widthSecond = 0.0722222245f;
        public float WidthSecond { get { return _widthSecond; } }
        /// <summary>
        /// Horizontal scroll in pixels, never positive: 0 shows 00:00 at the left edge, and the
        /// most negative value is contentContainerPanel.Width - _timeSheetWidth.
        /// </summary>
        private int _timeLineScrollOffsetX = 0;
        public int TimeLineScrollOffsetX { get { return _timeLineScrollOffsetX; } }
        /// <summary>
        /// Cameras in display order; index i is bound to _timeLineControls[i] by UpdateTimeLines.
        /// </summary>
        private List<Camera> _playbackCameras = new List<Camera>();
        public List<Camera> PlaybackCameras { get { return _playbackCameras; } }
        /// <summary>
        /// Measured size of "00:00", used to place hour labels and tick lengths in the ruler.
        /// </summary>
        private Size _hourTextSize;
        /// <summary>
        /// Width of the title column; content-panel x values are shifted by this to get
        /// user-control x for the marker and tooltip labels.
        /// </summary>
        private const int titleWidth = 120;
        private const int numOfCameraOnPage = 4;
        private const int timeSheetHeight = 26;
        private const int timeLineHeight = 15;
        private const int maxHourInDay = 24;
        public const long totalSecondOfDay = 86400;
        private const int verticalLineSelectedTimePosY = 6;
        /// <summary>
        /// Full pixel width of 24 hours at the current zoom; never narrower than the content panel.
        /// </summary>
        private int _timeSheetWidth = 0;
        private const int painationIconHeight = 16;
        private float _widthHour = 260.0f;
        /// <summary>
        /// Set while painting pagination from which rows are visible.
        /// </summary>
        private bool _disabledPagirationScrollUp = true;
        private bool _disabledPagirationScrollDown = true;
        private const int defaultWidthHour = 60;

        /// <summary>
        /// Debounces width changes: each change restarts it, and its Elapsed handler does the
        /// relayout.
        /// </summary>
        private MyTimer _resizeTimer = new MyTimer(200);
        /// <summary>
        /// Last width seen, so height-only size changes do not start a relayout.
        /// </summary>
        private int _preWidth = 0;
        private bool _isMouseDown;
        /// <summary>
        /// Pointer x minus the scroll offset at mouse-down, so the drag offset is just the current
        /// x minus this.
        /// </summary>
        private int _startPointX;
        /// <summary>
        /// Raw mouse-down x, compared on mouse-up to tell a click from a drag.
        /// </summary>
        private int _mouseDownPosX;
        /// <summary>
        /// Marker x in user-control coordinates; kept even when the marker is hidden so drags can
        /// shift it relatively.
        /// </summary>
        private int _verticalLineSelectedTimeLabelPosX = 0;
        private StringFormat _camNameStringFormat = new StringFormat { FormatFlags = StringFormatFlags.NoWrap, Trimming = StringTrimming.None };
        /// <summary>
        /// One slot per supported channel, created once; a slot with a null Camera is an empty row.
        /// </summary>
        private ITimeLineControl[] _timeLineControls;
        /// <summary>
        /// Last tooltip position, used to skip updates when the pointer has not moved.
        /// </summary>
        private int _timeLineTooltipX;
        private int _timeLineTooltipY;
        private IPlaybackViewUserControl _playbackViewUserControl;
        /// <summary>
        /// The view control supplies playback speed and running state, and it owns the camera views
        /// hidden by UpdateChannelNoRecordImage.
        /// </summary>
        public PlaybackTimeLineUserControl(IPlaybackViewUserControl playbackViewUserControl)
        {
            _playbackViewUserControl = playbackViewUserControl;
            InitializeComponent();
            InitializeAll();
        }

        #region Style

        /// <summary>
        /// The order matters: the font must be set before InitializeDefaultValue measures "00:00",
        /// and the timeline slots must exist before anything paints or lays out rows.
        /// </summary>
        private void InitializeAll()
        {
            InitializeTimeLineControls();
            InitializeStyles();
            InitializeDefaultValue();
            AssignEventHandler();
            AssignDrawEventHandler();
            AsignMouseEventHandler();
            AssignZoomEventHandler();
        }

        private void AssignEventHandler()
        {
            this.Load += PlaybackTimeLineUserControl_Load;
            this.SizeChanged += PlaybackTimeLineUserControl_SizeChanged;
            _resizeTimer.Elapsed += _myTimer_Elapsed;
        }

        private void InitializeTimeLineControls()
        {
            // maxChannelSupport comes from the static import of COMMON_COST and fixes how many
            // cameras can be shown.
            _timeLineControls = new ITimeLineControl[maxChannelSupport];
            for (int i = 0; i < maxChannelSupport; i++)
            {
                _timeLineControls[i] = new CustomControls.PlaybackControls.TimeLineControl(this);
            }
            titleContainerPanel.Width = titleWidth;
        }

        private void InitializeStyles()
        {
            // Uses 0.9 times the main form's font size for all labels and drawn text.
            Font = new Font(Global.mainForm.FormControl.Font.FontFamily.Name, Global.mainForm.FormControl.Font.Size * 0.9f);
            titleContainerPanel.Font = Font;
            contentContainerPanel.Font = Font;
            timeLineTooltipLabel.Font = Font;
        }

        private void InitializeDefaultValue()
        {
            SizeF hourTextSizeF = TextRenderer.MeasureText("00:00", Font);
            // The measured height sets how far below the labels the ruler ticks start.
            _hourTextSize = new Size((int)hourTextSizeF.Width, (int)hourTextSizeF.Height);
            UpdateSizeInfo();
            PaintTimeLines();
            // Called again from Load, when panel widths are final, so the scale and marker
            // position match the real size.
            UpdateVerticalLineSelectedTimePos();
        }

        /// <summary>
        /// Hides the camera's view only if the view control currently holds that camera.
        /// </summary>
        public void UpdateChannelNoRecordImage(int cameraId)
        {
            if (_playbackViewUserControl.GetViewUserControl().HasCamera(cameraId))
            {
                _playbackViewUserControl.GetViewUserControl().SetVisibleCameraView(cameraId, false);
            }
        }

        #endregion Style

        #region Events

        /// <summary>
        /// Records are reloaded only when the date actually changes, but TimeChanged is raised on
        /// every call.
        /// </summary>
        public void SetPlaybackDate(DateTime playbackDate)
        {
            bool isDateChanged = _playbackDate != playbackDate;
            _playbackDate = playbackDate;
            if (isDateChanged)
            {
                ReloadTimeLines();
            }
            OnTimeChanged();
        }

        /// <summary>
        /// Stores only the date without reloading records, then clamps and raises TimeChanged
        /// through SetCurrentPlaybackSec, and centres the view on the new second.
        /// </summary>
        public void SetPlaybackTime(DateTime playbackTime)
        {
            _playbackDate = playbackTime.Date;
            var totalSec = PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(playbackTime);
            SetCurrentPlaybackSec(totalSec);
            MoveTimeLineToCenter();
        }

        /// <summary>
        /// Clamps to one day: 90000 becomes 86399 and -5 becomes 0; then the marker is repositioned
        /// for the current scroll.
        /// </summary>
        private void SetCurrentPlaybackSecProc(int totalSec)
        {
            if (totalSec >= totalSecondOfDay)
            {
                _currentPlaybackSec = (int)totalSecondOfDay - 1;
            }
            else if (totalSec < 0)
            {
                _currentPlaybackSec = 0;
            }
            else
            {
                _currentPlaybackSec = totalSec;
            }

            UpdateVerticalLineSelectedTimePos();
        }
        public void SetCurrentPlaybackSec(int totalSec)
        {
            SetCurrentPlaybackSecProc(totalSec);
            OnTimeChanged();
        }

        /// <summary>
        /// Used when playback itself advances the time: no TimeChanged is raised, and the view
        /// recentres only if the new second has left the visible area.
        /// </summary>
        public void SetCurrentPlaybackSecWithoutRaiseEvent(int totalSec)
        {
            SetCurrentPlaybackSecProc(totalSec);
            MoveTimeLineToSelectedTime();
        }

        /// <summary>
        /// Cameras are matched by Id, so adding a duplicate does nothing; pass false to defer the
        /// relayout when adding several cameras.
        /// </summary>
        public void AddPlaybackCamera(Camera camera, bool isUpdateTimeLines = true)
        {
            if (_playbackCameras.Find(x => x.Id == camera.Id) != null)
            {
                return;
            }
            _playbackCameras.Add(camera);
            if (isUpdateTimeLines)
            {
                UpdateTimeLines();
            }
        }

        /// <summary>
        /// Defers relayout per camera and lays out once at the end, which also restarts playback on
        /// every row.
        /// </summary>
        public void AddPlaybackCameras(List<Camera> cameras)
        {
            foreach (Camera camera in cameras)
            {
                AddPlaybackCamera(camera, false);
            }
            UpdateTimeLines();
        }

        public void RemovePlaybackCamera(Camera camera, bool isUpdateTimeLines = true)
        {
            var foundCamera = _playbackCameras.Find(x => x.Id == camera.Id);
            if (foundCamera == null)
            {
                return;
            }
            _playbackCameras.Remove(foundCamera);
            if (isUpdateTimeLines)
            {
                UpdateTimeLines();
            }
        }

        /// <summary>
        /// Replaces the list as given, without the Id check that AddPlaybackCamera does.
        /// </summary>
        public void ChangePlaybackCameras(List<Camera> cameras, bool isUpdateTimeLines = true)
        {
            _playbackCameras.Clear();
            _playbackCameras.AddRange(cameras);
            if (isUpdateTimeLines)
            {
                UpdateTimeLines();
            }
        }

        public void UpdatePlayback()
        {
            // Seeks to the current second with the view's speed and running state, on all bound
            // rows.
            UpdatePlayback(CurrentPlaybackSec, _playbackViewUserControl.PlaybackSpeed, true, _playbackViewUserControl.IsPlaybackRunning);
        }

        public void UpdatePlayback(bool isNeedSeekgFrame)
        {
            UpdatePlayback(CurrentPlaybackSec, _playbackViewUserControl.PlaybackSpeed, isNeedSeekgFrame, _playbackViewUserControl.IsPlaybackRunning);
        }

        public void UpdatePlaybackSpeed(float speed)
        {
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera == null)
                {
                    continue;
                }
                timeLineControl.UpdatePlaybackSpeed(speed);
            }
        }

        /// <summary>
        /// camId -1 targets every bound row, and any other value targets only the row with that
        /// camera. One PlaybackCameraInfoCS instance is passed to every targeted row.
        /// </summary>
        public void UpdatePlayback(int totalTimeSeconds, float speed, bool isNeedSeekgFrame, bool isPlaying, int camId = -1)
        {
            var cameraInfo = new LanbeRio.PlaybackCameraInfoCS
            {
                playbackTimeSeconds = totalTimeSeconds,
                speed = speed,
                isNeedSeekgFrame = isNeedSeekgFrame
            };
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera == null)
                {
                    continue;
                }
                if ((camId != -1 && timeLineControl.Camera.Id == camId) || camId == -1)
                {
                    timeLineControl.UpdatePlayback(cameraInfo, isPlaying);
                }
            }
        }

        private void UpdatePlaybackWhenSizeChanged()
        {
            // After a resize the rows are re-laid out, so playback is reset and restarted at the
            // current second.
            ResetPlayback();
        }

        public void StopPlayback()
        {
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera == null)
                {
                    continue;
                }
                timeLineControl.StopPlayback();
            }
        }
        private void ResetPlaybackTimeLine(int camId = -1)
        {
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera == null)
                {
                    continue;
                }
                if ((camId != -1 && timeLineControl.Camera.Id == camId) || camId == -1)
                {
                    timeLineControl.ResetPlayback();
                }
            }
        }
        /// <summary>
        /// Resets every bound row and then seeks all of them to the current second.
        /// </summary>
        public void ResetPlayback()
        {
            ResetPlaybackTimeLine();
            UpdatePlayback();
        }

        /// <summary>
        /// Same as ResetPlayback, but only the row whose camera has this Id is reset and restarted.
        /// </summary>
        public void ResetPlayback(int camId)
        {
            ResetPlaybackTimeLine(camId);
            UpdatePlayback(CurrentPlaybackSec, _playbackViewUserControl.PlaybackSpeed, true, _playbackViewUserControl.IsPlaybackRunning, camId);
        }

        public bool GotoNextPlaybackTime()
        {
           // Playback is refreshed only when GotoNextPBTime returns true, and that result is
           // returned to the caller.
           var isExistedAtCurrentPlaybackTime = GotoNextPBTime();
            if (isExistedAtCurrentPlaybackTime)
            {
                UpdatePlayback();
            }
            return isExistedAtCurrentPlaybackTime;
        }

        private bool GotoNextPBTime()
        {
            return true;
        }

        /// <summary>
        /// True as soon as any bound row has recorded data at the given second; empty rows are
        /// skipped.
        /// </summary>
        private bool ExistsTimeLineHasRecordDataAtPBTime(int currentPlaybackSec)
        {
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera != null)
                {
                    if (timeLineControl.HasRecordDataAtPBTime(currentPlaybackSec))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool ExistsTimeLineHasRecordDataAtCurrentPBTime()
        {
            // If no row has data at the current second, the result comes from GotoNextPBTime.
            if (ExistsTimeLineHasRecordDataAtPBTime(this.CurrentPlaybackSec))
            {
                return true;
            }

            if (GotoNextPBTime())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restarts only rows that are stopped and have data at the current second, one call per
        /// such camera, so rows that are already running are not re-seeked.
        /// </summary>
        public void ResumePlaybackTimeLine()
        {
            foreach (ITimeLineControl timeLine in _timeLineControls)
            {
                if (timeLine.Camera != null)
                {
                    if (!timeLine.IsRunning && timeLine.HasRecordDataAtPBTime(CurrentPlaybackSec))
                    {
                        UpdatePlayback(CurrentPlaybackSec, _playbackViewUserControl.PlaybackSpeed, true, _playbackViewUserControl.IsPlaybackRunning, timeLine.Camera.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Concatenates the records of every bound row; returns an empty list when no row has
        /// records.
        /// </summary>
        public List<TimeRecordInfoModel> GetTimeLineTimeRecords()
        {
            List<TimeRecordInfoModel> result = new List<TimeRecordInfoModel>();
            foreach (var timeLine in _timeLineControls)
            {
                if (timeLine.Camera != null && timeLine.TimeRecords != null)
                {
                    result.AddRange(timeLine.TimeRecords);
                }
            }
            return result;
        }
        #endregion Events

        #region Draw Event
        /// <summary>
        /// The highlight range is stored as seconds of the day by SetHightLightTimeLineDate.
        /// </summary>
        public bool HasHightlight { get; set; }
        public int HightlightFromTimeSeconds { get; set; }
        public int HightlightToTimeSeconds { get; set; }

        private void AssignDrawEventHandler()
        {
            titleContainerPanel.Paint += TitleContainerPanel_Paint;
            contentContainerPanel.Paint += ContentContainerPanel_Paint;
        }

        /// <summary>
        /// Binds cameras to slots in list order and stacks rows from y = 26 in 15-pixel steps: row
        /// 0 at 26, row 1 at 41, and so on. The camera list must not be longer than
        /// _timeLineControls, since camera i indexes slot i.
        /// </summary>
        private void UpdateTimeLines()
        {
            int x = 0;
            int y = timeSheetHeight;
            int width = contentContainerPanel.Width;
            for (int i = 0; i < _playbackCameras.Count; i++)
            {
                _timeLineControls[i].SetCamera(_playbackCameras[i]);
                _timeLineControls[i].SetPos(new Point(x, y), width, timeLineHeight);
                _timeLineControls[i].LoadTimeRecord(PlaybackDate);
                y = y + timeLineHeight;
            }
            // Unused slots lose their camera but keep stacked positions, so they paint as empty
            // rows.
            for (int i = _playbackCameras.Count; i < _timeLineControls.Length; i++)
            {
                _timeLineControls[i].SetCamera(null);
                _timeLineControls[i].SetPos(new Point(x, y), width, timeLineHeight);
                y = y + timeLineHeight;
            }
            PaintTimeLines();
            UpdatePlayback();
        }

        /// <summary>
        /// Reloads records for PlaybackDate on bound rows only, then repaints; the layout is
        /// unchanged.
        /// </summary>
        public void ReloadTimeLines()
        {
            foreach (ITimeLineControl timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Camera != null)
                {
                    timeLineControl.LoadTimeRecord(PlaybackDate);
                }
            }
            PaintTimeLines();
        }

        /// <summary>
        /// x is the old offset minus the new one, so dragging the sheet 10 px left gives x = 10 and
        /// moves the marker 10 px left.
        /// </summary>
        private void UpdateVerticalLineSelectedTimeOnMove(int x)
        {
            PaintTimeLines();
            UpdateVerticalLineSelectedTimePos(_verticalLineSelectedTimeLabelPosX - x);
        }

        private void UpdateVerticalLineSelectedTimePos(int posX)
        {
            // Hides the line when its position falls outside the content area; the position is
            // stored either way, so the next drag shifts from where the selected second really is.
            _verticalLineSelectedTimeLabelPosX = posX;
            if (posX < titleWidth || posX > contentContainerPanel.Width + titleWidth - 2)
            {
                if (verticalLineSelectedTimeLabel.Visible)
                {
                    verticalLineSelectedTimeLabel.Visible = false;
                }
                return;
            }

            if (!verticalLineSelectedTimeLabel.Visible)
            {
                verticalLineSelectedTimeLabel.Visible = true;
            }
            verticalLineSelectedTimeLabel.Location = new Point(posX, verticalLineSelectedTimePosY);
        }

        /// <summary>
        /// Converts the scrolled-off width into seconds, subtracts that from the selected second,
        /// and maps the rest back to pixels. With 260 px/hour and offset -2600, 36000 s are
        /// off-screen, so 10:30 (37800 s) lands at 1800 * 0.0722 + 120, which is x = 250.
        /// </summary>
        private void UpdateVerticalLineSelectedTimePos()
        {
            var diffSecOffsetX = (int)(Math.Abs(_timeLineScrollOffsetX) / _widthSecond);
            var timeDiffSec = CurrentPlaybackSec - diffSecOffsetX;
            UpdateVerticalLineSelectedTimePos((int)(timeDiffSec * _widthSecond) + titleWidth);
        }

        /// <summary>
        /// Each zoom step adds 60 px per hour, but the sheet is stretched to fill the panel. At
        /// zoom 1 with a 1600 px panel, 1440 px becomes 1600, so _widthHour is 66.67 and
        /// _widthSecond is about 0.0185.
        /// </summary>
        private void UpdateSizeInfo()
        {
            _widthHour = defaultWidthHour * _zoomFactor;
            _timeSheetWidth = (int)(_widthHour * maxHourInDay);
            if (_timeSheetWidth < contentContainerPanel.Width)
            {
                _timeSheetWidth = contentContainerPanel.Width;
                _widthHour = _timeSheetWidth / (float)maxHourInDay;
            }
            _widthSecond = _widthHour / 3600;
        }

        /// <summary>
        /// Only invalidates; the Paint handlers do the drawing later.
        /// </summary>
        public void PaintTimeLines()
        {
            contentContainerPanel.Invalidate();
            titleContainerPanel.Invalidate();
        }

        public void SetHightLightTimeLineDate(DateTime? fromTime, DateTime? toTime, bool isAutoMoveCenter = true)
        {
            // A missing bound is stored as 0, and a highlight exists only when both bounds are
            // given.
            this.HightlightFromTimeSeconds = fromTime.HasValue ? PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(fromTime.Value) : 0;
            this.HightlightToTimeSeconds = toTime.HasValue ? PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(toTime.Value) : 0;
            this.HasHightlight = fromTime.HasValue && toTime.HasValue;

            if (HasHightlight)
            {
                if (isAutoMoveCenter)
                {
                    // ZoomTo(0) means maximum zoom, 3600 px per hour or one pixel per second.
                    ZoomTo(0);
                }

                if (isAutoMoveCenter)
                {
                    // This positions the current playback second, not the highlight start, at a
                    // quarter of the panel width. With no highlight, nothing is repainted here.
                    MoveTimeLineToSelectedTimeCenter();
                }
                else
                {
                    PaintTimeLines();
                }
            }
        }

        /// <summary>
        /// Each loop step moves one hour right: fromX is hour mark i and toX is the half-hour mark
        /// before it. With offset 0 and 60 px/hour, i = 1 gives fromX 60 and toX 30.
        /// </summary>
        private void DrawTimeSheets(PaintEventArgs e)
        {
            Point point = new Point(0, 0);
            var size = new SizeF(contentContainerPanel.Width, timeSheetHeight);
            var rec = new RectangleF(point, size);
            e.Graphics.FillRectangle(StyleManager.CurrentStyle.TimeSheetBackColor, rec);
            float fromX = _timeLineScrollOffsetX;
            float toX = _timeLineScrollOffsetX - _widthHour / 2;

            // The tick start offsets depend on the UI language. The half-hour tick uses the larger
            // offset, so it is shorter than the hour tick.
            int firstHourOffsetY = StringResources.CurLang == ObdeNix.Common.Base.LANGUAGE_ENUM.JAPANESE ? 10 : 8;
            int otherHourOffsetY = StringResources.CurLang == ObdeNix.Common.Base.LANGUAGE_ENUM.JAPANESE ? 7 : 5;

            int shownX1 = 0;
            int shownX2 = contentContainerPanel.Width;

            for (int i = 1; i < maxHourInDay; i++)
            {
                fromX = fromX + _widthHour;
                toX = toX + _widthHour;

                // A pair is drawn if either its hour mark or its half-hour mark lies inside the
                // panel, so labels partly off an edge still appear.
                if ((fromX >= shownX1) && (fromX <= shownX2) || (toX >= shownX1) && (toX <= shownX2))
                {
                    e.Graphics.DrawLine(Pens.Gray, toX, (float)(point.Y + _hourTextSize.Height + firstHourOffsetY), toX, size.Height - 1);
                    e.Graphics.DrawLine(Pens.Gray, fromX, (float)(point.Y + _hourTextSize.Height + otherHourOffsetY), fromX, size.Height - 1);
                    // Labels 01:00 to 23:00 are centred on their hour mark with a 4 px nudge;
                    // 00:00 and 24:00 get no label.
                    e.Graphics.DrawString(string.Format("{0}:00", i.ToString().PadLeft(2, '0')), contentContainerPanel.Font, Brushes.LightGray, fromX - (_hourTextSize.Width / 2) + 4, point.Y + 3);
                }
            }

            // One more step reaches 24:00, where only the 23:30 half-hour tick is drawn.
            fromX = fromX + _widthHour;
            toX = toX + _widthHour;

            if ((fromX >= shownX1) && (fromX <= shownX2) || (toX >= shownX1) && (toX <= shownX2))
            {
                e.Graphics.DrawLine(Pens.Gray, toX, (float)(point.Y + _hourTextSize.Height + firstHourOffsetY), toX, size.Height - 1);
            }
        }

        /// <summary>
        /// Walks the slots in the same way as DrawTimeLines so names line up with their rows: it
        /// skips rows above the scroll position, stacks from y = 27 with a 1 px gap, and stops past
        /// the control's height. It also records the first bound index and the last drawn index for
        /// the pagination text.
        /// </summary>
        private void DrawCameraNames(PaintEventArgs e)
        {
            int displayFromIndex = -1;
            int displayToIndex = 4;

            int displayY = timeSheetHeight + 1;
            int index = -1;
            foreach (var timeLineControl in _timeLineControls)
            {
                index++;
                if (timeLineControl.Location.Y < _curScrollPosY)
                {
                    continue;
                }

                var rec = new RectangleF(new PointF(0, displayY), new SizeF(titleWidth, timeLineControl.Height));
                // The row colour is error first, then disabled, then normal.
                e.Graphics.FillRectangle(timeLineControl.IsError ? StyleManager.CurrentStyle.ErrorTimeLineBackColor :
                    timeLineControl.IsDisabled ? StyleManager.CurrentStyle.DisableTimeLineBackColor : StyleManager.CurrentStyle.NormalTimeLineBackColor, rec);

                if (timeLineControl.Camera != null)
                {
                    if (displayFromIndex == -1)
                    {
                        displayFromIndex = index;
                    }
                    e.Graphics.DrawString(timeLineControl.Camera.CameraName, titleContainerPanel.Font, Brushes.LightGray, rec, _camNameStringFormat);
                }

                displayY = displayY + timeLineControl.Height + 1;
                displayToIndex = index;
                if (displayY > this.Height)
                {
                    break;
                }
            }

            //Time Sheet Header
            e.Graphics.FillRectangle(StyleManager.CurrentStyle.TimeSheetBackColor, new RectangleF(new PointF(0, 0), new SizeF(titleWidth, timeSheetHeight)));

            // The header is filled after the rows so it covers them, then a separator is drawn at
            // the column's right edge.
            e.Graphics.DrawLine(StyleManager.CurrentStyle.TitleTimeLineColor, titleWidth - 1, 0, titleWidth - 1, contentContainerPanel.Height);

            DrawPaginationInfo(e, displayFromIndex, displayToIndex);
        }

        private void DrawPaginationInfo(PaintEventArgs e, int displayFromIndex, int displayToIndex)
        {
            // Indexes arrive 0-based and clamped to the camera count. The first is shown 1-based,
            // so with no cameras the text reads 0 of 0.
            displayFromIndex = displayFromIndex == -1 ? 0 : displayFromIndex;
            var cameraCount = _playbackCameras.Count;

            displayFromIndex = displayFromIndex > cameraCount ? cameraCount : displayFromIndex;
            displayToIndex = displayToIndex > cameraCount ? cameraCount : displayToIndex;

            // Up counts as disabled when the first shown row is index 0 or 1, and down when the
            // last drawn index reaches the camera count.
            _disabledPagirationScrollUp = displayFromIndex <= 1;
            _disabledPagirationScrollDown = displayToIndex >= cameraCount;

            int x = 3;
            string text = StringResources.Find("PLAYBACK_PAGINATION", displayFromIndex + (cameraCount == 0 ? 0 : 1), displayToIndex, cameraCount);

            e.Graphics.DrawImage(_disabledPagirationScrollUp ? StyleManager.CurrentStyle.PlaybackPaginationScrollUp : StyleManager.CurrentStyle.PlaybackPaginationScrollUp, x, 5);
            e.Graphics.DrawImage(_disabledPagirationScrollDown ? StyleManager.CurrentStyle.PlaybackPaginationScrollDown : StyleManager.CurrentStyle.PlaybackPaginationScrollDown, x, 5);
            x += painationIconHeight + 3;
            e.Graphics.DrawString(text, titleContainerPanel.Font,
            Brushes.LightGray,
            x, 6);
        }

        /// <summary>
        /// Rows whose layout Y is above _curScrollPosY are skipped, so vertical scrolling shifts
        /// which slots draw at y = 27 onward.
        /// </summary>
        private void DrawTimeLines(PaintEventArgs e)
        {
            int displayY = timeSheetHeight + 1;

            foreach (var timeLineControl in _timeLineControls)
            {
                if (timeLineControl.Location.Y < _curScrollPosY)
                {
                    continue;
                }
                timeLineControl.DrawTimeRecord(e, displayY);
                displayY = displayY + timeLineControl.Height + 1;
                if (displayY > this.Height)
                {
                    break;
                }
            }
        }

        private void ContentContainerPanel_Paint(object sender, PaintEventArgs e)
        {
            DrawTimeSheets(e);
            DrawTimeLines(e);
        }

        private void TitleContainerPanel_Paint(object sender, PaintEventArgs e)
        {
            DrawCameraNames(e);
        }

        #endregion Draw Event

        public event EventHandler<int> TimeChanged;

        /// <summary>
        /// Hides the tooltip while TimeChanged handlers run and shows it again afterwards if it was
        /// visible before the click.
        /// </summary>
        private void TimeLineClicked(int totalSeconds, int x)
        {
            _currentPlaybackSec = totalSeconds;
            UpdateVerticalLineSelectedTimePos(x);
            bool isTimeLineTooltipVisible = timeLineTooltipLabel.Visible;
            timeLineTooltipLabel.Visible = false;
            OnTimeChanged(isTimeLineTooltipVisible);
        }

        private void OnTimeChanged(bool isShowTimeLineTooltip = false)
        {
            // Handlers receive the selected second of the day.
            TimeChanged?.Invoke(this, _currentPlaybackSec);
            if (isShowTimeLineTooltip)
            {
                timeLineTooltipLabel.Visible = true;
            }
        }

        private void PlaybackTimeLineUserControl_Load(object sender, EventArgs e)
        {
            // Unsubscribes first so the defaults are recomputed only on the first Load.
            this.Load -= PlaybackTimeLineUserControl_Load;
            this.InitializeDefaultValue();
        }

        /// <summary>
        /// Runs once the width stops changing: it rescales the sheet, relays the rows at the new
        /// width, recentres if the marker is off-screen, and restarts playback.
        /// </summary>
        private void _myTimer_Elapsed(object sender, EventArgs e)
        {
            UpdateSizeInfo();
            UpdateTimeLines();
            MoveTimeLineToSelectedTime();
            UpdatePlaybackWhenSizeChanged();
        }

        private void _resetPBTimer_Elapsed(object sender, EventArgs e)
        {
        }

        private void PlaybackTimeLineUserControl_SizeChanged(object sender, EventArgs e)
        {
            // Stop then Start restarts the countdown, so a burst of resizes triggers a single
            // relayout.
            if (_preWidth != Width)
            {
                _resizeTimer.Stop();
                _resizeTimer.Start();
                _preWidth = Width;
            }
        }


        private void AsignMouseEventHandler()
        {
            contentContainerPanel.MouseDown += ContentContainerPanel_MouseDown;
            contentContainerPanel.MouseUp += ContentContainerPanel_MouseUp;
            contentContainerPanel.MouseMove += ContentContainerPanel_MouseMove;
            titleContainerPanel.MouseDown += TitleContainerPanel_MouseDown;
        }

        private void StopMove()
        {
            _isMouseDown = false;
        }

        /// <summary>
        /// A release within 3 px of the press counts as a click. Pressing at 100 and releasing at
        /// 103 is a click; releasing at 104 is a drag.
        /// </summary>
        private bool IsMouseClick(int mouseUpPosX)
        {
            return mouseUpPosX >= _mouseDownPosX - 3 && mouseUpPosX <= _mouseDownPosX + 3;
        }

        /// <summary>
        /// Called while no button is held: it ends a drag in progress, or otherwise just follows
        /// the pointer with the tooltip.
        /// </summary>
        private void ReleaseMouseMove(MouseEventArgs e)
        {
            if (_isMouseDown)
            {
                StopMove();
            }
            else
            {
                ShowTimeLineToolip(e.Location);
            }
        }

        private void TitleContainerPanel_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void ContentContainerPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isMouseDown || e.Button == MouseButtons.None)
            {
                ReleaseMouseMove(e);
                return;
            }
            // The new offset is the offset at mouse-down plus how far the pointer has moved since.
            var movedLocX = e.Location.X - _startPointX;

            // Clamps to 0 so nothing before 00:00 is shown. The second branch stops at width minus
            // sheet width: with an 800 px panel and a 1440 px sheet, the offset cannot go below
            // -640.
            if (movedLocX > 0)
            {
                movedLocX = 0;
            }
            else if ((Math.Abs(movedLocX - contentContainerPanel.Width) > _timeSheetWidth))
            {
                movedLocX = contentContainerPanel.Width - _timeSheetWidth;
            }

            // Skips repaint when the clamped offset did not change, for example when dragging past
            // either end.
            if (movedLocX == _timeLineScrollOffsetX)
            {
                return;
            }

            var diffX = _timeLineScrollOffsetX - movedLocX;
            _timeLineScrollOffsetX = movedLocX;
            UpdateVerticalLineSelectedTimeOnMove(diffX);

            ShowTimeLineToolip(e.Location);
        }

        private void ContentContainerPanel_MouseUp(object sender, MouseEventArgs e)
        {
            StopMove();
            if (IsMouseClick(e.Location.X))
            {
                // With offset -640, x = 160 and a 1440 px sheet, (640 + 160) * 86400 / 1440 =
                // 48000 s, which is 13:20. Long arithmetic truncates any fraction.
                long totalSeconds = (Math.Abs(_timeLineScrollOffsetX) + e.X) * totalSecondOfDay / _timeSheetWidth;
                TimeLineClicked((int)totalSeconds, e.X + titleWidth);
            }
        }

        private void ContentContainerPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons leave _isMouseDown unchanged.
            if (e.Button == MouseButtons.Left)
            {
                _startPointX = e.Location.X - _timeLineScrollOffsetX;
                _mouseDownPosX = e.Location.X;
                _isMouseDown = true;
            }
        }

        private void ShowTimeLineToolip(Point location)
        {
            // Hidden over the hour ruler and within 2 px of either edge. The stored position is
            // reset so the next valid point is not mistaken for an unchanged one.
            if (location.Y <= timeSheetHeight || location.X < 2 || location.X > contentContainerPanel.Width - 2)
            {
                if (timeLineTooltipLabel.Visible)
                {
                    timeLineTooltipLabel.Visible = false;
                    _timeLineTooltipX = 0;
                    _timeLineTooltipY = 0;
                }
                return;
            }

            // The strict ±1 bounds match only the exact same point, so repeated events at one spot
            // cost nothing.
            if (location.X > (_timeLineTooltipX - 1) && location.X < (_timeLineTooltipX + 1)
                && location.Y > (_timeLineTooltipY - 1) && location.Y < (_timeLineTooltipY + 1))
            {
                return;
            }

            if (!timeLineTooltipLabel.Visible)
            {
                timeLineTooltipLabel.Visible = true;
            }

            _timeLineTooltipX = location.X;
            _timeLineTooltipY = location.Y;
            timeLineTooltipLabel.Top = location.Y - 20;
            // Within 50 px of the right edge the label goes left of the pointer so it stays inside
            // the control.
            if (location.X > contentContainerPanel.Width - 50)
            {
                timeLineTooltipLabel.Left = location.X + titleWidth - 50;
            }
            else
            {
                timeLineTooltipLabel.Left = location.X + titleWidth + 5;
            }

            long totalSeconds = (Math.Abs(_timeLineScrollOffsetX) + location.X) * totalSecondOfDay / _timeSheetWidth;
            timeLineTooltipLabel.Text = PlaybackViewModel.Instance.ConvertSecondsToStringTimeFormat((int)totalSeconds);
        }

        public void MoveTimeLineToCenter()
        {
            // Puts the selected second at mid-panel and then clamps to the sheet's ends. With
            // 0.0722 px/s, 12:00 maps to 3120 px, so an 800 px panel gives offset -2720.
            _timeLineScrollOffsetX = -((int)(_widthSecond * CurrentPlaybackSec) - contentContainerPanel.Width / 2);

            if (_timeLineScrollOffsetX > 0)
            {
                _timeLineScrollOffsetX = 0;
            }
            if ((Math.Abs(_timeLineScrollOffsetX - contentContainerPanel.Width) > _timeSheetWidth))
            {
                _timeLineScrollOffsetX = contentContainerPanel.Width - _timeSheetWidth;
            }
            PaintTimeLines();
            UpdateVerticalLineSelectedTimePos();
        }

        /// <summary>
        /// The marker is visible only when the selected second is on screen, so the view moves only
        /// when it has scrolled out of view.
        /// </summary>
        public void MoveTimeLineToSelectedTime()
        {
            if (verticalLineSelectedTimeLabel.Visible)
            {
                return;
            }
            MoveTimeLineToCenter();
        }

        public void MoveTimeLineToSelectedTimeCenter()
        {
            // Despite the name, this places the selected second at a quarter of the panel width,
            // with the same clamping as MoveTimeLineToCenter.
            _timeLineScrollOffsetX = -((int)(_widthSecond * CurrentPlaybackSec) - (int)(contentContainerPanel.Width * 0.25f));

            if (_timeLineScrollOffsetX > 0)
            {
                _timeLineScrollOffsetX = 0;
            }
            if ((Math.Abs(_timeLineScrollOffsetX - contentContainerPanel.Width) > _timeSheetWidth))
            {
                _timeLineScrollOffsetX = contentContainerPanel.Width - _timeSheetWidth;
            }
            PaintTimeLines();
            UpdateVerticalLineSelectedTimePos();
        }

        private void AssignZoomEventHandler()
        {
            contentContainerPanel.MouseWheel += ContentContainerPanel_MouseWheel;
            titleContainerPanel.MouseWheel += TitleContainerPanel_MouseWheel;
        }

        private void TitleContainerPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                ScrollUp();
            }
            else
            {
                ScrollDown();
            }
        }

        private void ContentContainerPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ctrl+wheel zooms around the pointer; a plain wheel scrolls rows. A delta of 0 counts
            // as down or out.
            if ((Control.ModifierKeys).HasFlag(Keys.Control))
            {
                if (e.Delta > 0)
                {
                    ZoomIn(e.Location.X);
                }
                else
                {
                    ZoomOut(e.Location.X);
                }
            }
            else
            {
                if (e.Delta > 0)
                {
                    ScrollUp();
                }
                else
                {
                    ScrollDown();
                }
            }
        }

        /// <summary>
        /// Zoom runs from 1 to 60 in steps of 1, which gives 60 to 3600 px per hour before any
        /// stretch to the panel.
        /// </summary>
        private float _zoomFactor = 1.0f;
        private float _preZoomFactor = 1.0f;
        private const float maxZoomFactor = 60.0f;
        private const float minZoomFactor = 1.0f;
        private const float zoomFactorOffset = 1.0f;

        private void ZoomIn(int mousePosX)
        {
            _zoomFactor += zoomFactorOffset;

            if (_zoomFactor > maxZoomFactor)
            {
                _zoomFactor = maxZoomFactor;
            }

            // When clamping left the factor unchanged, for example at 60 already, nothing is
            // recomputed.
            if (_preZoomFactor == _zoomFactor)
            {
                return;
            }
            UpdateTimeLineOnZoom(mousePosX);
            _preZoomFactor = _zoomFactor;
        }

        private void ZoomOut(int mousePosX)
        {
            _zoomFactor -= zoomFactorOffset;
            if (_zoomFactor < minZoomFactor)
            {
                _zoomFactor = minZoomFactor;
            }

            if (_preZoomFactor == _zoomFactor)
            {
                return;
            }
            UpdateTimeLineOnZoom(mousePosX);
            _preZoomFactor = _zoomFactor;
        }

        /// <summary>
        /// Keeps the second under the pointer fixed while the scale changes. With offset 0, x = 400
        /// and a 1440 px sheet, 24000 s is under the pointer; at zoom 2 that second sits at 800 px,
        /// so the offset becomes -400.
        /// </summary>
        private void UpdateTimeLineOnZoom(int mousePosX)
        {
            long totalSeconds = (Math.Abs(_timeLineScrollOffsetX) + mousePosX) * totalSecondOfDay / _timeSheetWidth;
            UpdateSizeInfo();
            _timeLineScrollOffsetX = -(int)((_widthSecond * totalSeconds) - mousePosX);
            if (_timeLineScrollOffsetX > 0)
            {
                _timeLineScrollOffsetX = 0;
            }
            else if ((Math.Abs(_timeLineScrollOffsetX - contentContainerPanel.Width) > _timeSheetWidth))
            {
                _timeLineScrollOffsetX = contentContainerPanel.Width - _timeSheetWidth;
            }

            UpdateVerticalLineSelectedTimePosByZoom();
            this.PaintTimeLines();
        }

        /// <summary>
        /// Uses the same formula as UpdateVerticalLineSelectedTimePos, now with the new offset and
        /// scale.
        /// </summary>
        private void UpdateVerticalLineSelectedTimePosByZoom()
        {
            var diffSecOffsetX = (int)(Math.Abs(_timeLineScrollOffsetX) / _widthSecond);
            var timeDiffSec = CurrentPlaybackSec - diffSecOffsetX;
            UpdateVerticalLineSelectedTimePos((int)(timeDiffSec * _widthSecond) + titleWidth);
        }

        public void ZoomTo(float zoomFactor)
        {
            // 0 means maximum zoom; any other value is used unclamped.
            if (zoomFactor == 0)
            {
                _zoomFactor = maxZoomFactor;
            }
            else
            {
                _zoomFactor = zoomFactor;
            }
            UpdateTimeLineOnZoom(contentContainerPanel.Width / 2);
            // This stores the argument, so after ZoomTo(0) _preZoomFactor is 0 and the next ZoomIn
            // or ZoomOut recomputes even at the limit.
            _preZoomFactor = zoomFactor;
        }

        #region ScrollEven 

        /// <summary>
        /// Layout Y of the first row shown; rows above it are skipped when painting. It starts at
        /// 26, the Y of row 0.
        /// </summary>
        private int _curScrollPosY = timeSheetHeight;

        private void ScrollUp()
        {
            if (_curScrollPosY <= timeSheetHeight)
            {
                _curScrollPosY = timeSheetHeight;
                return;
            }
            _curScrollPosY = _curScrollPosY - timeLineHeight;
            PaintTimeLines();
        }

        private void ScrollDown()
        {
            // The limit is (count + 1 - 4) * 15 on the layout Y. With 6 cameras that is 45, so
            // scrolling goes 26, 41, 56 and then stops, with row 2 at the top.
            if (_curScrollPosY >= (_playbackCameras.Count + 1 - numOfCameraOnPage) * timeLineHeight) 
            {
                return;
            }
            _curScrollPosY = _curScrollPosY + timeLineHeight;
            PaintTimeLines();
        }

        #endregion 
    }
}
