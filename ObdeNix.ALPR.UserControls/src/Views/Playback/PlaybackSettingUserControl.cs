/*
 * Lets the user pick a playback date on a month calendar and a playback server from a combobox,
 * and reports each choice to the host through PlaybackDateChanged and PlaybackServerChanged. The
 * constructor builds the calendar inside the designer's container panel and fills the combobox
 * from the PlaybackServerSettingViewModel singleton. Handlers are attached only after that, so the
 * initial load does not reach them. Adding, editing and deleting servers go through the view
 * model, then reload the combobox with the Guid that should stay selected.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackSettingUserControl : UserControl, ISideBarUserControl
    {

        private CustomMonthCalendar _playbackDateCalendar;
        /// <summary>
        /// Clone of the server last reported through PlaybackServerChanged, or null before any
        /// report or after a null report. It is the baseline for deciding whether a new selection
        /// is worth raising.
        /// </summary>
        private PlaybackServerInfoModel _selectedPBServerInfo = null;
        

        public event EventHandler<DateTime> PlaybackDateChanged;
        public event EventHandler<PlaybackServerInfoModel> PlaybackServerChanged;

        
        /// <summary>
        /// Uses .Date so the time part of the calendar selection is dropped.
        /// </summary>
        public DateTime PlaybackDateSelected => this._playbackDateCalendar.SelectionStart.Date;

        public string Title { get; set; } = StringResources.Find( "PLAYBACK_SETTING" );

        public Image Icon { get; set; } = Resources.setting_sidebar_icon;

        public PlaybackSettingUserControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            InitializeAll();
        }

        

        private void InitializeAll()
        {
            InitializePlaybackDateCalendar();
           
            // Guid.Empty asks for no particular server; if the lookup returns -1, the reload falls
            // back to combobox position 0.
            LoadPlaybackServerCombobox( System.Guid.Empty );

            UpdateTextWhenLanguageChanged();

            AssignEventHandler();
        }


        private void UpdateTextWhenLanguageChanged()
        {
            this.toolTip1.SetToolTip( this.addPBServerButton, StringResources.Find( "ADD_NEW_PLAYBACK_SERVER" ) );
        }

        private void LoadPlaybackServerCombobox(Guid selectedId)
        {
            // This is an index into the view model's server list, not into the combobox list.
            int selectedIndex = PlaybackServerSettingViewModel.Instance.FindPbServerIndexById( selectedId );

            // The edit and delete callbacks are handed to every item, so per-item actions inside
            // the dropdown call back into this control.
            List<ComboboxItemEx<Guid>> pbServers = PlaybackServerSettingViewModel.Instance.GetPlaybackServerList( EditPlaybackServerClick, DeletePlaybackServerClick);

            this.playbackServerCombobox.DataSource = pbServers;

            
            // The data source is assigned first so the index refers to the new list. The view
            // model's index is shifted by one, and the code treats position 0 as the entry before
            // the first server. For example, index 2 selects position 3, and -1 (not found)
            // selects position 0.
            this.playbackServerCombobox.SelectedIndex = selectedIndex == -1 ? 0 : selectedIndex + 1;
        }

        private void InitializePlaybackDateCalendar()
        {
            this._playbackDateCalendar = new CustomMonthCalendar()
            {
                Dock = DockStyle.Fill,
                ShowTodayCircle = false,
                Font = Base.Global.mainForm.FormControl.Font,
            };
            this.playbackDataContainerPanel.Controls.Add( this._playbackDateCalendar );
        }

        private void AssignEventHandler()
        {
            this._playbackDateCalendar.DateChanged += _playbackDateCalendar_DateChanged;
            this.playbackServerCombobox.SelectedIndexChanged += PlaybackServerCombobox_SelectedIndexChanged;
            this.addPBServerButton.Click += AddPBServerButton_Click;
        }

        
        private void PlaybackServerCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedId = this.GetSelectedPbServerId();

            // No server before and none now means nothing has changed, so no event is raised.
            if (selectedId == Guid.Empty && _selectedPBServerInfo == null)
            {
                return;
            }

            var selectedServer = PlaybackServerSettingViewModel.Instance.FindPbServerById( selectedId );

            // When a server was reported before and the new one has the same connection settings,
            // the event is suppressed. Edits to other fields therefore do not make listeners
            // reconnect.
            if (_selectedPBServerInfo != null && selectedServer != null && !_selectedPBServerInfo.IsConnectionChanged( selectedServer ))
            {
                return;
            }

            // A clone is stored so the baseline does not change when the view model's object is
            // later edited. The event can carry null when the selection moves off every server.
            _selectedPBServerInfo = selectedServer != null ? selectedServer.Clone() : null;
            this.PlaybackServerChanged?.Invoke( this, selectedServer );
        }

        private void AddPBServerButton_Click(object sender, EventArgs e)
        {
            PlaybackServerInfoUserControl userControl = new PlaybackServerInfoUserControl();

            DialogForm form = new DialogForm( userControl, "SAVE" );
            form.ShowDialog();    
            
            // IsChange is read after the modal dialog closes. The newest server, found through
            // FindLastPbServerId, becomes the selection.
            if (userControl.IsChange)
            {
                this.LoadPlaybackServerCombobox( PlaybackServerSettingViewModel.Instance.FindLastPbServerId() );
            }

            // The form is disposed only after the user control's state has been read.
            form.Dispose();
        }


     

        private void DeletePlaybackServerClick(object sender)
        {
            ComboboxItemEx<Guid> comboboxItemEx = sender as ComboboxItemEx<Guid>;

            var selectedServer = PlaybackServerSettingViewModel.Instance.FindPbServerById(comboboxItemEx.Value);
            if (selectedServer == null)
            {
                return;
            }

            // The current selection is captured before deletion so the reload can try to keep it.
            Guid currentSelectedPbServerId = this.GetSelectedPbServerId();

            string msg = StringResources.Find( "DELETE_PLAYBACK_SERVER_CONFIRM", new object[] { selectedServer.ServerName } );

            if (CustomMessageBox.ConfirmYesNo( msg ))
            {
                if (!PlaybackServerSettingViewModel.Instance.DeletePBServer( comboboxItemEx.Value ))
                {
                    //Error
                    return;
                }

                Forms.Notification.Success( StringResources.Find( "DELETE_PLAYBACK_SERVER_SUCCESS", new object[] { selectedServer.ServerName } ) );

                LoadPlaybackServerCombobox(currentSelectedPbServerId);
            }
        }

        private void EditPlaybackServerClick(object sender)
        {
            ComboboxItemEx<Guid> comboboxItemEx = sender as ComboboxItemEx<Guid>;

            var selectedServer = PlaybackServerSettingViewModel.Instance.FindPbServerById( comboboxItemEx.Value );

            if (selectedServer == null)
            {
                return;
            }

            PlaybackServerInfoUserControl userControl = new PlaybackServerInfoUserControl( selectedServer );

            DialogForm form = new DialogForm( userControl, "SAVE" );
            form.ShowDialog();

            if (userControl.IsChange)
            {
                this.LoadPlaybackServerCombobox( comboboxItemEx.Value );
                // The handler is called directly because the selected index may be unchanged after
                // the reload. Calling it lets a changed connection on the edited server still
                // raise PlaybackServerChanged.
                PlaybackServerCombobox_SelectedIndexChanged( this, EventArgs.Empty );
            }

            form.Dispose();
        }

        /// <summary>
        /// Returns Guid.Empty when nothing is selected or the selected item is not a
        /// ComboboxItemEx&lt;Guid&gt;.
        /// </summary>
        public Guid GetSelectedPbServerId()
        {
            if (this.playbackServerCombobox.SelectedItem == null)
            {
                return Guid.Empty;
            }

            ComboboxItemEx<Guid> comboboxItemEx = this.playbackServerCombobox.SelectedItem as ComboboxItemEx<Guid>;

            if (comboboxItemEx == null)
            {
                return Guid.Empty;
            }

            return comboboxItemEx.Value;
        }


        public void SetHightLightPlaybackDate( List<DateTime> daysHightLight )
        {
            this._playbackDateCalendar.WarningDates = daysHightLight;
        }

        public void SetPlaybackDateSelected( DateTime date )
        {
            // Start and end are set to the same date, giving a single-day selection.
            this._playbackDateCalendar.SelectionStart = date;
            this._playbackDateCalendar.SelectionEnd = date;
        }

        private void _playbackDateCalendar_DateChanged(object sender, DateRangeEventArgs e)
        {
            this.PlaybackDateChanged?.Invoke( this, this._playbackDateCalendar.SelectionStart.Date );
        }

        #region ISideBarUserControl
        public bool IsCollapse { get; set; }

        public event EventHandler<int> ContentChanged;
        public int GetContentHeight()
        {
            // Fixed height, whatever the value of IsCollapse.
            return 325;
        }
        public Control GetThis()
        {
            return this;
        }

    #endregion

        private void iconButton1_Click(object sender, EventArgs e)
        {
            PlaybackSyncRecordDataFromDiskUserControl playbackSyncRecordDataFromDiskUserControl = new PlaybackSyncRecordDataFromDiskUserControl();
            DialogForm form = new DialogForm( playbackSyncRecordDataFromDiskUserControl, "SYNC", true );
            form.ShowDialog();

            // The sync control is disposed along with the form once the modal dialog closes.
            playbackSyncRecordDataFromDiskUserControl.Dispose();
            form.Dispose();
        }
    }
}
