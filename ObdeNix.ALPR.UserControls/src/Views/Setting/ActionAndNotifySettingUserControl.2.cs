/*
 * Backs the action-and-notification settings page, which covers outgoing mail, per-event email and
 * Telegram recipient lists, window popups, audio alarms and text-to-speech options. The
 * constructor fills the customer-type and language comboboxes, then copies the stored setting into
 * the controls, and only then hooks the language handler. Saving reads every control back into a
 * new ActionAndNotifySetting and hands it to the view model; reloading and closing copy the stored
 * setting back over any unsaved edits. Customer-type selections travel as comma-joined integer
 * strings, and the TTS checkbox decides whether the speech controls can be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public partial class ActionAndNotifySettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Guards the one-time setup in EnterPage, so returning to the page does not reset the test
        /// sentence or the placeholders.
        /// </summary>
        private bool isInit = false;

        public ActionAndNotifySettingUserControl()
        {
            Dock = DockStyle.Fill;
            // InitializeAll needs the designer-created controls, so it must run after this call.
            InitializeComponent();

            InitializeAll();
        }

        #region Initialize

        private void InitializeAll()
        {
            // Data sources come first: SetInfoToControls calls GetSelectedItems, which reads each
            // combobox's DataSource to rebuild the stored selection.
            this.InitializeCombobox();
            this.SetInfoToControls();
            // The handler is attached last, so SelectedIndex changes made during start-up do not
            // rewrite the test sentence.
            AssignEventHandle();
        }

        private void InitializeCombobox()
        {
            this.checkInAudioAlarmCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkInAudioAlarmCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            // Starts with every customer type selected; SetInfoToControls then narrows the
            // selection to the stored values.
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            this.checkOutAudioAlarmCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkOutAudioAlarmCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            this.checkInEmailCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkInEmailCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            this.checkInEmailCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            this.checkOutEmailCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkOutEmailCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            this.checkOutEmailCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            this.checkInTelegramCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkInTelegramCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            this.checkInTelegramCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            this.checkOutTelegramCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            this.checkOutTelegramCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            this.checkOutTelegramCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            speakLanguageCombobox.DataSource = ActionAndNotifySettingViewModel.Instance.GetSpeakLanguages();
            // Sets a provisional index from the application language; SetInfoToControls replaces
            // it with the stored SpeakLanguage.
            speakLanguageCombobox.SelectedIndex = ActionAndNotifySettingViewModel.Instance.GetLanguageSelectedIndex(AppSettingViewModel.Instance.Setting.Language);
        }

        private void AssignEventHandle()
        {
            speakLanguageCombobox.SelectedIndexChanged += SpeakLanguageCombobox_SelectedIndexChanged;
        }

        private void SpeakLanguageCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the test sentence with a sample in the chosen language. A language other
            // than these three leaves the current text unchanged.
            var language = GetSpeakLanguage();
            if (language == LANGUAGE_ENUM.JAPANESE)
            {
                testSpeakContentTextBox.Text = "ただ今、車両課さん担当の、テストさま、ごらいてんです。";
                return;
            }

            if (language == LANGUAGE_ENUM.VIETNAMESE)
            {
                testSpeakContentTextBox.Text = "Khách hàng Nguyễn Văn A vừa tới showroom";
                return;
            }

            if (language == LANGUAGE_ENUM.ENGLISH)
            {
                testSpeakContentTextBox.Text = "Customer David just arrived at the showroom";
            }
        }

        #endregion Initialize

        #region Private method

        /// <summary>
        /// Returns false only when an exception is caught and reported. The result of SaveSetting
        /// only decides whether the success notification is shown.
        /// </summary>
        private bool SaveChanged(bool isShowNotification)
        {
            try
            {
                // A user without update permission has the form reset to the stored setting, and
                // the call still returns true, so the caller continues as if the save succeeded.
                if (!HasUpdatePermission())
                {
                    SetInfoToControls();
                    return true;
                }

                var info = GetInfoFromControls();
                var success = ActionAndNotifySettingViewModel.Instance.SaveSetting(info);

                // ApplyButtonClicked passes true and gets the notification; SaveClicked and the
                // test-speak button pass false and save silently.
                if (success && isShowNotification)
                    Forms.Notification.ISuccess("SAVE_CHANGED");

                return true;
            }
            catch (Exception ex)
            {
                Forms.Notification.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh setting object from the current state of every control; nothing is read
        /// from the stored setting.
        /// </summary>
        private ActionAndNotifySetting GetInfoFromControls()
        {
            // MailPort falls back to 465 when the port text does not parse or is empty.
            return new ActionAndNotifySetting
            {
                MailServer = this.mailServerAddressTextBox.GetText().Trim(),
                MailPort = Utils.ParseInt(this.mailServerPortTextBox.GetText(), 465),
                MailUserName = this.mailUserNameTextBox.GetText(),
                MailPassword = this.mailPasswordTextBox.GetText(),
                MailFrom = this.mailFromTextBox.GetText(),
                MailSenderName = this.mailSenderNameTextBox.GetText(),

                CheckInEmails = ActionAndNotifySettingViewModel.Instance.ConvertStringToEmails(this.checkInEmailListTextBox.Text.Trim()),
                CheckInEmailCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkInEmailCustomerTypeCombobox),

                CheckOutEmails = ActionAndNotifySettingViewModel.Instance.ConvertStringToEmails(this.checkOutEmailListTextBox.Text.Trim()),
                CheckOutEmailCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkOutEmailCustomerTypeCombobox),

                CheckInTelegramAccounts = ActionAndNotifySettingViewModel.Instance.ConvertStringToStringFormat(this.checkInTelegramAccountListTextBox.Text.Trim()),
                CheckInTelegramCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkInTelegramCustomerTypeCombobox),

                CheckOutTelegramAccounts = ActionAndNotifySettingViewModel.Instance.ConvertStringToStringFormat(this.checkOutTelegramAccountListTextBox.Text.Trim()),
                CheckOutTelegramCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkOutTelegramCustomerTypeCombobox),

                EnableCheckInWindowNotify = this.enableWindowPopupNotifyWhenCheckInCheckBox.Checked,
                EnableCheckOutWindowNotify = this.enableWindowPopupNotifyWhenCheckOutCheckBox.Checked,

                EnableCheckInAudioAlarm = this.enablePlayAudioAlarmWhenCheckInCheckBox.Checked,
                CheckInAudioFile = this.checkInAudioAlarmFileButton.Tag == null ? "default" : this.checkInAudioAlarmFileButton.Tag.ToString(),
                CheckInAudioCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkInAudioAlarmCustomerTypeCombobox),

                EnableCheckOutAudioAlarm = this.enablePlayAudioAlarmWhenCheckOutCheckBox.Checked,
                CheckOutAudioFile = this.checkOutAudioAlarmFileButton.Tag == null ? "default" : this.checkOutAudioAlarmFileButton.Tag.ToString(),
                CheckOutAudioCustomerTypes = this.GetSelectedCustomerTypesStringFormat(this.checkOutAudioAlarmCustomerTypeCombobox),
                EnableTTSServer = this.enableTTSServerCheckBox.Checked,

                SpeakLanguage = (int) ((speakLanguageCombobox.SelectedItem as ComboboxItem<LANGUAGE_ENUM>).Value),
                SpeakContent = speakContentTextBox.Text.Trim(),
                SpeakSpeed = speakSpeedTrackBar.Value,
                NotSpeakContent = notSpeakContentCheckBox.Checked,
                AutoSpeakWhenCheckIn = speakWhenCheckInCheckBox.Checked,
                AutoSpeakWhenCheckOut = speakWhenCheckOutCheckBox.Checked,

                EnableSpeakFromAnotherServer = speakFromAnotherServerCheckBox.Checked,
                SpeakFromAnotherServerAddress = speakFromAnotherServerTextBox.Text.Trim()
            };
        }

        /// <summary>
        /// Copies the view model's stored setting into every control. The constructor, a user
        /// without update permission, and ReloadPage all use it to discard unsaved edits.
        /// </summary>
        private void SetInfoToControls()
        {
            var info = ActionAndNotifySettingViewModel.Instance.Setting;

            this.mailServerAddressTextBox.Text = info.MailServer;
            this.mailServerPortTextBox.Text = info.MailPort.ToString();
            this.mailUserNameTextBox.Text = info.MailUserName;
            this.mailPasswordTextBox.Text = info.MailPassword;
            this.mailFromTextBox.Text = info.MailFrom;
            this.mailSenderNameTextBox.Text = info.MailSenderName;

            // Lists are shown one entry per line; GetInfoFromControls converts the edited text
            // back through the view model.
            this.checkInEmailListTextBox.Text = string.Join("\n", info.CheckInEmails);
            this.checkInEmailCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkInEmailCustomerTypeCombobox, info.CheckInEmailCustomerTypes);

            this.checkOutEmailListTextBox.Text = string.Join("\n", info.CheckOutEmails);
            this.checkOutEmailCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkOutEmailCustomerTypeCombobox, info.CheckOutEmailCustomerTypes);

            this.checkInTelegramAccountListTextBox.Text = string.Join("\n", info.CheckInTelegramAccounts);
            this.checkInTelegramCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkInTelegramCustomerTypeCombobox, info.CheckInTelegramCustomerTypes);

            this.checkOutTelegramAccountListTextBox.Text = string.Join("\n", info.CheckOutTelegramAccounts);
            this.checkOutTelegramCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkOutTelegramCustomerTypeCombobox, info.CheckOutTelegramCustomerTypes);

            this.enableWindowPopupNotifyWhenCheckInCheckBox.Checked = info.EnableCheckInWindowNotify;
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Checked = info.EnableCheckOutWindowNotify;

            this.enablePlayAudioAlarmWhenCheckInCheckBox.Checked = info.EnableCheckInAudioAlarm;
            // The audio file buttons carry the chosen file in Tag. GetInfoFromControls writes
            // "default" when a Tag is null.
            this.checkInAudioAlarmFileButton.Tag = info.CheckInAudioFile;
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkInAudioAlarmCustomerTypeCombobox, info.CheckInAudioCustomerTypes);

            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Checked = info.EnableCheckOutAudioAlarm;
            this.checkOutAudioAlarmFileButton.Tag = info.CheckOutAudioFile;
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = this.GetSelectedItems(checkOutAudioAlarmCustomerTypeCombobox, info.CheckOutAudioCustomerTypes);

            enableTTSServerCheckBox.Checked = info.EnableTTSServer;
            speakLanguageCombobox.SelectedIndex = ActionAndNotifySettingViewModel.Instance.GetLanguageSelectedIndex((LANGUAGE_ENUM) info.SpeakLanguage);
            // This repeats the work of enableTTSServerCheckBox_CheckedChanged, because that event
            // fires only when Checked actually changes. Without these lines, reloading an
            // unchanged value would leave the enabled states wrong.
            speakLanguageCombobox.Enabled = enableTTSServerCheckBox.Checked;
            speakContentTextBox.Text = info.SpeakContent;
            speakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            // The track bar throws if the stored speed lies outside its range, which runs from -10
            // up to the default WinForms maximum of 10, since no maximum is set.
            speakSpeedTrackBar.Value = info.SpeakSpeed;
            speakSpeedTrackBar.Enabled = enableTTSServerCheckBox.Checked;
            notSpeakContentCheckBox.Checked = info.NotSpeakContent;
            speakWhenCheckInCheckBox.Checked = info.AutoSpeakWhenCheckIn;
            // AutoCheck is used instead of Enabled, so the auto-speak boxes keep showing their
            // stored state but cannot be toggled while TTS is off.
            speakWhenCheckInCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakWhenCheckOutCheckBox.Checked = info.AutoSpeakWhenCheckOut;
            speakWhenCheckOutCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            testSpeakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;

            speakFromAnotherServerCheckBox.Checked = info.EnableSpeakFromAnotherServer;
            speakFromAnotherServerTextBox.Text = info.SpeakFromAnotherServerAddress;
            // The address box follows its own checkbox rather than the TTS checkbox.
            speakFromAnotherServerTextBox.Enabled = speakFromAnotherServerCheckBox.Checked;
            settingButton1.Enabled = enableTTSServerCheckBox.Checked;
        }

        /// <summary>
        /// Rebuilds a selection from a stored string. If the view model parses it to the values 1
        /// and 3, only the items whose enum value casts to 1 or 3 are returned. A null or empty
        /// parse returns every item, so no stored filter shows as all types selected.
        /// </summary>
        private List<ComboboxItem<CUSTOMER_TYPE_ENUM>> GetSelectedItems(CustomControls.FormControls.CustomCombobox cbb, string values)
        {
            var datasource = cbb.DataSource as List<ComboboxItem<CUSTOMER_TYPE_ENUM>>;
            var results = new List<ComboboxItem<CUSTOMER_TYPE_ENUM>>();
            var valueItems = ActionAndNotifySettingViewModel.Instance.ConvertStringToListInt(values);

            foreach (var item in datasource)
            {
                if (valueItems == null || valueItems.Count == 0 || valueItems.Contains((int) item.Value))
                    results.Add(item);
            }

            return results;
        }

        /// <summary>
        /// Turns the combobox selection into a comma-joined string of enum integers. For example,
        /// selected types casting to 1 and 2 give "1,2".
        /// </summary>
        private string GetSelectedCustomerTypesStringFormat(CustomControls.FormControls.CustomCombobox cbb)
        {
            var datasource = cbb.DataSource as List<ComboboxItem<CUSTOMER_TYPE_ENUM>>;
            // A combobox whose data source is not a customer-type list yields an empty string.
            if (datasource == null)
                return string.Empty;

            var values = cbb.GetValues<CUSTOMER_TYPE_ENUM>();
            // When the combobox reports no values, every type in the data source is written, which
            // matches the all-selected default.
            if (values == null)
            {
                values = new List<CUSTOMER_TYPE_ENUM>();
                foreach (var item in datasource)
                {
                    values.Add(item.Value);
                }
            }

            var results = new List<int>();
            foreach (var type in values)
            {
                results.Add((int) type);
            }

            return string.Join(",", results);
        }

        #endregion Private method

        #region ISettingPageUserControl members

        /// <summary>
        ///     Get title user control
        /// </summary>
        public string Title => StringResources.Find("ACTION_NOTIFY_SETTING");

        /// <summary>
        /// Always true; the page reports that it should be saved when closed.
        /// </summary>
        public bool SaveChangedOnClose => true;

        /// <summary>
        ///     Apply setting button clicked
        /// </summary>
        public void ApplyButtonClicked()
        {
            // The boolean result is ignored here; failures are already shown by SaveChanged.
            SaveChanged(true);
        }

        /// <summary>
        ///     Cancel changed button clicked
        /// </summary>
        public void CancelClicked()
        {
        }

        /// <summary>
        ///     Close button clicked
        /// </summary>
        public void CloseClicked()
        {
            // Closing restores the stored setting, so edits that were not saved are dropped from
            // the controls.
            ReloadPage();
        }

        /// <summary>
        ///     Reload page
        /// </summary>
        public void ReloadPage()
        {
            SetInfoToControls();
        }

        /// <summary>
        ///     Enter setting page
        /// </summary>
        public void EnterPage()
        {
            // This block runs only on the first entry. Later entries keep whatever the user typed.
            if (!this.isInit)
            {
                // A non-empty starting value that stays in place when the current language matches
                // none of the handler's three cases.
                testSpeakContentTextBox.Text = ".";

                // Default language
                SpeakLanguageCombobox_SelectedIndexChanged(null, EventArgs.Empty);

                // Only these six mail boxes get their placeholder restored when empty.
                foreach (var box in new[] { mailFromTextBox, mailSenderNameTextBox, mailUserNameTextBox, mailPasswordTextBox, mailServerAddressTextBox, mailServerPortTextBox })
                {
                    // A stored value is kept; only an empty box shows its placeholder.
                    if (box.Text.Length == 0)
                        box.SetPlaceHolder();
                }

                // Set last, so the whole block runs once per control instance.
                this.isInit = true;
            }
        }

        /// <summary>
        ///     Exit setting page
        /// </summary>
        public void ExitPage()
        {
        }

        #endregion ISettingPageUserControl members

        #region ISettingFooterToolbarAction members

        /// <summary>
        /// Always allows cancelling.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Always allows leaving the page.
        /// </summary>
        public bool IsLeavePage()
        {
            return true;
        }

        public bool SaveClicked()
        {
            // Passes on SaveChanged's result: false only after a caught exception.
            return SaveChanged(false);
        }

        public bool HasUpdatePermission()
        {
            // SaveChanged checks this permission before writing anything.
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(Base.USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE);
        }

        #endregion ISettingFooterToolbarAction memebers

        private void ActionAndNotifySettingUserControl_Load(object sender, EventArgs e)
        {
        }

        private void enableTTSServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the enabling logic in SetInfoToControls whenever the user toggles TTS.
            speakLanguageCombobox.Enabled = enableTTSServerCheckBox.Checked;
            speakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            speakSpeedTrackBar.Enabled = enableTTSServerCheckBox.Checked;
            speakWhenCheckInCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakWhenCheckOutCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            testSpeakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            settingButton1.Enabled = enableTTSServerCheckBox.Checked;
        }

        private void settingButton1_Click(object sender, EventArgs e)
        {
            // The text and language are read before saving, because for a user without permission
            // SaveChanged resets the controls to the stored setting.
            var speakContent = testSpeakContentTextBox.GetText().Trim();
            var language = GetSpeakLanguage();

            // The current form is saved silently first, then the test sentence is spoken with the
            // track bar's speed and the language as an integer.
            SaveChanged(false);
            TTSService.Instance.Speak(speakContent, null, speakSpeedTrackBar.Value, (int) language);
        }

        private LANGUAGE_ENUM GetSpeakLanguage()
        {
            // Falls back to the application's language when nothing is selected or the selection
            // is UNKNOWN.
            var selectedLanguage = speakLanguageCombobox.SelectedItem as ComboboxItem<LANGUAGE_ENUM>;
            if (selectedLanguage == null || selectedLanguage.Value == LANGUAGE_ENUM.UNKNOWN)
                return AppSettingViewModel.Instance.Setting.Language;

            return selectedLanguage.Value;
        }

        private void speakFromAnotherServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The address box can be edited only while the other-server option is checked.
            speakFromAnotherServerTextBox.Enabled = speakFromAnotherServerCheckBox.Checked;
        }
    }
}
