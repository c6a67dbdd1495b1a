/*
 * Holds application-wide preferences: per-day working hours, startup and theme options, language,
 * two DIVISION_ENUM values, the last login name, a client id and a selected favourite id.
 * Construction calls SetDefault, which fills WorkingTimeTimes with all seven days, so
 * CopyWorkingTimes and IsWorkingTimeChanged can index any DayOfWeek on a freshly built instance.
 * CopyFrom and IsChanged cover the working times plus seven scalar properties. ALPRDivision and
 * PlaybackDivision take part in neither.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Globals;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common.Base;
using System;
using System.Collections.Generic;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class AppSetting : IBaseSettingModel
    {
        public Dictionary<DayOfWeek, WorkingTime> WorkingTimeTimes { get; set; }
        public bool RunOnStartup { get; set; }
        public bool IsDarkMode { get; set; } = true;
        public LANGUAGE_ENUM Language { get; set; } = LANGUAGE_ENUM.ENGLISH;
        public DIVISION_ENUM ALPRDivision { get; set; } = DIVISION_ENUM.DIVISION_4;
        public DIVISION_ENUM PlaybackDivision { get; set; } = DIVISION_ENUM.DIVISION_4;
        public string LastLoginUserName { get; set; } = "admin";
        public Guid SelectedFavoriteId { get; set; } = Guid.Empty;
        public string ClientId { get; set; } = "";
        public bool IsSendInfoToServer { get; set; } = true;

        public AppSetting()
        {
            SetDefault();
        }

        public void SetDefault()
        {
            // Replaces the dictionary rather than clearing it, so any reference to the old
            // dictionary keeps its previous values.
            this.WorkingTimeTimes = new Dictionary<DayOfWeek, WorkingTime>();
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Times are strings, and a whole day is written as "00:00" to "24:00".
                this.WorkingTimeTimes.Add(day, new WorkingTime("00:00", "24:00"));
            }
        }

        /// <summary>
        /// Overwrites FromTime and ToTime on this instance's own WorkingTime objects instead of
        /// taking the source's objects, so later edits to the source do not leak in. Both
        /// dictionaries must hold every DayOfWeek key, or the indexer throws KeyNotFoundException.
        /// </summary>
        public void CopyWorkingTimes(AppSetting appSetting)
        {
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                this.WorkingTimeTimes[day].FromTime = appSetting.WorkingTimeTimes[day].FromTime;
                this.WorkingTimeTimes[day].ToTime = appSetting.WorkingTimeTimes[day].ToTime;
            }
        }

        public void CopyFrom(object obj)
        {
            var temp = obj as AppSetting;
            this.CopyWorkingTimes(temp);
            this.RunOnStartup = temp.RunOnStartup;
            this.IsDarkMode = temp.IsDarkMode;
            this.Language = temp.Language;
            this.LastLoginUserName = temp.LastLoginUserName;
            this.ClientId = temp.ClientId;
            this.IsSendInfoToServer = temp.IsSendInfoToServer;
            this.SelectedFavoriteId = temp.SelectedFavoriteId;
        }

        public bool IsChanged(object obj)
        {
            var temp = obj as AppSetting;
            if (this.RunOnStartup != temp.RunOnStartup || this.IsDarkMode != temp.IsDarkMode || this.Language != temp.Language || this.LastLoginUserName != temp.LastLoginUserName || this.ClientId != temp.ClientId || IsSendInfoToServer != temp.IsSendInfoToServer || this.SelectedFavoriteId != temp.SelectedFavoriteId)
            {
                return true;
            }

            // The scalar properties are checked first, and working times are compared only when
            // all of them match.
            return IsWorkingTimeChanged(temp);
        }

        public bool IsWorkingTimeChanged(AppSetting appSetting)
        {
            // A missing dictionary on either side counts as a change, even when both sides are
            // null.
            if (this.WorkingTimeTimes == null || appSetting.WorkingTimeTimes == null)
            {
                return true;
            }

            if (this.WorkingTimeTimes.Count != appSetting.WorkingTimeTimes.Count)
            {
                return true;
            }

            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // This is an ordinal string comparison, so "9:00" and "09:00" count as different.
                if (this.WorkingTimeTimes[day].FromTime != appSetting.WorkingTimeTimes[day].FromTime)
                {
                    return true;
                }

                if (this.WorkingTimeTimes[day].ToTime != appSetting.WorkingTimeTimes[day].ToTime)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
