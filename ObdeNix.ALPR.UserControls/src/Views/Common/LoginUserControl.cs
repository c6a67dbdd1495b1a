/*
 * Hosts a username and password form inside a dialog and runs a login when the dialog's save
 * button is pressed. Load sets up the dialog's accept and cancel buttons, fills in the saved
 * username on the default path, and focuses the box that still needs input. SaveClicked calls
 * Login, which uses either the supplied function or LoginViewModel and turns any exception into a
 * notification and a false result. The host must assign Dialog before Load and SaveClicked run,
 * because both call through it.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class LoginUserControl:UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// When this is null, Login goes through LoginViewModel and SaveClicked stores the username
        /// in settings.
        /// </summary>
        private Func<string,string,bool> _loginApi = null;
        /// <summary>
        /// Every SaveClicked call overwrites this, so a failed retry resets it to false.
        /// </summary>
        public bool IsLogged { get; private set; }
        public LoginUserControl()
        {
            Dock = DockStyle.Fill;

            InitializeComponent();
            Load += LoginUserControl_Load;
        }
        public LoginUserControl(Func<string,string,bool> loginApi)
        {
            _loginApi = loginApi;
            Dock = DockStyle.Fill;

            InitializeComponent();
            Load += LoginUserControl_Load;
        }
        private void LoginUserControl_Load(object sender, EventArgs e)
        {
            Dialog.SetTopMost(true);
            Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            Dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
            // The last username is prefilled only on the default path, which is the same path on
            // which SaveClicked stores it.
            if (_loginApi == null)
            {
                usernameTextBox.Text = AppSettingViewModel.Instance.Setting.LastLoginUserName;
            }
            // An empty username box gets focus; otherwise the password box does.
            if (string.IsNullOrEmpty(usernameTextBox.Text))
            {
                this.BeginInvoker(() =>
                {
                    usernameTextBox.Focus();
                });
            }
            else
            {
                this.BeginInvoker(() =>
                {
                    passwordTextBox.Focus();
                });
            }
            this.AsyncThread(() =>
            {
                Dialog.SetTopMost(false);
            }, 500);
        }


        public string DialogTitle => StringResources.Find("LOGIN_TITLE");

        public int DialogWidth => 400;

        public int DialogHeight => 200;

        private IDialog _dialog;
        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
        }

        public void FormOpening()
        {
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        private bool Login()
        {
            try
            {
                var username = usernameTextBox.Text.Trim();
                var password = passwordTextBox.Text.Trim();
                if (_loginApi != null)
                { 
                    // The save button is disabled and relabelled while the function runs, and the
                    // finally block restores it whether the call returns or throws.
                    _dialog.SetSaveButtonText(StringResources.Find("LOGIN") + "...");
                    _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE,false);
                    try
                    {
                        return _loginApi(username, password);
                    }
                    finally
                    {
                        _dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true); 
                        _dialog.SetSaveButtonText(StringResources.Find("LOGIN"));
                    }
                }
                else
                { 
                    // If LoginProc throws, the user is not stored and the catch returns false.
                    var user = LoginViewModel.Instance.LoginProc(username, password);
                    LoginViewModel.Instance.CurrentUserLogin = user;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Notification.Error(ex,5000);
                return false;
            }
        }

        public bool SaveClicked()
        {
            IsLogged = Login();
            // For example, a default-path login under a different name updates the setting and
            // persists it, while the same name, a failure or a supplied function writes nothing.
            if (IsLogged && _loginApi == null && 
                AppSettingViewModel.Instance.Setting.LastLoginUserName != usernameTextBox.Text.Trim())
            {
                AppSettingViewModel.Instance.Setting.LastLoginUserName = usernameTextBox.Text.Trim();
                AppSettingViewModel.Instance.UpdateSetting();
            }
            return IsLogged;
        }
    }
}
