/*
 * Settings page for where plate images and records are stored: it loads one storage setting into
 * the form, checks the user's edits, and saves them through StorageRecordSettingViewModel.
 * Construction runs InitializeAll. It fills both partition comboboxes, then copies the setting
 * into the controls, then wires the record-location radio buttons. SetInfoToControls matches saved
 * partitions against the combobox DataSource lists, so it must run after SetComboboxData. Saving
 * goes from SaveClicked or ApplyButtonClicked through SaveChanged. SaveChanged checks permission,
 * then GetInfoFromControls builds and validates a new setting, throwing localized exceptions that
 * SaveChanged turns into error notifications.
 */
namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    using ObdeNix.ALPR.UserControls.Base;
    using ObdeNix.ALPR.UserControls.Forms;
    using ObdeNix.ALPR.UserControls.Models;
    using ObdeNix.ALPR.UserControls.ViewModels.Common;
    using ObdeNix.ALPR.UserControls.ViewModels.Setting;
    using ObdeNix.Common.Internationalization;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ObdeNix.ALPR.UserControls.Interfaces;

    public partial class StorageRecordSettingUserControl :  UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Page heading, looked up from the localized string resources on every read.
        /// </summary>
        public string Title
        {
            get
            {
                return StringResources.Find("STORAGE_RECORD_SETTING");
            }
        }

        public bool SaveChangedOnClose
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Set when the page shows a given setting (for example a synced one); it then saves nothing.
        /// </summary>
        private StorageRecordSetting _setting = null;

        /// <summary>
        /// Shows and saves the view model's current setting, because _setting stays null.
        /// </summary>
        public StorageRecordSettingUserControl()
        {
            Dock = DockStyle.Fill;

            InitializeComponent();

            this.InitializeAll();
        }

        /// <summary>
        /// _setting must be stored before InitializeAll, since SetInfoToControls reads it. A
        /// non-null setting makes SaveChanged report success without saving anything. Passing null
        /// behaves like the default constructor.
        /// </summary>
        public StorageRecordSettingUserControl(StorageRecordSetting setting)
        {
            this._setting = setting;
            Dock = DockStyle.Fill;

            InitializeComponent();

            this.InitializeAll();
        }

        /// <summary>
        /// Order matters. Partition lists must exist before saved selections are matched against
        /// them. Handlers are attached last, so loading values does not run
        /// StorageLocationRadioButton_CheckedChanged during construction.
        /// </summary>
        private void InitializeAll()
        {
            this.SetComboboxData();
            this.SetInfoToControls();
            this.AssignEventHandler();
        }

        private void AssignEventHandler()
        {
            // Both location radio buttons share one handler, which works out which location is
            // chosen from whichever button raised the event.
            this.localStorageRadioButton.CheckedChanged += this.StorageLocationRadioButton_CheckedChanged;
            this.networkStorageRadioButton.CheckedChanged += this.StorageLocationRadioButton_CheckedChanged;
        }

        private void StorageLocationRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Either sender gives the same answer: local when the local button is checked, or when
            // the network button is not. For example, if network becomes checked, it yields !true
            // = false, meaning network storage.
            bool temp = (sender == this.localStorageRadioButton) ? this.localStorageRadioButton.Checked : !this.networkStorageRadioButton.Checked;
            this.VisibleStorageLocationContent(temp);
        }

        /// <summary>
        /// Both record panels sit at almost the same spot (x 66 and 65, y 565), so the chosen one
        /// is shown by z-order, not Visible. The network panel's height sets where the auto-delete
        /// row goes. With the designer values, local storage gives 565 + 25 + 5 = 595, and network
        /// storage gives 565 + 118 + 5 = 688.
        /// </summary>
        private void VisibleStorageLocationContent(bool isLocalStorage)
        {
            if (isLocalStorage)
            {
                this.recordLocalStoragePanel.BringToFront();
                this.recordNetworkStoragePanel.Height = this.recordLocalStoragePanel.Height;
            }
            else
            {
                this.recordNetworkStoragePanel.BringToFront();
                this.recordNetworkStoragePanel.Height = 118;
            }

            this.autoDeleteRecordPanel.Location = new Point(this.recordNetworkStoragePanel.Location.X, this.recordNetworkStoragePanel.Location.Y + this.recordNetworkStoragePanel.Height + 5);
        }

        private void SetComboboxData()
        {
            // The view model is asked twice, once for each combobox. Each receives its own
            // returned list.
            List<ComboboxItem<string>> imageDataPartitions = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();
            List<ComboboxItem<string>> recordDataPartitions = StorageRecordSettingViewModel.Instance.GetPartitionComboboxItems();

            this.storageImageDataPartitionMultiCombobox.DataSource = imageDataPartitions;
            this.storageImageDataPartitionMultiCombobox.AllText = StringResources.Find("ALL");
            this.storageRecordDataPartitionsMultiCombobox.DataSource = recordDataPartitions;
            this.storageRecordDataPartitionsMultiCombobox.AllText = StringResources.Find("ALL");
        }

        /// <summary>
        /// Returns false only when an exception is caught, such as a validation failure. Every
        /// other path returns true, including a read-only page, a missing permission and a
        /// SaveSetting call that returns false.
        /// </summary>
        private bool SaveChanged(bool isShowNotification)
        {
            if (_setting != null)
            {
                return true;
            }

            try
            {
                // Without permission, edits are thrown away by reloading the stored setting, and
                // the method still reports success.
                if (!this.HasUpdatePermission())
                {
                    this.SetInfoToControls();
                    return true;
                }

                StorageRecordSetting storageRecordSetting = this.GetInfoFromControls();

                // The success notice needs both a successful save and isShowNotification, which is
                // true only on the Apply path.
                if (StorageRecordSettingViewModel.Instance.SaveSetting(storageRecordSetting) && isShowNotification)
                {
                    Forms.Notification.ISuccess("SAVE_CHANGED");
                }
                return true;
            }
            catch (Exception ex)
            {
                Forms.Notification.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Get storage record setting from controls
        /// </summary>
        private StorageRecordSetting GetInfoFromControls()
        {
            // A new object is filled only from the controls. Nothing is carried over from the
            // stored setting.
            StorageRecordSetting storageRecordSetting = new StorageRecordSetting();
            storageRecordSetting.StorageImageOnLocal = this.storageImageOnLocalRadioButton.Checked;
            storageRecordSetting.StorageImageOnFTP = this.storageImageOnFTPRadioButton.Checked;
            storageRecordSetting.StorageImageOnOtherAPI = this.storageOnOtherAPIRadioButton.Checked;

            //Validation 
            if (this.storageImageDataPartitionMultiCombobox.SelectedItems == null)
            {
                throw new Exception(StringResources.Find("PLEASE_CHOOSE_ONE_PARTITION", StringResources.Find("CHOOSE_IMAGE_STORAGE_PARTITION")));
            }

            // If SelectedItems is not a List of ComboboxItem<string>, the cast gives null and
            // counts as no partition chosen. Image partitions are required whichever upload option
            // is selected.
            List<ComboboxItem<string>> selectedImageStorageParitionList = this.storageImageDataPartitionMultiCombobox.SelectedItems as List<ComboboxItem<string>>;
            //Validation
            if (selectedImageStorageParitionList == null || selectedImageStorageParitionList.Count == 0)
            {
                throw new Exception(StringResources.Find("PLEASE_CHOOSE_ONE_PARTITION", StringResources.Find("CHOOSE_IMAGE_STORAGE_PARTITION")));
            }

            storageRecordSetting.StorageLocalImageDataPartitions = new List<string>();
            foreach (ComboboxItem<string> item in selectedImageStorageParitionList)
            {
                storageRecordSetting.StorageLocalImageDataPartitions.Add(item.Value);
            }

            float storageLocalImageMinCapacity = 0;
            //Validation
            if (!float.TryParse(this.storageLocalImageMinCapacityTextBox.Text.Trim(), out storageLocalImageMinCapacity))
            {
                throw new Exception(StringResources.Find("REQUIRED_NUMBER", StringResources.Find("AUTO_DEL_IMAGE_CHECK_IN_OUT")));
            }

            storageRecordSetting.StorageLocalImageDataMinCapacity = storageLocalImageMinCapacity;
            // The FTP address, username and password are stored untrimmed, while the API URL is
            // trimmed.
            storageRecordSetting.FTPAddress = this.ftpAddressTextBox.Text;
            int ftpPort = 0;
            //Validation
            if (!int.TryParse(this.ftpPortTextBox.Text.Trim(), out ftpPort))
            {
                throw new Exception(StringResources.Find("REQUIRED_NUMBER", "FTP Port"));
            }
            storageRecordSetting.FTPPort = ftpPort;
            storageRecordSetting.FTPUsername = this.ftpUserNameTextBox.Text;
            storageRecordSetting.FTPPassword = this.ftpPasswordTextBox.Text;
            storageRecordSetting.APIUrl = this.uploadImageAPIUrlTextBox.Text.Trim();

            storageRecordSetting.IsRecordLocalStorage = this.localStorageRadioButton.Checked;

            // Only the active record location is validated. Local storage needs at least one
            // record partition, and network storage needs an address and a drive name. Username
            // and password may be blank.
            if (storageRecordSetting.IsRecordLocalStorage)
            {
                // Validation
                if (this.storageRecordDataPartitionsMultiCombobox.SelectedItems == null)
                {
                    throw new Exception(StringResources.Find("PLEASE_CHOOSE_ONE_PARTITION", StringResources.Find("CHOOSE_RECORD_STORAGE_PARTITION")));
                }

                List<ComboboxItem<string>> selectedRecordStorageParitionList = this.storageRecordDataPartitionsMultiCombobox.SelectedItems as List<ComboboxItem<string>>;

                //Validation
                if (selectedRecordStorageParitionList == null || selectedRecordStorageParitionList.Count == 0)
                {
                    throw new Exception(StringResources.Find("PLEASE_CHOOSE_ONE_PARTITION", StringResources.Find("CHOOSE_RECORD_STORAGE_PARTITION")));
                }
            }
            else
            {
                if (this.networkStorageAddressTextBox.Text.Trim().Length == 0)
                {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_NETWORK_STORAGE_ADDRESS"));

                }

                if (this.networkStorageDriveNameTextBox.Text.Trim().Length == 0)
                {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_LOCAL_DRIVE_NAME"));

                }
            }

            // Record partitions are stored even in network mode whenever a selection exists, so
            // switching back to local keeps the earlier choice.
            if (this.storageRecordDataPartitionsMultiCombobox.SelectedItems != null)
            {
                List<ComboboxItem<string>> selectedRecordStorageParitionList = this.storageRecordDataPartitionsMultiCombobox.SelectedItems as List<ComboboxItem<string>>;

                storageRecordSetting.StorageLocalRecordDataPartitions = new List<string>();
                foreach (ComboboxItem<string> item in selectedRecordStorageParitionList)
                {
                    storageRecordSetting.StorageLocalRecordDataPartitions.Add(item.Value);
                }
            }

            // Network fields are stored trimmed in both modes, so the values typed for the
            // inactive location are kept too.
            storageRecordSetting.StorageNetWorkAddress = this.networkStorageAddressTextBox.Text.Trim();
            storageRecordSetting.StorageNetWorkUsername = this.networkStorageUsernameTextBox.Text.Trim();
            storageRecordSetting.StorageNetWorkPassword = this.networkStoragePasswordTextBox.Text.Trim();
            storageRecordSetting.StorageNetWorkDriveName = this.networkStorageDriveNameTextBox.Text.Trim();

            float storageLocalRecordMinCapacity = 0;
            //Validation
            if (!float.TryParse(this.storageLocalRecordMinCapacityTextBox.Text.Trim(), out storageLocalRecordMinCapacity))
            {
                throw new Exception(StringResources.Find("REQUIRED_NUMBER", StringResources.Find("AUTO_DEL_RECORD")));
            }

            storageRecordSetting.StorageLocalRecordDataMinCapacity = storageLocalRecordMinCapacity;


            return storageRecordSetting;
        }

        /// <summary>
        /// Set storage record setting from view model to controls
        /// </summary>
        private void SetInfoToControls()
        {
            // A setting passed to the constructor wins over the view model's current setting.
            StorageRecordSetting storageRecordSetting = _setting != null ? _setting : StorageRecordSettingViewModel.Instance.Setting;
            this.storageImageOnLocalRadioButton.Checked = storageRecordSetting.StorageImageOnLocal;
            this.storageImageOnFTPRadioButton.Checked = storageRecordSetting.StorageImageOnFTP;
            this.storageOnOtherAPIRadioButton.Checked = storageRecordSetting.StorageImageOnOtherAPI;

            // Select saved partitions
            List<ComboboxItem<string>> imageDataPartitions = this.storageImageDataPartitionMultiCombobox.DataSource as List<ComboboxItem<string>>;
            List<string> savedImagePartitions = storageRecordSetting.StorageLocalImageDataPartitions;
            List<ComboboxItem<string>> subSelectedPartitions = new List<ComboboxItem<string>>();
            foreach (var partitionName in savedImagePartitions)
            {
                // Matching is a prefix test: the first item whose Value starts with the saved name
                // is selected. For example, saved "AB" selects an item valued "ABC". Saved names
                // with no match are dropped. Two saved names that hit the same item add it twice.
                var found = imageDataPartitions.Find((x) => x.Value.StartsWith(partitionName));
                if (found != null)
                {
                    subSelectedPartitions.Add(found);
                }
            }

            this.storageImageDataPartitionMultiCombobox.SelectedItems = subSelectedPartitions;

            // ToString uses the current culture, the same culture that TryParse in
            // GetInfoFromControls reads back.
            this.storageLocalImageMinCapacityTextBox.Text = storageRecordSetting.StorageLocalImageDataMinCapacity.ToString();

            this.ftpAddressTextBox.Text = storageRecordSetting.FTPAddress;
            this.ftpPortTextBox.Text = storageRecordSetting.FTPPort.ToString();
            this.ftpUserNameTextBox.Text = storageRecordSetting.FTPUsername;
            this.ftpPasswordTextBox.Text = storageRecordSetting.FTPPassword;
            this.uploadImageAPIUrlTextBox.Text = storageRecordSetting.APIUrl;

            // The pair is set explicitly from one flag, so exactly one button ends up checked.
            this.localStorageRadioButton.Checked = storageRecordSetting.IsRecordLocalStorage;
            this.networkStorageRadioButton.Checked = !storageRecordSetting.IsRecordLocalStorage;

            // Called directly because the handlers are not attached yet during construction, and
            // so the layout updates even when Checked does not change.
            this.VisibleStorageLocationContent(storageRecordSetting.IsRecordLocalStorage);

            // Select saved partitions
            List<ComboboxItem<string>> recordDataPartitions = this.storageRecordDataPartitionsMultiCombobox.DataSource as List<ComboboxItem<string>>;
            List<string> savedRecordPartitions = storageRecordSetting.StorageLocalRecordDataPartitions;
            List<ComboboxItem<string>> subSelectedPartitions2 = new List<ComboboxItem<string>>();
            foreach (var partitionName in savedRecordPartitions)
            {
                // Same prefix matching as for image partitions, against the record combobox's own
                // list.
                var found = recordDataPartitions.Find((x) => x.Value.StartsWith(partitionName));
                if (found != null)
                {
                    subSelectedPartitions2.Add(found);
                }
            }
            this.storageRecordDataPartitionsMultiCombobox.SelectedItems = subSelectedPartitions2;

            this.networkStorageAddressTextBox.Text = storageRecordSetting.StorageNetWorkAddress;
            this.networkStorageUsernameTextBox.Text = storageRecordSetting.StorageNetWorkUsername;
            this.networkStoragePasswordTextBox.Text = storageRecordSetting.StorageNetWorkPassword;
            this.networkStorageDriveNameTextBox.Text = storageRecordSetting.StorageNetWorkDriveName;

            this.storageLocalRecordMinCapacityTextBox.Text = storageRecordSetting.StorageLocalRecordDataMinCapacity.ToString();


        }

        public void EnterPage()
        {
            // Repeats the layout from VisibleStorageLocationContent, so the auto-delete row
            // follows the network panel's current height whenever the page is shown.
            this.autoDeleteRecordPanel.Location = new Point(this.recordNetworkStoragePanel.Location.X, this.recordNetworkStoragePanel.Location.Y + this.recordNetworkStoragePanel.Height + 5);


            // The address box is docked Fill after an auto-sized, left-docked label, so its X and
            // width depend on the localized label text. The other three boxes copy them to stay
            // aligned. For example, a 184-wide label in the 398-wide panel gives X 184 and width
            // 214.
            this.networkStoragePasswordTextBox.Width = this.networkStorageAddressTextBox.Width;
            this.networkStoragePasswordTextBox.Location = new Point(this.networkStorageAddressTextBox.Location.X, this.networkStoragePasswordTextBox.Location.Y);

            this.networkStorageUsernameTextBox.Width = this.networkStorageAddressTextBox.Width;
            this.networkStorageUsernameTextBox.Location = new Point(this.networkStorageAddressTextBox.Location.X, this.networkStorageUsernameTextBox.Location.Y);

            this.networkStorageDriveNameTextBox.Width = this.networkStorageAddressTextBox.Width;
            this.networkStorageDriveNameTextBox.Location = new Point(this.networkStorageAddressTextBox.Location.X, this.networkStorageDriveNameTextBox.Location.Y);

        }

        public void ExitPage()
        {
        }

        public bool IsLeavePage()
        {
            return true;
        }

        /// <summary>
        /// Saves without a success notice. The result is false only when saving threw.
        /// </summary>
        public bool SaveClicked()
        {
            return this.SaveChanged(false);
        }

        public void CloseClicked()
        {
            // Discards unsaved edits by reloading the stored setting into the controls.
            this.SetInfoToControls();
        }

        public void CancelClicked()
        {

        }

        public bool IsCancel()
        {
            return true;
        }

        public void ApplyButtonClicked()
        {
            // Saves with a success notice. The result is not used.
            this.SaveChanged(true);
        }

        public bool HasUpdatePermission()
        {
            // Reads the permission of the currently logged-in user. SaveChanged checks it before
            // building the setting.
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE);
        }
    }
}
