/*
 * Lets the user edit how plate detection is handed off to a remote server. The constructor loads
 * the encoding choices, SetCamera fills the controls from a setting, and SaveClicked checks the
 * inputs and builds a new AnotherServerVASetting, which it exposes through a property. That
 * property also holds state between calls: once it is set, SetCamera shows it instead of the
 * camera's stored setting, until Reset clears it. FindHttpEncodingIndex searches the combobox
 * DataSource, so SetComboboxData must run before SetCamera.
 */
using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.Common.Base;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.Common.Internationalization;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class SettingUseVAFromAnotherServerUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// No control edits this flag; it is copied from the loaded setting and written back
        /// unchanged by SaveClicked.
        /// </summary>
        private bool detectPlateByAnotherServer;
        /// <summary>
        /// -1 means no camera was given; this id is passed to the advanced library download.
        /// </summary>
        private int _camId = -1;
        private IDialog _dialog;
        /// <summary>
        /// SaveClicked assigns this once the address and encoding pass its check, even if the later
        /// library download fails; only Reset sets it back to null.
        /// </summary>
        public AnotherServerVASetting AnotherServerVASetting { get; private set; }
        public SettingUseVAFromAnotherServerUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Must follow InitializeComponent, because the combobox is created there.
            SetComboboxData();
        }

        private void SetComboboxData()
        {
            // The order of these items sets the indices that FindHttpEncodingIndex returns; index
            // 0 (UTF-8) is the starting selection.
            var items = new List<ComboboxItem<HTTP_CONTENT_ENCODING>>{
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.UTF8, "UTF-8"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.ASCII, "ASCII"),
                new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.SHIFT_JIS, "SHIFT-JIS")
            };

            httpEncodingCombobox.DataSource = items;
            httpEncodingCombobox.SelectedIndex = 0;
        }

        public void SetCamera(Camera cam)
        {
            var anotherServerVASetting = (AnotherServerVASetting)null;
            // A setting kept from an earlier save wins, so reopening the dialog shows what the
            // user last entered rather than the camera's stored values.
            if(this.AnotherServerVASetting == null)
            {
                if(cam != null)
                {
                    anotherServerVASetting = cam.VASetting.anotherServerVASetting;
                    _camId = cam.Id;
                }
                else
                {
                    // With no camera, the fields start from a local default address and the camera
                    // id becomes -1.
                    anotherServerVASetting = new AnotherServerVASetting();
                    anotherServerVASetting.ServerAddress = "http://localhost:2812/api/recognition";
                    this._camId = -1;
                }
            }
            else
            {
                // _camId is left as it was, so the id from an earlier call is still used for the
                // download.
                anotherServerVASetting = this.AnotherServerVASetting;
            }
            serverAddressTextBox.Text = anotherServerVASetting.ServerAddress;
            this.usernameTextBox.Text = anotherServerVASetting.Username;
            this.passwordTextBox.Text = anotherServerVASetting.Password;
            // FindIndex gives -1 for a stored value that matches none of the three items, so
            // SelectedIndex becomes -1.
            this.httpEncodingCombobox.SelectedIndex = this.FindHttpEncodingIndex(anotherServerVASetting.HttpContentEncoding);
            this.sendImageSizeCheckBox.Checked = anotherServerVASetting.SendOriginalImageSize;
            this.enableAdvancedDetectPlateCheckbox.Checked = anotherServerVASetting.EnableAdvancedDetectPlate;
            this.detectPlateByAnotherServer = anotherServerVASetting.DetectPlateByAnotherServer;
        }

        private int FindHttpEncodingIndex(int value)
        {
            // Each enum value is cast to int so it can be compared with the int stored in the
            // setting.
            return (this.httpEncodingCombobox.DataSource as List<ComboboxItem<HTTP_CONTENT_ENCODING>>).FindIndex((ComboboxItem<HTTP_CONTENT_ENCODING> x) => (int)x.Value == value);
        }

        public void Reset()
        {
            // After this, the next SetCamera reloads the values from the camera or from the
            // defaults.
            this.AnotherServerVASetting = (AnotherServerVASetting)null;
        }
        public string DialogTitle
        {
            get
            {
                return StringResources.Find("ENALE_DETECT_PLATE_BY_ANOTHER_SERVER");
            }
        }
        public int DialogWidth
        {
            get
            {
                return 500;
            }
        }
        public int DialogHeight
        {
            get
            {
                return 340;
            }
        }
        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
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
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Always true, whatever the user has entered.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Returns true when advanced detection is off, or when it is on and the library download
        /// succeeds. If the download fails or throws, the box is unchecked, the kept setting has
        /// the flag turned off, and false is returned.
        /// </summary>
        public bool SaveClicked()
        {
            var svrAddress = this.CheckFormatSvrAddress(serverAddressTextBox.Text.Trim());
            var userName = usernameTextBox.Text.Trim();
            string passwd = passwordTextBox.Text.Trim();
            var httpCbbItem = httpEncodingCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_ENCODING>;
            if (string.IsNullOrEmpty(svrAddress) || httpCbbItem == null)
            {
                Notification.Error(StringResources.Find("PLEASE_ENTER_SERVER_ADDRESS"), delayMilisecond: 5000);
                return false;
            }

            this.AnotherServerVASetting = new AnotherServerVASetting();
            this.AnotherServerVASetting.DetectPlateByAnotherServer = this.detectPlateByAnotherServer;
            this.AnotherServerVASetting.ServerAddress = svrAddress;
            this.AnotherServerVASetting.Username = userName;
            this.AnotherServerVASetting.Password = passwd;
            this.AnotherServerVASetting.HttpContentEncoding = (int)httpCbbItem.Value;
            this.AnotherServerVASetting.SendOriginalImageSize = sendImageSizeCheckBox.Checked;
            this.AnotherServerVASetting.EnableAdvancedDetectPlate = enableAdvancedDetectPlateCheckbox.Checked;

            if (this.AnotherServerVASetting.EnableAdvancedDetectPlate)
            {
                try
                {
                    if (!ImageProcessingViewModel.Instance.DownloadAdvanceImageProcessingLib(_camId))
                    {
                        throw new Exception(StringResources.Find("DOWNLOAD_ADVANCED_LIB_FAIL"));
                    }
                    return true;

                }
                catch (Exception ex)
                {
                    Notification.Error(ex, delayMilisecond: 5000);
                    this.enableAdvancedDetectPlateCheckbox.Checked = false;
                    this.AnotherServerVASetting.EnableAdvancedDetectPlate = false;
                }
            }
            else return true;
            return false;
        }

        private string CheckFormatSvrAddress(string svrAddress)
        {
            if (svrAddress.Length == 0)
            {
                return svrAddress;
            }

            var validSvrAddresses = new List<string>();
            foreach (var item in svrAddress.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    if (item.Trim().StartsWith("http://") || item.Trim().StartsWith("https://"))
                    {
                        validSvrAddresses.Add(item.Trim());
                    }
                }
            }
            return string.Join(",", validSvrAddresses);
        }
    }
}
