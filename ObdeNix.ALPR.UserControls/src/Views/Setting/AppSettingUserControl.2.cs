/*
 * Shows and edits the application-wide settings: a from/to working time for each weekday, the
 * display style, the language and run-on-startup, with read-only license and version details
 * beside them. On construction the control fills the combo box lists, copies the shared
 * `AppSettingViewModel.Instance.Setting` into the controls, shows license and version, and
 * disables the working-time boxes for users without the matching permission. Saving runs the other
 * way: `GetInfoFromControls` builds a fresh `AppSetting` from the controls and hands it to
 * `SaveSetting`. The footer toolbar calls in for save (silent), apply (with a notification) and
 * close, which reloads the controls from the stored setting.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.LicenseKey.Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
	public class AppSettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
	{
		#region Properties

		public string Title => StringResources.Find("APP_SETTING");

		/// <summary>
		/// Constant true; nothing on this page changes it.
		/// </summary>
		public bool SaveChangedOnClose => true;

		#endregion

		#region Contructors
		public AppSettingUserControl()
		{
			Dock = DockStyle.Fill;
			InitializeComponent();
			// Must run after `InitializeComponent`, because every step reads or writes
			// designer-created controls.
			InitializeAll();
		}
		#endregion

		#region Methods

		private void InitializeAll()
		{
			// The combo boxes need their `DataSource` before `SetInfoToControls` sets
			// `SelectedIndex` from the stored values; reversing these two calls would select into
			// empty lists.
			SetComboboxData();
			SetInfoToControls();
			ShowLicenseInfo();
			ShowAppVersion();
			AssignUserPermission();
		}

		private void SetComboboxData()
		{
			var dataStyleSkin = AppSettingViewModel.Instance.GetStyles();
			styleCombobox.DataSource = dataStyleSkin;
			// A provisional index only; `SetInfoToControls` overwrites it straight away with the
			// index for the stored `IsDarkMode`.
			styleCombobox.SelectedIndex = AppSettingViewModel.Instance.GetStyleSelectedIndex(true);

			var dataLanguage = AppSettingViewModel.Instance.GetLanguages();
			languageCombobox.DataSource = dataLanguage;
			// Placeholder selection of the first language, replaced by `SetInfoToControls` using
			// the stored `Language`.
			languageCombobox.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs only once, from the constructor, so a license changed later is not reflected until
		/// the control is rebuilt.
		/// </summary>
		private void ShowLicenseInfo()
		{
			// With no license loaded, the two detail labels are hidden and the status label gets
			// the raw key text rather than a `StringResources` lookup.
			if (Global.LicenseKeyInfo == null)
			{
				licenseInfoLabel.Text = "NO_ACTIVATION";
				licensePlateDetectionLabel.Visible = false;
				numOfCamSupportLabel.Visible = false;
			}
			else
			{
				if (Global.LicenseKeyInfo.LicenseKeyInfo.LicenseUsedTime == LICENSE_USED_TIME_ENUM.FOREVER)
				{
					// The resolved `FOREVER` text is passed as the argument of the `ACTIVATED`
					// resource.
					licenseInfoLabel.Text = StringResources.Find("ACTIVATED", StringResources.Find("FOREVER"));
				}
                else
                {
					// The expiry string is parsed with the `ddMMyyyy` pattern and shown in the
					// localized `DISPLAY_DATE_FORMAT`. If parsing fails, nothing is assigned and
					// the label keeps its designer text.
					if(Utils.ConvertStringToDateTime(Global.LicenseKeyInfo.ExperimentDateExpires, "ddMMyyyy", out DateTime dateTime))
						licenseInfoLabel.Text = StringResources.Find("ACTIVATED", StringResources.Find("EXPIRATION_DATE", dateTime.ToString(StringResources.Find("DISPLAY_DATE_FORMAT"))));
				}

				licensePlateDetectionLabel.Text = StringResources.Find("LICENSE_PLATE_DETECTION", GetALPRCountryName());
				numOfCamSupportLabel.Text = StringResources.Find("NUM_OF_CAM_SUPPORT", Global.LicenseKeyInfo.LicenseKeyInfo.NumOfCameraSupport);
			}
		}

		/// <summary>
		/// Precondition: `Global.LicenseKeyInfo` is non-null; it is only called from the licensed
		/// branch of `ShowLicenseInfo`. Any country code other than the three handled here maps to
		/// `NOT_SUPPORT`.
		/// </summary>
		private string GetALPRCountryName()
		{
			if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.VIETNAM)
				return StringResources.Find("VIETNAM");
			else if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.JAPAN)
				return StringResources.Find("JAPAN");
			else if (Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.PHILIPPIN)
				return StringResources.Find("PHILIPPIN");
			else
				return StringResources.Find("NOT_SUPPORT");
		}

		private void ShowAppVersion()
		{
			appversionLabel.Text = StringResources.Find("APP_VERSION", Global.mainForm.CurrentVersion);
		}

		private void AssignUserPermission()
		{
			// Checked once at construction against the current login, so `CurrentUserLogin` must
			// already be set when this control is created.
			if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE))
			{
				foreach (Control control in workingTimeContainerPanel.Controls)
				{
					// Only children that are `TextBox` instances are disabled; the day labels in
					// the same panel are left alone.
					if (control is TextBox)
						control.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Returns false only when an exception is thrown. A `SaveSetting` result of false still
		/// returns true and merely suppresses the success notification.
		/// </summary>
		private bool SaveChanged(bool isShowNotification)
		{
			try
			{
				// Any exception from reading the controls or from saving is caught below and
				// reported through `Notification.Error`.
				var setting = GetInfoFromControls();
				if (AppSettingViewModel.Instance.SaveSetting(setting) && isShowNotification)
					Notification.ISuccess("SAVE_CHANGED", 5000);

				return true;
			}
			catch (Exception ex)
			{
				Notification.Error(ex, 5000);
				return false;
			}
		}

		private AppSetting GetInfoFromControls()
		{
			// Entries are assigned by `DayOfWeek` index, not added, so a fresh `AppSetting` must
			// already hold an entry for each of the seven days.
			var appSetting = new AppSetting();
			// Every box's text passes through `CheckWorkingTime` before it is stored, for both the
			// from and to value of each day.
			appSetting.WorkingTimeTimes[DayOfWeek.Sunday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(sunDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Sunday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(sunDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Monday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(monDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Monday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(monDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Tuesday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(tueDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Tuesday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(tueDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Wednesday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(wedDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Wednesday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(wedDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Thursday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(thuDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Thursday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(thuDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Friday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(friDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Friday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(friDayToTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Saturday].FromTime = AppSettingViewModel.Instance.CheckWorkingTime(satDayFromTimeTextBox.Text);
			appSetting.WorkingTimeTimes[DayOfWeek.Saturday].ToTime = AppSettingViewModel.Instance.CheckWorkingTime(satDayToTimeTextBox.Text);

			// If nothing is selected, or the item is not a `ComboboxItem<bool>`, `IsDarkMode`
			// keeps whatever the new `AppSetting` starts with; the language check below behaves
			// the same way.
			if (styleCombobox.SelectedItem is ComboboxItem<bool> style)
				appSetting.IsDarkMode = style.Value;

			if (languageCombobox.SelectedItem is ComboboxItem<LANGUAGE_ENUM> language)
				appSetting.Language = language.Value;

			appSetting.RunOnStartup = runOnStartupCheckbox.Checked;
			// These fields have no control on this page, so they are copied from the stored
			// setting to keep a save from resetting them.
			appSetting.ClientId = AppSettingViewModel.Instance.Setting.ClientId;
			appSetting.IsSendInfoToServer = AppSettingViewModel.Instance.Setting.IsSendInfoToServer;
			appSetting.LastLoginUserName = AppSettingViewModel.Instance.Setting.LastLoginUserName;

			return appSetting;
		}

		/// <summary>
		/// Called at construction and by `ReloadPage`; it overwrites any unsaved edits with the
		/// stored values.
		/// </summary>
		private void SetInfoToControls()
		{
			var appSetting = AppSettingViewModel.Instance.Setting;

			sunDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Sunday].FromTime;
			sunDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Sunday].ToTime;
			monDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Monday].FromTime;
			monDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Monday].ToTime;
			tueDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Tuesday].FromTime;
			tueDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Tuesday].ToTime;
			wedDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Wednesday].FromTime;
			wedDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Wednesday].ToTime;
			thuDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Thursday].FromTime;
			thuDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Thursday].ToTime;
			friDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Friday].FromTime;
			friDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Friday].ToTime;
			satDayFromTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Saturday].FromTime;
			satDayToTimeTextBox.Text = appSetting.WorkingTimeTimes[DayOfWeek.Saturday].ToTime;
			styleCombobox.SelectedIndex = AppSettingViewModel.Instance.GetStyleSelectedIndex(appSetting.IsDarkMode);
			languageCombobox.SelectedIndex = AppSettingViewModel.Instance.GetLanguageSelectedIndex(appSetting.Language);
			runOnStartupCheckbox.Checked = appSetting.RunOnStartup;
		}

		#endregion

		#region ISettingPageUserControl

		public void EnterPage()
		{

		}

		public void ExitPage()
		{

		}

		/// <summary>
		/// Never blocks navigation away from this page.
		/// </summary>
		public bool IsLeavePage()
		{
			return true;
		}
		#endregion

		#region ISettingFooterToolbarAction

		public bool SaveClicked()
		{
			// Saves without a success notification and passes `SaveChanged`'s result back to the
			// toolbar.
			return SaveChanged(false);
		}

		public void CloseClicked()
		{
			// Closing discards edits by reloading the controls from the stored setting.
			ReloadPage();
		}

		public void ReloadPage()
		{
			SetInfoToControls();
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
			// Same save as `SaveClicked`, but shows the success notification and discards the
			// result.
			SaveChanged(true);
		}

		public bool HasUpdatePermission()
		{
			// Always true regardless of user; the working-time restriction is applied only by
			// disabling text boxes in `AssignUserPermission`.
			return true;
		}
		#endregion

		private void updateLicenseKeyButton_Click(object sender, EventArgs e)
		{
			// Launches the activation app in the currently stored language, not the one selected
			// in the combo box.
			Global.OpenLicenseKeyActivationApp(AppSettingViewModel.Instance.Setting.Language);

			// Sets the flag directly on the shared setting and force-saves it, bypassing
			// `GetInfoFromControls`, so other unsaved edits on the page are not written by this
			// step.
			AppSettingViewModel.Instance.Setting.IsSendInfoToServer = true;
			AppSettingViewModel.Instance.SaveSettingForce();
		}

		private void checkUpdateVersionButton_Click(object sender, EventArgs e)
		{
			// The update check starts only if `CheckCustomPass` accepts the fixed string passed
			// here.
			if (EnterPasswordViewModel.Instance.CheckCustomPass("<custom-password>"))
				Global.mainForm.CheckUpdateVersion();
		}

		private void appversionLabel_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a right-button double-click copies the client id to the clipboard; other
			// buttons do nothing.
			if (e.Button == MouseButtons.Right)
				Clipboard.SetText(AppSettingViewModel.Instance.GetClientId());
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base disposal runs whether or not managed resources were released above.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.updateLicenseKeyButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
			this.licenseInfoLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.workingTimeContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
			this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.monDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.tueDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.wedDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.thuDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.friDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.satDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.sunDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.monDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.tueDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.wedDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.thuDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.sunDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.friDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.satDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.languageCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.styleCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.runOnStartupCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
			this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.settingGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.settingGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.settingGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.licensePlateDetectionLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.numOfCamSupportLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.appversionLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
			this.checkUpdateVersionButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
			this.workingTimeContainerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// updateLicenseKeyButton
			// 
			this.updateLicenseKeyButton.AutoSize = true;
			this.updateLicenseKeyButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.updateLicenseKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.updateLicenseKeyButton.Location = new System.Drawing.Point(448, 322);
			this.updateLicenseKeyButton.Name = "updateLicenseKeyButton";
			this.updateLicenseKeyButton.Size = new System.Drawing.Size(141, 25);
			this.updateLicenseKeyButton.TabIndex = 22;
			this.updateLicenseKeyButton.Text = "UPDATE_LICENSE_KEY";
			this.updateLicenseKeyButton.UseVisualStyleBackColor = true;
			this.updateLicenseKeyButton.Click += new System.EventHandler(this.updateLicenseKeyButton_Click);
			// 
			// licenseInfoLabel
			// 
			this.licenseInfoLabel.AutoSize = true;
			this.licenseInfoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.licenseInfoLabel.Location = new System.Drawing.Point(445, 248);
			this.licenseInfoLabel.Name = "licenseInfoLabel";
			this.licenseInfoLabel.Size = new System.Drawing.Size(93, 13);
			this.licenseInfoLabel.TabIndex = 21;
			this.licenseInfoLabel.Text = "NO_ACTIVATION";
			// 
			// workingTimeContainerPanel
			// 
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel2);
			this.workingTimeContainerPanel.Controls.Add(this.monDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.tueDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.wedDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel9);
			this.workingTimeContainerPanel.Controls.Add(this.thuDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel8);
			this.workingTimeContainerPanel.Controls.Add(this.friDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel7);
			this.workingTimeContainerPanel.Controls.Add(this.satDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel6);
			this.workingTimeContainerPanel.Controls.Add(this.sunDayFromTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel5);
			this.workingTimeContainerPanel.Controls.Add(this.monDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel4);
			this.workingTimeContainerPanel.Controls.Add(this.tueDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.wedDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.thuDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.sunDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.friDayToTimeTextBox);
			this.workingTimeContainerPanel.Controls.Add(this.satDayToTimeTextBox);
			this.workingTimeContainerPanel.Location = new System.Drawing.Point(28, 58);
			this.workingTimeContainerPanel.Name = "workingTimeContainerPanel";
			this.workingTimeContainerPanel.Size = new System.Drawing.Size(276, 187);
			this.workingTimeContainerPanel.TabIndex = 20;
			// 
			// settingSubGroupTitleLabel2
			// 
			this.settingSubGroupTitleLabel2.AutoSize = true;
			this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(3, 6);
			this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
			this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(54, 13);
			this.settingSubGroupTitleLabel2.TabIndex = 4;
			this.settingSubGroupTitleLabel2.Text = "MONDAY";
			// 
			// monDayFromTimeTextBox
			// 
			this.monDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.monDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.monDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.monDayFromTimeTextBox.IsFloat = false;
			this.monDayFromTimeTextBox.IsNumeric = false;
			this.monDayFromTimeTextBox.Location = new System.Drawing.Point(76, 4);
			this.monDayFromTimeTextBox.Name = "monDayFromTimeTextBox";
			this.monDayFromTimeTextBox.PlaceHolder = "";
			this.monDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.monDayFromTimeTextBox.TabIndex = 3;
			this.monDayFromTimeTextBox.Text = "06:00";
			// 
			// tueDayFromTimeTextBox
			// 
			this.tueDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.tueDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tueDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.tueDayFromTimeTextBox.IsFloat = false;
			this.tueDayFromTimeTextBox.IsNumeric = false;
			this.tueDayFromTimeTextBox.Location = new System.Drawing.Point(76, 30);
			this.tueDayFromTimeTextBox.Name = "tueDayFromTimeTextBox";
			this.tueDayFromTimeTextBox.PlaceHolder = "";
			this.tueDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.tueDayFromTimeTextBox.TabIndex = 5;
			this.tueDayFromTimeTextBox.Text = "06:00";
			// 
			// wedDayFromTimeTextBox
			// 
			this.wedDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.wedDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.wedDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.wedDayFromTimeTextBox.IsFloat = false;
			this.wedDayFromTimeTextBox.IsNumeric = false;
			this.wedDayFromTimeTextBox.Location = new System.Drawing.Point(76, 56);
			this.wedDayFromTimeTextBox.Name = "wedDayFromTimeTextBox";
			this.wedDayFromTimeTextBox.PlaceHolder = "";
			this.wedDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.wedDayFromTimeTextBox.TabIndex = 7;
			this.wedDayFromTimeTextBox.Text = "06:00";
			// 
			// settingSubGroupTitleLabel9
			// 
			this.settingSubGroupTitleLabel9.AutoSize = true;
			this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(3, 162);
			this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
			this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(52, 13);
			this.settingSubGroupTitleLabel9.TabIndex = 4;
			this.settingSubGroupTitleLabel9.Text = "SUNDAY";
			// 
			// thuDayFromTimeTextBox
			// 
			this.thuDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.thuDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.thuDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.thuDayFromTimeTextBox.IsFloat = false;
			this.thuDayFromTimeTextBox.IsNumeric = false;
			this.thuDayFromTimeTextBox.Location = new System.Drawing.Point(76, 82);
			this.thuDayFromTimeTextBox.Name = "thuDayFromTimeTextBox";
			this.thuDayFromTimeTextBox.PlaceHolder = "";
			this.thuDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.thuDayFromTimeTextBox.TabIndex = 9;
			this.thuDayFromTimeTextBox.Text = "06:00";
			// 
			// settingSubGroupTitleLabel8
			// 
			this.settingSubGroupTitleLabel8.AutoSize = true;
			this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(3, 136);
			this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
			this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(50, 13);
			this.settingSubGroupTitleLabel8.TabIndex = 4;
			this.settingSubGroupTitleLabel8.Text = "SATDAY";
			// 
			// friDayFromTimeTextBox
			// 
			this.friDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.friDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.friDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.friDayFromTimeTextBox.IsFloat = false;
			this.friDayFromTimeTextBox.IsNumeric = false;
			this.friDayFromTimeTextBox.Location = new System.Drawing.Point(76, 108);
			this.friDayFromTimeTextBox.Name = "friDayFromTimeTextBox";
			this.friDayFromTimeTextBox.PlaceHolder = "";
			this.friDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.friDayFromTimeTextBox.TabIndex = 11;
			this.friDayFromTimeTextBox.Text = "06:00";
			// 
			// settingSubGroupTitleLabel7
			// 
			this.settingSubGroupTitleLabel7.AutoSize = true;
			this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(3, 110);
			this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
			this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(46, 13);
			this.settingSubGroupTitleLabel7.TabIndex = 4;
			this.settingSubGroupTitleLabel7.Text = "FRIDAY";
			// 
			// satDayFromTimeTextBox
			// 
			this.satDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.satDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.satDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.satDayFromTimeTextBox.IsFloat = false;
			this.satDayFromTimeTextBox.IsNumeric = false;
			this.satDayFromTimeTextBox.Location = new System.Drawing.Point(76, 134);
			this.satDayFromTimeTextBox.Name = "satDayFromTimeTextBox";
			this.satDayFromTimeTextBox.PlaceHolder = "";
			this.satDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.satDayFromTimeTextBox.TabIndex = 13;
			this.satDayFromTimeTextBox.Text = "06:00";
			// 
			// settingSubGroupTitleLabel6
			// 
			this.settingSubGroupTitleLabel6.AutoSize = true;
			this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(3, 84);
			this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
			this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(52, 13);
			this.settingSubGroupTitleLabel6.TabIndex = 4;
			this.settingSubGroupTitleLabel6.Text = "THUDAY";
			// 
			// sunDayFromTimeTextBox
			// 
			this.sunDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.sunDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sunDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.sunDayFromTimeTextBox.IsFloat = false;
			this.sunDayFromTimeTextBox.IsNumeric = false;
			this.sunDayFromTimeTextBox.Location = new System.Drawing.Point(76, 160);
			this.sunDayFromTimeTextBox.Name = "sunDayFromTimeTextBox";
			this.sunDayFromTimeTextBox.PlaceHolder = "";
			this.sunDayFromTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.sunDayFromTimeTextBox.TabIndex = 15;
			this.sunDayFromTimeTextBox.Text = "06:00";
			// 
			// settingSubGroupTitleLabel5
			// 
			this.settingSubGroupTitleLabel5.AutoSize = true;
			this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(3, 58);
			this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
			this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(55, 13);
			this.settingSubGroupTitleLabel5.TabIndex = 4;
			this.settingSubGroupTitleLabel5.Text = "WEDDAY";
			// 
			// monDayToTimeTextBox
			// 
			this.monDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.monDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.monDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.monDayToTimeTextBox.IsFloat = false;
			this.monDayToTimeTextBox.IsNumeric = false;
			this.monDayToTimeTextBox.Location = new System.Drawing.Point(170, 4);
			this.monDayToTimeTextBox.Name = "monDayToTimeTextBox";
			this.monDayToTimeTextBox.PlaceHolder = "";
			this.monDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.monDayToTimeTextBox.TabIndex = 4;
			this.monDayToTimeTextBox.Text = "22:00";
			// 
			// settingSubGroupTitleLabel4
			// 
			this.settingSubGroupTitleLabel4.AutoSize = true;
			this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(3, 32);
			this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
			this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(51, 13);
			this.settingSubGroupTitleLabel4.TabIndex = 4;
			this.settingSubGroupTitleLabel4.Text = "TUEDAY";
			// 
			// tueDayToTimeTextBox
			// 
			this.tueDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.tueDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tueDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.tueDayToTimeTextBox.IsFloat = false;
			this.tueDayToTimeTextBox.IsNumeric = false;
			this.tueDayToTimeTextBox.Location = new System.Drawing.Point(170, 30);
			this.tueDayToTimeTextBox.Name = "tueDayToTimeTextBox";
			this.tueDayToTimeTextBox.PlaceHolder = "";
			this.tueDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.tueDayToTimeTextBox.TabIndex = 6;
			this.tueDayToTimeTextBox.Text = "22:00";
			// 
			// wedDayToTimeTextBox
			// 
			this.wedDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.wedDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.wedDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.wedDayToTimeTextBox.IsFloat = false;
			this.wedDayToTimeTextBox.IsNumeric = false;
			this.wedDayToTimeTextBox.Location = new System.Drawing.Point(170, 56);
			this.wedDayToTimeTextBox.Name = "wedDayToTimeTextBox";
			this.wedDayToTimeTextBox.PlaceHolder = "";
			this.wedDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.wedDayToTimeTextBox.TabIndex = 8;
			this.wedDayToTimeTextBox.Text = "22:00";
			// 
			// thuDayToTimeTextBox
			// 
			this.thuDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.thuDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.thuDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.thuDayToTimeTextBox.IsFloat = false;
			this.thuDayToTimeTextBox.IsNumeric = false;
			this.thuDayToTimeTextBox.Location = new System.Drawing.Point(170, 82);
			this.thuDayToTimeTextBox.Name = "thuDayToTimeTextBox";
			this.thuDayToTimeTextBox.PlaceHolder = "";
			this.thuDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.thuDayToTimeTextBox.TabIndex = 10;
			this.thuDayToTimeTextBox.Text = "22:00";
			// 
			// sunDayToTimeTextBox
			// 
			this.sunDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.sunDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sunDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.sunDayToTimeTextBox.IsFloat = false;
			this.sunDayToTimeTextBox.IsNumeric = false;
			this.sunDayToTimeTextBox.Location = new System.Drawing.Point(170, 160);
			this.sunDayToTimeTextBox.Name = "sunDayToTimeTextBox";
			this.sunDayToTimeTextBox.PlaceHolder = "";
			this.sunDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.sunDayToTimeTextBox.TabIndex = 16;
			this.sunDayToTimeTextBox.Text = "22:00";
			// 
			// friDayToTimeTextBox
			// 
			this.friDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.friDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.friDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.friDayToTimeTextBox.IsFloat = false;
			this.friDayToTimeTextBox.IsNumeric = false;
			this.friDayToTimeTextBox.Location = new System.Drawing.Point(170, 108);
			this.friDayToTimeTextBox.Name = "friDayToTimeTextBox";
			this.friDayToTimeTextBox.PlaceHolder = "";
			this.friDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.friDayToTimeTextBox.TabIndex = 12;
			this.friDayToTimeTextBox.Text = "22:00";
			// 
			// satDayToTimeTextBox
			// 
			this.satDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.satDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.satDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.satDayToTimeTextBox.IsFloat = false;
			this.satDayToTimeTextBox.IsNumeric = false;
			this.satDayToTimeTextBox.Location = new System.Drawing.Point(170, 134);
			this.satDayToTimeTextBox.Name = "satDayToTimeTextBox";
			this.satDayToTimeTextBox.PlaceHolder = "";
			this.satDayToTimeTextBox.Size = new System.Drawing.Size(71, 20);
			this.satDayToTimeTextBox.TabIndex = 14;
			this.satDayToTimeTextBox.Text = "22:00";
			// 
			// languageCombobox
			// 
			this.languageCombobox.AllText = null;
			this.languageCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.languageCombobox.DataSource = null;
			this.languageCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.languageCombobox.IsCenterText = false;
			this.languageCombobox.IsMultiple = false;
			this.languageCombobox.Location = new System.Drawing.Point(35, 410);
			this.languageCombobox.Name = "languageCombobox";
			this.languageCombobox.NoneText = "";
			this.languageCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.languageCombobox.SelectedIndex = -1;
			this.languageCombobox.SelectedItems = null;
			this.languageCombobox.Size = new System.Drawing.Size(173, 20);
			this.languageCombobox.TabIndex = 19;
			// 
			// styleCombobox
			// 
			this.styleCombobox.AllText = null;
			this.styleCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.styleCombobox.DataSource = null;
			this.styleCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.styleCombobox.IsCenterText = false;
			this.styleCombobox.IsMultiple = false;
			this.styleCombobox.Location = new System.Drawing.Point(35, 346);
			this.styleCombobox.Name = "styleCombobox";
			this.styleCombobox.NoneText = "";
			this.styleCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.styleCombobox.SelectedIndex = -1;
			this.styleCombobox.SelectedItems = null;
			this.styleCombobox.Size = new System.Drawing.Size(173, 20);
			this.styleCombobox.TabIndex = 18;
			// 
			// runOnStartupCheckbox
			// 
			this.runOnStartupCheckbox.AutoSize = true;
			this.runOnStartupCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.runOnStartupCheckbox.Location = new System.Drawing.Point(35, 285);
			this.runOnStartupCheckbox.Name = "runOnStartupCheckbox";
			this.runOnStartupCheckbox.Size = new System.Drawing.Size(141, 17);
			this.runOnStartupCheckbox.TabIndex = 17;
			this.runOnStartupCheckbox.Text = "AUTO_RUN_APP_CHK";
			this.runOnStartupCheckbox.UseVisualStyleBackColor = true;
			// 
			// settingSubGroupTitleLabel3
			// 
			this.settingSubGroupTitleLabel3.AutoSize = true;
			this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(21, 40);
			this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
			this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(127, 13);
			this.settingSubGroupTitleLabel3.TabIndex = 3;
			this.settingSubGroupTitleLabel3.Text = "WORKING_TIME_DESC";
			// 
			// settingGroupTitleLabel4
			// 
			this.settingGroupTitleLabel4.AutoSize = true;
			this.settingGroupTitleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.settingGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.settingGroupTitleLabel4.Location = new System.Drawing.Point(21, 383);
			this.settingGroupTitleLabel4.Name = "settingGroupTitleLabel4";
			this.settingGroupTitleLabel4.Size = new System.Drawing.Size(93, 17);
			this.settingGroupTitleLabel4.TabIndex = 0;
			this.settingGroupTitleLabel4.Text = "LANGUAGE";
			// 
			// settingGroupTitleLabel5
			// 
			this.settingGroupTitleLabel5.AutoSize = true;
			this.settingGroupTitleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.settingGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.settingGroupTitleLabel5.Location = new System.Drawing.Point(423, 217);
			this.settingGroupTitleLabel5.Name = "settingGroupTitleLabel5";
			this.settingGroupTitleLabel5.Size = new System.Drawing.Size(138, 17);
			this.settingGroupTitleLabel5.TabIndex = 0;
			this.settingGroupTitleLabel5.Text = "ACTIVATION_APP";
			// 
			// settingGroupTitleLabel3
			// 
			this.settingGroupTitleLabel3.AutoSize = true;
			this.settingGroupTitleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.settingGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.settingGroupTitleLabel3.Location = new System.Drawing.Point(20, 319);
			this.settingGroupTitleLabel3.Name = "settingGroupTitleLabel3";
			this.settingGroupTitleLabel3.Size = new System.Drawing.Size(57, 17);
			this.settingGroupTitleLabel3.TabIndex = 0;
			this.settingGroupTitleLabel3.Text = "STYLE";
			// 
			// settingGroupTitleLabel2
			// 
			this.settingGroupTitleLabel2.AutoSize = true;
			this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.settingGroupTitleLabel2.Location = new System.Drawing.Point(20, 258);
			this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
			this.settingGroupTitleLabel2.Size = new System.Drawing.Size(132, 17);
			this.settingGroupTitleLabel2.TabIndex = 0;
			this.settingGroupTitleLabel2.Text = "AUTO_RUN_APP";
			// 
			// settingGroupTitleLabel1
			// 
			this.settingGroupTitleLabel1.AutoSize = true;
			this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.settingGroupTitleLabel1.Location = new System.Drawing.Point(20, 15);
			this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
			this.settingGroupTitleLabel1.Size = new System.Drawing.Size(179, 17);
			this.settingGroupTitleLabel1.TabIndex = 0;
			this.settingGroupTitleLabel1.Text = "WORKING_TIME_TITLE";
			// 
			// licensePlateDetectionLabel
			// 
			this.licensePlateDetectionLabel.AutoSize = true;
			this.licensePlateDetectionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.licensePlateDetectionLabel.Location = new System.Drawing.Point(445, 273);
			this.licensePlateDetectionLabel.Name = "licensePlateDetectionLabel";
			this.licensePlateDetectionLabel.Size = new System.Drawing.Size(160, 13);
			this.licensePlateDetectionLabel.TabIndex = 21;
			this.licensePlateDetectionLabel.Text = "LICENSE_PLATE_DETECTION";
			// 
			// numOfCamSupportLabel
			// 
			this.numOfCamSupportLabel.AutoSize = true;
			this.numOfCamSupportLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
			this.numOfCamSupportLabel.Location = new System.Drawing.Point(445, 297);
			this.numOfCamSupportLabel.Name = "numOfCamSupportLabel";
			this.numOfCamSupportLabel.Size = new System.Drawing.Size(139, 13);
			this.numOfCamSupportLabel.TabIndex = 21;
			this.numOfCamSupportLabel.Text = "NUM_OF_CAM_SUPPORT";
			// 
			// appversionLabel
			// 
			this.appversionLabel.AutoSize = true;
			this.appversionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.appversionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
			this.appversionLabel.Location = new System.Drawing.Point(423, 380);
			this.appversionLabel.Name = "appversionLabel";
			this.appversionLabel.Size = new System.Drawing.Size(115, 17);
			this.appversionLabel.TabIndex = 0;
			this.appversionLabel.Text = "APP_VERSION";
			this.appversionLabel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.appversionLabel_MouseDoubleClick);
			// 
			// checkUpdateVersionButton
			// 
			this.checkUpdateVersionButton.AutoSize = true;
			this.checkUpdateVersionButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
			this.checkUpdateVersionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkUpdateVersionButton.Location = new System.Drawing.Point(448, 404);
			this.checkUpdateVersionButton.Name = "checkUpdateVersionButton";
			this.checkUpdateVersionButton.Size = new System.Drawing.Size(159, 25);
			this.checkUpdateVersionButton.TabIndex = 22;
			this.checkUpdateVersionButton.Text = "CHECK_UPDATE_VERSION";
			this.checkUpdateVersionButton.UseVisualStyleBackColor = true;
			this.checkUpdateVersionButton.Click += new System.EventHandler(this.checkUpdateVersionButton_Click);
			// 
			// AppSettingUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkUpdateVersionButton);
			this.Controls.Add(this.updateLicenseKeyButton);
			this.Controls.Add(this.numOfCamSupportLabel);
			this.Controls.Add(this.licensePlateDetectionLabel);
			this.Controls.Add(this.licenseInfoLabel);
			this.Controls.Add(this.workingTimeContainerPanel);
			this.Controls.Add(this.languageCombobox);
			this.Controls.Add(this.styleCombobox);
			this.Controls.Add(this.runOnStartupCheckbox);
			this.Controls.Add(this.settingSubGroupTitleLabel3);
			this.Controls.Add(this.settingGroupTitleLabel4);
			this.Controls.Add(this.appversionLabel);
			this.Controls.Add(this.settingGroupTitleLabel5);
			this.Controls.Add(this.settingGroupTitleLabel3);
			this.Controls.Add(this.settingGroupTitleLabel2);
			this.Controls.Add(this.settingGroupTitleLabel1);
			this.Name = "AppSettingUserControl";
			this.Size = new System.Drawing.Size(704, 463);
			this.workingTimeContainerPanel.ResumeLayout(false);
			this.workingTimeContainerPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
		private CustomControls.FormControls.CustomTextBox monDayFromTimeTextBox;
		/// <summary>
		/// Day labels are numbered in on-screen order, from Monday in label2 to Sunday in label9,
		/// except label3, which holds the working-time description outside the panel.
		/// </summary>
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
		private CustomControls.FormControls.CustomTextBox monDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
		private CustomControls.FormControls.CustomTextBox tueDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox tueDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
		private CustomControls.FormControls.CustomTextBox wedDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox wedDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
		private CustomControls.FormControls.CustomTextBox thuDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox thuDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
		private CustomControls.FormControls.CustomTextBox friDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox friDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
		private CustomControls.FormControls.CustomTextBox satDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox satDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
		private CustomControls.FormControls.CustomTextBox sunDayFromTimeTextBox;
		private CustomControls.FormControls.CustomTextBox sunDayToTimeTextBox;
		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
		private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
		private CustomControls.FormControls.SettingCheckBox runOnStartupCheckbox;
		private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel3;
		private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel4;
		private CustomControls.FormControls.CustomCombobox styleCombobox;
		private CustomControls.FormControls.CustomCombobox languageCombobox;
		/// <summary>
		/// Holds the fourteen working-time text boxes and their seven day labels;
		/// `AssignUserPermission` walks its `Controls` collection.
		/// </summary>
		private CustomControls.BufferControls.BufferPanel workingTimeContainerPanel;
		private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel5;
		/// <summary>
		/// Starts with the designer text `NO_ACTIVATION` and keeps it if the expiry date cannot be
		/// parsed.
		/// </summary>
		private CustomControls.FormControls.SettingSubGroupTitleLabel licenseInfoLabel;
		private CustomControls.FormControls.SettingButton updateLicenseKeyButton;
		private CustomControls.FormControls.SettingSubGroupTitleLabel licensePlateDetectionLabel;
		private CustomControls.FormControls.SettingSubGroupTitleLabel numOfCamSupportLabel;
		private CustomControls.FormControls.SettingGroupTitleLabel appversionLabel;
		private CustomControls.FormControls.SettingButton checkUpdateVersionButton;
	}
}
