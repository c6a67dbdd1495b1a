/*
 * Dialog content for adding or editing one playback server entry: name, web address, credentials,
 * local drive and proxy flag. The hosting dialog calls FormOpening to fill the fields from the
 * model given to the constructor, then SaveClicked, which builds a fresh model from the fields,
 * validates it and inserts or updates it through PlaybackServerSettingViewModel. Validation
 * problems are thrown as exceptions with localized messages and caught in SaveChange, which shows
 * them and returns false. The drive list comes from StorageRecordSettingViewModel, and the refresh
 * button rebinds it while keeping the chosen drive by value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public class PlaybackServerInfoUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Unlike the designer fields, this checkbox is created in InitializeUserProxyCheckBox, so
        /// it is null until InitializeAll has run.
        /// </summary>
        private CustomControls.FormControls.SettingCheckBox useProxyCheckBox;
        private IDialog _dialog;
        /// <summary>
        /// Starts false and is never reset here, so once any save has written a record it stays
        /// true for the life of this control.
        /// </summary>
        public bool IsChange { get; private set; } = false;
        /// <summary>
        /// Null means add mode; otherwise it is edit mode, and this model supplies the initial
        /// field values and the Id and is compared with the rebuilt model by IsChanged. This
        /// control never modifies it.
        /// </summary>
        public PlaybackServerInfoModel _playbackServer;

        #region [ ----- Constructors ----- ]
        public PlaybackServerInfoUserControl()
        {
            Dock = DockStyle.Fill;
            pbServerAddressTextBox = new CustomControls.FormControls.CustomValidTextBox();
            InitializeComponent();
            // InitializeAll must follow InitializeComponent, because it uses the table panel and
            // the drive combobox that InitializeComponent creates.
            InitializeAll();
        }
        public PlaybackServerInfoUserControl(PlaybackServerInfoModel playbackServer)
        {
            _playbackServer = playbackServer;
            Dock = DockStyle.Fill;
            pbServerAddressTextBox = new CustomControls.FormControls.CustomValidTextBox();
            InitializeComponent();
            InitializeAll();
        }
        #endregion

        #region [ ----- Private Functions ----- ]
        private void InitializeAll()
        {
            InitializeUserProxyCheckBox();
            SetComboBoxData();
        }
        private void SetComboBoxData()
        {
            // With no drive preselected, a new server cannot pass validation until the user picks
            // one.
            localNetworkDriveCombobox.DataSource = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();
            localNetworkDriveCombobox.SelectedIndex = -1;
        }
        private void InitializeUserProxyCheckBox()
        {
            useProxyCheckBox = new CustomControls.FormControls.SettingCheckBox();
            useProxyCheckBox.Text = "USE_PROXY";
            useProxyCheckBox.Dock = DockStyle.Fill;
            // Checked is the default for a new server; in edit mode SetInfoToControls overwrites
            // it with the stored UseProxy value.
            useProxyCheckBox.Checked = true;
            // The checkbox is placed in code at column 2, row 11, a 28-pixel row left empty in the
            // layout. This must run after InitializeComponent, because the table panel does not
            // exist before then.
            bufferTableLayoutPanel1.Controls.Add(useProxyCheckBox, 2, 11);
        }
        private bool SaveChange()
        {
            try
            {
                // Any validation failure throws here, so neither view model method below is
                // called.
                var updatedInfo = GetInfoFromControls();
                //  Check modified
                if (_playbackServer != null)
                {
                    // If nothing was modified, this returns true without saving or notifying, so
                    // IsChange stays false.
                    if (_playbackServer.IsChanged(updatedInfo))
                    {
                        // The model passed here is a new instance carrying the original Id, so the
                        // update targets the same record.
                        PlaybackServerSettingViewModel.Instance.UpdatePBServer(updatedInfo);
                        // ServerName here may be the address, when the name box was left blank.
                        Notification.Success(StringResources.Find("UPDATE_PLAYBACK_SERVER_SUCCESS", updatedInfo.ServerName));
                    }
                    else
                        return true;
                }
                else
                {
                    PlaybackServerSettingViewModel.Instance.InsertPBServer(updatedInfo);
                    Notification.Success(
                        StringResources.Find("INSERT_PLAYBACK_SERVER_SUCCESS", updatedInfo.ServerName));
                }
                // IsChange is set only after an insert or update has completed without throwing.
                IsChange = true;
                return true;
            }
            catch (Exception ex)
            {
                // Validation failures arrive here as exceptions too, so their localized message is
                // shown and the save reports false.
                Notification.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Builds the model from the form and throws with a localized message on invalid input.
        /// Editing keeps the existing Id, and a new server gets a fresh Guid. A blank name falls
        /// back to the trimmed address text.
        /// </summary>
        private PlaybackServerInfoModel GetInfoFromControls()
        {
            // Both error flags are set before anything throws, so a missing address is still
            // marked when the missing drive is reported first.
            pbServerAddressTextBox.IsError = pbServerAddressTextBox.GetText().Length == 0;
            // A selected item of any other type also counts as an error, because the cast to
            // ComboboxItem<string> below would yield null.
            localNetworkDriveCombobox.IsError = localNetworkDriveCombobox.SelectedItem == null ||
                                                !(localNetworkDriveCombobox.SelectedItem is ComboboxItem<string>);
            if (localNetworkDriveCombobox.IsError)
                throw new Exception(StringResources.Find("PLEASE_ENTER_LOCAL_NETWORK_DRIVE"));

            //  Init Data
            PlaybackServerInfoModel playbackServerInfoModel = new PlaybackServerInfoModel
            {
                Id = _playbackServer != null ? _playbackServer.Id : Guid.NewGuid(),
                ServerName = pbServerNameTextBox.Text.Trim().Length == 0 ? pbServerAddressTextBox.Text.Trim() : pbServerNameTextBox.Text.Trim(),
                ServerWebAddress = pbServerAddressTextBox.GetText(),
                Username = pbUsernameTextBox.Text.Trim(),
                Password = pbPasswordTextBox.Text.Trim(),
                LocalDriveName = (localNetworkDriveCombobox.SelectedItem as ComboboxItem<string>).Value,
                UseProxy = useProxyCheckBox.Checked
            };


            //  Validate Data
            if (playbackServerInfoModel.ServerWebAddress.Length == 0)
                throw new Exception(StringResources.Find("PLEASE_ENTER_PLAYBACK_WEBSERVER_ADDRESS"));
            // The URL check sees the text before the trailing slash is removed.
            if (!Utils.IsUrl(playbackServerInfoModel.ServerWebAddress))
                throw new Exception(StringResources.Find("PLAYBACK_WEBSERVER_ADDRESS_INVALID"));
            if (playbackServerInfoModel.ServerWebAddress.EndsWith("/"))
                playbackServerInfoModel.ServerWebAddress = playbackServerInfoModel.ServerWebAddress.Substring(0, playbackServerInfoModel.ServerWebAddress.Length - 1);
            // A drive value of "Z" is stored as "Z:". A value that already ends in a colon is left
            // as is.
            if (!playbackServerInfoModel.LocalDriveName.EndsWith(":"))
                playbackServerInfoModel.LocalDriveName += ":";
            return playbackServerInfoModel;
        }
        private void SetInfoToControls()
        {
            if (_playbackServer == null)
                return;
            pbServerNameTextBox.Text = _playbackServer.ServerName;
            pbServerAddressTextBox.Text = _playbackServer.ServerWebAddress;
            pbUsernameTextBox.Text = _playbackServer.Username;
            pbPasswordTextBox.Text = _playbackServer.Password;
            // If no list entry matches the stored drive name, this is -1 and no drive is selected.
            localNetworkDriveCombobox.SelectedIndex = FindNetworkDriveIndex(_playbackServer.LocalDriveName);
            // Done last, after the drive index lookup, and overrides the checked default set at
            // construction.
            useProxyCheckBox.Checked = _playbackServer.UseProxy;
        }
        /// <summary>
        /// Returns -1 when no item's Value equals the name; a stored "X:" also matches the value
        /// "X". DataSource must be a
        /// List&lt;ComboboxItem&lt;string&gt;&gt;, or the cast yields null and FindIndex throws.
        /// </summary>
        private int FindNetworkDriveIndex(string name)
        {
            // TrimEnd strips every trailing colon, so "Z::" also matches an item "Z". A null name
            // matches only an item whose Value is null, through the first test.
            return (localNetworkDriveCombobox.DataSource as List<ComboboxItem<string>>).FindIndex(x => x.Value == name || (x.Value != null && name != null && x.Value.TrimEnd(':') == name.TrimEnd(':')));
        }
        #endregion

        #region [ ----- Override Function ----- ]
        /// <summary>
        /// The title is looked up again on every read; the width and height are the size the
        /// hosting dialog reads.
        /// </summary>
        public string DialogTitle => StringResources.Find("PLAYBACK_SERVER");
        public int DialogWidth => 520;
        public int DialogHeight => 325;
        #endregion

        #region [ ----- Interface Event ----- ]

        #region [ ----- IDialogContentUserControl ----- ]
        /// <summary>
        /// Assigned by the host and only stored; nothing in this class reads it.
        /// </summary>
        public IDialog Dialog
        {
            get => _dialog;
            set => _dialog = value;
        }

        /// <summary>
        /// Apply, cancel, close and closing do no work here; all writing happens in SaveClicked.
        /// </summary>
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
            pbServerAddressTextBox.SetPlaceHolder();
            // Saved values are loaded here, not in the constructor, so the drive list is already
            // bound when the index is looked up.
            SetInfoToControls();
            Global.AsyncThread(this, () =>
            {
                pbServerNameTextBox.Focus();
                // Puts the caret after any existing name instead of selecting it.
                pbServerNameTextBox.SelectionStart = pbServerNameTextBox.Text.Length;
                // Makes the address panel as tall as the text box it holds.
                panel2.Height = pbServerAddressTextBox.GetTextBoxHeight();
            });
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Cancel is always allowed, and since nothing is written before save there is nothing to
        /// undo.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// True after a successful insert or update and also for an unchanged edit; false after any
        /// validation or save exception.
        /// </summary>
        public bool SaveClicked()
        {
            return SaveChange();
        }
        #endregion

        #endregion

        #region [ ----- Events ----- ]

        private async void refreshButton_Click(object sender, EventArgs e)
        {
            // Disabled while partitions reload, so clicks cannot start overlapping refreshes.
            refreshButton.Enabled = false;
            // The selection is captured by value first, because rebinding DataSource replaces the
            // items. If that drive is gone after the refresh, nothing is selected.
            string oldSelectedDrive = localNetworkDriveCombobox.SelectedItem == null ? null : (localNetworkDriveCombobox.SelectedItem as ComboboxItem<string>).Value;
            // Awaited so the rebinding below runs only after the reload has finished.
            await StorageRecordSettingViewModel.Instance.GetPartitionsAsync(true);
            localNetworkDriveCombobox.DataSource = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();
            localNetworkDriveCombobox.SelectedIndex = oldSelectedDrive == null ? -1 : FindNetworkDriveIndex(oldSelectedDrive);
            // Re-enabled only on this path, after the new list is bound and the selection
            // restored.
            refreshButton.Enabled = true;
        }
        #endregion

        #region [ ----- Component Designer ----- ]

        /// <summary>
        /// Container disposed in Dispose; bufferTableLayoutPanel1 is registered with it through its
        /// constructor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.CustomTextBox pbServerNameTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.CustomValidTextBox pbServerAddressTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private CustomControls.FormControls.CustomTextBox pbUsernameTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private CustomControls.FormControls.CustomTextBox pbPasswordTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        /// <summary>
        /// Holds the drive combobox, a 4-pixel spacer label and a 20-pixel refresh button docked
        /// right: 247 + 4 + 20 = 271, the width of the field column.
        /// </summary>
        private Panel panel1;
        private CustomControls.FormControls.CustomCombobox localNetworkDriveCombobox;
        private CustomControls.FormControls.IconButton refreshButton;
        private Label label1;
        /// <summary>
        /// Wraps the address box; FormOpening sets its height to the text box's height.
        /// </summary>
        private Panel panel2;

        /// <summary>
        /// Only the components container is disposed explicitly here; child controls are released
        /// by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column, 15-row table. Columns 1 and 2 hold each label and its field, the
        /// outer columns are 27-pixel margins, and fields sit in 28-pixel rows 1, 3, 5, 7 and 9
        /// separated by 6-pixel rows, with two 50% rows taking the remaining height. At width 533,
        /// column 2 gets 533 − 27 − 200 − 27 = 279 pixels, less 4-pixel margins on each side gives
        /// the 271-pixel field width. Row 3 starts at 25 + 28 + 6 = 59, which matches the address
        /// label's location. Label texts are resource keys.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bufferTableLayoutPanel1 = new CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel1 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbServerNameTextBox = new CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel3 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbUsernameTextBox = new CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel4 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbPasswordTextBox = new CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1 = new Panel();
            this.localNetworkDriveCombobox = new CustomControls.FormControls.CustomCombobox();
            this.label1 = new Label();
            this.refreshButton = new CustomControls.FormControls.IconButton();
            this.panel2 = new Panel();
            this.pbServerAddressTextBox = new CustomControls.FormControls.CustomValidTextBox();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 4;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 27F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 27F));
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbServerNameTextBox, 2, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel3, 1, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbUsernameTextBox, 2, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel4, 1, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbPasswordTextBox, 2, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel5, 1, 9);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 2, 9);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel2, 2, 3);
            this.bufferTableLayoutPanel1.Dock = DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new Point(0, 0);
            this.bufferTableLayoutPanel1.Margin = new Padding(4);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 15;
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel1.Size = new Size(533, 369);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new Point(31, 25);
            this.settingSubGroupTitleLabel1.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new Size(192, 28);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "PLAYBACK_SERVER_NAME";
            this.settingSubGroupTitleLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pbServerNameTextBox
            // 
            this.pbServerNameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.pbServerNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.pbServerNameTextBox.Dock = DockStyle.Fill;
            this.pbServerNameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.pbServerNameTextBox.IsFloat = false;
            this.pbServerNameTextBox.IsNumeric = false;
            this.pbServerNameTextBox.Location = new Point(231, 29);
            this.pbServerNameTextBox.Margin = new Padding(4);
            this.pbServerNameTextBox.Name = "pbServerNameTextBox";
            this.pbServerNameTextBox.PlaceHolder = "";
            this.pbServerNameTextBox.Size = new Size(271, 22);
            this.pbServerNameTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new Point(31, 59);
            this.settingSubGroupTitleLabel2.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new Size(192, 28);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "PLAYBACK_WEBSERVER_ADDRESS";
            this.settingSubGroupTitleLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel3.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new Point(31, 93);
            this.settingSubGroupTitleLabel3.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new Size(192, 28);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "USERNAME";
            this.settingSubGroupTitleLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pbUsernameTextBox
            // 
            this.pbUsernameTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.pbUsernameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.pbUsernameTextBox.Dock = DockStyle.Fill;
            this.pbUsernameTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.pbUsernameTextBox.IsFloat = false;
            this.pbUsernameTextBox.IsNumeric = false;
            this.pbUsernameTextBox.Location = new Point(231, 97);
            this.pbUsernameTextBox.Margin = new Padding(4);
            this.pbUsernameTextBox.Name = "pbUsernameTextBox";
            this.pbUsernameTextBox.PlaceHolder = "";
            this.pbUsernameTextBox.Size = new Size(271, 22);
            this.pbUsernameTextBox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel4.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel4.Location = new Point(31, 127);
            this.settingSubGroupTitleLabel4.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new Size(192, 28);
            this.settingSubGroupTitleLabel4.TabIndex = 6;
            this.settingSubGroupTitleLabel4.Text = "PASSWORD";
            this.settingSubGroupTitleLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pbPasswordTextBox
            // 
            this.pbPasswordTextBox.BackColor = Color.FromArgb(32, 32, 32);
            this.pbPasswordTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.pbPasswordTextBox.Dock = DockStyle.Fill;
            this.pbPasswordTextBox.ForeColor = Color.FromArgb(210, 210, 210);
            this.pbPasswordTextBox.IsFloat = false;
            this.pbPasswordTextBox.IsNumeric = false;
            this.pbPasswordTextBox.Location = new Point(231, 131);
            this.pbPasswordTextBox.Margin = new Padding(4);
            this.pbPasswordTextBox.Name = "pbPasswordTextBox";
            this.pbPasswordTextBox.PasswordChar = '*';
            this.pbPasswordTextBox.PlaceHolder = "";
            this.pbPasswordTextBox.Size = new Size(271, 22);
            this.pbPasswordTextBox.TabIndex = 7;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel5.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new Point(31, 161);
            this.settingSubGroupTitleLabel5.Margin = new Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new Size(192, 28);
            this.settingSubGroupTitleLabel5.TabIndex = 8;
            this.settingSubGroupTitleLabel5.Text = "LOCAL_NETWORK_DRIVE";
            this.settingSubGroupTitleLabel5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.localNetworkDriveCombobox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.refreshButton);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(231, 165);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(271, 20);
            this.panel1.TabIndex = 9;
            // 
            // localNetworkDriveCombobox
            // 
            this.localNetworkDriveCombobox.AddNewItemText = null;
            this.localNetworkDriveCombobox.AllText = null;
            this.localNetworkDriveCombobox.BackColor = Color.FromArgb(32, 32, 32);
            this.localNetworkDriveCombobox.DataSource = null;
            this.localNetworkDriveCombobox.Dock = DockStyle.Fill;
            this.localNetworkDriveCombobox.ForeColor = Color.FromArgb(210, 210, 210);
            this.localNetworkDriveCombobox.IsCenterText = false;
            this.localNetworkDriveCombobox.IsError = false;
            this.localNetworkDriveCombobox.IsMultiple = false;
            this.localNetworkDriveCombobox.Location = new Point(0, 0);
            this.localNetworkDriveCombobox.Margin = new Padding(4, 3, 4, 3);
            this.localNetworkDriveCombobox.Name = "localNetworkDriveCombobox";
            this.localNetworkDriveCombobox.NoneText = "";
            this.localNetworkDriveCombobox.Padding = new Padding(4, 0, 4, 0);
            this.localNetworkDriveCombobox.SelectedIndex = -1;
            this.localNetworkDriveCombobox.SelectedItems = null;
            this.localNetworkDriveCombobox.Size = new Size(247, 20);
            this.localNetworkDriveCombobox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Right;
            this.label1.Location = new Point(247, 0);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(4, 20);
            this.label1.TabIndex = 2;
            // 
            // refreshButton
            // 
            this.refreshButton.Actived = false;
            this.refreshButton.ActivedIcon = null;
            this.refreshButton.Dock = DockStyle.Right;
            this.refreshButton.HoverEvent = true;
            this.refreshButton.Icon = Properties.Resources.refresh_icon;
            this.refreshButton.IconSize = 0;
            this.refreshButton.IconText = null;
            this.refreshButton.Location = new Point(251, 0);
            this.refreshButton.Margin = new Padding(0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.PaddingIcon = new Padding(2);
            this.refreshButton.Size = new Size(20, 20);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pbServerAddressTextBox);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(231, 61);
            this.panel2.Margin = new Padding(4, 2, 4, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(271, 24);
            this.panel2.TabIndex = 10;
            // 
            // pbServerAddressTextBox
            // 
            this.pbServerAddressTextBox.BackColor = Color.FromArgb(100, 100, 100);
            this.pbServerAddressTextBox.Dock = DockStyle.Fill;
            this.pbServerAddressTextBox.IsError = false;
            this.pbServerAddressTextBox.IsFloat = false;
            this.pbServerAddressTextBox.IsNumeric = false;
            this.pbServerAddressTextBox.Location = new Point(0, 0);
            this.pbServerAddressTextBox.Name = "pbServerAddressTextBox";
            this.pbServerAddressTextBox.Padding = new Padding(0, 0, 0, 1);
            this.pbServerAddressTextBox.PlaceHolder = "http://192.168.1.2:2912";
            this.pbServerAddressTextBox.Size = new Size(271, 24);
            this.pbServerAddressTextBox.TabIndex = 3;
            // 
            // PlaybackServerInfoUserControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Margin = new Padding(4);
            this.Name = "PlaybackServerInfoUserControl";
            this.Size = new Size(533, 369);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
