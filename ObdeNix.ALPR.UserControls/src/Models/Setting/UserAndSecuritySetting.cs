/*
 * Groups the user list with a security bitmask, and both offer copy and change-check methods. Both
 * constructors call SetDefault. A new instance therefore has an empty user list and a Security
 * whose value holds only the force-login-at-startup flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Models.Setting
{
    public class UserAndSecuritySetting : IBaseSettingModel
    {
        public List<User> Users
        {
            get; set;
        }

        public Security SecuritySetting { get; set; }

        public UserAndSecuritySetting()
        {
            this.SetDefault();
        }

        /// <summary>
        /// Users are deep-copied into a new list through User.CopyFrom. SecuritySetting is updated
        /// in place rather than replaced, so any other holder of this Security object sees the new
        /// value.
        /// </summary>
        public void CopyFrom(object obj)
        {
            var src = obj as UserAndSecuritySetting;
            Users = new List<User>();
            foreach(var u in src.Users)
            {
                var newUser = new User();
                newUser.CopyFrom(u);
                Users.Add(newUser);
            }
            SecuritySetting.CopyFrom(src.SecuritySetting);
        }

        public bool IsChanged(object obj)
        {
            var src = obj as UserAndSecuritySetting;
            if (src.Users.Count != this.Users.Count)
            {
                return true;
            }
            // Users are compared by position after the counts match, so reordering the same users
            // reports a change wherever a pair differs.
            for(var i = 0; i < src.Users.Count;i++)
            {
                if (this.Users[i].IsChanged(src.Users[i]))
                {
                    return true;
                }
            }
            // The security value is checked only once every user pair matches.
            return SecuritySetting.IsChanged(src.SecuritySetting);
        }

        public void SetDefault()
        {
            Users = new List<User>();
            SecuritySetting = new Security();
        }
    }

    public class Security : IBaseSettingModel
    {
        public int SecurityValue { get; set; }

        public Security()
        {
            SetDefault();
        }

        /// <summary>
        /// Each flag test is true only when all bits of that flag are set in SecurityValue; other
        /// bits do not affect it.
        /// </summary>
        public bool IsForceLoginWhenStartup()
        {
            return (this.SecurityValue & (int)SECURITY_ENUM.FORCE_LOGIN_WHEN_STARTUP) ==  (int)SECURITY_ENUM.FORCE_LOGIN_WHEN_STARTUP ;
        }

        public bool IsForceEnterPassWhenGotoSetting()
        {
            return (this.SecurityValue & (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_GOTO_SETTING) == (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_GOTO_SETTING;
        }

        public bool IsForceEnterPassWhenExit()
        {
            return (this.SecurityValue & (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_EXIT) ==  (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_EXIT;
        }

        public void SetDefault()
        {
            // Assigns the whole value, which clears every other flag.
            this.SecurityValue =  (int)SECURITY_ENUM.FORCE_LOGIN_WHEN_STARTUP;
        }

        public bool IsChanged(object obj)
        {
            // Compares the raw integer, so a difference in any flag counts as a change.
            return this.SecurityValue != (obj as Security).SecurityValue;
        }

        public void CopyFrom(object obj)
        {
            SecurityValue = (obj as Security).SecurityValue;
        }
    }

}
