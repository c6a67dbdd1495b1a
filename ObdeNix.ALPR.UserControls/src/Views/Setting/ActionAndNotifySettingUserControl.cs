/*
 * A settings page for check-in and check-out notifications: mail server details, email and
 * Telegram recipient lists each filtered by customer type, popup and audio alarms, per-camera
 * auto-speak, and text-to-speech options including remote servers, a proxy flag and forwarding to
 * other apps. Construction fills the combo boxes, adds the proxy check box, loads the controls
 * from a setting and only then attaches the handlers. SaveChanged is the single write path: it
 * checks permission, builds a fresh ActionAndNotifySetting from the controls and hands it to the
 * view model. Apply, Save, the send-to-app dialog and both test buttons all go through it.
 * Customer-type filters are stored as comma-separated integers and read back by GetSelectedItems,
 * where an empty list means every type.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public partial class ActionAndNotifySettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// When set by the second constructor, SetInfoToControls reads this object instead of the
        /// view model's stored setting, and the speak-test button is kept disabled on load.
        /// </summary>
        ActionAndNotifySetting _setting = null;
        /// <summary>
        /// Forwarding targets and the local-speech flag are not bound to any control;
        /// SetInfoToControls loads them, the send-to-app dialog replaces them, and
        /// GetInfoFromControls writes them back unchanged.
        /// </summary>
        private List<SendToOtherAppSetting> _sendToOtherApps;
        private bool _noSpeakInThisComputer;
        /// <summary>
        /// Created in code rather than by the designer, so it is null until
        /// InitlizeUseProxyCheckBox runs.
        /// </summary>
        private SettingCheckBox _useProxyTTSCheckBox;
        private bool isInit = false;
        /// <summary>
        /// Last non-empty API text entered for the template test, used to prefill the next prompt.
        /// </summary>
        private string prevAPIData = "";

        public ActionAndNotifySettingUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// Shows the given setting rather than the one held by ActionAndNotifySettingViewModel;
        /// saving still goes through the view model's SaveSetting.
        /// </summary>
        public ActionAndNotifySettingUserControl(ActionAndNotifySetting setting)
        {
            _setting = setting;
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// The order is required: combo boxes need a DataSource before GetSelectedItems filters it,
        /// the proxy box must exist before SetInfoToControls sets Checked on it, and handlers come
        /// last so loading does not fire them.
        /// </summary>
        private void InitializeAll()
        {
            InitializeCombobox();
            InitlizeUseProxyCheckBox();
            SetInfoToControls();
            AssignEventHandle();
        }

        #region Private Methods

        private void InitializeCombobox()
        {
            // Every customer-type box starts with all types selected; SetInfoToControls then
            // narrows each to its stored list.
            checkInAudioAlarmCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkInAudioAlarmCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkInAudioAlarmCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            checkOutAudioAlarmCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkOutAudioAlarmCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            checkInEmailCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkInEmailCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkInEmailCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            checkOutEmailCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkOutEmailCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkOutEmailCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();

            checkInTelegramCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkInTelegramCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkInTelegramCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();


            checkOutTelegramCustomerTypeCombobox.DataSource = VisitCustomerViewModel.Instance.GetCustomerTypes();
            checkOutTelegramCustomerTypeCombobox.AllText = StringResources.Find("ALL");
            checkOutTelegramCustomerTypeCombobox.SelectedItems = VisitCustomerViewModel.Instance.GetCustomerTypes();


            speakLanguageCombobox.DataSource = ActionAndNotifySettingViewModel.Instance.GetSpeakLanguages();
            // The initial language follows the application language; SetInfoToControls replaces it
            // with the stored speak language right after.
            speakLanguageCombobox.SelectedIndex = ActionAndNotifySettingViewModel.Instance.GetLanguageSelectedIndex(AppSettingViewModel.Instance.Setting.Language);

            // The camera boxes get no initial selection here; SetInfoToControls selects all
            // cameras when the stored list is null.
            checkInCameraSpeakCbb.DataSource = CameraSettingViewModel.Instance.GetCameraIdComboboxItems();
            checkInCameraSpeakCbb.AllText = StringResources.Find("ALL");

            checkOutCameraSpeakCbb.DataSource = CameraSettingViewModel.Instance.GetCameraIdComboboxItems();
            checkOutCameraSpeakCbb.AllText = StringResources.Find("ALL");
        }

        private void AssignEventHandle()
        {
            speakLanguageCombobox.SelectedIndexChanged += SpeakLanguageCombobox_SelectedIndexChanged;
            speakWhenCheckInCheckBox.CheckedChanged += SpeakWhenCheckInCheckBox_CheckedChanged;
            speakWhenCheckOutCheckBox.CheckedChanged += SpeakWhenCheckOutCheckBox_CheckedChanged;
            sendToAnotherAppButton.Click += SendToAnotherAppButton_Click;
        }

        /// <summary>
        /// Opens the forwarding dialog on the current list and flag; on save the fields are
        /// replaced and the whole page is saved, so any other unsaved edits on the page are
        /// committed at the same time.
        /// </summary>
        private void SendToAnotherAppButton_Click(object sender, EventArgs e)
        {
            var userControl = new SendTTSToOtherServerUserControl(_sendToOtherApps, _noSpeakInThisComputer);
            var form = new DialogForm(userControl, "SAVE") { ShowInTaskbar = false };
            form.ShowDialog();
            userControl.Dispose();
            form.Dispose();
            if (userControl.IsSaveClick)
            {
                _sendToOtherApps = userControl.OtherApps;
                _noSpeakInThisComputer = userControl.NoSpeakInThisComputer;
                SaveChanged(true);
            }
        }

        /// <summary>
        /// Camera selection for auto-speak only makes sense while the matching speak box is
        /// checked, so it follows that box.
        /// </summary>
        private void SpeakWhenCheckOutCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            checkOutCameraSpeakCbb.Enabled = speakWhenCheckOutCheckBox.Checked;
        }

        private void SpeakWhenCheckInCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            checkInCameraSpeakCbb.Enabled = speakWhenCheckInCheckBox.Checked;
        }

        /// <summary>
        /// Fills the test box with a sample sentence for three languages; any other language leaves
        /// the current text in place.
        /// </summary>
        private void SpeakLanguageCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lan = GetSpeakLanguage();
            if (lan == LANGUAGE_ENUM.JAPANESE)
            {
                testSpeakContentTextBox.Text = "ただ今、車両課さん担当の、テストさま、ごらいてんです。";
            }
            else if (lan == LANGUAGE_ENUM.VIETNAMESSE)
            {
                testSpeakContentTextBox.Text = "Khách hàng Nguyễn Văn A vừa tới showroom";
            }
            else if (lan == LANGUAGE_ENUM.ENGLISH)
            {
                testSpeakContentTextBox.Text = "Customer David just arrived at the showroom";
            }
        }

        /// <summary>
        /// Returns true even when SaveSetting reports failure; false comes only from an exception,
        /// such as the voice check in GetInfoFromControls, which is shown to the user. Without
        /// update permission the controls are reset and true is returned, so the caller proceeds
        /// although nothing was written.
        /// </summary>
        private bool SaveChanged(bool isShowNotification)
        {
            try
            {
                if (!HasUpdatePermission())
                {
                    SetInfoToControls();
                    return true;
                }
                var setting = GetInfoFromControls();

                bool result = ActionAndNotifySettingViewModel.Instance.SaveSetting(setting);
                if (result && isShowNotification)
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
        /// Reads every control into a new setting object; MailPort falls back to 465 when the port
        /// text is empty or does not parse.
        /// </summary>
        private ActionAndNotifySetting GetInfoFromControls()
        {
            ActionAndNotifySetting setting = new ActionAndNotifySetting();

            setting.MailServer = mailServerAddressTextBox.GetText().Trim();
            setting.MailPort = Utils.ParseInt(mailServerPortTextBox.GetText(), 465);
            setting.MailUserName = mailUserNameTextBox.GetText();
            setting.MailPassword = mailPasswordTextBox.GetText();
            setting.MailFrom = mailFromTextBox.GetText();
            setting.MailSenderName = mailSenderNameTextBox.GetText();

            setting.CheckInEmails = ActionAndNotifySettingViewModel.Instance.ConvertStringToEmails(checkInEmailListTextBox.Text.Trim());
            setting.CheckInEmailCustomerTypes = GetSelectedCustomerTypesStringFormat(checkInEmailCustomerTypeCombobox);

            setting.CheckOutEmails = ActionAndNotifySettingViewModel.Instance.ConvertStringToEmails(checkOutEmailListTextBox.Text.Trim());
            setting.CheckOutEmailCustomerTypes = GetSelectedCustomerTypesStringFormat(checkOutEmailCustomerTypeCombobox);

            setting.CheckInTelegramAccounts = ActionAndNotifySettingViewModel.Instance.ConvertStringToStringFormat(checkInTelegramAccountListTextBox.Text.Trim());
            setting.CheckInTelegramCustomerTypes = GetSelectedCustomerTypesStringFormat(checkInTelegramCustomerTypeCombobox);

            setting.CheckOutTelegramAccounts = ActionAndNotifySettingViewModel.Instance.ConvertStringToStringFormat(checkOutTelegramAccountListTextBox.Text.Trim());
            setting.CheckOutTelegramCustomerTypes = GetSelectedCustomerTypesStringFormat(checkOutTelegramCustomerTypeCombobox);

            setting.EnableCheckInWindowNotify = enableWindowPopupNotifyWhenCheckInCheckBox.Checked;
            setting.EnableCheckOutWindowNotify = enableWindowPopupNotifyWhenCheckOutCheckBox.Checked;

            setting.EnableCheckInAudioAlarm = enablePlayAudioAlarmWhenCheckInCheckBox.Checked;
            setting.CheckInAudioFile = checkInAudioAlarmFileButton.Tag == null ? "default" : checkInAudioAlarmFileButton.Tag.ToString();
            setting.CheckInAudioCustomerTypes = GetSelectedCustomerTypesStringFormat(checkInAudioAlarmCustomerTypeCombobox);

            setting.EnableCheckOutAudioAlarm = enablePlayAudioAlarmWhenCheckOutCheckBox.Checked;
            setting.CheckOutAudioFile = checkOutAudioAlarmFileButton.Tag == null ? "default" : checkOutAudioAlarmFileButton.Tag.ToString();
            setting.CheckOutAudioCustomerTypes = GetSelectedCustomerTypesStringFormat(checkOutAudioAlarmCustomerTypeCombobox);

            // Camera lists are stored as integer lists, unlike the customer-type filters, which
            // are stored as strings.
            setting.CheckInCameraSpeaks = checkInCameraSpeakCbb.GetValues<int>(false);
            setting.CheckOutCameraSpeaks = checkOutCameraSpeakCbb.GetValues<int>(false);

            setting.EnableTTSServer = enableTTSServerCheckBox.Checked;
            setting.SpeakLanguage = (int)(speakLanguageCombobox.SelectedItem as ComboboxItem<LANGUAGE_ENUM>).Value;
            setting.SpeakContent = speakContentTextBox.Text.Trim();
            setting.SpeakSpeed = speakSpeedTrackBar.Value;
            setting.NotSpeakContent = notSpeakContentCheckBox.Checked;
            setting.AutoSpeakWhenCheckIn = speakWhenCheckInCheckBox.Checked;
            setting.AutoSpeakWhenCheckOut = speakWhenCheckOutCheckBox.Checked;

            setting.EnableSpeakFromAnotherServer = speakFromAnotherServerCheckBox.Checked;
            setting.SpeakFromAnotherServerAddress = speakFromAnotherServerTextBox.Text.Trim();
            setting.UseProxyTTS = _useProxyTTSCheckBox.Checked;
            // When speaking through other servers is enabled, each address that IsNextITTTSServer
            // accepts must yield a voice parameter; otherwise the exception, with that address in
            // its message, aborts the save through SaveChanged's catch. Addresses it does not
            // accept are skipped.
            if (setting.EnableSpeakFromAnotherServer)
            {
                var ttsUrls = TTSService.GetTTSServerUrls(setting.SpeakFromAnotherServerAddress);
                foreach (var url in ttsUrls)
                {
                    if (!TTSService.IsNextITTTSServer(url)) continue;
                    if (!TTSService.TryGetNextITTTSServerVoiceParameter(url, out _, out _))
                    {
                        throw new Exception(string.Format(StringResources.Find("TTS_VOICE_ID_REQUIRED"), url));
                    }
                }
            }
            // Taken from the fields, not from controls, so the dialog's last saved choice is what
            // gets stored.
            setting.OtherApps = _sendToOtherApps;
            setting.NoSpeakInThisComputer = _noSpeakInThisComputer;

            setting.EnableRingtone = enableRingtoneCheckBox.Checked;

            return setting;
        }

        private void SetInfoToControls()
        {
            // The constructor-supplied setting wins over the view model's current setting.
            ActionAndNotifySetting setting = _setting != null ? _setting : ActionAndNotifySettingViewModel.Instance.Setting;

            mailServerAddressTextBox.Text = setting.MailServer;
            mailServerPortTextBox.Text = setting.MailPort.ToString();
            mailUserNameTextBox.Text = setting.MailUserName;
            mailPasswordTextBox.Text = setting.MailPassword;
            mailFromTextBox.Text = setting.MailFrom;
            mailSenderNameTextBox.Text = setting.MailSenderName;

            // Lists are shown one entry per line with "\n"; saving trims the whole text and leaves
            // splitting to the view model's convert methods.
            checkInEmailListTextBox.Text = string.Join("\n", setting.CheckInEmails);
            checkInEmailCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkInEmailCustomerTypeCombobox, setting.CheckInEmailCustomerTypes);

            checkOutEmailListTextBox.Text = string.Join("\n", setting.CheckOutEmails);
            checkOutEmailCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkOutEmailCustomerTypeCombobox, setting.CheckOutEmailCustomerTypes);

            checkInTelegramAccountListTextBox.Text = string.Join("\n", setting.CheckInTelegramAccounts);
            checkInTelegramCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkInTelegramCustomerTypeCombobox, setting.CheckInTelegramCustomerTypes);

            checkOutTelegramAccountListTextBox.Text = string.Join("\n", setting.CheckOutTelegramAccounts);
            checkOutTelegramCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkOutTelegramCustomerTypeCombobox, setting.CheckOutTelegramCustomerTypes);

            enableWindowPopupNotifyWhenCheckInCheckBox.Checked = setting.EnableCheckInWindowNotify;
            enableWindowPopupNotifyWhenCheckOutCheckBox.Checked = setting.EnableCheckOutWindowNotify;

            enablePlayAudioAlarmWhenCheckInCheckBox.Checked = setting.EnableCheckInAudioAlarm;
            checkInAudioAlarmFileButton.Tag = setting.CheckInAudioFile;
            checkInAudioAlarmCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkInAudioAlarmCustomerTypeCombobox, setting.CheckInAudioCustomerTypes);

            enablePlayAudioAlarmWhenCheckOutCheckBox.Checked = setting.EnableCheckOutAudioAlarm;
            checkOutAudioAlarmFileButton.Tag = setting.CheckOutAudioFile;
            checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = GetSelectedItems(checkOutAudioAlarmCustomerTypeCombobox, setting.CheckOutAudioCustomerTypes);

            // Uses the integer overload, where a null list selects every camera but an empty list
            // selects none.
            checkInCameraSpeakCbb.SelectedItems = GetSelectedItems(checkInCameraSpeakCbb, setting.CheckInCameraSpeaks);
            checkOutCameraSpeakCbb.SelectedItems = GetSelectedItems(checkOutCameraSpeakCbb, setting.CheckOutCameraSpeaks);

            // Setting Checked raises CheckedChanged only when the value changes, so the enable and
            // AutoCheck states below repeat enableTTSServerCheckBox_CheckedChanged to stay correct
            // on reload.
            enableTTSServerCheckBox.Checked = setting.EnableTTSServer;
            speakLanguageCombobox.SelectedIndex = ActionAndNotifySettingViewModel.Instance.GetLanguageSelectedIndex((LANGUAGE_ENUM)setting.SpeakLanguage);
            speakLanguageCombobox.Enabled = enableTTSServerCheckBox.Checked;
            speakContentTextBox.Text = setting.SpeakContent;
            speakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            // The stored speed must lie within the trackbar's range, or setting Value throws.
            speakSpeedTrackBar.Value = setting.SpeakSpeed;
            speakSpeedTrackBar.Enabled = enableTTSServerCheckBox.Checked;
            notSpeakContentCheckBox.Checked = setting.NotSpeakContent;
            speakWhenCheckInCheckBox.Checked = setting.AutoSpeakWhenCheckIn;
            // AutoCheck rather than Enabled keeps these boxes readable while clicks cannot toggle
            // them with TTS off.
            speakWhenCheckInCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakWhenCheckOutCheckBox.Checked = setting.AutoSpeakWhenCheckOut;
            speakWhenCheckOutCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            testSpeakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            notSpeakContentCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakFromAnotherServerCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            enableRingtoneCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakFromAnotherServerCheckBox.Checked = setting.EnableSpeakFromAnotherServer;
            speakFromAnotherServerTextBox.Text = setting.SpeakFromAnotherServerAddress;
            speakFromAnotherServerTextBox.Enabled = speakFromAnotherServerCheckBox.Checked;
            _useProxyTTSCheckBox.Checked = setting.UseProxyTTS;
            _useProxyTTSCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            enableRingtoneCheckBox.Checked = setting.EnableRingtone;

            // Unlike the TTS handler, this also requires that no setting was passed to the
            // constructor.
            settingButton1.Enabled = enableTTSServerCheckBox.Checked && _setting == null;
            // These repeat the speak check box handlers, which AssignEventHandle attaches only
            // after this first load.
            checkInCameraSpeakCbb.Enabled = speakWhenCheckInCheckBox.Checked;
            checkOutCameraSpeakCbb.Enabled = speakWhenCheckOutCheckBox.Checked;

            // Reloading here means Close or Reload also resets the forwarding list to the stored
            // one.
            _noSpeakInThisComputer = setting.NoSpeakInThisComputer;
            _sendToOtherApps = setting.CloneOtherApps();
        }

        /// <summary>
        /// An empty or unparsable stored string selects every item, so "no filter saved" reads back
        /// as "all customer types".
        /// </summary>
        private List<ComboboxItem<CUSTOMER_TYPE_ENUM>> GetSelectedItems(CustomCombobox cbb, string values)
        {
            var allItems = cbb.DataSource as List<ComboboxItem<CUSTOMER_TYPE_ENUM>>;
            var items = new List<ComboboxItem<CUSTOMER_TYPE_ENUM>>();

            var intValue = ActionAndNotifySettingViewModel.Instance.ConvertStringToListInt(values);

            foreach (var item in allItems)
            {
                if (intValue == null || intValue.Count == 0 || intValue.Contains((int)item.Value))
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// A null list returns the whole DataSource; an empty list returns no items, unlike the
        /// customer-type overload above.
        /// </summary>
        private List<ComboboxItem<int>> GetSelectedItems(CustomCombobox cbb, List<int> values)
        {
            var allItems = cbb.DataSource as List<ComboboxItem<int>>;
            List<ComboboxItem<int>> items = new List<ComboboxItem<int>>();

            if (values == null)
            {
                return allItems;
            }

            foreach (var item in allItems)
            {
                if (values.Contains(item.Value))
                {
                    items.Add(item);
                }
            }

            return items;
        }

        /// <summary>
        /// Stored as comma-separated enum integers; for example, types 1, 2 and 4 give "1,2,4". A
        /// null DataSource gives an empty string, and a null result from GetValues is saved as
        /// every type.
        /// </summary>
        private string GetSelectedCustomerTypesStringFormat(CustomCombobox cbb)
        {
            var allItems = cbb.DataSource as List<ComboboxItem<CUSTOMER_TYPE_ENUM>>;
            if (allItems == null) return string.Empty;

            var items = cbb.GetValues<CUSTOMER_TYPE_ENUM>(false);
            if(items == null)
            {
                items = new List<CUSTOMER_TYPE_ENUM>();
                foreach(var item in allItems)
                {
                    items.Add(item.Value);
                }
            }
           
            var intValue = new List<int>();
            foreach(var item in items)
            {
                intValue.Add((int)item);
            }

            return string.Join(",", intValue);
        }

        /// <summary>
        /// Starts at bufferPanel7's own location; EnterPage later moves it beside the panel through
        /// UpdateUseProxyCheckBoxLocation.
        /// </summary>
        private void InitlizeUseProxyCheckBox()
        {
            _useProxyTTSCheckBox = new SettingCheckBox();
            _useProxyTTSCheckBox.Text = "USE_PROXY";
            _useProxyTTSCheckBox.Checked = false;
            _useProxyTTSCheckBox.Location = new System.Drawing.Point(bufferPanel7.Location.X, bufferPanel7.Location.Y);
            this.Controls.Add(_useProxyTTSCheckBox);
        }

        private void UpdateUseProxyCheckBoxLocation()
        {
            // Places the box 10 pixels right of bufferPanel7's right edge and 3 pixels higher than
            // its top.
            _useProxyTTSCheckBox.Location = new System.Drawing.Point(bufferPanel7.Location.X + bufferPanel7.Width + 10,
                bufferPanel7.Location.Y - 3);
        }
        #endregion


        #region ISettingPageUserControl
        public string Title
        {
            get
            {
                return StringResources.Find("ACTION_NOTIFY_SETTING");
            }
        }

        /// <summary>
        /// The host saves this page on close; CloseClicked then reloads the controls from the
        /// stored setting.
        /// </summary>
        public bool SaveChangedOnClose
        {
            get
            {
                return true;
            }
        }


        public void ApplyButtonClicked()
        {
            SaveChanged(true);
        }

        public void CancelClicked()
        {

        }

        public void CloseClicked()
        {
            ReloadPage();
        }

        public void ReloadPage()
        {
            SetInfoToControls();
        }

        /// <summary>
        /// The one-time block runs once per control instance; the layout step below runs on every
        /// entry.
        /// </summary>
        public void EnterPage()
        {
            if(!isInit)
            {
                // Seeded with "." so the box holds a value for languages the handler does not
                // cover.
                testSpeakContentTextBox.Text = ".";
                SpeakLanguageCombobox_SelectedIndexChanged(null, EventArgs.Empty);
                foreach (var box in new[] { mailFromTextBox, mailSenderNameTextBox, mailUserNameTextBox, mailPasswordTextBox, mailServerAddressTextBox, mailServerPortTextBox })
                {
                    // A stored value is kept; only an empty box shows its placeholder.
                    if (box.Text.Length == 0)
                        box.SetPlaceHolder();
                }
                isInit = true;
            }           

            // Buttons are right-aligned against x = 839 with 20-pixel gaps: with three 100-wide
            // buttons, send-to-app sits at 739, test-TTS at 619 and full screen at 499.
            Global.AsyncThread(this, () =>
            {
                this.Top = 0;
                this.Left = 0;
                this.Height = 2000;
                sendToAnotherAppButton.Location = new System.Drawing.Point(839 - sendToAnotherAppButton.Width, sendToAnotherAppButton.Location.Y);
                testTTSButton.Location = new System.Drawing.Point(839 - testTTSButton.Width - sendToAnotherAppButton.Width - 20, testTTSButton.Location.Y);
                fullScreenButton.Location = new System.Drawing.Point(839 - fullScreenButton.Width - testTTSButton.Width - sendToAnotherAppButton.Width - 40, testTTSButton.Location.Y);
                UpdateUseProxyCheckBoxLocation();
            }, 200);
        }

        public void ExitPage()
        {
            return;
        }

        public bool IsCancel()
        {
            return true;
        }

        public bool IsLeavePage()
        {
            return true;
        }

        public bool SaveClicked()
        {
            return SaveChanged(false);
        }
        #endregion

        /// <summary>
        /// Checked by SaveChanged before any write; without it, saving only reloads the controls.
        /// </summary>
        public bool HasUpdatePermission()
        {
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE);
        }

        private void ActionAndNotifySettingUserControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Must stay in step with the matching block in SetInfoToControls, which covers loads where
        /// Checked does not change.
        /// </summary>
        private void enableTTSServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {

            speakLanguageCombobox.Enabled = enableTTSServerCheckBox.Checked;
            speakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            speakSpeedTrackBar.Enabled = enableTTSServerCheckBox.Checked;
            speakWhenCheckInCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakWhenCheckOutCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            testSpeakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            settingButton1.Enabled = enableTTSServerCheckBox.Checked;
            notSpeakContentCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            speakFromAnotherServerCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            enableRingtoneCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
            _useProxyTTSCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
        }

        /// <summary>
        /// The page is saved before speaking, so pressing the test button also commits every other
        /// edit when the user may update. The text spoken comes from the test box, not from
        /// speakContentTextBox.
        /// </summary>
        private void settingButton1_Click(object sender, EventArgs e)
        {
            var soundText = testSpeakContentTextBox.GetText().Trim();
            var lanagueType = GetSpeakLanguage();
            SaveChanged(false);
            TTSService.Instance.StopPreSpeak();
            TTSService.Instance.Speak(soundText, null, null, speakSpeedTrackBar.Value, true, "test", (int)lanagueType);
        }

        private void sendToAnotherAppButton_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The editor is the working area less 100 pixels, capped at 1300 by 700; for a 1920 by
        /// 1040 area that gives 1300 by 700, and for 1280 by 720 it gives 1180 by 620.
        /// </summary>
        private void fullScreenButton_Click(object sender, EventArgs e)
        {
            var screenW = Screen.PrimaryScreen.WorkingArea.Width - 100;
            var screenH = Screen.PrimaryScreen.WorkingArea.Height - 100;
            if (screenW > 1300) screenW = 1300;
            if (screenH > 700) screenH = 700;
            var promptUserControl = new PromptUserControl("TTS", StringResources.Find("SPEAK_CONTENT")+":", speakContentTextBox.Text, false, false, screenW, screenH, true);
            var form = new DialogForm(promptUserControl, "SAVE") { ShowInTaskbar = false };
            form.ShowDialog();
            // Only non-blank text replaces the speak content; a blank result keeps the old text.
            if (!string.IsNullOrEmpty(promptUserControl.Value) && promptUserControl.Value.Trim().Length > 0)
            {
                form.Dispose();
                promptUserControl.Dispose();
                speakContentTextBox.Text = promptUserControl.Value.Trim();
            }
            form.Dispose();
            promptUserControl.Dispose();
        }

        /// <summary>
        /// Renders the speak template against pasted API data and shows the resulting text instead
        /// of speaking it. The data must parse as a JSON object; a parse error is shown and nothing
        /// else happens.
        /// </summary>
        private void testTTSButton_Click(object sender, EventArgs e)
        {
            string apiResult = EnterAPIData();
            if (string.IsNullOrEmpty(apiResult))
            {
                return;
            }
            else
            {
                prevAPIData = apiResult;
            }
            try
            {
                // Re-serialized without indentation, so the pattern in GetValueFromApiResponse
                // sees compact "key":"value" pairs.
                apiResult = JObject.Parse(apiResult).ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
                return;
            }
            // The plate defaults to "1234" when the key is absent, while numberPlate defaults to
            // empty.
            var plate = GetValueFromApiResponse("T333_F022_PLATE", apiResult);
            var numberPlate = GetValueFromApiResponse("numberPlate", apiResult, "");
            // With no numberPlate given, the plate is spelled out with spaces, so "51A12" becomes
            // "5 1 A 1 2".
            if (numberPlate.Length == 0)
            {
                for (int i = 0; i < plate.Length; i++)
                {
                    numberPlate += plate[i].ToString() + " ";
                }
                numberPlate = numberPlate.Trim();
            }
            // The save result is not checked; the template is rendered even when saving fails.
            SaveChanged(true);
            var soundText = TTSService.Instance.GetSpeakText(99999, "{tts: { \"plate\": \"" + plate + "\", \"numberPlate\": \"" + numberPlate + "\", \"inDirection\": \"true\"}}", apiResult, Guid.NewGuid().ToString(), speakContentTextBox.Text.Trim());
            CustomMessageBox.Success(soundText);
        }

        /// <summary>
        /// Returns the first value found after the key and ":" or "=", stopping at a quote,
        /// whitespace, comma or closing brace; for {"T333_F022_PLATE":"51A12"} it yields 51A12. A
        /// missing key or no match gives defaultValue.
        /// </summary>
        private string GetValueFromApiResponse(string key, string apiResponse, string defaultValue = "1234")
        {
            if (!apiResponse.Contains(key))
                return defaultValue;
            var pattern = $"[\"']?{key}[\"']?\\s*[:=]\\s*[\"']?(?<value>[^\"'\\s,\\}}]+)[\"']?";
            var match = Regex.Match(apiResponse, pattern);
            if (match.Success)
            {
                return match.Groups["value"].Value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns the trimmed text, or null when the prompt is left empty or whitespace, which
        /// makes the caller stop.
        /// </summary>
        private string EnterAPIData()
        {
            var promptUserControl = new PromptUserControl("ENTER API DATA", "Enter the test api data", prevAPIData, false, false, 500, 400, true, true);
            var form = new DialogForm(promptUserControl, "TEST") { ShowInTaskbar = false };
            form.ShowDialog();
            if (!string.IsNullOrEmpty(promptUserControl.Value) && promptUserControl.Value.Trim().Length > 0)
            {
                form.Dispose();
                promptUserControl.Dispose();
                return promptUserControl.Value.Trim();
            }
            form.Dispose();
            promptUserControl.Dispose();
            return null;
        }

        /// <summary>
        /// With no selection or NONE, the application language is used, so the sample text and test
        /// speech still get a concrete language.
        /// </summary>
        private LANGUAGE_ENUM GetSpeakLanguage()
        {
            var language = speakLanguageCombobox.SelectedItem as ComboboxItem<LANGUAGE_ENUM>;
            if (language == null || language.Value == LANGUAGE_ENUM.NONE)
            {
                return AppSettingViewModel.Instance.Setting.Language;
            }
            else
            {
                return language.Value;
            }
        }

        private void speakFromAnotherServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            speakFromAnotherServerTextBox.Enabled = speakFromAnotherServerCheckBox.Checked;
        }
    }
}
