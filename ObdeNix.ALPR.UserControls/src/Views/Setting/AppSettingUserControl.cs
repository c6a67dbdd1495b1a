/*
 * Binds a settings page to the shared AppSettingViewModel: it loads working hours, style, language
 * and run-on-startup into the designer controls, shows license, version and client id, and writes
 * them back on save. Construction runs InitializeAll once, but the general-setting controls
 * (minimum seconds between transactions and the customer-info checkbox) are only built when
 * EnterPage calls InitializeGeneralSetting. GetInfoFromControls reads those controls, so EnterPage
 * must run before SaveClicked or ApplyButtonClicked; otherwise the save fails inside SaveChanged's
 * catch and returns false. When a setting is passed to the constructor, the page shows that object
 * instead of the shared one, and the license and update buttons do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.Common.Base;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.Common.Helpers;
using ObdeNix.LicenseKey.Core;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public partial class AppSettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Optional setting shown instead of AppSettingViewModel.Instance.Setting; non-null also
        /// makes updateLicenseKeyButton_Click and checkUpdateVersionButton_Click return
        /// immediately.
        /// </summary>
        private AppSetting _setting = null;

        /// <summary>
        /// Created lazily by InitializeGeneralSetting and null until EnterPage has run at least
        /// once.
        /// </summary>
        private SettingCheckBox saveCustomerInfoCheckbox;

        /// <summary>
        /// Also built in InitializeGeneralSetting; InitializeGeneralSetting uses this field being
        /// non-null as its "already built" flag.
        /// </summary>
        private CustomTextBox minSecSameDirectionTextBox;
        private CustomTextBox minSecDiffDirectionTextBox;

        public string Title
        {
            get
            {
                return StringResources.Find("APP_SETTING");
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
        /// Without a setting argument, SetInfoToControls falls back to the view model's shared
        /// Setting.
        /// </summary>
        public AppSettingUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        public AppSettingUserControl(AppSetting setting)
        {
            this._setting = setting;
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// Order matters: SetComboboxData must assign the data sources before SetInfoToControls
        /// sets SelectedIndex on them.
        /// </summary>
        private void InitializeAll()
        {
            this.SetComboboxData();
            this.SetInfoToControls();
            this.ShowLicenseInfo();
            this.ShowAppVersion();
            this.ShowAppId();
            this.AssignUserPermission();
        }

        /// <summary>
        /// These indexes are provisional (dark style, first language); SetInfoToControls replaces
        /// both with the stored values right after.
        /// </summary>
        private void SetComboboxData()
        {
            List<ComboboxItem<bool>> stypes = AppSettingViewModel.Instance.GetStyles();
            this.styleCombobox.DataSource = stypes;
            this.styleCombobox.SelectedIndex = AppSettingViewModel.Instance.GetStyleSelectedIndex(true);

            List<ComboboxItem<LANGUAGE_ENUM>> languages = AppSettingViewModel.Instance.GetLanguages();
            this.languageCombobox.DataSource = languages;
            this.languageCombobox.SelectedIndex = 0;
        }

        private void ShowLicenseInfo()
        {
            // With no license the raw key text is shown and the detection and camera-count labels
            // are hidden.
            if (Global.LicenseKeyInfo == null)
            {
                this.licenseInfoLabel.Text = "NO_ACTIVATION";
                this.licensePlateDetectionLabel.Visible = false;
                this.numOfCamSupportLabel.Visible = false;
                return;
            }

            if (Global.LicenseKeyInfo.LicenseKeyInfo.LicenseUsedTime == LICENSE_USED_TIME_ENUM.FOREVER)
            {
                this.licenseInfoLabel.Text = StringResources.Find("ACTIVATED", StringResources.Find("FOREVER"));
            }
            else
            {
                // The expiry string is parsed as ddMMyyyy, e.g. "31122025" becomes 31 Dec 2025 and
                // is then formatted with the localized DISPLAY_DATE_FORMAT. If parsing fails the
                // label keeps its designer text.
                DateTime expireDate;
                if (Utils.ConvertStringToDateTime(Global.LicenseKeyInfo.ExperimentDateExpires, "ddMMyyyy", out expireDate))
                {
                    this.licenseInfoLabel.Text = StringResources.Find("ACTIVATED", StringResources.Find("EXPIRATION_DATE", expireDate.ToString(StringResources.Find("DISPLAY_DATE_FORMAT"))));
                }
            }

            this.licensePlateDetectionLabel.Text = StringResources.Find("LICENSE_PLATE_DETECTION", GetALPRCountryName());
            this.numOfCamSupportLabel.Text = StringResources.Find("NUM_OF_CAM_SUPPORT", Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport);
        }

        /// <summary>
        /// Maps the licensed country code to a localized name; any code other than the three
        /// checked falls through to NOT_SUPPORT.
        /// </summary>
        private string GetALPRCountryName()
        {
            if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.VN)
                return StringResources.Find("VIETNAM");

            if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.JP)
                return StringResources.Find("JAPAN");

            if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.PHL)
                return StringResources.Find("PHILIPPIN");

            return StringResources.Find("NOT_SUPPORT");
        }

        private void ShowAppVersion()
        {
            this.appversionLabel.Text = StringResources.Find("APP_VERSION", Global.mainForm.CurrentVersion);
        }

        /// <summary>
        /// Only the label is truncated: a 45-character id shows its first 40 characters plus "..."
        /// (43 in total), while right-click copying reads the full id again from the view model.
        /// </summary>
        private void ShowAppId()
        {
            this.appIdLabel.Text = AppSettingViewModel.Instance.GetClientId();

            if (this.appIdLabel.Text.Length > 40)
            {
                this.appIdLabel.Text = this.appIdLabel.Text.Substring(0, 40) + "...";
            }
        }

        /// <summary>
        /// Without the working-time permission, each child of the working-time panel that is a
        /// TextBox is disabled; the day labels are left as they are.
        /// </summary>
        private void AssignUserPermission()
        {
            //Edit Working Time
            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE))
            {
                foreach (Control ctl in this.workingTimeContainerPanel.Controls)
                {
                    if (ctl is TextBox)
                    {
                        ctl.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true whenever no exception is thrown, even if SaveSetting reports false; that
        /// result only decides whether the success notification appears. Exceptions, including the
        /// INVALID_ACTIVITY_TIME one from GetInfoFromControls, are shown as an error and yield
        /// false.
        /// </summary>
        private bool SaveChanged(bool isShowNotification)
        {
            try
            {
                AppSetting setting = this.GetInfoFromControls();
                if (AppSettingViewModel.Instance.SaveSetting(setting))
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
                Forms.Notification.Error(ex, 5000);
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh AppSetting from the controls rather than editing the shared one, so
        /// fields not shown here are copied from the view model's Setting further down.
        /// </summary>
        private AppSetting GetInfoFromControls()
        {
            AppSetting setting = new AppSetting();
            // Each of the fourteen time boxes passes through CheckWorkingTime before it is stored.
            setting.WorkingTimeTimes[DayOfWeek.Sunday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.sunDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Sunday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.sunDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Monday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.monDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Monday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.monDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Tuesday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.tueDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Tuesday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.tueDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Wednesday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.wedDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Wednesday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.wedDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Thursday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.thuDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Thursday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.thuDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Friday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.friDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Friday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.friDayToTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Saturday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(this.satDayFromTimeTextBox.Text);
            setting.WorkingTimeTimes[DayOfWeek.Saturday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(this.satDayToTimeTextBox.Text);

            // If no item is selected, IsDarkMode and Language keep whatever the new AppSetting
            // starts with.
            ComboboxItem<bool> style = this.styleCombobox.SelectedItem as ComboboxItem<bool>;
            if (style != null)
            {
                setting.IsDarkMode = style.Value;
            }

            ComboboxItem<LANGUAGE_ENUM> language = this.languageCombobox.SelectedItem as ComboboxItem<LANGUAGE_ENUM>;
            if (language != null)
            {
                setting.Language = language.Value;
            }

            setting.RunOnStartup = this.runOnStartupCheckbox.Checked;
            // Client id, send-info flag and last login name are not on this page, so they are
            // carried over from the current setting to survive the save.
            setting.ClientId = AppSettingViewModel.Instance.Setting.ClientId;
            setting.IsSendInfoToServer = AppSettingViewModel.Instance.Setting.IsSendInfoToServer;
            setting.LastLoginUserName = AppSettingViewModel.Instance.Setting.LastLoginUserName;
            // Unparseable text becomes -1, e.g. "abc" gives -1 and triggers the exception below,
            // while "0" is accepted.
            setting.MinSecSameDirection = Utils.ParseInt(this.minSecSameDirectionTextBox.Text, -1);
            setting.MinSecDiffDirection = Utils.ParseInt(this.minSecDiffDirectionTextBox.Text, -1);

            // The single | evaluates both comparisons; either negative value rejects the whole
            // save.
            if (setting.MinSecSameDirection < 0 | setting.MinSecDiffDirection < 0)
            {
                throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
            }

            setting.SaveCustomerInfo = this.saveCustomerInfoCheckbox.Checked;
            return setting;
        }

        /// <summary>
        /// Does not touch the general-setting controls, so ReloadPage leaves the two
        /// minimum-seconds boxes and the customer-info checkbox as they are.
        /// </summary>
        private void SetInfoToControls()
        {
            AppSetting setting = _setting != null ? _setting : AppSettingViewModel.Instance.Setting;

            this.sunDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Sunday].FromTime;
            this.sunDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Sunday].ToTime;

            this.monDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Monday].FromTime;
            this.monDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Monday].ToTime;

            this.tueDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Tuesday].FromTime;
            this.tueDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Tuesday].ToTime;

            this.wedDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Wednesday].FromTime;
            this.wedDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Wednesday].ToTime;

            this.thuDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Thursday].FromTime;
            this.thuDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Thursday].ToTime;

            this.friDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Friday].FromTime;
            this.friDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Friday].ToTime;

            this.satDayFromTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Saturday].FromTime;
            this.satDayToTimeTextBox.Text = setting.WorkingTimeTimes[DayOfWeek.Saturday].ToTime;

            this.styleCombobox.SelectedIndex = AppSettingViewModel.Instance.GetStyleSelectedIndex(setting.IsDarkMode);
            this.languageCombobox.SelectedIndex = AppSettingViewModel.Instance.GetLanguageSelectedIndex(setting.Language);
            this.runOnStartupCheckbox.Checked = setting.RunOnStartup;
        }

        /// <summary>
        /// Runs on every EnterPage but builds the controls only once; the early return keeps
        /// repeated entries from adding duplicate panels.
        /// </summary>
        private void InitializeGeneralSetting()
        {
            if (minSecSameDirectionTextBox != null)
            {
                return;
            }
            SettingGroupTitleLabel settingGroupTitleLabel4 = new SettingGroupTitleLabel();
            settingGroupTitleLabel4.Text = StringResources.Find("GENERAL_SETTING");
            settingGroupTitleLabel4.Location = new Point(10, 10);
            settingGroupTitleLabel4.AutoSize = true;
            generalSettingPanel.Controls.Add(settingGroupTitleLabel4);

            // The Fill text box is added before the Left-docked label. WinForms docks the
            // last-added control first, so the label takes the left edge and the text box fills
            // what remains.
            Panel samDirTimePanel = new Panel();
            samDirTimePanel.Location = new Point(30, 50);
            samDirTimePanel.Size = new Size(350, 30);
            minSecSameDirectionTextBox = new CustomTextBox();
            minSecSameDirectionTextBox.Dock = DockStyle.Fill;
            samDirTimePanel.Controls.Add(minSecSameDirectionTextBox);
            SettingSubGroupTitleLabel subLabel1 = new SettingSubGroupTitleLabel();
            subLabel1.Text = StringResources.Find("MIN_SECONDS_BETWEEN_TRANSACTION_SAM_DIRECTION");
            subLabel1.Dock = DockStyle.Left;
            subLabel1.AutoSize = true;
            subLabel1.Padding = new Padding(0, 0, 5, 0);
            samDirTimePanel.Controls.Add(subLabel1);
            generalSettingPanel.Controls.Add(samDirTimePanel);

            Panel diffDirTimePanel = new Panel();
            diffDirTimePanel.Location = new Point(30, 85);
            diffDirTimePanel.Size = new Size(350, 30);
            minSecDiffDirectionTextBox = new CustomTextBox();
            minSecDiffDirectionTextBox.Dock = DockStyle.Fill;
            diffDirTimePanel.Controls.Add(minSecDiffDirectionTextBox);
            SettingSubGroupTitleLabel subLabel2 = new SettingSubGroupTitleLabel();
            subLabel2.Text = StringResources.Find("MIN_SECONDS_BETWEEN_TRANSACTION_DIFF_DIRECTION");
            subLabel2.Dock = DockStyle.Left;
            subLabel2.AutoSize = true;
            subLabel2.Padding = new Padding(0, 0, 5, 0);
            diffDirTimePanel.Controls.Add(subLabel2);
            generalSettingPanel.Controls.Add(diffDirTimePanel);

            Panel panel5 = new Panel();
            panel5.Location = new Point(35, 115);
            panel5.Size = new Size(350, 30);
            panel5.TabIndex = 0;

            saveCustomerInfoCheckbox = new SettingCheckBox();
            saveCustomerInfoCheckbox.Dock = DockStyle.Left;
            saveCustomerInfoCheckbox.AutoSize = true;
            saveCustomerInfoCheckbox.Text = StringResources.Find("SAVE_CUSTOMER_INFO");
            panel5.Controls.Add(saveCustomerInfoCheckbox);
            generalSettingPanel.Controls.Add(panel5);

            // Initial values come from the Global constants and the shared Setting, not from
            // _setting.
            minSecSameDirectionTextBox.Text = Global.MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION.ToString();
            minSecDiffDirectionTextBox.Text = Global.MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION.ToString();
            saveCustomerInfoCheckbox.Checked = AppSettingViewModel.Instance.Setting.SaveCustomerInfo;
        }

        /// <summary>
        /// Resets the position and makes sure the general-setting controls exist before any save
        /// can read them.
        /// </summary>
        public void EnterPage()
        {
            this.Top = 0;
            this.Left = 0;
            this.InitializeGeneralSetting();
        }

        public void ExitPage()
        {

        }

        public bool IsLeavePage()
        {
            return true;
        }

        /// <summary>
        /// Saves silently; ApplyButtonClicked does the same save but shows the success
        /// notification.
        /// </summary>
        public bool SaveClicked()
        {
            return this.SaveChanged(false);
        }

        /// <summary>
        /// Reloading on close discards unsaved edits to working time, style, language and
        /// run-on-startup by rereading the setting.
        /// </summary>
        public void CloseClicked()
        {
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
            this.SaveChanged(true);
        }

        public bool HasUpdatePermission()
        {
            return true;
        }

        /// <summary>
        /// Opens the activation app in the stored language, then marks the setting to send info to
        /// the server and saves it with SaveSettingForce.
        /// </summary>
        private void updateLicenseKeyButton_Click(object sender, EventArgs e)
        {
            if (this._setting != null)
            {
                return;
            }

            Global.OpenLicenseKeyActivationApp(AppSettingViewModel.Instance.Setting.Language);
            AppSettingViewModel.Instance.Setting.IsSendInfoToServer = true;
            AppSettingViewModel.Instance.SaveSettingForce();
        }

        private void checkUpdateVersionButton_Click(object sender, EventArgs e)
        {
            if (this._setting != null)
            {
                return;
            }

            // The update check runs only when CheckCustomPass accepts the fixed string passed
            // here; otherwise the click does nothing.
            if (EnterPasswordViewModel.Instance.CheckCustomPass("<CUSTOM_PASSWORD>"))
            {
                Global.mainForm.CheckUpdateVersion();
                return;
            }
        }

        /// <summary>
        /// Only a right-click copies, and it copies the untruncated id from the view model.
        /// </summary>
        private void appIdLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Clipboard.SetText(AppSettingViewModel.Instance.GetClientId());
            }
        }

        /// <summary>
        /// The modal dialog blocks until closed; afterwards the prompt's Value is read. The update
        /// is applied only when the trimmed value is non-blank and differs from the current id,
        /// then the label is refreshed.
        /// </summary>
        private void editAppIdIcon_Click(object sender, EventArgs e)
        {
            PromptUserControl promptUc = new PromptUserControl(StringResources.Find("EDIT_APP_ID"), StringResources.Find("APP_ID"), AppSettingViewModel.Instance.GetClientId(), false, false, 350, 150, false, true);

            DialogForm dialog = new DialogForm(promptUc, "SAVE", true, false, null);
            dialog.ShowDialog();

            if (!String.IsNullOrEmpty(promptUc.Value) && promptUc.Value.Trim().Length > 0 && promptUc.Value.Trim() != AppSettingViewModel.Instance.GetClientId())
            {
                AppSettingViewModel.Instance.UpdateAllClientId(promptUc.Value.Trim());
                this.ShowAppId();
                Forms.Notification.Success(StringResources.Find("SAVE_CONFIG_SUCCESS"), 5000);
            }

            // Both objects are disposed explicitly, because a form shown with ShowDialog is not
            // disposed when it closes.
            dialog.Dispose();
            promptUc.Dispose();
        }
    }
}
