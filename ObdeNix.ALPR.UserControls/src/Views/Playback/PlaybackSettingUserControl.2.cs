/*
 * A sidebar panel where the user picks a playback server from a combobox and a day from a month
 * calendar, reporting each choice through PlaybackServerChanged and PlaybackDateChanged. The
 * constructor builds the designer layout, then places the calendar, fills the combobox, sets the
 * tooltip and only then attaches handlers. The add, edit and delete actions all go through the
 * shared PlaybackServerSettingViewModel instance. After a change they rebuild the combobox and
 * choose which server to reselect. The last server reported through PlaybackServerChanged is kept
 * so that reloads and edits that leave its connection unchanged raise no second event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Models.Reports;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackSettingUserControl : UserControl, ISideBarUserControl
    {
        #region Private Property

        private CustomMonthCalendar _playbackDateCalendar;
        /// <summary>
        /// Holds the Clone result of the server last reported through PlaybackServerChanged, not
        /// the view model's own instance; null until a server has been reported.
        /// </summary>
        private PlaybackServerInfoModel _selectedPBServerInfo;

        #endregion Private Property

        #region Public Event

        public event EventHandler<DateTime> PlaybackDateChanged;
        public event EventHandler<PlaybackServerInfoModel> PlaybackServerChanged;

        #endregion Public Event

        #region Public Property

        /// <summary>
        /// Drops the time part, so callers always get midnight of the first selected day.
        /// </summary>
        public DateTime PlaybackDateSelected => _playbackDateCalendar.SelectionStart.Date;

        #endregion Public Property

        #region Constructor

        public PlaybackSettingUserControl()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;

            InitializeAll();
        }

        #endregion Constructor

        #region Private Method

        private void InitializeAll()
        {
            InitializePlaybackDateCalendar();

            LoadPlaybackServerCombobox(Guid.Empty);

            UpdateTextWhenLanguageChanged();

            // Runs last so that the initial calendar setup and combobox fill raise neither public
            // event.
            AssignEventHandler();
        }

        private void UpdateTextWhenLanguageChanged()
        {
            toolTip1.SetToolTip(addPBServerButton, StringResources.Find("ADD_NEW_PLAYBACK_SERVER"));
        }

        /// <summary>
        /// Rebuilds the list and reselects selectedId. The edit and delete callbacks are passed in,
        /// so the list items can call back into this control.
        /// </summary>
        private void LoadPlaybackServerCombobox(Guid selectedId)
        {
            int selectedIndex = PlaybackServerSettingViewModel.Instance.FindPbServerIndexById(selectedId);

            List<ComboboxItemEx<Guid>> pbServerList = PlaybackServerSettingViewModel.Instance.GetPlaybackServerList(EditPlaybackServerClick, DeletePlaybackServerClick);

            playbackServerCombobox.DataSource = pbServerList;
            // Combobox positions run one ahead of the view model's index: server index 2 selects
            // position 3, and -1 (id not found, such as Guid.Empty at startup) falls back to
            // position 0.
            playbackServerCombobox.SelectedIndex = selectedIndex == -1 ? 0 : (selectedIndex + 1);
        }

        private void InitializePlaybackDateCalendar()
        {
            _playbackDateCalendar = new CustomMonthCalendar
            {
                Dock = DockStyle.Fill,
                ShowTodayCircle = false,
                Font = Global.mainForm.FormControl.Font
            };

            playbackDataContainerPanel.Controls.Add(_playbackDateCalendar);
        }

        private void AssignEventHandler()
        {
            _playbackDateCalendar.DateChanged += _playbackDateCalendar_DateChanged;
            playbackServerCombobox.SelectedIndexChanged += PlaybackServerCombobox_SelectedIndexChanged;
            addPBServerButton.Click += AddPBServerButton_Click;
        }

        private void PlaybackServerCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Guid pbServerId = GetSelectedPbServerId();

            // Nothing was selected before and nothing is selected now, so there is nothing to
            // report.
            if (pbServerId == Guid.Empty && _selectedPBServerInfo == null)
            {
                return;
            }

            PlaybackServerInfoModel tempPlaybackInfo = PlaybackServerSettingViewModel.Instance.FindPbServerById(pbServerId);

            // Same server still selected with unchanged connection details, so listeners are not
            // told again.
            if (_selectedPBServerInfo != null && tempPlaybackInfo != null && !_selectedPBServerInfo.IsConnectionChanged(tempPlaybackInfo))
            {
                return;
            }

            _selectedPBServerInfo = tempPlaybackInfo?.Clone();

            // May pass null when the selected id matches no server, and the stored snapshot is
            // then cleared too.
            PlaybackServerChanged?.Invoke(this, tempPlaybackInfo);
        }

        private void AddPBServerButton_Click(object sender, EventArgs e)
        {
            PlaybackServerInfoUserControl playbackServerInfoUserControl = new PlaybackServerInfoUserControl();
            DialogForm dialogForm = new DialogForm(playbackServerInfoUserControl, "SAVE", true, false);

            dialogForm.ShowDialog();

            // The list is reloaded only when the dialog reports a change, and the last server in
            // the view model becomes the selection.
            if (playbackServerInfoUserControl.IsChange)
            {
                LoadPlaybackServerCombobox(PlaybackServerSettingViewModel.Instance.FindLastPbServerId());
            }

            // ShowDialog does not dispose the form, so it is released here after its result is
            // read.
            dialogForm.Dispose();
        }

        private void DeletePlaybackServerClick(object sender)
        {
            ComboboxItemEx<Guid> comboboxItem = (sender as ComboboxItemEx<Guid>);

            PlaybackServerInfoModel playbackServerInfo = PlaybackServerSettingViewModel.Instance.FindPbServerById(comboboxItem.Value);

            if (playbackServerInfo == null)
            {
                return;
            }

            // Read before deleting so the reload can restore the user's current choice; if that
            // was the deleted server, the -1 fallback picks position 0.
            Guid selectedPB = GetSelectedPbServerId();

            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_PLAYBACK_SERVER_CONFIRM", playbackServerInfo.ServerName), null))
            {
                if (!PlaybackServerSettingViewModel.Instance.DeletePBServer(comboboxItem.Value))
                {
                    // A failed delete leaves the list as it was and shows no notification.
                    return;
                }

                Forms.Notification.Success(StringResources.Find("DELETE_PLAYBACK_SERVER_SUCCESS", playbackServerInfo.ServerName), 5000);

                LoadPlaybackServerCombobox(selectedPB);
            }
        }

        private void EditPlaybackServerClick(object sender)
        {
            ComboboxItemEx<Guid> comboboxItem = (sender as ComboboxItemEx<Guid>);

            PlaybackServerInfoModel playbackServerInfo = PlaybackServerSettingViewModel.Instance.FindPbServerById(comboboxItem.Value);

            if (playbackServerInfo == null)
            {
                return;
            }

            PlaybackServerInfoUserControl playbackServerInfoUserControl = new PlaybackServerInfoUserControl(playbackServerInfo);
            DialogForm dialogForm = new DialogForm(playbackServerInfoUserControl, "SAVE", true, false);

            dialogForm.ShowDialog();

            if (playbackServerInfoUserControl.IsChange)
            {
                LoadPlaybackServerCombobox(comboboxItem.Value);
                // Called directly so the edited server is compared with the stored snapshot even
                // if the reload leaves the selected index where it was; listeners hear only of
                // connection changes.
                PlaybackServerCombobox_SelectedIndexChanged(this, EventArgs.Empty);
            }

            dialogForm.Dispose();
        }

        #endregion Private Method

        #region Public Method

        /// <summary>
        /// Returns Guid.Empty when nothing is selected or the selected item is not a
        /// ComboboxItemEx&lt;Guid&gt;.
        /// </summary>
        public Guid GetSelectedPbServerId()
        {
            if (playbackServerCombobox.SelectedItem == null)
            {
                return Guid.Empty;
            }

            ComboboxItemEx<Guid> comboboxItem = playbackServerCombobox.SelectedItem as ComboboxItemEx<Guid>;

            if (comboboxItem == null)
            {
                return Guid.Empty;
            }

            return comboboxItem.Value;
        }

        public void SetHightLightPlaybackDate(List<DateTime> daysHightLight)
        {
            // The list itself is handed to the calendar as its WarningDates.
            _playbackDateCalendar.WarningDates = daysHightLight;
        }

        public void SetPlaybackDateSelected(DateTime date)
        {
            // Start and end are set to the same value, giving a single-day selection.
            _playbackDateCalendar.SelectionStart = date;
            _playbackDateCalendar.SelectionEnd = date;
        }

        #endregion Public Method

        #region Event Handler

        private void _playbackDateCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Reports only the start day without time, matching PlaybackDateSelected.
            PlaybackDateChanged?.Invoke(this, _playbackDateCalendar.SelectionStart.Date);
        }

        #endregion Event Handler

        #region Implement ISideBarUserControl

        public bool IsCollapse { get; set; } = false;

        /// <summary>
        /// Looked up once at construction, so it keeps the language that was active then.
        /// </summary>
        public string Title { get; set; } = StringResources.Find("PLAYBACK_SETTING");

        public Image Icon { get; set; } = Resources.setting_sidebar_icon;

        public event EventHandler<int> ContentChanged;

        public int GetContentHeight()
        {
            // A fixed height for the sidebar, independent of the designer's 350-pixel control
            // size.
            return 325;
        }

        public Control GetThis()
        {
            return this;
        }

        #endregion Implement ISideBarUserControl
    }
}
