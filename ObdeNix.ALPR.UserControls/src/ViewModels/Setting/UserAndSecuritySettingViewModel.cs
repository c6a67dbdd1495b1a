/*
 * Manages the user list and security settings held by BaseSettingViewModel, saved with
 * isEncryptData set. Each change copies the current Setting into a new UserAndSecuritySetting,
 * edits the copy and passes it to SaveSetting. Inserts, updates of other users and deletes first
 * check the permissions of LoginViewModel's current user. The singleton creates the default admin
 * and guest on first access, and Open shows one cached settings control until Clear drops it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using ObdeNix.ALPR.WebServer;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Setting
{
    public class UserAndSecuritySettingViewModel :
        BaseSettingViewModel<UserAndSecuritySetting>
    {
        /// <summary>
        /// Cached across Open calls so the same control is reused, and Clear resets it.
        /// </summary>
        private UserAndSecuritySettingUserControl _userAndSecuritySettingUserControl;

        #region Constructors

        public UserAndSecuritySettingViewModel(string configFileName)
            : base(configFileName, isEncryptData)
        {
        }

        #endregion

        #region Methods

        public void Open(IMainContentUserControl mainContentUserControl)
        {
            if (_userAndSecuritySettingUserControl == null)
            {
                _userAndSecuritySettingUserControl = new UserAndSecuritySettingUserControl();

                // Only the first Open assigns MainContent through Global.AsyncThread with 100 as
                // its last argument. Later calls assign it directly on the caller's thread.
                Global.AsyncThread(mainContentUserControl.Form, () =>
                {
                    mainContentUserControl.MainContent = _userAndSecuritySettingUserControl;
                }, 100);
            }
            else
            {
                mainContentUserControl.MainContent = _userAndSecuritySettingUserControl;
            }
        }

        public void Clear()
        {

            _userAndSecuritySettingUserControl = null;
        }
        protected override void SettingChanged(UserAndSecuritySetting oldSetting)
        {
        }

        /// <summary>
        /// Adds the default admin and guest only when no user has their id, so calling it again
        /// adds nobody. Each keeps its preset id, even when higher ids already exist.
        /// </summary>
        public void CreateDefaultUsers()
        {
            if (Setting.Users.Find(x => x.Id == defaultAdminId) == null)
            {
                User admin = new User
                             {
                                 Id = defaultAdminId,
                                 IsAdmin = true,
                                 Name = "Admin",
                                 Username = "admin",
                                 Password = "admin"
                             };

                InsertUser(admin, true);
            }

            if (Setting.Users.Find(x => x.Id == defaultGuestId) == null)
            {
                User guest = new User
                             {
                                 Id = defaultGuestId,
                                 IsAdmin = false,
                                 Name = "Guest",
                                 Username = "guest",
                                 Password = "guest"
                             };

                InsertUser(guest, true);
            }
        }

        public User GetAdmin()
        {
            return Setting.Users.Find(x => x.Id == defaultAdminId);
        }

        public User GetGuest()
        {
            return Setting.Users.Find(x => x.Id == defaultGuestId);
        }

        /// <summary>
        /// Compares with the constant only and does not check that such a user exists.
        /// </summary>
        public bool IsAdminId(int id)
        {
            return id == defaultAdminId;
        }

        public bool IsGuestId(int id)
        {
            return id == defaultGuestId;
        }

        public User FindUserById(int userId)
        {
            return Setting.Users.Find(x => x.Id == userId);
        }


        /// <summary>
        /// Needs the create permission and overwrites any id on the user with max existing id plus
        /// one, unless keepId (the default users keep their preset ids).
        /// </summary>
        public void InsertUser(User user, bool keepId = false)
        {
            // The check applies even with keepId, so CreateDefaultUsers needs a logged-in user
            // with the create permission whenever a default user is missing.
            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE))
                throw new Exception(StringResources.Find("NOT_CREATE_PERMISSION"));

            if (!keepId)
            {
                // Any id already set on the user is overwritten.
                int newId = CreateNewUserId();
                user.Id = newId;
            }

            UserAndSecuritySetting newSetting = new UserAndSecuritySetting();

            newSetting.CopyFrom(Setting);

            newSetting.Users.Add(user);

            SaveSetting(newSetting);
        }

        public bool UpdateUser(User user)
        {
            // Users may edit their own record without the update permission, but editing anyone
            // else requires it.
            if (LoginViewModel.Instance.CurrentUserLogin.Id != user.Id && !LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE))
                throw new Exception(StringResources.Find("NOT_UPDATE_PERMISSION"));

            UserAndSecuritySetting newSetting = new UserAndSecuritySetting();

            newSetting.CopyFrom(Setting);

            User sourceUser = newSetting.Users.Find(x => x.Id == user.Id);

            if (sourceUser == null)
                throw new Exception(StringResources.Find("ERR_NOT_FOUND_USER", user.Name));

            // Nothing is saved when IsChanged reports no difference, and the method then returns
            // false.
            if (sourceUser.IsChanged(user))
            {
                sourceUser.CopyFrom(user);

                SaveSetting(newSetting);

                return true;
            }

            return false;
        }

        public bool DeleteUser(int userId)
        {
            // The self-delete check runs before the permission check, so even a user with delete
            // permission cannot remove the account they are logged in with.
            if (LoginViewModel.Instance.CurrentUserLogin.Id == userId)
                throw new Exception(StringResources.Find("CANNOT_DELETE_YOUR"));

            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE))
                throw new Exception(StringResources.Find("NOT_DEL_PERMISSION"));

            UserAndSecuritySetting newSetting = new UserAndSecuritySetting();

            newSetting.CopyFrom(Setting);

            // The default admin and guest get no extra protection here. Once deleted, they come
            // back only when CreateDefaultUsers runs again, which Instance does only on its first
            // access.
            User sourceUser = newSetting.Users.Find(x => x.Id == userId);

            if (sourceUser == null)
                throw new Exception(StringResources.Find("USER_NOT_FOUND"));

            newSetting.Users.Remove(sourceUser);

            SaveSetting(newSetting);

            return true;
        }

        /// <summary>
        /// Returns the highest id plus one and ignores gaps: ids 1, 2 and 7 give 8, and an empty
        /// list gives 1. Ids at or below zero never lower the starting value of 0.
        /// </summary>
        private int CreateNewUserId()
        {
            int newIndexId = 0;

            foreach (User item in Setting.Users)
            {
                if (item.Id > newIndexId)
                {

                    newIndexId = item.Id;
                }
            }

            newIndexId = newIndexId + 1;

            return newIndexId;
        }

        /// <summary>
        /// Saves only when the merged security settings differ from the current ones, and returns
        /// true either way.
        /// </summary>
        public bool UpdateSecurity(Security security)
        {
            UserAndSecuritySetting newSetting = new UserAndSecuritySetting();

            newSetting.CopyFrom(Setting);

            newSetting.SecuritySetting.CopyFrom(security);

            if (newSetting.SecuritySetting.IsChanged(Setting.SecuritySetting))
            {
                SaveSetting(newSetting);
            }

            return true;
        }
        #endregion Methods

        #region Singleton

        #region Field
        private static UserAndSecuritySettingViewModel _instance;
        /// <summary>
        /// Declared const so it can be passed in the base constructor initializer.
        /// </summary>
        private const bool isEncryptData = true;
        /// <summary>
        /// These fixed ids are relied on by CreateDefaultUsers, GetAdmin, GetGuest, IsAdminId and
        /// IsGuestId.
        /// </summary>
        public const int defaultAdminId = 1;
        public const int defaultGuestId = 2;
        #endregion

        #region Properties

        /// <summary>
        /// Instance
        /// </summary>
        public static UserAndSecuritySettingViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    // _instance is assigned before CreateDefaultUsers runs. If that call throws,
                    // the exception leaves this first access, and later accesses return the
                    // instance without trying again.
                    _instance = new UserAndSecuritySettingViewModel(LocalConfigurationHelper.UserSecurityConfigFileName);
                    _instance.CreateDefaultUsers();
                }
                return _instance;
            }
        }
        #endregion

        #endregion
    }
}
