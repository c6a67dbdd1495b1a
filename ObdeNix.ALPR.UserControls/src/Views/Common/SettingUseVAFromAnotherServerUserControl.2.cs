/*
 * Edits the settings for sending recognition to another server. The constructor fills the encoding
 * combobox. SetCamera then loads values into the fields, taking them from the last saved setting,
 * else the camera, else a localhost default. SaveClicked validates the fields and builds a fresh
 * AnotherServerVASetting, which Reset discards. SetComboboxData must run before SetCamera, because
 * the encoding lookup reads the combobox DataSource.
 */
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class SettingUseVAFromAnotherServerUserControl : UserControl,
        IDialogContentUserControl,
        ISettingFooterToolbarAction
    {
        /// <summary>
        /// Stays null until SaveClicked succeeds. While set, SetCamera shows these values instead
        /// of the camera's, so edits survive reopening the dialog until Reset.
        /// </summary>
        public AnotherServerVASetting AnotherServerVASetting { get; private set; }
        private IDialog _dialog;
        /// <summary>
        /// No field on the form edits this flag. It is copied from the loaded setting into the
        /// saved one so that saving keeps it unchanged.
        /// </summary>
        bool detectPlateByAnotherServer;

        public SettingUseVAFromAnotherServerUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Has to follow InitializeComponent, which creates the combobox.
            SetComboboxData();
        }
        private void SetComboboxData()
        {
            // Item order fixes the index FindHttpEncodingIndex returns, and index 0 (UTF-8) is the
            // default selection.
            List<ComboboxItem<HTTP_CONTENT_ENCODING>> list = new List<ComboboxItem<HTTP_CONTENT_ENCODING>>();
            list.Add(new ComboboxItem<HTTP_CONTENT_ENCODING>( HTTP_CONTENT_ENCODING.UTF, "UTF-8"));
            list.Add(new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.ASCII, "ASCII"));
            list.Add(new ComboboxItem<HTTP_CONTENT_ENCODING>(HTTP_CONTENT_ENCODING.SHIFT_JIS, "SHIFT-JIS"));
            httpEncodingCombobox.DataSource = list;
            httpEncodingCombobox.SelectedIndex = 0;
        }
        public void SetCamera(Camera cam)
        {
            AnotherServerVASetting setting = null;
            // A saved setting wins over the camera. The default address is used only when there is
            // neither a saved setting nor a camera.
            if (AnotherServerVASetting == null)
            {
                if(cam != null)
                    setting = cam.VASetting.anotherServerVASetting;
                else
                {
                    setting = new AnotherServerVASetting();
                    setting.ServerAddress = "http://localhost:2812/api/recognition";
                }
            }
            else
            {
                setting = AnotherServerVASetting;
            }

            serverAddressTextBox.Text = setting.ServerAddress;
            usernameTextBox.Text = setting.Username;
            passwordTextBox.Text = setting.Password;
            // A stored encoding with no matching item gives index -1.
            httpEncodingCombobox.SelectedIndex = FindHttpEncodingIndex(setting.HttpContentEncoding);
            sendImageSizeCheckBox.Checked = setting.SendOriginalImageSize;
            detectPlateByAnotherServer = setting.DetectPlateByAnotherServer;
        }
        private int FindHttpEncodingIndex(int value)
        {
            var data = httpEncodingCombobox.DataSource as List<ComboboxItem<HTTP_CONTENT_ENCODING>>;
            // Compares each item's enum value as an int with the stored int; FindIndex returns -1
            // when none matches.
            return data.FindIndex(x => (int)x.Value == value);
        }

        public void Reset() {
            // Makes the next SetCamera reload from the camera or the default.
            AnotherServerVASetting = null;
        }

        #region IDialogContent 구현
        public string DialogTitle { get { return StringResources.Find("ENALE_DETECT_PLATE_BY_ANOTHER_SERVER"); } }
        public int DialogWidth { get { return 500; } }
        public int DialogHeight { get { return 310; } }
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
        }
        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        #endregion

        #region ISettingFooterToolbarAction 구현
        public bool SaveClicked()
        {
            string svrAddress = CheckFormatSvrAddress(serverAddressTextBox.Text.Trim());
            string username = usernameTextBox.Text.Trim();
            string password = passwordTextBox.Text.Trim();
            ComboboxItem<HTTP_CONTENT_ENCODING> httpEncoding = httpEncodingCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_ENCODING>;

            if (string.IsNullOrEmpty(svrAddress) || httpEncoding == null)
            {
                Notification.Error(StringResources.Find("PLEASE_ENTER_SERVER_ADDRESS"), 5000);
                return false;
            }

            // A new object is built rather than the old one edited, so a failed save leaves the
            // previous saved setting intact.
            AnotherServerVASetting = new AnotherServerVASetting();
            AnotherServerVASetting.DetectPlateByAnotherServer = detectPlateByAnotherServer;
            AnotherServerVASetting.ServerAddress = svrAddress;
            AnotherServerVASetting.Username = username;
            AnotherServerVASetting.Password = password;
            AnotherServerVASetting.HttpContentEncoding = (int)httpEncoding.Value;
            AnotherServerVASetting.SendOriginalImageSize = sendImageSizeCheckBox.Checked;
            return true;
        }

        private string CheckFormatSvrAddress(string svrAddress)
        {
            if (svrAddress.Length == 0) return svrAddress;

            var list = new List<string>();
            foreach (string item in svrAddress.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    if (item.Trim().StartsWith("http://") || item.Trim().StartsWith("https://"))
                    {
                        list.Add(item.Trim());
                    }
                }
            }

            return string.Join(",", list);
        }
        #endregion
    }
}
