/*
 * A settings page that copies an API and server setting into its controls and, on save, reads them
 * back into a new setting for APIAndServerSettingViewModel. SetInfoToControls fills the controls,
 * either from the setting passed to the constructor or from the view model's shared one.
 * GetInfoFromControls, ParsePort and ParseApiList turn the control text back into values and throw
 * on bad input. SaveChanged catches those exceptions and shows them as error notifications. The
 * page interface methods route the save, apply and close buttons to SaveChanged or to a reload.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    /// <summary>
    /// Settings page for the web server, HTTPS, virtual FTP server, proxy, check-in/check-out API
    /// lists and master/slave addresses. Saving goes through APIAndServerSettingViewModel, which
    /// restarts the servers whose values changed.
    /// </summary>
    public partial class APIAndServerSettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// When this is set, the page shows this setting instead of the shared one (a setting
        /// read from the cloud config).
        /// </summary>
        private APIAndServerSetting _setting = null;

        public string Title
        {
            get
            {
                return StringResources.Find("API_SERVER_SETTING");
            }
        }

        public bool SaveChangedOnClose
        {
            get
            {
                return true;
            }
        }

        public APIAndServerSettingUserControl()
        {
            this.Dock = DockStyle.Fill;
            // Dock is set first, then InitializeComponent creates the controls, and only then can
            // InitializeAll write values into them.
            InitializeComponent();
            InitializeAll();
        }

        public APIAndServerSettingUserControl(APIAndServerSetting setting)
        {
            // Must be assigned before InitializeAll, so that the first SetInfoToControls call
            // already reads this setting instead of the shared one.
            this._setting = setting;
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            this.mainPanel.BackColor = StyleManager.CurrentStyle.ContentBgColor;
            this.SetInfoToControls();
        }

        private void SetInfoToControls()
        {
            // Neither source is copied here: the controls are filled straight from whichever
            // setting is chosen.
            APIAndServerSetting setting = _setting != null ? _setting : APIAndServerSettingViewModel.Instance.Setting;

            this.activeWebServerCheckBox.Checked = setting.ActiveWebServer;
            this.webServerPortTextBox.Text = setting.WebServerPort.ToString();
            this.activeHttpsCheckBox.Checked = setting.ActiveHttps;
            this.httpsPortTextBox.Text = setting.HttpsPort.ToString();
            this.httpsCertificateFileTextBox.Text = setting.HttpsCertificateFile;
            this.httpsCertificatePasswordTextBox.Text = setting.HttpsCertificatePassword;

            this.activeVirtualFTPServerCheckBox.Checked = setting.ActiveVirtualFTPServer;
            this.virtualFTPServerPortTextBox.Text = setting.VirtualFTPServerPort.ToString();

            this.proxyAddressTextBox.Text = setting.ProxyAddress;
            this.proxyUsernameTextBox.Text = setting.ProxyUsername;
            this.proxyPasswordTextBox.Text = setting.ProxyPassword;

            // Stored lists use bare "\n" separators, and a multiline TextBox needs
            // Environment.NewLine to show them as separate lines. A null list is shown as an empty
            // box. ParseApiList removes the "\r" again on the way back.
            this.checkInAPIsTextBox.Text = (setting.CheckInAPIs ?? string.Empty).Replace("\n", Environment.NewLine);
            this.checkOutAPIsTextBox.Text = (setting.CheckOutAPIs ?? string.Empty).Replace("\n", Environment.NewLine);

            this.isMasterCheckBox.Checked = setting.IsMaster;
            this.masterWebAddressTextBox.Text = setting.MasterWebAddress;
            this.slaveWebAddressTextBox.Text = setting.SlaveWebAddress;
        }

        /// <summary>
        /// Builds a new setting from the controls and throws on the first invalid field. Fields this
        /// page does not show are copied from the shared setting first.
        /// </summary>
        private APIAndServerSetting GetInfoFromControls()
        {
            APIAndServerSetting setting = new APIAndServerSetting();
            // Starts from the current shared values so that the new setting holds more than the
            // fields set below. The shared setting itself is never modified here.
            setting.CopyFrom(APIAndServerSettingViewModel.Instance.Setting);

            setting.ActiveWebServer = this.activeWebServerCheckBox.Checked;
            // Ports are parsed in page order (web, HTTPS, FTP), so an error names the first bad
            // port and the remaining fields are not read.
            setting.WebServerPort = ParsePort(this.webServerPortTextBox.Text);
            setting.ActiveHttps = this.activeHttpsCheckBox.Checked;
            setting.HttpsPort = ParsePort(this.httpsPortTextBox.Text);
            setting.HttpsCertificateFile = this.httpsCertificateFileTextBox.Text.Trim();
            // Certificate and proxy passwords are stored exactly as typed, while paths, usernames
            // and addresses are trimmed.
            setting.HttpsCertificatePassword = this.httpsCertificatePasswordTextBox.Text;

            setting.ActiveVirtualFTPServer = this.activeVirtualFTPServerCheckBox.Checked;
            setting.VirtualFTPServerPort = ParsePort(this.virtualFTPServerPortTextBox.Text);

            setting.ProxyAddress = this.proxyAddressTextBox.Text.Trim();
            setting.ProxyUsername = this.proxyUsernameTextBox.Text.Trim();
            setting.ProxyPassword = this.proxyPasswordTextBox.Text;

            setting.CheckInAPIs = ParseApiList(this.checkInAPIsTextBox.Text);
            setting.CheckOutAPIs = ParseApiList(this.checkOutAPIsTextBox.Text);

            setting.IsMaster = this.isMasterCheckBox.Checked;
            setting.MasterWebAddress = this.masterWebAddressTextBox.Text.Trim();
            setting.SlaveWebAddress = this.slaveWebAddressTextBox.Text.Trim();

            return setting;
        }

        private int ParsePort(string text)
        {
            int port;
            // Valid ports are 1 to 65535. For example, " 8080 " is trimmed and gives 8080, while
            // "0", "70000", "" and "abc" all throw.
            if (!int.TryParse(text.Trim(), out port) || port < 1 || port > 65535)
            {
                // The message is built from the raw text rather than the trimmed text, so it shows
                // exactly what the user typed.
                throw new Exception(StringResources.Find("INVALID_PORT", text));
            }
            return port;
        }

        /// <summary>
        /// Blank input is stored as an empty string; otherwise every entry must be a URL.
        /// </summary>
        private string ParseApiList(string text)
        {
            // For example, "a\r\nb\r\n" becomes "a\nb" before it is handed to ParseUrlList.
            string apis = text.Replace("\r", string.Empty).Trim();
            if (string.IsNullOrEmpty(apis))
            {
                return string.Empty;
            }
            return APIAndServerSettingViewModel.Instance.ParseUrlList(apis);
        }

        /// <summary>
        /// Returns false only when the input is invalid. A page showing a given setting saves
        /// nothing.
        /// </summary>
        private bool SaveChanged(bool isShowNotification)
        {
            if (_setting != null)
            {
                return true;
            }
            try
            {
                APIAndServerSetting setting = this.GetInfoFromControls();
                // If SaveSetting returns false, no success notification is shown, but the method
                // still returns true because the input itself was valid.
                if (APIAndServerSettingViewModel.Instance.SaveSetting(setting))
                {
                    if (isShowNotification)
                    {
                        Forms.Notification.ISuccess("SAVE_CHANGED", 5000);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // This catches both the validation exceptions thrown above and any exception
                // raised by SaveSetting. Returning false tells the caller that the save failed.
                Forms.Notification.Error(ex, 5000);
                return false;
            }
        }

        #region ISettingPageUserControl
        public void EnterPage()
        {
            // Places the page at the top-left corner of its parent each time it is entered.
            this.Top = 0;
            this.Left = 0;
        }

        public void ExitPage()
        {
        }

        public bool IsLeavePage()
        {
            return true;
        }

        public bool SaveClicked()
        {
            // The footer Save button saves silently. Its result decides whether the save
            // succeeded.
            return this.SaveChanged(false);
        }

        public void CloseClicked()
        {
            // Closing discards unsaved edits by reloading the controls from the current setting.
            this.ReloadPage();
        }

        public void ReloadPage()
        {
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
            // Apply shows a success notification, and its result is ignored because errors are
            // already shown by SaveChanged.
            this.SaveChanged(true);
        }

        public bool HasUpdatePermission()
        {
            return true;
        }
        #endregion
    }
}
