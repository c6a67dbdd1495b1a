/*
 * Holds the notification and action settings for check-in and check-out events. These cover the
 * SMTP mail account, e-mail and Telegram recipients with customer-type filters, on-screen notices,
 * audio alarms and text-to-speech options. It follows the IBaseSettingModel pattern: an editor can
 * keep a working copy, test it against the saved instance with IsChanged, and write it back with
 * CopyFrom. Both of those methods cover every property. Defaults come from the property
 * initializers, so a new instance has window notices and the TTS server switched on, while audio
 * alarms, auto-speak and speaking from another server are off.
 */
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class ActionAndNotifySetting : IBaseSettingModel
    {
        public string MailServer { get; set; }
        /// <summary>
        /// Starts at 465. The property reads and writes this field with no checks, so a zero or
        /// negative port is stored as given.
        /// </summary>
        private int _mailPort = 465;
        public int MailPort { get { return _mailPort; } set { _mailPort = value; } }
        public string MailUserName { get; set; }
        public string MailPassword { get; set; }
        public string MailFrom { get; set; }
        public string MailSenderName { get; set; }

        public string CheckInEmails { get; set; }
        /// <summary>
        /// Each customer-type filter is kept as a plain string beside its recipient list, and this
        /// class neither parses nor validates it.
        /// </summary>
        public string CheckInEmailCustomerTypes { get; set; }
        public string CheckOutEmails { get; set; }
        public string CheckOutEmailCustomerTypes { get; set; }
        public string CheckInTelegramAccounts { get; set; }
        public string CheckInTelegramCustomerTypes { get; set; }
        public string CheckOutTelegramAccounts { get; set; }
        public string CheckOutTelegramCustomerTypes { get; set; }

        public bool EnableCheckInWindowNotify { get; set; } = true;
        public bool EnableCheckOutWindowNotify { get; set; } = true;

        public bool EnableCheckInAudioAlarm { get; set; }
        public string CheckInAudioFile { get; set; } = "default";
        public string CheckInAudioCustomerTypes { get; set; }
        public bool EnableCheckOutAudioAlarm { get; set; }
        public string CheckOutAudioFile { get; set; } = "default";
        public string CheckOutAudioCustomerTypes { get; set; }

        public bool EnableTTSServer { get; set; } = true;
        public int SpeakLanguage { get; set; }
        /// <summary>
        /// The default is a template with bracketed segments of the form [key ? text : null] that
        /// use {name} and {plate} placeholders; this class stores it verbatim.
        /// </summary>
        public string SpeakContent { get; set; } = "[name ? Khách hàng {name} : null], [plate ? số xe {plate} : null] vừa đến showroom";
        public int SpeakSpeed { get; set; }
        public bool NotSpeakContent { get; set; }
        public bool AutoSpeakWhenCheckIn { get; set; }
        public bool AutoSpeakWhenCheckOut { get; set; }
        public bool EnableSpeakFromAnotherServer { get; set; }
        /// <summary>
        /// The address is non-empty by default, but IsEnableSpeakFromAnotherServer still returns
        /// false until EnableSpeakFromAnotherServer is set.
        /// </summary>
        public string SpeakFromAnotherServerAddress { get; set; } = "http://203.0.113.10:5000/text-to-speech?store=01";

        public ActionAndNotifySetting()
        {
            SetDefault();
        }

        /// <summary>
        /// The argument must be an ActionAndNotifySetting: any other object becomes null through
        /// the as cast, and the first property read then throws NullReferenceException. Every
        /// property is copied, so IsChanged against the same source returns false right afterwards.
        /// </summary>
        public void CopyFrom(object obj)
        {
            var settingModel = obj as ActionAndNotifySetting;

            MailServer = settingModel.MailServer;
            MailPort = settingModel.MailPort;
            MailUserName = settingModel.MailUserName;
            MailPassword = settingModel.MailPassword;
            MailFrom = settingModel.MailFrom;
            MailSenderName = settingModel.MailSenderName;

            CheckInEmails = settingModel.CheckInEmails;
            CheckInEmailCustomerTypes = settingModel.CheckInEmailCustomerTypes;
            CheckOutEmails = settingModel.CheckOutEmails;
            CheckOutEmailCustomerTypes = settingModel.CheckOutEmailCustomerTypes;
            CheckInTelegramAccounts = settingModel.CheckInTelegramAccounts;
            CheckInTelegramCustomerTypes = settingModel.CheckInTelegramCustomerTypes;
            CheckOutTelegramAccounts = settingModel.CheckOutTelegramAccounts;
            CheckOutTelegramCustomerTypes = settingModel.CheckOutTelegramCustomerTypes;

            EnableCheckInWindowNotify = settingModel.EnableCheckInWindowNotify;
            EnableCheckOutWindowNotify = settingModel.EnableCheckOutWindowNotify;

            EnableCheckInAudioAlarm = settingModel.EnableCheckInAudioAlarm;
            CheckInAudioFile = settingModel.CheckInAudioFile;
            CheckInAudioCustomerTypes = settingModel.CheckInAudioCustomerTypes;
            EnableCheckOutAudioAlarm = settingModel.EnableCheckOutAudioAlarm;
            CheckOutAudioFile = settingModel.CheckOutAudioFile;
            CheckOutAudioCustomerTypes = settingModel.CheckOutAudioCustomerTypes;

            EnableTTSServer = settingModel.EnableTTSServer;
            SpeakLanguage = settingModel.SpeakLanguage;
            SpeakContent = settingModel.SpeakContent;
            SpeakSpeed = settingModel.SpeakSpeed;
            NotSpeakContent = settingModel.NotSpeakContent;
            AutoSpeakWhenCheckIn = settingModel.AutoSpeakWhenCheckIn;
            AutoSpeakWhenCheckOut = settingModel.AutoSpeakWhenCheckOut;
            EnableSpeakFromAnotherServer = settingModel.EnableSpeakFromAnotherServer;
            SpeakFromAnotherServerAddress = settingModel.SpeakFromAnotherServerAddress;
        }

        /// <summary>
        /// Returns true as soon as any of the properties differs. Strings are compared by content
        /// with !=, so a null recipient list against an empty string "" counts as a change, while
        /// null against null does not. The same cast precondition as CopyFrom applies.
        /// </summary>
        public bool IsChanged(object obj)
        {
            var settingModel = obj as ActionAndNotifySetting;

            return (this.MailServer != settingModel.MailServer || this.MailPort != settingModel.MailPort || this.MailUserName != settingModel.MailUserName || this.MailPassword != settingModel.MailPassword || this.MailFrom != settingModel.MailFrom || this.MailSenderName != settingModel.MailSenderName
                || this.CheckInEmails != settingModel.CheckInEmails || this.CheckInEmailCustomerTypes != settingModel.CheckInEmailCustomerTypes || this.CheckOutEmails != settingModel.CheckOutEmails || this.CheckOutEmailCustomerTypes != settingModel.CheckOutEmailCustomerTypes || this.CheckInTelegramAccounts != settingModel.CheckInTelegramAccounts || this.CheckInTelegramCustomerTypes != settingModel.CheckInTelegramCustomerTypes || this.CheckOutTelegramAccounts != settingModel.CheckOutTelegramAccounts || this.CheckOutTelegramCustomerTypes != settingModel.CheckOutTelegramCustomerTypes
                || this.EnableCheckInWindowNotify != settingModel.EnableCheckInWindowNotify || this.EnableCheckOutWindowNotify != settingModel.EnableCheckOutWindowNotify
                || this.EnableCheckInAudioAlarm != settingModel.EnableCheckInAudioAlarm || this.CheckInAudioFile != settingModel.CheckInAudioFile || this.CheckInAudioCustomerTypes != settingModel.CheckInAudioCustomerTypes || this.EnableCheckOutAudioAlarm != settingModel.EnableCheckOutAudioAlarm || this.CheckOutAudioFile != settingModel.CheckOutAudioFile || this.CheckOutAudioCustomerTypes != settingModel.CheckOutAudioCustomerTypes
                || this.EnableTTSServer != settingModel.EnableTTSServer || this.SpeakLanguage != settingModel.SpeakLanguage || this.SpeakContent != settingModel.SpeakContent
                    || this.SpeakSpeed != settingModel.SpeakSpeed || this.NotSpeakContent != settingModel.NotSpeakContent || this.AutoSpeakWhenCheckIn != settingModel.AutoSpeakWhenCheckIn || this.AutoSpeakWhenCheckOut != settingModel.AutoSpeakWhenCheckOut || this.SpeakFromAnotherServerAddress != settingModel.SpeakFromAnotherServerAddress
                    || this.EnableSpeakFromAnotherServer != settingModel.EnableSpeakFromAnotherServer);
        }

        public void SetDefault()
        {
        }

        public bool IsEnableSpeakFromAnotherServer()
        {
            // Both conditions must hold. With the defaults the flag is false, so the result is
            // false even though the address is filled; once the flag is set, clearing the address
            // to "" makes it false again.
            return (this.EnableSpeakFromAnotherServer && !string.IsNullOrEmpty(this.SpeakFromAnotherServerAddress));
        }
    }
}
