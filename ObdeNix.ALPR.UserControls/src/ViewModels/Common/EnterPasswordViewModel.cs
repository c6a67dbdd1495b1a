using System;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.ViewModels.Common
{
    /// <summary>
    /// Asks for a password before protected actions, following the bits of the security setting.
    /// </summary>
    public class EnterPasswordViewModel
    {
        /// <summary>
        /// Asks for the password of the signed-in user. True when the right one was entered.
        /// </summary>
        public bool Check()
        {
            var promptUserControl = new PromptUserControl();
            using (var dialog = new DialogForm(promptUserControl, "OK", true, false))
            {
                dialog.ShowDialog();
            }
            var isCorrect = promptUserControl.IsCorrect;
            promptUserControl.Dispose();
            return isCorrect;
        }

        /// <summary>
        /// Exit needs the password only when the security setting asks for it, and never for the
        /// guest.
        /// </summary>
        public bool CheckExitPass()
        {
            if (!UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceEnterPassWhenExit())
            {
                return true;
            }

            if (UserAndSecuritySettingViewModel.Instance.IsGuestId(LoginViewModel.Instance.CurrentUserLogin.Id))
            {
                return true;
            }

            return Check();
        }

        /// <summary>
        /// Always asks, whatever the security setting says.
        /// </summary>
        public bool CheckSecurityPass()
        {
            return Check();
        }

        /// <summary>
        /// Compares with the password of the signed-in user, or of the admin while nobody has
        /// signed in. A wrong password throws, with a text meant for the user.
        /// </summary>
        public bool CheckPass(string pass)
        {
            User user = LoginViewModel.Instance.IsLogged
                ? LoginViewModel.Instance.CurrentUserLogin
                : UserAndSecuritySettingViewModel.Instance.GetAdmin();

            if (user == null || user.Password != (pass ?? string.Empty))
            {
                throw new Exception(StringResources.Find("WRONG_PASS"));
            }

            return true;
        }

        /// <summary>
        /// Asks for the given fixed passcode.
        /// </summary>
        public bool CheckCustomPass(string customPass)
        {
            var promptUserControl = new PromptUserControl(customPass);
            using (var dialog = new DialogForm(promptUserControl, "OK", true, false))
            {
                dialog.ShowDialog();
            }
            var isCorrect = promptUserControl.IsCorrect;
            promptUserControl.Dispose();
            return isCorrect;
        }

        #region Singleton

        private static EnterPasswordViewModel _instance;

        public static EnterPasswordViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EnterPasswordViewModel();
                }
                return _instance;
            }
        }

        #endregion
    }
}
