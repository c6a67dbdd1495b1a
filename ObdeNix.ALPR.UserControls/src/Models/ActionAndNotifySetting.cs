/*
 * Holds the settings for what happens on check-in and check-out events: mail server details, email
 * and Telegram recipients with customer-type filters, window pop-ups, audio alarms, text-to-speech
 * options, per-camera speech lists and forwarding to other apps. The class follows
 * IBaseSettingModel. CopyFrom pulls the settings from another instance and rebuilds its lists, so
 * the two instances never share a List object. IsChanged compares the settings field by field and
 * passes the list comparisons to IsChangeCameraSpeak and IsChangeOtherApp. Both methods expect an
 * ActionAndNotifySetting argument: for null or any other type the cast yields null and the first
 * property read throws.
 */
using System;
using System.Collections.Generic;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// A new instance takes the property initializers below. CheckInCameraSpeaks,
    /// CheckOutCameraSpeaks and OtherApps have no initializer, so they start as null rather than as
    /// empty lists.
    /// </summary>
    public class ActionAndNotifySetting: IBaseSettingModel
    {
        public string MailServer { get; set; }
        /// <summary>
        /// The getter and setter pass straight through to _mailPort with no range check, so zero or
        /// negative values are stored as given.
        /// </summary>
        public int MailPort
        {
            get { return _mailPort; }
            set { _mailPort = value; }
        } //default 465
        public string MailUserName { get; set; }
        public string MailPassword { get; set; }
        public string MailFrom { get; set; }
        public string MailSenderName { get; set; }

        public string CheckInEmails { get; set; }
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

        public int SpeakLanguage { get; set; } 
        public bool EnableTTSServer { get; set; } = true;
        public string SpeakContent { get; set; } = "[name ? Khách hàng {name} : null], [plate ? số xe {plate} : null] vừa đến showroom";
        public int SpeakSpeed { get; set; }
        public bool NotSpeakContent { get; set; }
        public bool AutoSpeakWhenCheckIn { get; set; }
        public bool AutoSpeakWhenCheckOut { get; set; }
        public bool EnableSpeakFromAnotherServer { get; set; }
        public string SpeakFromAnotherServerAddress { get; set; } = @"http://203.0.113.10:5000/text-to-speech?store=01";
        
        public bool UseProxyTTS { get; set; } = true;

        /// <summary>
        /// Null and an empty list count as different in IsChangeCameraSpeak. CopyFrom, however,
        /// stores null whenever the source list is empty.
        /// </summary>
        public List<int> CheckInCameraSpeaks { get; set; }
        public List<int> CheckOutCameraSpeaks { get; set; }

        public bool EnableRingtone { get; set; } = true;
        

        //For send notify by other app
        public bool NoSpeakInThisComputer { get; set; } = false;
        /// <summary>
        /// CopyFrom and CloneOtherApps duplicate each element through SendToOtherAppSetting.Clone,
        /// and IsChangeOtherApp compares the elements by position through their IsChanged.
        /// </summary>
        public List<SendToOtherAppSetting> OtherApps { get; set; }        

        /// <summary>
        /// The field initializer runs before the constructor body, so MailPort already reads 465
        /// when SetDefault is called.
        /// </summary>
        private int _mailPort = 465;
        public ActionAndNotifySetting()
        {
            SetDefault();
        }

        public void CopyFrom(object obj)
        {
            // If the cast gives null, the next line throws before any assignment, so this instance
            // is left exactly as it was.
            var src = obj as ActionAndNotifySetting;

            // Strings, ints and bools are assigned directly. They are immutable or value types, so
            // later changes on src do not reach this instance.
            MailServer = src.MailServer;
            MailPort = src.MailPort;
            MailUserName = src.MailUserName;
            MailPassword = src.MailPassword;
            MailFrom = src.MailFrom;
            MailSenderName = src.MailSenderName;

            CheckInEmails = src.CheckInEmails;
            CheckInEmailCustomerTypes = src.CheckInEmailCustomerTypes;

            CheckOutEmails = src.CheckOutEmails;
            CheckOutEmailCustomerTypes = src.CheckOutEmailCustomerTypes;


            CheckInTelegramAccounts = src.CheckInTelegramAccounts;
            CheckInTelegramCustomerTypes = src.CheckInTelegramCustomerTypes;


            CheckOutTelegramAccounts = src.CheckOutTelegramAccounts;
            CheckOutTelegramCustomerTypes = src.CheckOutTelegramCustomerTypes;

            EnableCheckInWindowNotify = src.EnableCheckInWindowNotify;
            EnableCheckOutWindowNotify = src.EnableCheckOutWindowNotify;


            EnableCheckInAudioAlarm = src.EnableCheckInAudioAlarm;
            CheckInAudioFile = src.CheckInAudioFile;
            CheckInAudioCustomerTypes = src.CheckInAudioCustomerTypes;


            EnableCheckOutAudioAlarm = src.EnableCheckOutAudioAlarm;
            CheckOutAudioFile = src.CheckOutAudioFile;
            CheckOutAudioCustomerTypes = src.CheckOutAudioCustomerTypes;

            EnableTTSServer = src.EnableTTSServer;
            SpeakLanguage = src.SpeakLanguage;
            SpeakContent = src.SpeakContent;
            SpeakSpeed = src.SpeakSpeed;
            NotSpeakContent = src.NotSpeakContent;
            AutoSpeakWhenCheckIn = src.AutoSpeakWhenCheckIn;
            AutoSpeakWhenCheckOut = src.AutoSpeakWhenCheckOut;

            EnableSpeakFromAnotherServer = src.EnableSpeakFromAnotherServer;
            SpeakFromAnotherServerAddress = src.SpeakFromAnotherServerAddress;
            UseProxyTTS = src.UseProxyTTS;
            EnableRingtone = src.EnableRingtone;

            NoSpeakInThisComputer = src.NoSpeakInThisComputer;

            // A null or empty source list is stored as null. Otherwise a new list is filled with
            // the same values. Example: a source of [3, 1] gives a fresh list [3, 1] here, and a
            // source of [] gives null.
            if (src.CheckInCameraSpeaks == null || src.CheckInCameraSpeaks.Count == 0)
            {
                CheckInCameraSpeaks = null;
            }
            else
            {
                CheckInCameraSpeaks = new List<int>();
                foreach (var v in src.CheckInCameraSpeaks)
                {
                    CheckInCameraSpeaks.Add(v);
                }
            }

            if (src.CheckOutCameraSpeaks == null || src.CheckOutCameraSpeaks.Count == 0)
            {
                CheckOutCameraSpeaks = null;
            }
            else
            {
                CheckOutCameraSpeaks = new List<int>();
                foreach (var v in src.CheckOutCameraSpeaks)
                {
                    CheckOutCameraSpeaks.Add(v);
                }
            }

            // The same null-or-empty rule as the camera lists applies here. This list then holds
            // the results of Clone rather than src's own items.
            if (src.OtherApps == null || src.OtherApps.Count == 0)
            {
                OtherApps = null;
            }
            else
            {
                OtherApps = new List<SendToOtherAppSetting>();
                foreach (var v in src.OtherApps)
                {
                    OtherApps.Add(v.Clone());
                }
            }
        }

        /// <summary>
        /// The || chain short-circuits, so it returns true at the first differing field. The two
        /// list helpers run only when all the scalar fields match. String != is an ordinal,
        /// case-sensitive comparison, and null differs from an empty string.
        /// </summary>
        public bool IsChanged(object obj)
        {
            var src = obj as ActionAndNotifySetting;
            return MailServer != src.MailServer ||
                   MailPort != src.MailPort ||
                   MailUserName != src.MailUserName ||
                   MailPassword != src.MailPassword ||
                   MailFrom != src.MailFrom ||
                   MailSenderName != src.MailSenderName ||

                   CheckInEmails != src.CheckInEmails ||
                   CheckInEmailCustomerTypes != src.CheckInEmailCustomerTypes ||

                   CheckOutEmails != src.CheckOutEmails ||
                   CheckOutEmailCustomerTypes != src.CheckOutEmailCustomerTypes ||

                   CheckInTelegramAccounts != src.CheckInTelegramAccounts ||
                   CheckInTelegramCustomerTypes != src.CheckInTelegramCustomerTypes ||

                   CheckOutTelegramAccounts != src.CheckOutTelegramAccounts ||
                   CheckOutTelegramCustomerTypes != src.CheckOutTelegramCustomerTypes ||

                   EnableCheckInWindowNotify != src.EnableCheckInWindowNotify ||

                   EnableCheckInAudioAlarm != src.EnableCheckInAudioAlarm ||
                   CheckInAudioFile != src.CheckInAudioFile ||
                   CheckInAudioCustomerTypes != src.CheckInAudioCustomerTypes ||


                   EnableCheckOutAudioAlarm != src.EnableCheckOutAudioAlarm ||
                   CheckOutAudioFile != src.CheckOutAudioFile ||
                   CheckOutAudioCustomerTypes != src.CheckOutAudioCustomerTypes ||


                   EnableCheckOutWindowNotify != src.EnableCheckOutWindowNotify ||
                   
                   EnableTTSServer != src.EnableTTSServer ||
                   SpeakLanguage != src.SpeakLanguage ||
                   SpeakContent != src.SpeakContent ||
                   SpeakSpeed != src.SpeakSpeed ||
                   NotSpeakContent != src.NotSpeakContent ||
                   AutoSpeakWhenCheckIn != src.AutoSpeakWhenCheckIn ||
                   AutoSpeakWhenCheckOut != src.AutoSpeakWhenCheckOut ||
                   SpeakFromAnotherServerAddress != src.SpeakFromAnotherServerAddress ||
                   EnableSpeakFromAnotherServer != src.EnableSpeakFromAnotherServer ||
                   UseProxyTTS != src.UseProxyTTS ||
                   EnableRingtone != src.EnableRingtone ||

                   NoSpeakInThisComputer != src.NoSpeakInThisComputer ||

                   IsChangeCameraSpeak(src) ||

                   IsChangeOtherApp(src);
        }

        /// <summary>
        /// Returns true if only one side is null or if the counts differ. Two null lists give
        /// false. With equal counts the items are compared pairwise by index, so the same apps in a
        /// new order count as a change.
        /// </summary>
        private bool IsChangeOtherApp(ActionAndNotifySetting src)
        {
            if (src.OtherApps == null && OtherApps != null)
            {
                return true;
            }

            if (src.OtherApps != null && OtherApps == null)
            {
                return true;
            }

            if (src.OtherApps != null && OtherApps != null && src.OtherApps.Count != OtherApps.Count)
            {
                return true;
            }

            // This point is reached only when the counts are equal, so src.OtherApps[i] stays in
            // range for each i.
            if (src.OtherApps != null && OtherApps != null)
            {
                for (int i = 0; i < OtherApps.Count; i++)
                {
                    if (OtherApps[i].IsChanged(src.OtherApps[i]))
                    {
                        return true;
                    }   
                }
            }

            return false;
        }

        /// <summary>
        /// First checks each list for null against non-null, then compares each pair of non-null
        /// lists by count and then element by element in order. Example: [1, 2] against [2, 1] has
        /// equal counts but differs at index 0, so it returns true. Two nulls give false.
        /// </summary>
        private bool IsChangeCameraSpeak(ActionAndNotifySetting src)
        {
            if (src.CheckInCameraSpeaks == null && CheckInCameraSpeaks != null)
            {
                return true;
            }

            if (src.CheckInCameraSpeaks != null && CheckInCameraSpeaks == null)
            {
                return true;
            }

            if (src.CheckOutCameraSpeaks == null && CheckOutCameraSpeaks != null)
            {
                return true;
            }

            if (src.CheckOutCameraSpeaks != null && CheckOutCameraSpeaks == null)
            {
                return true;
            }

            if (src.CheckInCameraSpeaks != null && CheckInCameraSpeaks != null)
            {
                if (src.CheckInCameraSpeaks.Count != CheckInCameraSpeaks.Count)
                {
                    return true;
                }

                for (int i = 0; i < CheckInCameraSpeaks.Count; i++)
                {
                    if (CheckInCameraSpeaks[i] != src.CheckInCameraSpeaks[i])
                    {
                        return true;
                    }
                }
            }



            // This point is reached only when the check-in lists match, because any check-in
            // difference has already returned true.
            if (src.CheckOutCameraSpeaks != null && CheckOutCameraSpeaks != null)
            {
                if (src.CheckOutCameraSpeaks.Count != CheckOutCameraSpeaks.Count)
                {
                    return true;
                }

                for (int i = 0; i < CheckOutCameraSpeaks.Count; i++)
                {
                    if (CheckOutCameraSpeaks[i] != src.CheckOutCameraSpeaks[i])
                    {
                        return true;
                    }
                }
            }

           
            return false;
        }

        public void SetDefault()
        {
            
        }

        /// <summary>
        /// Both conditions must hold: the flag must be on and the address must not be null or
        /// empty. With the flag on but an empty address, the result is false.
        /// </summary>
        public bool IsEnableSpeakFromAnotherServer()
        {
            return EnableSpeakFromAnotherServer && !string.IsNullOrEmpty(SpeakFromAnotherServerAddress);
        }

        /// <summary>
        /// Unlike CopyFrom, an empty OtherApps yields a new empty list rather than null; only a
        /// null OtherApps yields null.
        /// </summary>
        public List<SendToOtherAppSetting> CloneOtherApps()
        {
            if (OtherApps == null)
            {
                return null;
            }

            List<SendToOtherAppSetting> clone = new List<SendToOtherAppSetting>();

            foreach (var v in OtherApps)
            {
                clone.Add(v.Clone());
            }

            return clone;
        }
    }
}
