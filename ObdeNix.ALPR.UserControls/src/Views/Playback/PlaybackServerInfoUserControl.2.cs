/*
 * Edits one playback server record inside a dialog: passing an existing model to the constructor
 * makes Save update it, while the parameterless constructor makes Save insert a new one. The
 * dialog host calls FormOpening to copy the model into the text boxes and drive combobox, then
 * SaveClicked, which reads the controls back into a fresh model, validates and normalizes it, and
 * hands it to the playback server view model. The drive combobox is filled from the storage view
 * model's partition list at construction and again when the refresh button re-queries partitions.
 * IsChange tells the caller whether anything was written.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Properties;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackServerInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Set only after a successful insert or update; stays false when Save finds the edited
        /// values equal to the original.
        /// </summary>
        public bool IsChange { get; private set; }

        /// <summary>
        /// Null means insert mode; otherwise its Id is kept on save and its fields seed the
        /// controls in FormOpening.
        /// </summary>
        public PlaybackServerInfoModel _playbackServer;

        public PlaybackServerInfoUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        public PlaybackServerInfoUserControl(PlaybackServerInfoModel playbackServer)
        {
            _playbackServer = playbackServer;
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        void InitializeAll()
        {
            SetComboBoxData();
        }

        void SetComboBoxData()
        {
            // local network drive
            localNetworkDriveCombobox.DataSource = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();
            // Starts with no drive selected, so Save fails until the user picks one or
            // SetInfoToControls selects the stored drive.
            localNetworkDriveCombobox.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns true to let the dialog close and false to keep it open. Any validation message
        /// thrown by GetInfoFromControls, or any failure from the view model, is shown as an error
        /// notification and becomes false.
        /// </summary>
        bool SaveChange()
        {
            try
            {
                PlaybackServerInfoModel model = GetInfoFromControls();
                if (_playbackServer != null)
                {
                    // An unchanged edit returns true without setting IsChange or showing a
                    // notification.
                    if (_playbackServer.IsChanged(model))
                    {
                        PlaybackServerSettingViewModel.Instance.UpdatePBServer(model);
                        Forms.Notification.Success(StringResources.Find("UPDATE_PLAYBACK_SERVER_SUCCESS", model.ServerName), 5000);
                    }
                    else return true;
                }
                else
                {
                    PlaybackServerSettingViewModel.Instance.InsertPBServer(model);
                    Forms.Notification.Success(StringResources.Find("INSERT_PLAYBACK_SERVER_SUCCESS", model.ServerName), 5000);
                }
                
                IsChange = true;
                return true;
            }
            catch (Exception ex)
            {
                Forms.Notification.Error(ex, 5000);
                return false;
            }
        }

        PlaybackServerInfoModel GetInfoFromControls()
        {

            // Checked before building the model because the later cast to ComboboxItem<string>
            // would otherwise yield null.
            if (localNetworkDriveCombobox.SelectedItem == null || !(localNetworkDriveCombobox.SelectedItem is Models.ComboboxItem<string>))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_LOCAL_NETWORK_DRIVE"));
            }
            
            PlaybackServerInfoModel model = new PlaybackServerInfoModel();
            model.Id = _playbackServer != null ? _playbackServer.Id : Guid.NewGuid();
            model.ServerName = pbServerNameTextBox.Text.Trim().Length == 0 ? pbServerAddressTextBox.Text.Trim() : pbServerNameTextBox.Text.Trim();
            model.ServerWebAddress = pbServerAddressTextBox.Text.Trim();
            model.Username = pbUsernameTextBox.Text.Trim();
            model.Password = pbPasswordTextBox.Text.Trim();
            model.LocalDriveName = (localNetworkDriveCombobox.SelectedItem as Models.ComboboxItem<string>).Value;

            // check valid
            if (model.ServerWebAddress.Length == 0)
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_PLAYBACK_WEBSERVER_ADDRESS"));
            }

            if(!Utils.IsUrl(model.ServerWebAddress))
            {
                throw new Exception(StringResources.Find("PLAYBACK_WEBSERVER_ADDRESS_INVALID"));
            }

            if(model.ServerWebAddress.EndsWith("/"))
            {
                model.ServerWebAddress = model.ServerWebAddress.Substring(0, model.ServerWebAddress.Length - 1);
            }

            // Drive names are stored with a colon, so "Z" becomes "Z:" while "Z:" is left as is.
            if(!model.LocalDriveName.EndsWith(":"))
            {
                model.LocalDriveName += ":";
            }
            return model;
        }

        void SetInfoToControls()
        {
            if (_playbackServer == null) return;

            pbServerNameTextBox.Text = _playbackServer.ServerName;
            pbServerAddressTextBox.Text = _playbackServer.ServerWebAddress;
            pbUsernameTextBox.Text = _playbackServer.Username;
            pbPasswordTextBox.Text = _playbackServer.Password;
            localNetworkDriveCombobox.SelectedIndex = this.FindNetworkDriveIndex(_playbackServer.LocalDriveName);
        }

        int FindNetworkDriveIndex(string name)
        {
            // Matches exactly, or after stripping trailing colons from both sides, so a stored
            // "Z:" finds an item valued "Z". Returns -1 when nothing matches, which clears the
            // selection.
            return (localNetworkDriveCombobox.DataSource as System.Collections.Generic.List<Models.ComboboxItem<string>>).FindIndex(x => x.Value == name || (x.Value != null && name != null && x.Value.TrimEnd(':') == name.TrimEnd(':')));
        }


        #region IDialogContentUserControl Members

        public string DialogTitle
        {
            get { return StringResources.Find("PLAYBACK_SERVER"); }
        }

        public int DialogWidth
        {
            get { return 520; }
        }

        public int DialogHeight
        {
            get { return 300; }
        }

        IDialog _dialog;
        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
            this.SetInfoToControls();
            // The focus step is handed to Global.AsyncThread with a value of 100 instead of
            // running inline; it puts the caret after the last character of the name.
            Global.AsyncThread(this, () =>
            {
                pbServerNameTextBox.Focus();
                pbServerNameTextBox.SelectionStart = pbServerNameTextBox.Text.Length;
            }, 100);
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Always reports true; the cancel, close and apply hooks above do nothing.
            return true;
        }

        public bool SaveClicked()
        {
            return SaveChange();
        }

        #endregion

        /// <summary>
        /// The button stays disabled during the forced partition reload, which blocks overlapping
        /// refreshes. The old selection is remembered by value rather than by index because the
        /// list is rebuilt from the reloaded partitions.
        /// </summary>
        private async void refreshButton_Click(object sender, EventArgs e)
        {
            refreshButton.Enabled = false;
            string oldSelectedDrive = localNetworkDriveCombobox.SelectedItem == null ? null : (localNetworkDriveCombobox.SelectedItem as Models.ComboboxItem<string>).Value;
            await StorageRecordSettingViewModel.Instance.GetPartitionsAsync(true);
            localNetworkDriveCombobox.DataSource = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();
            localNetworkDriveCombobox.SelectedIndex = oldSelectedDrive == null ? -1 : this.FindNetworkDriveIndex(oldSelectedDrive);
            refreshButton.Enabled = true;
        }
    }
}
