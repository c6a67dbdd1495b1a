using System;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Common
{
    /// <summary>
    /// Signs users in against the user list of UserAndSecuritySettingViewModel and holds the user
    /// who is signed in.
    /// </summary>
    public class LoginViewModel
    {
        private User _currentUserLogin;

        /// <summary>
        /// Stands for nobody before the first sign-in. It holds only the right to create users, so
        /// that the first build of UserAndSecuritySettingViewModel can add the default admin and
        /// guest on a first start; every other permission check fails for it.
        /// </summary>
        private readonly User _notLoggedInUser = new User
        {
            Id = -1,
            IsAdmin = false,
            Permission = (int)USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE
        };

        /// <summary>
        /// The signed-in user, or the placeholder above while nobody has signed in. Never null.
        /// </summary>
        public User CurrentUserLogin
        {
            get
            {
                return _currentUserLogin ?? _notLoggedInUser;
            }
            set
            {
                _currentUserLogin = value;
            }
        }

        /// <summary>
        /// True once a real user has been set.
        /// </summary>
        public bool IsLogged
        {
            get
            {
                return _currentUserLogin != null;
            }
        }

        /// <summary>
        /// Returns the user whose login name and password match. The login name is trimmed; the
        /// password must match exactly. A wrong name or password throws, with a text meant for the
        /// user.
        /// </summary>
        public User LoginProc(string username, string password)
        {
            if (string.IsNullOrWhiteSpace(username))
            {
                throw new Exception(StringResources.Find("INCORRECT_USERNAME_OR_PASSWORD"));
            }

            var name = username.Trim();
            var user = UserAndSecuritySettingViewModel.Instance.Setting.Users.Find(x => x.Username == name);
            if (user == null || user.Password != (password ?? string.Empty))
            {
                throw new Exception(StringResources.Find("INCORRECT_USERNAME_OR_PASSWORD"));
            }

            return user;
        }

        #region Singleton

        private static LoginViewModel _instance;

        public static LoginViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LoginViewModel();
                }
                return _instance;
            }
        }

        #endregion
    }
}
