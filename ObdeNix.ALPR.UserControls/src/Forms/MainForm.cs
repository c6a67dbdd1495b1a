/*
 * Builds the header with its nav items and buttons above a content panel that holds one screen at
 * a time. Each button only forwards to a view-model singleton or to a local helper. The
 * MainContent setter is the single place where screens change: it calls CloseView on the old
 * screen and OpenView on the new one. Keys pass through ProcessCmdKey in a fixed order, ending
 * with the current screen, and closing first asks Global for the exit check. Through IMainForm the
 * window offers its invoke helpers, login, division and version calls.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using ObdeNix.Common.Internationalization;
using ObdeNix.LicenseKey.Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// The main window: a header with the screens, the division, history, search, full screen and
    /// re-login buttons, and the content area that shows one screen at a time.
    /// </summary>
    public class MainForm : Form, IMainForm
    {
        /// <summary>
        /// Docked at the top; holds the header items left to right in the order they are added.
        /// </summary>
        private readonly FlowLayoutPanel _headerPanel = new FlowLayoutPanel();
        private readonly Panel _contentPanel = new Panel();
        private readonly NavItemButton _liveViewNavItem = new NavItemButton();
        private readonly NavItemButton _playbackNavItem = new NavItemButton();
        private readonly NavItemButton _settingNavItem = new NavItemButton();
        private readonly DivisionButton _divisionButton = new DivisionButton();
        private readonly CustomButton _historyButton = new CustomButton();
        private readonly CustomButton _searchCameraButton = new CustomButton();
        private readonly CustomButton _fullScreenButton = new CustomButton();
        private readonly CustomButton _clearHistoryButton = new CustomButton();
        private readonly CustomButton _reLoginButton = new CustomButton();
        /// <summary>
        /// The screen now shown; null when none is.
        /// </summary>
        private UserControl _mainContent;
        /// <summary>
        /// Mirrors the full screen state, which Escape and the full screen button use.
        /// </summary>
        private bool _isFullScreen;

        public MainForm()
        {
            Text = Global.AppTitle;
            Size = new Size(1280, 800);
            BackColor = StyleManager.CurrentStyle.NavBgColor;
            // Makes key presses reach the form before its child controls.
            KeyPreview = true;

            _headerPanel.Dock = DockStyle.Top;
            _headerPanel.Height = 36;
            _headerPanel.BackColor = StyleManager.CurrentStyle.NavBgColor;
            _contentPanel.Dock = DockStyle.Fill;

            // The order of these calls sets the order of the items in the header.
            AddNavItem(_liveViewNavItem, "LIVE_VIEW", () => ALPRViewModel.Instance.Open());
            AddNavItem(_playbackNavItem, "PLAYBACK", () => PlaybackViewModel.Instance.Open());
            AddNavItem(_settingNavItem, "SETTING", OpenSetting);

            _divisionButton.Size = new Size(34, 34);
            _divisionButton.Division = AppSettingViewModel.Instance.Setting.ALPRDivision;
            // A new division box opens at the cursor with the current division; the choice comes
            // back through UpdateDivision.
            _divisionButton.Click += (s, e) => new DivisionBoxForm(Cursor.Position, _divisionButton.Division, UpdateDivision, null, false).Show();
            _headerPanel.Controls.Add(_divisionButton);

            AddButton(_historyButton, "HISTORY", ShowHistory);
            // Does something only when the current screen implements IALPRViewUserControl; on any
            // other screen the click has no effect.
            AddButton(_searchCameraButton, "SEARCH", () => (_mainContent as IALPRViewUserControl)?.SearchCameraMainButtonClick());
            AddButton(_fullScreenButton, "FULL_SCREEN", () => SetFullScreen(!_isFullScreen));
            AddButton(_clearHistoryButton, "CLEAR_HISTORY", () => ALPRViewModel.Instance.IsClearALPRHistory());
            AddButton(_reLoginButton, "LOGOUT", ReLogin);

            // The fill panel is added before the header so the header takes its strip first and
            // the content fills the rest.
            Controls.Add(_contentPanel);
            Controls.Add(_headerPanel);
        }

        /// <summary>
        /// Every item is added to the shared NavItemButtons list. Any item except Setting is marked
        /// active after its open action has run.
        /// </summary>
        private void AddNavItem(NavItemButton navItem, string textKey, Action open)
        {
            navItem.Content = StringResources.Find(textKey);
            navItem.Size = new Size(120, 34);
            navItem.Click += (s, e) =>
            {
                open();
                if (navItem != _settingNavItem)
                {
                    navItem.Actived = true;
                }
            };
            NavItemButton.NavItemButtons.Add(navItem);
            _headerPanel.Controls.Add(navItem);
        }

        private void AddButton(CustomButton button, string textKey, Action click)
        {
            button.Text = StringResources.Find(textKey);
            button.AutoSize = true;
            button.Click += (s, e) => click();
            _headerPanel.Controls.Add(button);
        }

        /// <summary>
        /// The members below are the IMainForm side of the window.
        /// </summary>
        public Form FormControl => this;

        public LICENSE_APP_TYPE_ENUM AppType => LICENSE_APP_TYPE_ENUM.ALPR;

        public string CurrentVersion => Application.ProductVersion;

        /// <summary>
        /// Swaps the content: the screen shown before is closed, the new one is opened.
        /// </summary>
        public UserControl MainContent
        {
            get { return _mainContent; }
            set
            {
                // Setting the same control again neither closes nor reopens it.
                if (_mainContent == value)
                {
                    return;
                }
                (_mainContent as IView)?.CloseView();
                // Controls.Clear removes the old screen without disposing it.
                _contentPanel.Controls.Clear();
                _mainContent = value;
                // Null leaves the content area empty after the old screen is closed.
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    _contentPanel.Controls.Add(value);
                    (value as IView)?.OpenView();
                }
            }
        }

        /// <summary>
        /// A null divisionText clears any custom text on the button.
        /// </summary>
        public void SetDivision(DIVISION_ENUM division, string divisionText = null)
        {
            _divisionButton.Division = division;
            _divisionButton.DivisionText = divisionText;
        }

        /// <summary>
        /// No update source is configured for this program, so the check only tells the user.
        /// </summary>
        public void CheckUpdateVersion()
        {
            new Notification(StringResources.Find("APP_VERSION", CurrentVersion), StringResources.Find("NOTIFICATION"), 3000).Show();
        }

        /// <summary>
        /// Runs on the UI thread and returns only when the action has finished, even when called
        /// from a worker thread.
        /// </summary>
        public void MainFormInvoke(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Posts the action and returns at once. Without a handle, or after disposal, the action is
        /// dropped.
        /// </summary>
        public void BeginMainFormInvoke(Action action)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke(action);
                }
            }
            catch (InvalidOperationException)
            {
                // Also an ObjectDisposedException: the window is closing.
            }
        }

        /// <summary>
        /// Shows the login dialog when the security setting forces it (always when forced is false);
        /// returns whether a user is logged in. When no login is asked for (the setting does not
        /// force it, or the start arguments carry the auto-login key), the program runs as the admin.
        /// </summary>
        public bool Login(bool onlyWhenForced)
        {
            // Example: at start with auto-login, or when the setting does not force login, the
            // admin is taken without a dialog. ReLogin passes false, so it always shows the
            // dialog.
            if (onlyWhenForced && (Global.IsAutoLogin || !UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.IsForceLoginWhenStartup()))
            {
                LoginViewModel.Instance.CurrentUserLogin = UserAndSecuritySettingViewModel.Instance.GetAdmin();
                return true;
            }
            LoginUserControl loginUserControl = new LoginUserControl();
            using (DialogForm dialog = new DialogForm(loginUserControl, "LOGIN", true, false))
            {
                dialog.ShowDialog();
            }
            // Read after the modal dialog has closed, so it holds the outcome of that dialog.
            return loginUserControl.IsLogged;
        }

        private void ReLogin()
        {
            // A cancelled or failed login leaves the current user and every screen as they were.
            if (!Login(false))
            {
                return;
            }
            ALPRViewModel.Instance.UpdateWhenReLogin();
            // After a new login these view models update their state for the new user, in this
            // order.
            SettingViewModel.Instance.UpdateWhenReLogin();
            FavoriteViewViewModel.Instance.UpdateWhenReLogin();
        }

        private void OpenSetting()
        {
            SettingViewModel.Instance.Open();
        }

        private void ShowHistory()
        {
            VisitCustomerViewModel.Instance.ShowHistoryDialog();
        }

        private void UpdateDivision(DIVISION_ENUM division)
        {
            SetDivision(division);
            // The division goes to playback in playback mode and to the live view in any other
            // mode.
            if (Global.ViewMode == VIEW_MODE_ENUM.PLAYBACK)
            {
                PlaybackViewModel.Instance.UpdateDivisionView(division);
            }
            else
            {
                ALPRViewModel.Instance.UpdateDivisionView(division);
            }
        }

        private void SetFullScreen(bool isFullScreen)
        {
            _isFullScreen = isFullScreen;
            // The header stays visible in both modes; only the border and the window state change.
            _headerPanel.Visible = true;
            FormBorderStyle = isFullScreen ? FormBorderStyle.None : FormBorderStyle.Sizable;
            WindowState = isFullScreen ? FormWindowState.Maximized : FormWindowState.Normal;
            ALPRViewModel.Instance.UpdateWhenFullScreenModeChanged(isFullScreen);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The title is computed again once the window is shown, replacing the one set at
            // construction.
            Text = Global.GetAppTitle();
            // Live view is the first screen after start, and its item is marked active.
            ALPRViewModel.Instance.Open();
            _liveViewNavItem.Actived = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+Shift+D opens the debug form whatever screen is shown; returning true stops the
            // key here.
            if (keyData == (Keys.Control | Keys.Shift | Keys.D))
            {
                Global.ShowDebugForm();
                return true;
            }
            // Escape leaves full screen only when it is on; otherwise it passes to the screen.
            if (keyData == Keys.Escape && _isFullScreen)
            {
                SetFullScreen(false);
                return true;
            }
            // The current screen gets a key only after the two shortcuts above, and true means it
            // handled the key.
            if ((_mainContent as IView)?.HandleProcessKeyDown(keyData) == true)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call raises FormClosing first. If the exit check then fails, the close is
            // cancelled and nothing is shut down.
            base.OnFormClosing(e);
            if (!Global.CheckPassWhenExit())
            {
                e.Cancel = true;
                return;
            }
            (_mainContent as IView)?.ExitApp();
            Global.ExitApp(e.CloseReason);
        }
    }
}
