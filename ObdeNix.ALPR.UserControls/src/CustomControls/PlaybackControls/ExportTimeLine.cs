/*
 * Draws an export time range as two strips: a title strip with the from and to times, and a
 * content strip with bars for recorded spans. SetExportTimeLines loads the range and the records,
 * then starts a timer whose ticks move a white highlight across the eleven parts of the title
 * until Stop is called. SetSuccess, SetFail, AllError and Reset lay green and dark-red bars over
 * the grey record bars. GetExportPaths lists the per-minute video files on disk that the records
 * cover.
 */
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.Models.Record;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.PlaybackControls
{
    public class ExportTimeLine : Panel
    {
        #region ::  Variables  ::
        private int _cameraId = -1;
        /// <summary>
        /// These are the range shown in the title and used to scale the content strip.
        /// InitializeTime replaces these defaults when the control is built.
        /// </summary>
        private DateTime _fromTime = DateTime.Now;
        private DateTime _toTime = DateTime.Now;
        /// <summary>
        /// These are the base bars drawn in the disabled colour. The list is also the source for
        /// GetExportPaths and AllError.
        /// </summary>
        List<TimeRecordInfoModel> _allTimeRecords = new List<TimeRecordInfoModel>();
        /// <summary>
        /// These are overlay spans on the same seconds scale as the records, filled by SetSuccess,
        /// SetFail and AllError and emptied by Reset.
        /// </summary>
        List<TimeInfo> _sucessTimeRecords = new List<TimeInfo>();
        List<TimeInfo> _failTimeRecords = new List<TimeInfo>();

        /// <summary>
        /// This holds pixels per second. Every content paint recomputes it from the strip width and
        /// the range length, so this starting value only matters before the first paint.
        /// </summary>
        float _widthSecond = 0.072222222222222f;
        /// <summary>
        /// This is the pixel position of _fromTime on the same scale. It is subtracted from every
        /// bar so that the start of the range lands at x = 0.
        /// </summary>
        int startOffsetX = 0;
        System.Timers.Timer _timer;
        /// <summary>
        /// A value of 0 highlights nothing, while 1 to 11 select which title part is drawn white.
        /// </summary>
        short _animateCount = 0;

        BufferPanel _titlePanel;
        BufferPanel _contentPanel;
        #endregion

        #region ::  Constructor  ::
        public ExportTimeLine()
        {
            this.Dock = DockStyle.Fill;

            InitializeAll();
        }
        #endregion


        #region ::  Private Methods  ::
        private void InitializeAll()
        {
            InitializeControls();
            InitializeTime();
            InitializeTimer();
        }

        private void InitializeControls()
        {
            //Title panel
            _titlePanel = new BufferPanel();
            _titlePanel.Height = 16;
            _titlePanel.Dock = DockStyle.Top;

            //Content panel
            _contentPanel = new BufferPanel();
            _contentPanel.Dock = DockStyle.Fill;

            this.Controls.Add(_titlePanel);
            this.Controls.Add(_contentPanel);

            _titlePanel.Paint += _titlePanel_Paint;
            _contentPanel.Paint += ContentPanel_Paint;
        }

        /// <summary>
        /// The range defaults to the last hour, clipped to midnight when that hour would start on
        /// the previous day. At 00:20 the range becomes 00:00 to 00:20 rather than 23:20 to 00:20.
        /// </summary>
        private void InitializeTime()
        {
            _toTime = DateTime.Now;
            _fromTime = _toTime.AddHours(-1);

            if (_fromTime.Date != _toTime.Date)
                _fromTime = _toTime.Date;
        }

        /// <summary>
        /// The timer is created stopped, and SetExportTimeLines starts it. At 100 ms per tick, one
        /// sweep over the eleven title parts takes 1.1 seconds.
        /// </summary>
        private void InitializeTimer()
        {
            _timer = new System.Timers.Timer();
            _timer.Enabled = false;
            _timer.Interval = 100f;
            _timer.Elapsed += _timer_Elapsed;
        }

        /// <summary>
        /// The count runs from 1 to 11 and wraps back to 1, never to 0, so some part stays
        /// highlighted until Stop resets the count.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _animateCount++;
            if (_animateCount == 12)
                _animateCount = 1;

            _titlePanel.Invalidate();
        }

        /// <summary>
        /// An exception ends the loop. Records converted before it stay in the list, the remaining
        /// ones are dropped, and the error is only logged.
        /// </summary>
        private void FormatTimeRecords(List<TimeRecordModel> timeRecords)
        {
            try
            {
                foreach (var timeRecordDb in timeRecords)
                {
                    _allTimeRecords.Add(new TimeRecordInfoModel(timeRecordDb));
                }
            }
            catch (System.Exception ex)
            {
                Global.WriteLog(ex);
            }
        }

        /// <summary>
        /// Parts are laid out left to right by their measured widths. A colon counts as two thirds
        /// of its measured width, and half of that is pulled back after each number, so the digits
        /// and colons sit tighter together.
        /// </summary>
        private void DrawTimeSheet(Graphics graphics, Rectangle rect)
        {
            float startPos = 0;
            float space = 4;

            SizeF dotSize = graphics.MeasureString(":", this.Font);
            dotSize.Width = dotSize.Width / 1.5f;

            //From
            string text = _fromTime.ToString("HH");
            SizeF textSize = graphics.MeasureString(text, this.Font);
            graphics.DrawString(text, this.Font, _animateCount == 1 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += textSize.Width - dotSize.Width / 2;

            graphics.DrawString(":", this.Font, _animateCount == 2 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += dotSize.Width;

            text = _fromTime.ToString("mm");
            textSize = graphics.MeasureString(text, this.Font);
            graphics.DrawString(text, this.Font, _animateCount == 3 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += textSize.Width - dotSize.Width / 2;

            graphics.DrawString(":", this.Font, _animateCount == 4 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += dotSize.Width;

            text = _fromTime.ToString("ss");
            textSize = graphics.MeasureString(text, this.Font);
            graphics.DrawString(text, this.Font, _animateCount == 5 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += textSize.Width - dotSize.Width / 2;

            // The arrow is centred in the strip, whatever the width of the from time.
            graphics.DrawString(" -> ", this.Font, _animateCount == 6 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new Point(rect.X + (rect.Width / 2) - 2, (int)rect.Y));


            //To
            startPos = rect.X + rect.Width - startPos - space;

            // startPos now holds about the width of the from text, so the to text starts that far
            // in from the right edge, less a 4-pixel gap. This mirrors the left-aligned from text.
            text = _toTime.ToString("HH");
            textSize = graphics.MeasureString(text, this.Font);


            graphics.DrawString(text, this.Font, _animateCount == 7 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += textSize.Width - dotSize.Width / 2;

            graphics.DrawString(":", this.Font, _animateCount == 8 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += dotSize.Width;

            text = _toTime.ToString("mm");
            textSize = graphics.MeasureString(text, this.Font);
            graphics.DrawString(text, this.Font, _animateCount == 9 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += textSize.Width - dotSize.Width / 2;

            graphics.DrawString(":", this.Font, _animateCount == 10 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
            startPos += dotSize.Width;

            text = _toTime.ToString("ss");
            textSize = graphics.MeasureString(text, this.Font);
            graphics.DrawString(text, this.Font, _animateCount == 11 ? Brushes.White : StyleManager.CurrentStyle.ControlBrushColor, new PointF(startPos, 0));
        }

        /// <summary>
        /// Records are drawn grey first, then successes green, then failures dark red, so later
        /// layers cover earlier ones where spans overlap. Each bar is at least one pixel wide so
        /// that very short spans stay visible.
        /// </summary>
        private void DrawTimeLines(Graphics graphics, Rectangle rect)
        {
            //All time records
            foreach (var timeRecord in _allTimeRecords)
            {
                // These pixel positions are written back onto each record model on every paint.
                timeRecord.TimeStartPos = (int)(timeRecord.TimeStartSeconds * _widthSecond);
                timeRecord.TimeEndPos = (int)(timeRecord.TimeEndSeconds * _widthSecond);

                var timeStartPos = timeRecord.TimeStartPos - startOffsetX;
                // startOffsetX cancels out, so the width is TimeEndPos minus TimeStartPos. For
                // example, at 0.1 pixels per second a 30-second span is 3 pixels wide.
                var width = timeRecord.TimeEndPos - startOffsetX - timeStartPos;

                if (width < 1)
                    width = 1;

                graphics.FillRectangle(StyleManager.CurrentStyle.ControlDisabledBrushColor, timeStartPos, rect.Y + 3, width, rect.Height - 6);
            }

            //Sucess
            foreach (var timeRecord in _sucessTimeRecords)
            {
                var timeStart = (int)(timeRecord.TimeStartSeconds * _widthSecond);
                var timeEnd = (int)(timeRecord.TimeEndSeconds * _widthSecond);

                var timeStartPos = timeStart - startOffsetX;
                var width = timeEnd - startOffsetX - timeStartPos;

                if (width < 1)
                    width = 1;

                graphics.FillRectangle(Brushes.Green, timeStartPos, rect.Y + 3, width, rect.Height - 6);
            }

            //Fail
            foreach (var timeRecord in _failTimeRecords)
            {
                var timeStart = (int)(timeRecord.TimeStartSeconds * _widthSecond);
                var timeEnd = (int)(timeRecord.TimeEndSeconds * _widthSecond);

                var timeStartPos = timeStart - startOffsetX;
                var width = timeEnd - startOffsetX - timeStartPos;

                if (width < 1)
                    width = 1;

                graphics.FillRectangle(Brushes.DarkRed, timeStartPos, rect.Y + 3, width, rect.Height - 6);
            }

        }
        #endregion



        #region ::  Painting  ::
        /// <summary>
        /// The strip covers y 20 to 45 and is sized from this control's width, not the panel's.
        /// </summary>
        private void ContentPanel_Paint(object sender, PaintEventArgs e)
        {
            var rect = new Rectangle(0, 20, this.Width - 1, 25);

            using (var bgClearBrush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(bgClearBrush, rect);
            }

            e.Graphics.DrawRectangle(StyleManager.CurrentStyle.ControlBorderColor, rect);

            // For example, a 419-pixel rect over a one-hour range gives 419 / 3600, about 0.116
            // pixels per second.
            _widthSecond = rect.Width / (float)(_toTime - _fromTime).TotalSeconds;
            // The offset scales the playback view model's seconds value for _fromTime. Record
            // seconds must be on that same scale for the bars to line up with the range.
            startOffsetX = (int)(_widthSecond * PlaybackViewModel.Instance.ConvertTimeToTotalSeconds(_fromTime));

            DrawTimeLines(e.Graphics, rect);
        }

        private void _titlePanel_Paint(object sender, PaintEventArgs e)
        {
            var rect = new Rectangle(0, 0, this.Width - 1, 16);

            using (var bgClearBrush = new SolidBrush(this.BackColor))
            {
                e.Graphics.FillRectangle(bgClearBrush, rect);
            }

            DrawTimeSheet(e.Graphics, rect);
        }
        #endregion


        #region ::  Public Methods  ::
        /// <summary>
        /// Replaces the range and all record and overlay lists, then repaints the content strip
        /// through Global.InvokerSafe. The title animation restarts from 0, so the first tick
        /// highlights the from-hour digits.
        /// </summary>
        public void SetExportTimeLines(int cameraId, List<TimeRecordModel> timeRecords, DateTime fromTime, DateTime toTime)
        {
            _cameraId = cameraId;


            _fromTime = fromTime;
            _toTime = toTime;
            _allTimeRecords.Clear();
            _sucessTimeRecords.Clear();
            _failTimeRecords.Clear();
            FormatTimeRecords(timeRecords);

            Global.InvokerSafe(this, () =>
            {
                _contentPanel.Invalidate();
            });

            _animateCount = 0;
            _timer.Enabled = true;
            _timer.Start();
        }

        /// <summary>
        /// Walks each record minute by minute from its start minute to its end minute inclusive,
        /// with seconds dropped, building RecordPath\hour\vid_minute.nit with no zero padding. For
        /// example, 10:58:30 to 11:01:10 checks 10\vid_58.nit, 10\vid_59.nit, 11\vid_0.nit and
        /// 11\vid_1.nit. Only files that exist are returned, each once, in the order of the
        /// records.
        /// </summary>
        public List<string> GetExportPaths()
        {
            var exportLocations = new List<string>();

            //Get all exported locations
            foreach (var timeRecord in _allTimeRecords)
            {
                //date time
                var currentTime = new DateTime(timeRecord.TimeRecordDb.TimeStart.Year, timeRecord.TimeRecordDb.TimeStart.Month, timeRecord.TimeRecordDb.TimeStart.Day, timeRecord.TimeRecordDb.TimeStart.Hour, timeRecord.TimeRecordDb.TimeStart.Minute, 0);
                // The day value is taken from TimeEnd.
                var endTime = new DateTime(timeRecord.TimeRecordDb.TimeEnd.Year, timeRecord.TimeRecordDb.TimeEnd.Month, timeRecord.TimeRecordDb.TimeEnd.Day, timeRecord.TimeRecordDb.TimeEnd.Hour, timeRecord.TimeRecordDb.TimeEnd.Minute, 0);

                //Add all exported directory
                while (currentTime <= endTime)
                {
                    string tmpPath = System.IO.Path.Combine(timeRecord.TimeRecordDb.RecordPath, currentTime.Hour.ToString(), $"vid_{currentTime.Minute}.nit");
                    if (System.IO.File.Exists(tmpPath) && !exportLocations.Contains(tmpPath))
                        exportLocations.Add(tmpPath);

                    currentTime = currentTime.AddMinutes(1);
                }
            }

            return exportLocations;
        }

        /// <summary>
        /// Clears any success marks and adds a failure bar over each record's full span.
        /// </summary>
        public void AllError()
        {
            _failTimeRecords.Clear();
            _sucessTimeRecords.Clear();

            foreach (var timeRecord in _allTimeRecords)
                _failTimeRecords.Add(new TimeInfo() { TimeStartSeconds = timeRecord.TimeStartSeconds, TimeEndSeconds = timeRecord.TimeEndSeconds });

            _contentPanel.Invalidate();
        }

        /// <summary>
        /// Marks one minute, in seconds, as done. Minute 59 rolls into the next hour, so (10, 59)
        /// spans 39540 to 39600.
        /// </summary>
        public void SetSuccess(int hour, int minute)
        {
            int tmpHour = hour;
            int tmpMinute = minute + 1;

            if (tmpMinute >= 60)
            {
                tmpMinute = 0;
                tmpHour += 1;
            }

            _sucessTimeRecords.Add(new TimeInfo() { TimeStartSeconds = (hour * 3600) + (minute * 60), TimeEndSeconds = (tmpHour * 3600) + (tmpMinute * 60) });
            _contentPanel.Invalidate();
        }

        /// <summary>
        /// Builds the same one-minute span as SetSuccess, but drawn dark red, and it covers success
        /// bars because failures paint last.
        /// </summary>
        public void SetFail(int hour, int minute)
        {
            int tmpHour = hour;
            int tmpMinute = minute + 1;

            if (tmpMinute >= 60)
            {
                tmpMinute = 0;
                tmpHour += 1;
            }

            _failTimeRecords.Add(new TimeInfo() { TimeStartSeconds = (hour * 3600) + (minute * 60), TimeEndSeconds = (tmpHour * 3600) + (tmpMinute * 60) });
            _contentPanel.Invalidate();
        }

        /// <summary>
        /// Clears only the overlays, so the grey record bars and the range stay.
        /// </summary>
        public void Reset()
        {
            _sucessTimeRecords.Clear();
            _failTimeRecords.Clear();
            _contentPanel.Invalidate();
        }

        /// <summary>
        /// Setting the count back to 0 and repainting returns every title part to the normal
        /// colour.
        /// </summary>
        public void Stop()
        {
            _timer.Enabled = false;
            _timer.Stop();
            _animateCount = 0;
            _titlePanel.Invalidate();
        }
        #endregion

        #region ::  Private Class  ::
        /// <summary>
        /// Holds the start and end of an overlay bar in seconds, drawn on the same scale as the
        /// record models.
        /// </summary>
        class TimeInfo
        {
            public int TimeStartSeconds { get; set; }
            public int TimeEndSeconds { get; set; }
        }
        #endregion

        /// <summary>
        /// The pixels-per-second scale depends on the control's width, so a resize needs a content
        /// repaint.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            _contentPanel.Invalidate();
            base.OnSizeChanged(e);
        }
    }
}
