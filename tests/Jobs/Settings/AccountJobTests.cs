/*
 * Checks accounts through the settings view models, the login and change-password controls and the
 * exit-password check. It reads user.cfg and app.cfg back from disk to confirm what was saved. The
 * first test takes one user through insert, login, password change and delete in that order. It
 * then switches the security value and calls Global.CheckPassWhenExit, using answers that
 * SettingsKit queues for the prompt. Both tests change the shared signed-in user and the security
 * value, and their finally blocks restore the admin login and the earlier security value.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// Login, users, passwords and the security policy.
    /// </summary>
    [Collection("Program")]
    public class AccountJobTests
    {
        private readonly ProgramFixture _program;

        public AccountJobTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// Reads the user config from disk on each call, so assertions see what was saved and not
        /// only the list in memory.
        /// </summary>
        private static UserAndSecuritySetting SavedUsers()
        {
            return LocalConfigurationHelper.LoadConfigurationData<UserAndSecuritySetting>(LocalConfigurationHelper.UserSecurityConfigFileName, true);
        }

        [Fact]
        public void LoginUsersPasswordsAndTheExitPasswordRule()
        {
            var accounts = UserAndSecuritySettingViewModel.Instance;
            var admin = accounts.GetAdmin();
            // Saved so that the finally block can restore the policy, whatever value the test
            // sets.
            var oldSecurity = accounts.Setting.SecuritySetting.SecurityValue;
            try
            {
                // A new user with one permission, saved in user.cfg.
                var user = new User { Name = "Operator", Username = "op", Password = "op1", Permission = (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE };
                accounts.InsertUser(user);
                var saved = SavedUsers().Users.Find(x => x.Username == "op");
                Assert.NotNull(saved);
                Assert.True(saved.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE));
                Assert.False(saved.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE));

                // The login dialog (re-login) with that user: a wrong password keeps it open, the
                // right one signs in and the name is kept in app.cfg.
                var login = new LoginUserControl();
                using (var dialog = new DialogForm(login, "LOGIN", true, false))
                {
                    dialog.Show();
                    Assert.True(ProgramFixture.Pump(() => dialog.Visible));
                    SettingsKit.Find<TextBox>(login, "usernameTextBox").Text = "op";
                    SettingsKit.Find<TextBox>(login, "passwordTextBox").Text = "wrong";
                    // SaveClick submits the typed credentials. With a wrong password the dialog
                    // stays open and the control stays signed out.
                    dialog.SaveClick();
                    Assert.True(dialog.Visible);
                    Assert.False(login.IsLogged);
                    SettingsKit.Find<TextBox>(login, "passwordTextBox").Text = "op1";
                    dialog.SaveClick();
                    Assert.True(ProgramFixture.Pump(() => !dialog.Visible));
                    Assert.True(login.IsLogged);
                }
                // A successful dialog login becomes the current user and stores op as
                // LastLoginUserName in app.cfg.
                Assert.Equal(saved.Id, LoginViewModel.Instance.CurrentUserLogin.Id);
                Assert.Equal("op", LocalConfigurationHelper.LoadConfigurationData<AppSetting>(LocalConfigurationHelper.AppConfigFileName, true).LastLoginUserName);
                Assert.False(LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE));
                // op lacks the delete-user right, so deleting the admin throws while op is signed
                // in. The admin is then signed back in for the later steps.
                Assert.ThrowsAny<Exception>(() => accounts.DeleteUser(admin.Id));
                LoginViewModel.Instance.CurrentUserLogin = admin;

                // Change password: the old one is checked first; the new one reaches user.cfg.
                var changePass = new ChangePassUserControl();
                // The control gets the stored user, not the copy read earlier.
                changePass.SetUser(accounts.FindUserById(saved.Id));
                SettingsKit.Find<TextBox>(changePass, "oldPassTextBox").Text = "nope";
                SettingsKit.Find<TextBox>(changePass, "newPassTextBox").Text = "op2";
                // SaveClicked returns false while the old password does not match.
                Assert.False(changePass.SaveClicked());
                SettingsKit.Find<TextBox>(changePass, "oldPassTextBox").Text = "op1";
                Assert.True(changePass.SaveClicked());
                Assert.Equal("op2", SavedUsers().Users.Find(x => x.Id == saved.Id).Password);
                Assert.Equal(saved.Id, LoginViewModel.Instance.LoginProc("op", "op2").Id);
                // After the change only the new password signs in, and the old one throws.
                Assert.ThrowsAny<Exception>(() => LoginViewModel.Instance.LoginProc("op", "op1"));

                // Delete: not your own account; another one goes from user.cfg.
                Assert.ThrowsAny<Exception>(() => accounts.DeleteUser(admin.Id));
                Assert.True(accounts.DeleteUser(saved.Id));
                Assert.Null(SavedUsers().Users.Find(x => x.Id == saved.Id));

                // Security policy: with the exit password on, the admin is asked and a wrong
                // password refuses the exit; the guest is never asked.
                accounts.UpdateSecurity(new Security { SecurityValue = (int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_EXIT });
                Assert.Equal((int)SECURITY_ENUM.FORCE_ENTER_PASS_WHEN_EXIT, SavedUsers().SecuritySetting.SecurityValue);

                // The answer is queued before the call, because CheckPassWhenExit shows the
                // prompt. With the admin password the check returns true.
                SettingsKit.AnswerDialog<PromptUserControl>("passwordTextBox", "admin");
                Assert.True(Global.CheckPassWhenExit());

                // This handler types a wrong password, submits it and closes the prompt, so the
                // exit is refused.
                SettingsKit.WhenShown(f => SettingsKit.Find<PromptUserControl>(f) != null, f =>
                {
                    SettingsKit.Find<TextBox>(f, "passwordTextBox").Text = "wrong";
                    ((ObdeNix.ALPR.UserControls.Forms.DialogForm)f).SaveClick();
                    f.Close();
                });
                Assert.False(Global.CheckPassWhenExit());

                // The guest gets true without any answer being queued.
                LoginViewModel.Instance.CurrentUserLogin = accounts.GetGuest();
                Assert.True(Global.CheckPassWhenExit());

                // Without the exit bit nobody is asked.
                LoginViewModel.Instance.CurrentUserLogin = admin;
                // The forced-login value on its own lacks the exit bit, so the admin passes
                // without a prompt.
                accounts.UpdateSecurity(new Security { SecurityValue = (int)SECURITY_ENUM.FORCE_LOGIN_WHEN_STARTUP });
                Assert.True(Global.CheckPassWhenExit());
            }
            finally
            {
                LoginViewModel.Instance.CurrentUserLogin = admin;
                accounts.UpdateSecurity(new Security { SecurityValue = oldSecurity });
                // The dialog login stored op as the last user name, so it is set back to admin and
                // saved.
                AppSettingViewModel.Instance.Setting.LastLoginUserName = "admin";
                AppSettingViewModel.Instance.UpdateSetting();
                // Runs after the settings are restored, as the last cleanup step.
                SettingsKit.TakeNotifications();
            }
        }

        [Fact]
        public void WithoutForcedLoginTheProgramRunsAsTheAdmin()
        {
            var accounts = UserAndSecuritySettingViewModel.Instance;
            var oldSecurity = accounts.Setting.SecuritySetting.SecurityValue;
            try
            {
                // No user is signed in and the security value is 0, so Login(true) must sign
                // someone in without asking.
                LoginViewModel.Instance.CurrentUserLogin = null;
                accounts.UpdateSecurity(new Security { SecurityValue = 0 });
                Assert.True(_program.MainForm.Login(true));
                Assert.True(LoginViewModel.Instance.IsLogged);
                // The user that Login(true) signs in has access to the setting page.
                Assert.True(LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_SETTING_PAGE));
            }
            finally
            {
                LoginViewModel.Instance.CurrentUserLogin = accounts.GetAdmin();
                accounts.UpdateSecurity(new Security { SecurityValue = oldSecurity });
            }
        }
    }
}
