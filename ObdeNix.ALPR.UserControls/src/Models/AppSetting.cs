/*
 * Holds the application's user settings and the working hours for each day of the week. It also
 * supports copying settings between two instances and detecting whether they differ. The
 * constructor calls SetDefault, so every new instance starts with all seven days set to "00:00"
 * through "24:00". CopyFrom and IsChanged cover the same set of fields, including working times.
 * CopySetting copies a different set: it includes the two division values but omits working times,
 * dark mode, language and client id.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class AppSetting : IBaseSettingModel
    {
        /// <summary>
        /// Seeding the working times here lets CopyWorkingTimes and IsWorkingTimeChanged index all
        /// seven days on a newly built instance.
        /// </summary>
        public AppSetting()
        {
            SetDefault();
        }

        /// <summary>
        /// Keyed by every DayOfWeek value. The copy and compare methods index all seven keys
        /// directly, so a dictionary missing a day makes them throw KeyNotFoundException.
        /// </summary>
        public Dictionary<DayOfWeek, WorkingTime> WorkingTimeTimes { get; set; }

        public bool RunOnStartup { get; set; } = false;

        public bool IsDarkMode { get; set; } = true;

        public LANGUAGE_ENUM Language { get; set; } = LANGUAGE_ENUM.Vietnam;

        public string LastLoginUserName { get; set; } = "admin";

        public string ClientId { get; set; } = "";

        public bool IsSendInfoToServer { get; set; } = true;

        public DIVISION_ENUM ALPRDivision { get; set; } = DIVISION_ENUM.DIVISION_4;

        public DIVISION_ENUM PlaybackDivision { get; set; } = DIVISION_ENUM.DIVISION_4;

        public Guid SelectedFavoriteId { get; set; } = Guid.Empty;

        public int MinSecSameDirection { get; set; } = -1;

        public int MinSecDiffDirection { get; set; } = -1;

        public bool SaveCustomerInfo { get; set; } = true;


        public bool EnableAutoDeleteHistory { get; set; } = false;
        public int AutoDeleteHistoryDay { get; set; } = 30;

        public bool DeleteHistoryData { get; set; } = true;
        public bool DeleteImageData { get; set; } = true;
        public bool DeleteVideoData { get; set; } = true;

        /// <summary>
        /// Replaces the dictionary with a new one rather than clearing it, so any reference to the
        /// old dictionary or its WorkingTime objects keeps the old values. Times are kept as
        /// strings, and "24:00" is stored as given, not parsed.
        /// </summary>
        public void SetDefault()
        {
            WorkingTimeTimes = new Dictionary<DayOfWeek, WorkingTime>();
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                WorkingTimeTimes.Add(dayOfWeek, new WorkingTime("00:00", "24:00"));
            }
        }

        /// <summary>
        /// Assigns into this instance's existing WorkingTime objects instead of sharing the
        /// source's objects, so later edits to either instance don't reach the other. Both
        /// dictionaries must hold all seven days.
        /// </summary>
        public void CopyWorkingTimes(AppSetting appSetting)
        {
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                WorkingTimeTimes[dayOfWeek].FromTime = appSetting.WorkingTimeTimes[dayOfWeek].FromTime;
                WorkingTimeTimes[dayOfWeek].ToTime = appSetting.WorkingTimeTimes[dayOfWeek].ToTime;
            }
        }

        /// <summary>
        /// obj must be an AppSetting. With any other type the as cast yields null, and the first
        /// access throws NullReferenceException. ALPRDivision and PlaybackDivision are not copied
        /// here.
        /// </summary>
        public void CopyFrom(object obj)
        {
            AppSetting appSetting = obj as AppSetting;
            CopyWorkingTimes(appSetting);
            RunOnStartup = appSetting.RunOnStartup;
            IsDarkMode = appSetting.IsDarkMode;
            Language = appSetting.Language;
            LastLoginUserName = appSetting.LastLoginUserName;
            ClientId = appSetting.ClientId;
            IsSendInfoToServer = appSetting.IsSendInfoToServer;
            SelectedFavoriteId = appSetting.SelectedFavoriteId;
            MinSecSameDirection = appSetting.MinSecSameDirection;
            MinSecDiffDirection = appSetting.MinSecDiffDirection;
            SaveCustomerInfo = appSetting.SaveCustomerInfo;
            EnableAutoDeleteHistory = appSetting.EnableAutoDeleteHistory;
            AutoDeleteHistoryDay = appSetting.AutoDeleteHistoryDay;
            DeleteHistoryData = appSetting.DeleteHistoryData;
            DeleteImageData = appSetting.DeleteImageData;
            DeleteVideoData = appSetting.DeleteVideoData;
        }

        /// <summary>
        /// Unlike CopyFrom, this takes the division values but leaves working times, IsDarkMode,
        /// Language and ClientId untouched.
        /// </summary>
        public void CopySetting(AppSetting appSetting)
        {
            RunOnStartup = appSetting.RunOnStartup;
            LastLoginUserName = appSetting.LastLoginUserName;
            IsSendInfoToServer = appSetting.IsSendInfoToServer;
            ALPRDivision = appSetting.ALPRDivision;
            PlaybackDivision = appSetting.PlaybackDivision;
            SelectedFavoriteId = appSetting.SelectedFavoriteId;
            MinSecSameDirection = appSetting.MinSecSameDirection;
            MinSecDiffDirection = appSetting.MinSecDiffDirection;
            SaveCustomerInfo = appSetting.SaveCustomerInfo;
            EnableAutoDeleteHistory = appSetting.EnableAutoDeleteHistory;
            AutoDeleteHistoryDay = appSetting.AutoDeleteHistoryDay;
            DeleteHistoryData = appSetting.DeleteHistoryData;
            DeleteImageData = appSetting.DeleteImageData;
            DeleteVideoData = appSetting.DeleteVideoData;
        }

        /// <summary>
        /// Returns true at the first field that differs, and reaches the working-time comparison
        /// only when every scalar field matches. The division values are not compared. String
        /// fields use ordinal value equality. As in CopyFrom, a non-AppSetting argument throws.
        /// </summary>
        public bool IsChanged(object obj)
        {
            AppSetting appSetting = obj as AppSetting;

            if (RunOnStartup != appSetting.RunOnStartup)
            {
                return true;
            }

            if (IsDarkMode != appSetting.IsDarkMode)
            {
                return true;
            }

            if (Language != appSetting.Language)
            {
                return true;
            }

            if (LastLoginUserName != appSetting.LastLoginUserName)
            {
                return true;
            }

            if (ClientId != appSetting.ClientId)
            {
                return true;
            }

            if (IsSendInfoToServer != appSetting.IsSendInfoToServer)
            {
                return true;
            }

            if (SelectedFavoriteId != appSetting.SelectedFavoriteId)
            {
                return true;
            }

            if (MinSecSameDirection != appSetting.MinSecSameDirection)
            {
                return true;
            }

            if (MinSecDiffDirection != appSetting.MinSecDiffDirection)
            {
                return true;
            }

            if (SaveCustomerInfo != appSetting.SaveCustomerInfo)
            {
                return true;
            }


            if (EnableAutoDeleteHistory != appSetting.EnableAutoDeleteHistory)
            {
                return true;
            }

            if (AutoDeleteHistoryDay != appSetting.AutoDeleteHistoryDay)
            {
                return true;
            }

            if (DeleteHistoryData != appSetting.DeleteHistoryData)
            {
                return true;
            }

            if (DeleteImageData != appSetting.DeleteImageData)
            {
                return true;
            }

            if (DeleteVideoData != appSetting.DeleteVideoData)
            {
                return true;
            }

            return IsWorkingTimeChanged(appSetting);
        }

        public bool IsWorkingTimeChanged(AppSetting appSetting)
        {
            // Either dictionary being null counts as a change, even when both are null.
            if (WorkingTimeTimes == null || appSetting.WorkingTimeTimes == null)
            {
                return true;
            }

            // Different counts return true before any indexing; equal counts still require every
            // day key to exist in both dictionaries.
            if (WorkingTimeTimes.Count != appSetting.WorkingTimeTimes.Count)
            {
                return true;
            }

            // Example: two default instances both give "00:00"/"24:00" for every day, so the
            // method returns false. Setting one side's Monday ToTime to "18:00" makes it return
            // true when the loop reaches Monday.
            foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
            {
                if (WorkingTimeTimes[dayOfWeek].FromTime != appSetting.WorkingTimeTimes[dayOfWeek].FromTime)
                {
                    return true;
                }
                if (WorkingTimeTimes[dayOfWeek].ToTime != appSetting.WorkingTimeTimes[dayOfWeek].ToTime)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Holds one day's start and end as unvalidated strings; AppSetting fills them with "00:00" and
    /// "24:00" by default.
    /// </summary>
    public class WorkingTime
    {
        public WorkingTime(string fromTime, string toTime)
        {
            FromTime = fromTime;
            ToTime = toTime;
        }

        public string FromTime { get; set; }

        public string ToTime { get; set; }
    }
}
