/*
 * Implements the user and security settings page: a tree of users on the left, an editor for the
 * selected user's details and permission checkboxes, and a panel of security flags. It works from
 * one of two sources. When built with a UserAndSecuritySetting, it reads users and flags from that
 * object and blocks adding, deleting, editing checkboxes and changing passwords. Otherwise it
 * reads and writes through the UserAndSecuritySettingViewModel singleton. The first Load builds
 * everything once. Picking a tree item copies that user into the controls, and saving reads the
 * controls back into a new User and Security. _selectedUserId and _inAddUserMode decide whether a
 * save inserts or updates.
 */
namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    using Base;
    using Common;
    using CustomControls.FormControls;
    using Forms;
    using Interfaces;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Models;
    using Models.Setting;
    using ObdeNix.Common.Internationalization;
    using ViewModels.Common;
    using ViewModels.Setting;

    public partial class UserAndSecuritySettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Created in InitializeUserTreeView during the first Load and null until then, which is
        /// why EnterPage checks it before use.
        /// </summary>
        CustomTreeViewUserControl _userTreeView = null;
        /// <summary>
        /// Id of the user shown in the editor, or -1 when none. Only TreeView_SelectionChanged sets
        /// it, and ShowChangePassForm and Update do nothing useful while it is -1.
        /// </summary>
        int _selectedUserId = -1;
        /// <summary>
        /// True between EnterAddUserMode and ExitAddMode. SaveChanged, ApplyButtonClicked and
        /// IsCancel branch on it to choose insert or update behaviour.
        /// </summary>
        bool _inAddUserMode = false;


        /// <summary>
        /// Built on the first change-password request and reused for every later one, together with
        /// its hosted user control.
        /// </summary>
        DialogForm _changePassForm = null;
        Views.Common.ChangePassUserControl _changePassUserControl = null;

        /// <summary>
        /// When non-null, users and security values come from this object instead of the view
        /// model. Delete, add mode, checkbox editing and the change-password button are then all
        /// blocked.
        /// </summary>
        Models.Setting.UserAndSecuritySetting _setting = null;

        public UserAndSecuritySettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Building the tree, styles and handlers waits until Load, when the control's handle
            // and designer children exist.
            Load += UserAndSecuritySettingUserControl_Load;
        }

        public UserAndSecuritySettingUserControl(UserAndSecuritySetting setting) 
        {
            _setting = setting;
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Same setup as the parameterless constructor. _setting is stored first so that
            // InitializeAll, which runs later on Load, already sees it.
            Load += UserAndSecuritySettingUserControl_Load;
        }

        private void UserAndSecuritySettingUserControl_Load(object sender, EventArgs e)
        {
            // Unsubscribing right after the first run keeps InitializeAll from executing a second
            // time if Load is raised again.
            InitializeAll();
            Load -= UserAndSecuritySettingUserControl_Load;
        }

        void InitializeAll()
        {
            // The order matters. The tree view must exist before ShowUsersInTreeView,
            // AssignUserPermission and AssignEventHandler touch _userTreeView. Handlers are
            // attached last, so the synchronous steps before them cannot reach
            // TreeView_SelectionChanged.
            InitializeStyles();
            InitializeUserTreeView();
            InitializeSecuriryControls();
            ShowUsersInTreeView();
            ClearValue();
            AssignUserPermission();
            AssignEventHandler();
        }

        void InitializeStyles()
        {
            mainContentPanel.BackColor = Styles.StyleManager.CurrentStyle.DialogBorderColor;
            mainContentPanel.Panel2.BackColor = Styles.StyleManager.CurrentStyle.DialogContentColor;
            // Rebuilds the title font from the control's own font family and size in bold,
            // replacing the font the designer assigned.
            infoTitleLabel.Font = new Font(Font.FontFamily, Font.Size, System.Drawing.FontStyle.Bold);
        }

        #region UserTreeview

        void InitializeUserTreeView()
        {
            // Fixing Panel1 keeps the user list at its width when the page is resized, so only the
            // editor side grows or shrinks.
            mainContentPanel.FixedPanel = FixedPanel.Panel1;

            _userTreeView = new CustomTreeViewUserControl();
            _userTreeView.Dock = DockStyle.Fill;
            _userTreeView.Title = "USER_LIST";
            _userTreeView.TreeView.HideCollapseIcon = true;

            userTreeViewContainerPanel.Controls.Add(_userTreeView);

            if(_setting != null)
            {
                // Only the setting-object variant narrows the list to 250, and the change is
                // deferred through Global.AsyncThread instead of being applied inline.
                Global.AsyncThread(this, () =>
                {
                    mainContentPanel.SplitterDistance = 250;
                }, 500);
            }
        }

        /// <summary>
        /// Show all users in the tree view
        /// </summary>
        /// <param name="selectedUserId">If selectedUserId is not specified, the last selected user will
        /// be selected, if an user does not exist, it will select first user instead</param>
        void ShowUsersInTreeView(int selectedUserId = -1)
        {
            // An explicit id wins. With the default -1, the id is recovered from the current
            // selection's Tag. For example, a selected item tagged 7 makes lastSelectedUserId 7,
            // and that user is reselected after the rebuild.
            int lastSelectedUserId = selectedUserId;

            if (lastSelectedUserId == -1 &&
                _userTreeView.TreeView != null &&
                _userTreeView.TreeView.SelectedItem != null &&
                _userTreeView.TreeView.SelectedItem.Tag != null &&
                !int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out lastSelectedUserId))
            {
                // int.TryParse writes 0 to its out argument on failure, so this reset to -1 is
                // needed. Without it, an unparsable tag would try to select id 0 instead of
                // falling back to the first item.
                lastSelectedUserId = -1;
            }

            // The tree is rebuilt from scratch each time, so insert, update and delete all show
            // the current names and icon text.
            _userTreeView.TreeView.ClearAll();

            var users = _setting != null ? _setting.Users : UserAndSecuritySettingViewModel.Instance.Setting.Users;

            foreach (var user in users)
            {
                // Tag carries user.Id. Every handler that reads the selection converts it back
                // with ToString and int.TryParse.
                _userTreeView.TreeView.AddItem(new HierarchyItem()
                {
                    Text = user.Name,
                    IconText = user.GetIconText(),
                    Type = RenderType.NODE,
                    Tag = user.Id
                });
            }

            // With no users, the page goes straight to add mode and skips selection.
            // EnterAddUserMode ignores this call in setting-object mode or when add mode is
            // already active.
            if (users.Count == 0)
            {
                EnterAddUserMode();
                return;
            }

            if (lastSelectedUserId == -1)
            {
                // Selection is posted through Global.AsyncThread rather than set inline. The
                // resulting SelectionChanged then fills the editor.
                Global.AsyncThread(() => _userTreeView.TreeView.SelectFirst());
                return;
            }

            Global.AsyncThread(() => _userTreeView.TreeView.SetSelectedItem(lastSelectedUserId));
        }

        #endregion

        #region Security

        /// <summary>
        /// Initialize security controls
        /// </summary>
        void InitializeSecuriryControls()
        {
            // AutoCheck false stops clicks from toggling these boxes, so only an admin login can
            // change the security flags. Code can still set Checked, as SetSecurityInfoToControls
            // does.
            forceEnterPassWhenExitCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
            forceEnterPassWhenGotoSettingCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
            forceLoginWhenStartupCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
        }

        #endregion

        /// <summary>
        /// Check login user current permission to determine show/hide/enable/disable controls in user tree view
        /// </summary>
        void AssignUserPermission()
        {
            // These are the initial states. SetUserInfoToControls later switches RemoveButton off
            // or on again for each selected user.
            _userTreeView.AddButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE);
            _userTreeView.RemoveButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE);
        }

        void AssignEventHandler()
        {
            _userTreeView.TreeView.SelectionChanged += TreeView_SelectionChanged;
            _userTreeView.AddNewButtonClicked += _userTreeView_AddNewButtonClicked;
            _userTreeView.DeleteButtonClicked += _userTreeView_DeleteButtonClicked;
            changePasswordButton.Click += ChangePasswordButton_Click;
        }

        private void ChangePasswordButton_Click(object sender, EventArgs e)
        {
            ShowChangePassForm();
        }

        void ShowChangePassForm()
        {
            // Nothing is selected yet, so there is no user whose password could be changed.
            if (_selectedUserId == -1)
            {
                return;
            }

            var user = _setting != null ? _setting.Users.Find(x => x.Id == _selectedUserId):UserAndSecuritySettingViewModel.Instance.FindUserById(_selectedUserId);

            if(user == null)
            {
                return;
            }

            // First use creates the dialog. Later calls only point the existing control at the new
            // user.
            if (_changePassForm == null)
            {
                _changePassUserControl = new Views.Common.ChangePassUserControl();
                _changePassForm = new DialogForm(_changePassUserControl, "UPDATE", true, false);
            }            

            _changePassUserControl.SetUser(user);
            _changePassForm.ShowDialog();

            // Refreshes the masked box from the same User object that was handed to SetUser, so it
            // shows whatever password that object holds after the modal dialog closes.
            passwordTextBox.Text = user.Password;
        }

        /// <summary>
        /// Delete user button clicked
        /// </summary>
        void _userTreeView_DeleteButtonClicked(object sender, System.EventArgs e)
        {
            if(_setting != null)
            {
                // Deleting is not offered when the page works from a setting object.
                return;
            }

            if (_userTreeView.TreeView.SelectedItem == null ||
                _userTreeView.TreeView.SelectedItem.Tag == null)
            {
                return;
            }

            int userId;

            // An item without a numeric tag cannot map to a user, so the click is ignored.
            if (!int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out userId))
            {
                return;
            }

            DeleteUser(userId);
        }

        /// <summary>
        /// Delete selected user
        /// </summary>
        void DeleteUser(int userId)
        {
            try
            {
                // The user is looked up again so the confirmation can show its name, and an id no
                // longer known is skipped quietly.
                var user = UserAndSecuritySettingViewModel.Instance.FindUserById(userId);

                if (user == null)
                {
                    return;
                }

                // Declining the confirmation returns before anything is removed from the view
                // model or the tree.
                if (!CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_USER_CONFIRM", user.Name)))
                {
                    return;
                }

                // The view model is updated first. The tree item is removed only if that call does
                // not throw, because an exception jumps straight to the error notification.
                UserAndSecuritySettingViewModel.Instance.DeleteUser(user.Id);
                _userTreeView.TreeView.RemoveItem(user.Id);

                Notification.Success(StringResources.Find("DELETE_USER_SUCCESSFUL", user.Name), 5000);
                // Moving the selection to the first remaining user keeps the editor from still
                // showing the deleted account.
                Global.AsyncThread(_userTreeView.TreeView.SelectFirst);
            }
            catch (Exception err)
            {
                Notification.Error(err, 5000);
            }
        }

        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            if (_userTreeView.TreeView.SelectedItem == null ||
                _userTreeView.TreeView.SelectedItem.Tag == null)
            {
                return;
            }

            int userId;

            // Items without a parseable tag leave both _selectedUserId and the editor contents
            // unchanged.
            if (!int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out userId))
            {
                return;
            }

            // The id is stored before the controls are filled, because later saves rely on it
            // through UpdateUserProc.
            _selectedUserId = userId;
            SetUserInfoToControls(userId);
        }

        public string Title
        {
            get
            {
                return StringResources.Find("ACCOUNT_SECURITY_SETTING");
            }
        }

        public bool SaveChangedOnClose
        {
            get
            {
                // The host is told not to save automatically on close. Unsaved edits are instead
                // handled through IsLeavePage and IsCancel.
                return false;
            }
        }

        public void ExitPage()
        {
            // Leaving the page abandons any half-entered new user and restores the tree and
            // security panel.
            ExitAddMode();
        }

        public bool IsLeavePage()
        {
            // Returning true lets navigation continue. IsCancel asks for confirmation only when
            // there are unsaved edits.
            return IsCancel();
        }

        public void EnterPage()
        {
            // Re-running the selection handler reloads the selected user from storage, so edits
            // left from an earlier visit are discarded. The handler does not use its sender or
            // event arguments.
            if (_userTreeView != null && _userTreeView.TreeView.SelectedItem != null)
            {
                TreeView_SelectionChanged(null, null);
            }

            SetSecurityInfoToControls();
        }

        /// <summary>
        /// Insert new user
        /// </summary>
        bool InsertUser(User user)
        {
            try
            {
                // On any exception the error is reported through Notification.ErrorInvoke, and the
                // method returns false with add mode still active, so the typed values stay in
                // place.
                UserAndSecuritySettingViewModel.Instance.InsertUser(user);
                InsertUserSuccess(user);
                return true;
            }
            catch (Exception err)
            {
                Notification.ErrorInvoke(err);
                return false;
            }
        }

        void InsertUserSuccess(User user)
        {
            Notification.Success(StringResources.Find("ADD_USER_SUCCESSFUL", user.Name), 5000);
            // Add mode is left before the rebuild so the tree is enabled again. The rebuild then
            // selects the new user by the Id the User holds once InsertUser returns.
            ExitAddMode();
            ShowUsersInTreeView(user.Id);
        }

        #region AddUserMethods

        /// <summary>
        /// Enter add user mode
        /// </summary>
        void EnterAddUserMode()
        {
            // The guard prevents re-entry and keeps add mode unavailable in setting-object mode.
            if (_inAddUserMode || _setting != null)
            {
                return;
            }

            _inAddUserMode = true;
            // Disabling the tree stops another selection from overwriting the form while a new
            // user is being typed.
            _userTreeView.Enabled = false;

            SettingViewModel.Instance.EnterAddMode(StringResources.Find("ADD_NEW_USER"), true);
            securitySettingPanel.Visible = false;
            // The password can only be typed directly for a new user. Existing users change it
            // through the change-password dialog.
            passwordTextBox.Enabled = true;
            changePasswordButton.Enabled = false;

            ClearValue();
            // Checkboxes are made editable again because SetUserInfoToControls may have left them
            // read-only for a protected account.
            SetEnableUserInfoCheckBoxControls(true);

            Global.AsyncThread(() => userDisplayNameTextBox.Focus(), 100);
        }

        /// <summary>
        /// Exit add user mode
        /// </summary>
        void ExitAddMode()
        {
            // Returning early when not in add mode lets ExitPage, CloseClicked, CancelClicked and
            // InsertUserSuccess all call this freely. The change-password button's state is set
            // again by the next SetUserInfoToControls call, not here.
            if (!_inAddUserMode)
            {
                return;
            }

            _inAddUserMode = false;
            _userTreeView.Enabled = true;
            passwordTextBox.Enabled = false;

            securitySettingPanel.Visible = true;

            SettingViewModel.Instance.ExitAddMode();
        }


        /// <summary>
        /// Clear value in user info panel
        /// </summary>
        void ClearValue()
        {
            // Only the user editor is reset. The security flag checkboxes keep their values.
            userDisplayNameTextBox.Text = "";
            userNameTextBox.Text = "";
            passwordTextBox.Text = "";
            isAdminCheckBox.Checked = false;
            allowAddCameraToChannelCheckBox.Checked = false;
            allowRemoveCameraFromChannelCheckBox.Checked = false;
            allowAccessHistoryPageCheckBox.Checked = false;
            allowAccessSettingPageCheckBox.Checked = false;
            allowAccessCameraSettingCheckBox.Checked = false;
            allowCreateCameraCheckBox.Checked = false;
            allowUpdateCameraCheckBox.Checked = false;
            allowDeleteCameraCheckBox.Checked = false;
            allowAccessUserSettingCheckBox.Checked = false;
            allowCreateUserCheckBox.Checked = false;
            allowUpdateUserCheckBox.Checked = false;
            allowDeleteUserCheckBox.Checked = false;
            allowAccessAPIServerSettingCheckBox.Checked = false;
            allowUpdateAPIServerSettingCheckbox.Checked = false;
            allowAccessActionNotifySettingCheckBox.Checked = false;
            allowUpdateActionNotifySettingCheckBox.Checked = false;
            allowAccessStorageRecordSettingCheckBox.Checked = false;
            allowUpdateStorageRecordSettingCheckBox.Checked = false;
            allowUpdateWorkingTimeSettingCheckBox.Checked = false;
            allowAccessWebPlaybackCheckBox.Checked = false;
        }

        /// <summary>
        /// Show add mode controls
        /// </summary>
        private void _userTreeView_AddNewButtonClicked(object sender, System.EventArgs e)
        {
            EnterAddUserMode();
        }
        #endregion

        #region Update, Insert & Save changed

        /// <summary>
        /// Update user info
        /// </summary>
        bool Update(User user, Models.Setting.Security security)
        {
            if (!HasUpdatePermission())
            {
                // Without update permission this returns true with nothing written, so the caller
                // sees a successful save.
                return true;
            }

            if (_selectedUserId == -1)
            {
                return false;
            }

            // The && short-circuits. Security is written only after the user update succeeds, and
            // the success notice appears only when both succeed.
            if (UpdateUserProc(user) && 
                UpdateSecurityProc(security))
            {
                Notification.SuccessInvoke(StringResources.Find("SAVE_CHANGED"), 5000);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Update user proc
        /// </summary>
        bool UpdateUserProc(User user)
        {
            try
            {
                // GetUserInfoFromControls builds a fresh User with no id, so the id of the edited
                // user is attached here.
                user.Id = _selectedUserId;

                // A false result from UpdateUser still counts as success, but it skips the tree
                // refresh.
                if(!UserAndSecuritySettingViewModel.Instance.UpdateUser(user))
                {
                    return true;
                }

                // Rebuilding with the same id keeps the edited user selected and shows its new
                // name.
                ShowUsersInTreeView(user.Id);

                return true;
            }
            catch (Exception err)
            {
                Notification.ErrorInvoke(err);
                return false;
            }
        }

        /// <summary>
        /// Update security proc
        /// </summary>
        bool UpdateSecurityProc(Models.Setting.Security security)
        {
            try
            {
                UserAndSecuritySettingViewModel.Instance.UpdateSecurity(security);
                return true;
            }
            catch (Exception err)
            {
                Notification.ErrorInvoke(err);
                return false;
            }
        }

        bool SaveChanged()
        {
            try
            {
                // Validation failures from GetUserInfoFromControls arrive as exceptions. They land
                // in the catch below and are shown through Notification.Error.
                var user = GetUserInfoFromControls();

                //If in add mode ? insert : else update
                if (!_inAddUserMode)
                {
                    var security = GetSecurityInfoFromControls();

                    return Update(user, security);
                }

                // In add mode this returns false whatever InsertUser reports, and InsertUser
                // handles its own notifications.
                InsertUser(user);
                return false;
            }
            catch (Exception err)
            {
                Notification.Error(err);
                return false;
            }
        }
        #endregion

        #region GetUserInfoFromControls, GetSecurityInfoFromControls, SetUserInfoToControls, SetSecuriyInfoToControls

        /// <summary>
        /// Get user info from controls
        /// </summary>
        /// <returns></returns>
        User GetUserInfoFromControls()
        {
            // Builds a new User from the form. Each text is trimmed, and an empty value throws an
            // Exception carrying a localized message. The checks run in the order display name,
            // username, password, so only the first missing field is reported. The password is
            // read even when its box is disabled, where it holds the stored value put there by
            // SetUserInfoToControls.
            User user = new User();

            user.Name = userDisplayNameTextBox.Text.Trim();

            if (string.IsNullOrEmpty(user.Name))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_USER_DISPLAY_NAME"));
            }

            user.Username = userNameTextBox.Text.Trim();

            if (string.IsNullOrEmpty(user.Username))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_USERNAME"));
            }

            user.Password = passwordTextBox.Text.Trim();

            if (string.IsNullOrEmpty(user.Password))
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_PASSWORD"));
            }

            user.IsAdmin = isAdminCheckBox.Checked;

            // Admins return without any permission bits set, whatever the permission checkboxes
            // show.
            if (user.IsAdmin)
            {
                return user;
            }

            // Each checked box ORs its flag into Permission, and unchecked boxes add nothing. For
            // example, ticking only the history-page and web-playback boxes yields
            // ALLOW_ACCESS_HISTORY_PAGE | ALLOW_ACCESS_WEB_PLAYBACK.
            if (allowAddCameraToChannelCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ADD_CAMERA_TO_CHANNEL;
            }

            if (allowRemoveCameraFromChannelCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL;
            }

            if (allowAccessHistoryPageCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE;
            }

            if (allowAccessSettingPageCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_SETTING_PAGE;
            }

            if (allowAccessCameraSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE;
            }

            if (allowCreateCameraCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE;
            }

            if (allowUpdateCameraCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE;
            }

            if (allowDeleteCameraCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE;
            }

            if (allowAccessUserSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE;
            }

            if (allowCreateUserCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE;
            }

            if (allowUpdateUserCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE;
            }

            if (allowDeleteUserCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE;
            }

            if (allowAccessAPIServerSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE;
            }

            if (allowUpdateAPIServerSettingCheckbox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE;
            }

            if(allowAccessActionNotifySettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE;
            }

            if(allowUpdateActionNotifySettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE;
            }

            if(allowAccessStorageRecordSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE;
            }

            if (allowUpdateStorageRecordSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE;
            }

            if(allowUpdateWorkingTimeSettingCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE;
            }

            if(allowAccessWebPlaybackCheckBox.Checked)
            {
                user.Permission |= (int)USER_PERMISSION_ENUM.ALLOW_ACCESS_WEB_PLAYBACK;
            }

            return user;
        }

        /// <summary>
        /// Get security info from controls
        /// </summary>
        Models.Setting.Security GetSecurityInfoFromControls()
        {
            Models.Setting.Security security = new Models.Setting.Security();
            // Encodes the three flags as bits: 1 means login at startup, 2 means password on exit,
            // and 4 means password before opening settings. For example, ticking startup and
            // settings gives 1 | 4 = 5. SetSecurityInfoToControls decodes the same bits.
            security.SecurityValue = 0;

            if (forceLoginWhenStartupCheckBox.Checked)
            {
                security.SecurityValue |= 1;
            }

            if (forceEnterPassWhenExitCheckBox.Checked)
            {
                security.SecurityValue |= 2;
            }

            if (forceEnterPassWhenGotoSettingCheckBox.Checked)
            {
                security.SecurityValue |= 4;
            }

            return security;
        }

        /// <summary>
        /// Update user info to controls
        /// </summary>       
        void SetUserInfoToControls(int userId)
        {
            // Reads the user from the same source the tree was built from, so ids match the tree's
            // tags.
            var user = _setting != null ? 
                _setting.Users.Find(x => x.Id == userId) : 
                UserAndSecuritySettingViewModel.Instance.FindUserById(userId);

            if (user == null)
            {
                // An id with no matching user leaves every control as it was.
                return;
            }

            userDisplayNameTextBox.Text = user.Name;
            userNameTextBox.Text = user.Username;
            passwordTextBox.Text = user.Password;
            isAdminCheckBox.Checked = user.IsAdmin;

            // Each permission box is filled from the stored bits. For an admin account these
            // reflect the stored Permission, although saving an admin ignores them.
            allowAddCameraToChannelCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ADD_CAMERA_TO_CHANNEL);
            allowRemoveCameraFromChannelCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL);
            allowAccessHistoryPageCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE);
            allowAccessSettingPageCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_SETTING_PAGE);
            allowAccessCameraSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE);
            allowCreateCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE);
            allowUpdateCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE);
            allowDeleteCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE);
            allowAccessUserSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE);
            allowCreateUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE);
            allowUpdateUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE);
            allowDeleteUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE);

            allowAccessAPIServerSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE);
            allowUpdateAPIServerSettingCheckbox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE);
            allowAccessActionNotifySettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE);
            allowUpdateActionNotifySettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE);
            allowAccessStorageRecordSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE);
            allowUpdateStorageRecordSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE);
            allowUpdateWorkingTimeSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE);
            allowAccessWebPlaybackCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_WEB_PLAYBACK);

            //If selected user is administrator account ? disable delete user button & set readonly user info checkboxes
            if (_setting != null || user.Id == LoginViewModel.Instance.CurrentUserLogin.Id || 
                UserAndSecuritySettingViewModel.Instance.IsAdminId(user.Id) || 
                UserAndSecuritySettingViewModel.Instance.IsGuestId(user.Id))
            {
                // The branch treats a user as protected when the page is in setting-object mode,
                // the user is the signed-in account, or the id is the admin or guest id. Protected
                // users cannot be deleted from the tree.
                _userTreeView.RemoveButton.Enabled = false; //Disable delete user button

                // allowUpdateWorkingTimeSettingCheckBox.AutoCheck serves as the marker for whether
                // all user-info checkboxes are currently editable. The full walk runs only when
                // that state actually needs to change.
                if (allowUpdateWorkingTimeSettingCheckBox.AutoCheck)
                {
                    SetEnableUserInfoCheckBoxControls(false);
                }
            }
            else
            {
                if (!allowUpdateWorkingTimeSettingCheckBox.AutoCheck)
                {
                    // The delete button is switched back on only when the login holds the delete
                    // permission. This repeats the rule from AssignUserPermission.
                    if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE))
                    {
                        _userTreeView.RemoveButton.Enabled = true; //Enable delete user button 
                    }                   

                    // This runs only when the boxes were read-only. If they were already editable,
                    // RemoveButton keeps whatever state it already had.
                    SetEnableUserInfoCheckBoxControls(true); //Enable edit user info checkboxes
                }
            }

            // Password changes require an admin login and a non-guest target, and are unavailable
            // in setting-object mode.
            changePasswordButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.IsAdmin && 
                !UserAndSecuritySettingViewModel.Instance.IsGuestId(user.Id) && _setting == null;
        }

        /// <summary>
        /// Enable/disable all check box controls in user info
        /// </summary>
        void SetEnableUserInfoCheckBoxControls(bool isEnable)
        {
            // The walk covers only direct children of the table and the children of direct Panel
            // children, such as the two-checkbox rows. The security checkboxes sit outside this
            // table and are not affected. AutoCheck false blocks clicks, but code can still set
            // Checked.
            foreach (Control ctrl in userInfoContainerPanel.Controls)
            {
                if (ctrl is CheckBox)
                {
                    ((CheckBox)ctrl).AutoCheck = isEnable;
                }
                else if (ctrl is Panel)
                {//Find in panel
                    foreach(Control childCtrl in ctrl.Controls)
                    {
                        if(childCtrl is CheckBox)
                        {
                            ((CheckBox)childCtrl).AutoCheck = isEnable;
                        }
                    }                    
                }
            }
        }

        void SetSecurityInfoToControls()
        {
            // Decodes the same bits that GetSecurityInfoFromControls writes. For example, a value
            // of 6 checks the exit and goto-setting boxes and leaves the startup box unchecked.
            var security = _setting != null ? _setting.SecuritySetting.SecurityValue : UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.SecurityValue;

            forceLoginWhenStartupCheckBox.Checked = (security & 1) == 1;
            forceEnterPassWhenExitCheckBox.Checked = (security & 2) == 2;
            forceEnterPassWhenGotoSettingCheckBox.Checked = (security & 4) == 4;
        }
        #endregion

        #region ISettingPageUserControl Members

        public bool SaveClicked()
        {
            // The host receives SaveChanged's result directly. It is false in add mode and on any
            // validation or save error.
            return SaveChanged();
        }

        public void CloseClicked()
        {
            ExitAddMode();
        }

        public void CancelClicked()
        {
            // Leaves add mode, then reloads the selected user and the security flags from storage,
            // dropping any unsaved edits.
            ExitAddMode();
            SetUserInfoToControls(_selectedUserId);
            SetSecurityInfoToControls();
        }

        public bool IsCancel()
        {
            // Returns true when the page may be abandoned. In add mode, confirmation is asked only
            // if a username or password was typed, so a display name alone does not count. When
            // editing, the form is compared with the stored user from the view model through
            // IsChanged. If validation throws while editing, the error is shown, no question is
            // asked, and the method returns true.
            string cancelConfirm = null;

            try
            {
                if (_inAddUserMode)
                {
                    if (!string.IsNullOrWhiteSpace(userNameTextBox.Text) || !string.IsNullOrWhiteSpace(passwordTextBox.Text))
                    {
                        cancelConfirm = StringResources.Find("CANCEL_NEW_CONFIRM");
                    }
                }
                else if (_selectedUserId != -1)
                {
                    var user = GetUserInfoFromControls();

                    var currentUser = UserAndSecuritySettingViewModel.Instance.FindUserById(_selectedUserId);

                    if (currentUser != null && currentUser.IsChanged(user))
                    {
                        cancelConfirm = StringResources.Find("CANCEL_SAVE_CONFIRM");
                    }
                }
            }
            catch (Exception err)
            {
                if (!_inAddUserMode)
                {
                    Notification.Error(err);
                }
            }


            if (cancelConfirm != null)
            {
                // The answer to the yes/no prompt becomes the result, so declining keeps the user
                // on the page.
                return CustomMessageBox.ConfirmYesNo(cancelConfirm);
            }

            return true;
        }

        #endregion

        #region ISettingFooterToolbarAction members

        public void ApplyButtonClicked()
        {
            // Apply only saves edits to an existing user. A new user is saved through SaveClicked
            // instead.
            if (!_inAddUserMode)
            {
                SaveChanged();
            }
        }

        public bool HasUpdatePermission()
        {
            // Update relies on this check. Without the permission, saving silently succeeds with
            // nothing written.
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE);
        }
        #endregion
    }
}
