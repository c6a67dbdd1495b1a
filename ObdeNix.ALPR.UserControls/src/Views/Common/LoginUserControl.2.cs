/*
 * Shows username and password fields inside a host dialog and logs the user in when the dialog's
 * save button is pressed. The host must assign Dialog before Load fires, because the Load handler
 * sets the accept and cancel buttons on it. The handler also fills in the last remembered username
 * and focuses the first field the user still has to type. SaveClicked runs the login, stores the
 * result in IsLogged and remembers the username for next time.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class LoginUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private IDialog _dialog;

        /// <summary>
        /// Set by each SaveClicked call. It stays false until a login succeeds and goes back to
        /// false if a later attempt fails.
        /// </summary>
        public bool IsLogged { get; private set; }

        public LoginUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();

            Load += LoginUserControl_Load;
        }

        private void LoginUserControl_Load(object sender, EventArgs e)
        {
            Dialog.SetTopMost(true);
            Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            Dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
            usernameTextBox.Text = AppSettingViewModel.Instance.Setting.LastLoginUserName;

            // With no remembered name the username box gets focus; otherwise the password box
            // does, so a returning user only types the password. Focus is queued through
            // Global.BeginInvoker rather than set directly in the handler.
            if (String.IsNullOrEmpty(usernameTextBox.Text))
            {
                Global.BeginInvoker(this, () =>
                {
                    usernameTextBox.Focus();
                });
            }
            else
            {
                Global.BeginInvoker(this, () =>
                {
                    passwordTextBox.Focus();
                });
            }
            

            // The top-most flag set at the start of Load is cleared again in a callback passed to
            // Global.AsyncThread with 500, not inside this handler.
            Global.AsyncThread(this, () =>
            {
                Dialog.SetTopMost(false);
            }, 500);
        }

        #region IDialogContentUserControl

        public string DialogTitle
        {
            get { return StringResources.Find("LOGIN_TITLE"); }
        }
        public int DialogWidth
        {
            get { return 400; }
        }
        public int DialogHeight
        {
            get { return 200; }
        }
        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public void ApplyButtonClicked() { }
        public void CancelClicked() { }
        public void CloseClicked() { }
        public void FormClosing() { }
        public void FormOpening() { }
        public UserControl GetSelfControl()
        {
            return this;
        }
        /// <summary>
        /// Always lets the dialog cancel; cancelling leaves IsLogged as it was.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Both fields are trimmed before LoginProc is called. Failure is detected only by an
        /// exception, which is shown through Notification.Error and reported as false. On success
        /// the returned user becomes CurrentUserLogin.
        /// </summary>
        private bool Login()
        {
            try
            {
                string username = usernameTextBox.Text.Trim();
                string password = passwordTextBox.Text.Trim();
                var user = LoginViewModel.Instance.LoginProc(username, password);
                LoginViewModel.Instance.CurrentUserLogin = user;
                return true;
            }
            catch (Exception ex)
            {
                Notification.Error(ex, 5000);
                return false;
            }
        }

        /// <summary>
        /// Returns the login result to the dialog. The remembered username is written, and
        /// UpdateSetting is called, only after a successful login whose trimmed name differs from
        /// the stored one. For example, stored "admin" and typed " admin " triggers no update.
        /// </summary>
        public bool SaveClicked()
        {
            IsLogged = Login();
            if (IsLogged && AppSettingViewModel.Instance.Setting.LastLoginUserName != usernameTextBox.Text.Trim())
            {
                AppSettingViewModel.Instance.Setting.LastLoginUserName = usernameTextBox.Text.Trim();
                AppSettingViewModel.Instance.UpdateSetting();
            }
            return IsLogged;
        }
        #endregion
    }
}
