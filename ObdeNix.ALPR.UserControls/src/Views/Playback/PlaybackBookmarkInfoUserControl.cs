/*
 * Lets the user describe a playback bookmark: a from/to time range, a multi-select camera list and
 * a text note. A host calls SetInfoToControls to fill the controls from a playback time and camera
 * list, then calls GetInfoFromControls when SaveButtonClick fires to get a validated
 * PlaybackBookmarkModel, or null. Button clicks are only forwarded to the public handlers; the
 * host decides what save, cancel and pick do.
 */
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackBookmarkInfoUserControl : UserControl
    {
        #region [ Properties ]
        public DateTime SelectedPBTime { get; private set; }
        public List<Camera> Cameras { get; private set; }
        public DateTime? FromBookmarkTime => this.fromDateTimePicker.Value;
        public DateTime? ToBookmarkTime => this.toDateTimePicker.Value;
        #endregion

        public EventHandler SaveButtonClick;
        public EventHandler CancelButtonClick;
        public EventHandler<bool> PickButtonClick;

        private PlaybackBookmarkModel _playbackBookmarkModel;
        public PlaybackBookmarkInfoUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            // Runs after InitializeComponent because it sets properties on the designer-created
            // pickers and combobox, which would still be null before it.
            InitializeAll();
        }

        #region [ Initialize events ]
        private void InitializeAll()
        {
            InitializeDateTimePicker();
            InitializeCombobox();
        }

        private void InitializeCombobox()
        {
            this.camerasCombobox.AllText = StringResources.Find("ALL");
        }

        #endregion

        /// <summary>
        /// Resets the form for a new bookmark: stores the time and cameras, presets the range,
        /// selects every camera and clears the note.
        /// </summary>
        public void SetInfoToControls(DateTime selectedPbTime, List<Camera> cameras)
        {
            SelectedPBTime = selectedPbTime;
            Cameras = cameras;

            // SetTimeValue reads SelectedPBTime rather than its argument, so the property must be
            // assigned first, as the line above does.
            SetTimeValue(selectedPbTime);
            this.camerasCombobox.DataSource = GetCameras();
            this.camerasCombobox.SelectedItems = this.camerasCombobox.DataSource;
            this.contentTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Presets the range to SelectedPBTime plus ten minutes, clamped to the same day. For
        /// example, 14:00:00 gives 14:10:00, while 23:55:00 would roll into the next day, so the
        /// end becomes 23:59:59 that day.
        /// </summary>
        public void SetTimeValue(DateTime selectedPbTime)
        {
            var toTime = SelectedPBTime.AddMinutes(10);
            if (toTime.Day != SelectedPBTime.Day) toTime = SelectedPBTime.Date.AddDays(1).AddSeconds(-1);
            this.fromDateTimePicker.Value = SelectedPBTime;
            this.toDateTimePicker.Value = toTime;
        }

        /// <summary>
        /// Checks cameras, then note, then times, stopping at the first failure with a five-second
        /// error notification and a null result. The note is trimmed, so whitespace-only text
        /// counts as empty. Equal from and to times are rejected as well as reversed ones.
        /// </summary>
        public PlaybackBookmarkModel GetInfoFromControls()
        {
            var cameraIds = this.camerasCombobox.GetValues<int>(true);
            if (cameraIds == null || cameraIds.Count == 0)
            {
                Notification.Error(StringResources.Find("BOOKMARK_CAMERA_EMPTY"), 5 * 1000);
                return null;
            }   

            var content = this.contentTextBox.Text.Trim();
            if (content.Length == 0)
            {
                Notification.Error(StringResources.Find("BOOKMARK_CONTENT_EMPTY"), 5 * 1000);
                return null;
            }

            var fromTime = this.fromDateTimePicker.Value;
            var toTime = this.toDateTimePicker.Value;
            if (!fromTime.HasValue || !toTime.HasValue)
            {
                Notification.Error(StringResources.Find("BOOKMARK_TIME_EMPTY"), 5 * 1000);
                return null;
            } 
            if(fromTime >= toTime)
            {
                Notification.Error(StringResources.Find("BOOKMARK_TIME_INVALID"), 5 * 1000);
                return null;
            }

            return new PlaybackBookmarkModel()
            {
                CameraIds = cameraIds,
                Content = content,
                FromTime = fromTime.Value,
                ToTime = toTime.Value,
                Id = _playbackBookmarkModel == null ? Guid.NewGuid() : _playbackBookmarkModel.Id
            };
        }

        public void SetFromTime(DateTime dateTime)
        {
            this.fromDateTimePicker.Value = dateTime;
        }

        public void SetToTime(DateTime dateTime)
        {
            this.toDateTimePicker.Value = dateTime;
        }

        /// <summary>
        /// Unlike SetInfoToControls, this leaves the times and note untouched; it replaces the list
        /// and reselects all cameras.
        /// </summary>
        public void UpdateCameras(List<Camera> cameras)
        {
            Cameras = cameras;
            this.camerasCombobox.DataSource = GetCameras();
            this.camerasCombobox.SelectedItems = this.camerasCombobox.DataSource;
        }

        #region [ Logic methods ]
        private void InitializeDateTimePicker()
        {
            this.fromDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            this.toDateTimePicker.DateTimeFormat = StringResources.Find("DISPLAY_DATETIME_FORMAT");
            // Overrides the designer's ReadOnly false, so times can only change through
            // SetFromTime, SetToTime or SetTimeValue.
            this.fromDateTimePicker.ReadOnly = true;
            this.toDateTimePicker.ReadOnly = true;
        }

        private List<ComboboxItem<int>> GetCameras()
        {
            var data = new List<ComboboxItem<int>>();
            // Cameras must be non-null here; an empty list yields an empty combobox.
            foreach (var camera in Cameras)
            {
                data.Add(new ComboboxItem<int>(camera.Id, camera.CameraName));
            }
            return data;
        }

        public int GetContentHeight()
        {
            return 220;
        }
        #endregion

        #region [ Control's evnets ]

        private void saveButton_Click(object sender, EventArgs e)
        {
            SaveButtonClick?.Invoke(sender, e);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelButtonClick?.Invoke(sender, e);
        }

        private void pickFromButton_Click(object sender, EventArgs e)
        {
            // The bool tells the handler which end of the range is being picked: true for from,
            // false for to.
            PickButtonClick?.Invoke(sender, true);
        }

        private void pickToButon_Click(object sender, EventArgs e)
        {
            PickButtonClick?.Invoke(sender, false);
        }
        #endregion
    }
}
