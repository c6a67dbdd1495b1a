/*
 * Drives the user-and-security settings page: a user list on the left, and on the right an editor
 * for one user's name, login, password, admin flag and permission check boxes, plus three security
 * check boxes. Selecting a list entry loads that user from UserAndSecuritySettingViewModel into
 * the controls; Save either inserts a new user (add mode) or writes the edited user and the
 * security value back. _selectedUserId and _inAddUserMode are the shared state that every save,
 * cancel and leave decision reads. Permissions are a long bit mask built from and spread onto the
 * check boxes, and security options are a small int mask with bits 1, 2 and 4. The settings host
 * drives the page through the ISettingPageUserControl and ISettingFooterToolbarAction members.
 */
using System;
using System.Windows.Forms;

using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Models.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public partial class UserAndSecuritySettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Built in InitializeUserTreeView; every other method that touches the list assumes it is
        /// already set, so it must be created before ShowUsersInTreeView or AssignUserPermission
        /// run.
        /// </summary>
        private CustomTreeViewUserControl _userTreeView;
        /// <summary>
        /// Id of the user whose data the editor shows, taken from the selected list item's Tag; -1
        /// means no user has been selected yet, and update and change-password do nothing in that
        /// state.
        /// </summary>
        private int _selectedUserId = -1;
        /// <summary>
        /// True while the editor holds a new, unsaved user; it makes EnterAddUserMode and
        /// ExitAddMode one-shot and switches SaveChanged between insert and update.
        /// </summary>
        private bool _inAddUserMode = false;

        /// <summary>
        /// The change-password dialog and its content are created on first use and then reused for
        /// every later request.
        /// </summary>
        private DialogForm _changePassForm = null;
        private ChangePassUserControl _changePassUserControl = null;

        /// <summary>
        /// The control fills its parent; real setup waits for Load, so the view models are not
        /// touched during construction.
        /// </summary>
        public UserAndSecuritySettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();

            this.Load += UserAndSecuritySettingUserControl_Load;
        }

        /// <summary>
        /// Runs InitializeAll once, then detaches itself so a later Load cannot add the event
        /// handlers a second time.
        /// </summary>
        private void UserAndSecuritySettingUserControl_Load(object sender, EventArgs e)
        {
            InitializeAll();

            this.Load -= UserAndSecuritySettingUserControl_Load;
        }

        /// <summary>
        /// Order matters: the tree view must exist before it is filled and before its buttons get
        /// permissions, and handlers are attached last. ClearValue also runs inside
        /// ShowUsersInTreeView when the list is empty, through EnterAddUserMode.
        /// </summary>
        private void InitializeAll()
        {
            InitializeStyles();
            InitializeUserTreeView();
            InitializeSecuriryControls();
            ShowUsersInTreeView();
            ClearValue();
            AssignUserPermission();
            AssignEventHandler();
        }

        private void InitializeStyles()
        {
            this.mainContentPanel.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
            this.mainContentPanel.Panel2.BackColor = StyleManager.CurrentStyle.DialogContentColor;

            // Re-creates the title font from the control's own font family and size so the bold
            // title follows the inherited font instead of the designer's fixed one.
            this.infoTitleLabel.Font = new System.Drawing.Font(this.Font.FontFamily, this.Font.Size, System.Drawing.FontStyle.Bold);
        }

        private void InitializeUserTreeView()
        {
            // Keeps the user list at its width when the page is resized; only the editor side
            // grows.
            mainContentPanel.FixedPanel = FixedPanel.Panel1;

            _userTreeView = new CustomTreeViewUserControl();
            _userTreeView.Dock = DockStyle.Fill;
            _userTreeView.Title = "USER_LIST";
            _userTreeView.TreeView.HideCollapseIcon = true;
            userTreeViewContainerPanel.Controls.Add(_userTreeView);
        }

        /// <summary>
        /// Rebuilds the list from the view model and then reselects a user: the given id, else the
        /// id of the item selected before the rebuild, else the first item.
        /// </summary>
        private void ShowUsersInTreeView(int selectedUserId = -1)
        {
            int lastSelectedUserId = selectedUserId;
            // The fallback is read only when no id was passed and a tagged item is selected. A
            // failed TryParse leaves 0 in the out value, which is why it is reset to -1 below.
            if (lastSelectedUserId == -1 && _userTreeView.TreeView != null && _userTreeView.TreeView.SelectedItem != null && _userTreeView.TreeView.SelectedItem.Tag != null && !int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out lastSelectedUserId))
            {
                lastSelectedUserId = -1;
            }

            _userTreeView.TreeView.ClearAll();

            var users = UserAndSecuritySettingViewModel.Instance.Setting.Users;
            foreach (var user in users)
            {
                // Each item's Tag holds the user id; the selection, delete and reselect paths all
                // parse it back from Tag.ToString().
                _userTreeView.TreeView.AddItem(new HierarchyItem()
                {
                    Text = user.Name,
                    IconText = user.GetIconText(),
                    Type = 0,
                    Tag = user.Id,
                });
            }

            // With no users at all there is nothing to select, so the page goes straight into add
            // mode.
            if (users.Count == 0)
            {
                EnterAddUserMode();
            }
            else
            {
                if (lastSelectedUserId == -1)
                {
                    // Selection is handed to Global.AsyncThread rather than made inline;
                    // TreeView_SelectionChanged then loads the chosen user into the editor.
                    Global.AsyncThread(() =>
                    {
                        _userTreeView.TreeView.SelectFirst();
                    });
                }
                else
                {
                    Global.AsyncThread(() =>
                    {
                        _userTreeView.TreeView.SetSelectedItem(lastSelectedUserId);
                    });
                }
            }

        }

        /// <summary>
        /// Only an admin can toggle the security boxes by clicking; for others AutoCheck is false,
        /// so clicks do nothing while code can still set Checked.
        /// </summary>
        private void InitializeSecuriryControls()
        {
            forceEnterPassWhenExitCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
            forceEnterPassWhenGotoSettingCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
            forceLoginWhenStartupCheckBox.AutoCheck = LoginViewModel.Instance.CurrentUserLogin.IsAdmin;
        }

        /// <summary>
        /// Initial Add and Remove button state from the logged-in user's permissions;
        /// SetUserInfoToControls later narrows Remove per selected user.
        /// </summary>
        private void AssignUserPermission()
        {
            _userTreeView.AddButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE);
            _userTreeView.RemoveButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE);
        }

        private void AssignEventHandler()
        {
            this._userTreeView.TreeView.SelectionChanged += TreeView_SelectionChanged;
            this._userTreeView.AddNewButtonClicked += _userTreeView_AddNewButtonClicked;
            this._userTreeView.DeleteButtonClicked += _userTreeView_DeleteButtonClicked;

            this.changePasswordButton.Click += ChangePasswordButton_Click;
        }

        private void ChangePasswordButton_Click(object sender, EventArgs e)
        {
            ShowChangePassForm();
        }

        /// <summary>
        /// Does nothing without a selected user or when the view model no longer finds it.
        /// </summary>
        private void ShowChangePassForm()
        {
            if (_selectedUserId == -1)
                return;

            var user = UserAndSecuritySettingViewModel.Instance.FindUserById(_selectedUserId);
            if (user == null)
                return;

            // The dialog is built lazily on first use; SetUser points the same dialog at the
            // current user each time.
            if (_changePassForm == null)
            {
                _changePassUserControl = new ChangePassUserControl();
                _changePassForm = new DialogForm(_changePassUserControl, "UPDATE", true, false);
            }

            _changePassUserControl.SetUser(user);
            _changePassForm.ShowDialog();

            // Runs after ShowDialog returns, copying the user's current Password into the
            // read-only box so a change made through the dialog is shown.
            this.passwordTextBox.Text = user.Password;
        }

        /// <summary>
        /// Reads the id from the selected item rather than _selectedUserId, so a missing or
        /// non-numeric Tag simply cancels the delete.
        /// </summary>
        private void _userTreeView_DeleteButtonClicked(object sender, EventArgs e)
        {
            if (_userTreeView.TreeView.SelectedItem == null || _userTreeView.TreeView.SelectedItem.Tag == null)
                return;

            int userId;
            if (!int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out userId))
                return;

            DeleteUser(userId);
        }

        /// <summary>
        /// Asks for confirmation, deletes through the view model, and only then removes the list
        /// item and selects the first remaining user. Any exception from these steps is caught and
        /// reported, so a failed view-model delete leaves the list unchanged.
        /// </summary>
        private void DeleteUser(int userId)
        {
            try
            {
                var user = UserAndSecuritySettingViewModel.Instance.FindUserById(userId);
                if (user == null)
                    return;

                if (!CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_USER_CONFIRM", user.Name)))
                    return;

                UserAndSecuritySettingViewModel.Instance.DeleteUser(user.Id);
                _userTreeView.TreeView.RemoveItem(user.Id);
                Notification.Success(StringResources.Find("DELETE_USER_SUCCESSFUL", user.Name));
                Global.AsyncThread(_userTreeView.TreeView.SelectFirst);
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
            }
        }

        /// <summary>
        /// Runs on every list selection; it records the id so later saves target this user, then
        /// refreshes the editor from the view model.
        /// </summary>
        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            if (_userTreeView.TreeView.SelectedItem == null || _userTreeView.TreeView.SelectedItem.Tag == null)
                return;

            int userId;
            if (!int.TryParse(_userTreeView.TreeView.SelectedItem.Tag.ToString(), out userId))
                return;

            _selectedUserId = userId;

            SetUserInfoToControls(userId);
        }

        public string Title
        {
            get =>
                StringResources.Find("ACCOUNT_SECURITY_SETTING");
        }

        /// <summary>
        /// False tells the host not to save automatically when the page closes.
        /// </summary>
        public bool SaveChangedOnClose { get => false; }

        /// <summary>
        /// Leaving the page drops any unfinished new user by leaving add mode.
        /// </summary>
        public void ExitPage()
        {
            ExitAddMode();
        }

        /// <summary>
        /// The host may leave only if IsCancel allows it, which may ask the user to discard edits.
        /// </summary>
        public bool IsLeavePage()
        {
            return IsCancel();
        }

        /// <summary>
        /// Reloads the selected user and the security value from the view model, discarding unsaved
        /// edits left from an earlier visit. Passing null sender and args is fine because the
        /// handler reads only the tree view.
        /// </summary>
        public void EnterPage()
        {
            if (_userTreeView != null && _userTreeView.TreeView.SelectedItem != null)
                TreeView_SelectionChanged(null, null);

            SetSecurityInfoToControls();
        }

        /// <summary>
        /// Returns true after a successful insert; any exception is shown through
        /// Notification.ErrorInvoke and false is returned, leaving add mode on so the input can be
        /// corrected.
        /// </summary>
        private bool InsertUser(User user)
        {
            try
            {
                UserAndSecuritySettingViewModel.Instance.InsertUser(user);
                InsertUserSuccess(user);

                return true;
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);

                return false;
            }
        }

        /// <summary>
        /// Leaves add mode before rebuilding, so the list is enabled again, then rebuilds with
        /// user.Id so the new entry is the one reselected.
        /// </summary>
        private void InsertUserSuccess(User user)
        {
            Notification.Success(StringResources.Find("ADD_USER_SUCCESSFUL", user.Name));

            ExitAddMode();

            ShowUsersInTreeView(user.Id);
        }

        /// <summary>
        /// Locks the list, hides the security panel, enables the password box (which the designer
        /// disables for existing users, whose password changes go through the dialog) and clears
        /// the editor with all permission boxes unlocked.
        /// </summary>
        private void EnterAddUserMode()
        {
            if (_inAddUserMode)
                return;

            _inAddUserMode = true;

            _userTreeView.Enabled = false;
            SettingViewModel.Instance.EnterAddMode(StringResources.Find("ADD_NEW_USER"), true);

            this.securitySettingPanel.Visible = false;

            this.passwordTextBox.Enabled = true;
            this.changePasswordButton.Enabled = false;

            ClearValue();
            SetEnableUserInfoCheckBoxControls(true);

            // Focus is requested through Global.AsyncThread with a 100 argument rather than
            // directly.
            Global.AsyncThread(() =>
            {
                this.userDisplayNameTextBox.Focus();
            }, 100);
        }

        /// <summary>
        /// Reverses EnterAddUserMode except for the editor contents and the change-password button,
        /// which the next SetUserInfoToControls call sets.
        /// </summary>
        private void ExitAddMode()
        {
            if (!_inAddUserMode)
                return;

            _inAddUserMode = false;

            _userTreeView.Enabled = true;

            this.passwordTextBox.Enabled = false;
            this.securitySettingPanel.Visible = true;

            SettingViewModel.Instance.ExitAddMode();
        }

        /// <summary>
        /// Blanks every user field and unchecks all permission boxes; security boxes are left as
        /// they are.
        /// </summary>
        private void ClearValue()
        {
            this.userDisplayNameTextBox.Text = "";

            this.userNameTextBox.Text = "";

            this.passwordTextBox.Text = "";

            this.isAdminCheckBox.Checked = false;

            this.allowAddCameraToChannelCheckBox.Checked = false;
            this.allowRemoveCameraFromChannelCheckBox.Checked = false;
            this.allowAccessHistoryPageCheckBox.Checked = false;
            this.allowAccessSettingPageCheckBox.Checked = false;
            this.allowAccessCameraSettingCheckBox.Checked = false;
            this.allowCreateCameraCheckBox.Checked = false;
            this.allowUpdateCameraCheckBox.Checked = false;
            this.allowDeleteCameraCheckBox.Checked = false;

            this.allowAccessUserSettingCheckBox.Checked = false;
            this.allowCreateUserCheckBox.Checked = false;
            this.allowUpdateUserCheckBox.Checked = false;
            this.allowDeleteUserCheckBox.Checked = false;

            this.allowAccessAPIServerSettingCheckBox.Checked = false;
            this.allowUpdateAPIServerSettingCheckbox.Checked = false;

            this.allowAccessActionNotifySettingCheckBox.Checked = false;
            this.allowUpdateActionNotifySettingCheckBox.Checked = false;

            this.allowAccessStorageRecordSettingCheckBox.Checked = false;
            this.allowUpdateStorageRecordSettingCheckBox.Checked = false;

            this.allowUpdateWorkingTimeSettingCheckBox.Checked = false;
        }

        private void _userTreeView_AddNewButtonClicked(object sender, EventArgs e)
        {
            EnterAddUserMode();
        }

        /// <summary>
        /// Without update permission this reports success without saving anything, including the
        /// security value. With permission, &amp;&amp; makes the security save run only if the user
        /// save succeeded.
        /// </summary>
        private bool Update(User user, Security security)
        {
            if (!HasUpdatePermission())
                return true;

            if (_selectedUserId == -1)
                return false;

            if (UpdateUserProc(user) && UpdateSecurityProc(security))
            {
                Notification.SuccessInvoke(StringResources.Find("SAVE_CHANGED"));

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Forces the id of the selected user onto the values read from the controls. A false from
        /// the view model skips the list refresh but still counts as success; only an exception
        /// returns false.
        /// </summary>
        private bool UpdateUserProc(User user)
        {
            try
            {
                user.Id = _selectedUserId;

                if (!UserAndSecuritySettingViewModel.Instance.UpdateUser(user))
                    return true;

                // Rebuilds the list so a changed display name shows, keeping this user selected.
                ShowUsersInTreeView(user.Id);

                return true;
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);
                return false;
            }
        }

        private bool UpdateSecurityProc(Security security)
        {
            try
            {
                UserAndSecuritySettingViewModel.Instance.UpdateSecurity(security);

                return true;
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);

                return false;
            }
        }

        /// <summary>
        /// Validation errors thrown by GetUserInfoFromControls land in the catch and return false.
        /// In add mode the method returns false whatever InsertUser did; InsertUser reports its own
        /// success or error.
        /// </summary>
        private bool SaveChanged()
        {
            try
            {
                var user = GetUserInfoFromControls();

                if (!_inAddUserMode)
                {
                    var security = GetSecurityInfoFromControls();
                    return Update(user, security);
                }
                else
                {
                    InsertUser(user);

                    return false;
                }
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Trims and checks the three text fields in order: display name, username, password,
        /// throwing a localized message on the first one that is empty. For example, a display name
        /// of only spaces trims to "" and raises PLEASE_ENTER_USER_DISPLAY_NAME.
        /// </summary>
        private User GetUserInfoFromControls()
        {
            User result = new User();

            result.Name = userDisplayNameTextBox.Text.Trim();
            if (string.IsNullOrEmpty(result.Name))
                throw new Exception(StringResources.Find("PLEASE_ENTER_USER_DISPLAY_NAME"));

            result.Username = userNameTextBox.Text.Trim();
            if (string.IsNullOrEmpty(result.Username))
                throw new Exception(StringResources.Find("PLEASE_ENTER_USERNAME"));

            result.Password = passwordTextBox.Text.Trim();
            if (string.IsNullOrEmpty(result.Password))
                throw new Exception(StringResources.Find("PLEASE_ENTER_PASSWORD"));

            result.IsAdmin = isAdminCheckBox.Checked;
            // Admins return here, so no permission bits are ORed in for them whatever boxes are
            // checked.
            if (result.IsAdmin)
                return result;

            // Each checked box ORs its enum flag into the long mask; unchecked boxes add nothing,
            // so the mask holds exactly the checked set.
            if (allowAddCameraToChannelCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ADD_CAMERA_TO_CHANNEL;
            if (allowRemoveCameraFromChannelCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL;
            if (allowAccessHistoryPageCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE;
            if (allowAccessSettingPageCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_SETTING_PAGE;
            if (allowAccessCameraSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE;
            if (allowCreateCameraCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE;
            if (allowUpdateCameraCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE;
            if (allowDeleteCameraCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE;

            if (allowAccessUserSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE;
            if (allowCreateUserCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE;
            if (allowUpdateUserCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE;
            if (allowDeleteUserCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE;

            if (allowAccessAPIServerSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE;
            if (allowUpdateAPIServerSettingCheckbox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE;

            if (allowAccessActionNotifySettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE;
            if (allowUpdateActionNotifySettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE;

            if (allowAccessStorageRecordSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE;
            if (allowUpdateStorageRecordSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE;

            if (allowUpdateWorkingTimeSettingCheckBox.Checked)
                result.Permission |= (long)USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE;

            return result;
        }

        /// <summary>
        /// Builds the security mask: startup login is bit 1, password on exit is bit 2, password on
        /// entering settings is bit 4. With startup and settings checked the value is 1 | 4 = 5.
        /// </summary>
        private Security GetSecurityInfoFromControls()
        {
            Security result = new Security();

            result.SecurityValue = 0;

            if (forceLoginWhenStartupCheckBox.Checked)
                result.SecurityValue |= 1;
            if (forceEnterPassWhenExitCheckBox.Checked)
                result.SecurityValue |= 2;
            if (forceEnterPassWhenGotoSettingCheckBox.Checked)
                result.SecurityValue |= 4;

            return result;
        }

        /// <summary>
        /// Copies the stored user into every field and box, then decides whether the selected user
        /// may be deleted and edited. Returns with the controls unchanged if the id is not found.
        /// </summary>
        private void SetUserInfoToControls(int userId)
        {
            var user = UserAndSecuritySettingViewModel.Instance.FindUserById(userId);
            if (user == null)
                return;

            this.userDisplayNameTextBox.Text = user.Name;
            this.userNameTextBox.Text = user.Username;
            this.passwordTextBox.Text = user.Password;
            this.isAdminCheckBox.Checked = user.IsAdmin;
            this.allowAddCameraToChannelCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ADD_CAMERA_TO_CHANNEL);
            this.allowRemoveCameraFromChannelCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_REMOVE_CAMERA_IN_CHANNEL);
            this.allowAccessHistoryPageCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_HISTORY_PAGE);
            this.allowAccessSettingPageCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_SETTING_PAGE);
            this.allowAccessCameraSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE);
            this.allowCreateCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE);
            this.allowUpdateCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE);
            this.allowDeleteCameraCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE);

            this.allowAccessUserSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE);
            this.allowCreateUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_USER_IN_SETTING_PAGE);
            this.allowUpdateUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE);
            this.allowDeleteUserCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE);

            this.allowAccessAPIServerSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE);
            this.allowUpdateAPIServerSettingCheckbox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE);

            this.allowAccessActionNotifySettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE);
            this.allowUpdateActionNotifySettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE);

            this.allowAccessStorageRecordSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE);
            this.allowUpdateStorageRecordSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE);

            this.allowUpdateWorkingTimeSettingCheckBox.Checked = user.ContainsPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE);

            // The logged-in user, the admin id and the guest id can never be deleted here, and
            // their permission boxes are locked.
            if (user.Id == LoginViewModel.Instance.CurrentUserLogin.Id || UserAndSecuritySettingViewModel.Instance.IsAdminId(user.Id) || UserAndSecuritySettingViewModel.Instance.IsGuestId(user.Id))
            {
                _userTreeView.RemoveButton.Enabled = false;

                // allowUpdateWorkingTimeSettingCheckBox.AutoCheck stands in for the lock state of
                // every permission box, because SetEnableUserInfoCheckBoxControls always sets them
                // together; toggling is done only when the state actually changes.
                if (allowUpdateWorkingTimeSettingCheckBox.AutoCheck)
                    SetEnableUserInfoCheckBoxControls(false);
            }
            else
            {
                // Unlocking a previously locked editor also restores the Remove button, but only
                // if the logged-in user may delete users.
                if (!allowUpdateWorkingTimeSettingCheckBox.AutoCheck)
                {
                    if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_USER_IN_SETTING_PAGE))
                        _userTreeView.RemoveButton.Enabled = true;

                    SetEnableUserInfoCheckBoxControls(true);
                }  
            }

            // Password changes are offered only to an admin, and never for the guest id.
            this.changePasswordButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.IsAdmin && !UserAndSecuritySettingViewModel.Instance.IsGuestId(user.Id);
        }

        /// <summary>
        /// Sets AutoCheck on check boxes that are direct children of the table and on check boxes
        /// one level down inside Panel children. The security boxes sit in securitySettingPanel,
        /// outside the table, so they are never affected.
        /// </summary>
        private void SetEnableUserInfoCheckBoxControls(bool isEnable)
        {
            foreach (var control in userInfoContainerPanel.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).AutoCheck = isEnable;
                }
                else if (control is Panel)
                {
                    foreach (var control1 in ((Panel)control).Controls)
                    {
                        if (control1 is CheckBox)
                        {
                            ((CheckBox)control1).AutoCheck = isEnable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spreads the stored security mask onto the three boxes. With value 5: 5 &amp; 1 = 1
        /// checks startup login, 5 &amp; 2 = 0 leaves exit unchecked, 5 &amp; 4 = 4 checks
        /// settings.
        /// </summary>
        private void SetSecurityInfoToControls()
        {
            int value = UserAndSecuritySettingViewModel.Instance.Setting.SecuritySetting.SecurityValue;

            forceLoginWhenStartupCheckBox.Checked = (value & 1) == 1;
            forceEnterPassWhenExitCheckBox.Checked = (value & 2) == 2;
            forceEnterPassWhenGotoSettingCheckBox.Checked = (value & 4) == 4;
        }

        /// <summary>
        /// The bool goes back to the footer toolbar; it is true only when an update of an existing
        /// user succeeded.
        /// </summary>
        public bool SaveClicked()
        {
            return SaveChanged();
        }

        public void CloseClicked()
        {
            ExitAddMode();
        }

        /// <summary>
        /// Leaves add mode, then reloads the selected user and the security value from the view
        /// model, overwriting every unsaved edit.
        /// </summary>
        public void CancelClicked()
        {
            ExitAddMode();

            SetUserInfoToControls(_selectedUserId);
            SetSecurityInfoToControls();
        }

        /// <summary>
        /// Returns true when leaving needs no question, otherwise the user's answer to a Yes/No
        /// confirmation.
        /// </summary>
        public bool IsCancel()
        {
            string confirm = null;

            try
            {
                if (_inAddUserMode)
                {
                    // A new user counts as started only if username or password holds non-blank
                    // text; a display name alone leaves without asking.
                    if (!String.IsNullOrWhiteSpace(userNameTextBox.Text) || !String.IsNullOrWhiteSpace(passwordTextBox.Text))
                        confirm = StringResources.Find("CANCEL_NEW_CONFIRM");
                }
                else
                {
                    if (_selectedUserId == -1)
                        return true;

                    // Reads the editor the same way saving does, so an empty required field throws
                    // here; the catch below then reports it and, with confirm still null, leaving
                    // is allowed.
                    var newUser = GetUserInfoFromControls();

                    var user = UserAndSecuritySettingViewModel.Instance.FindUserById(_selectedUserId);
                    if (user != null && user.IsChanged(newUser))
                        confirm = StringResources.Find("CANCEL_SAVE_CONFIRM");
                }
            }
            catch (Exception ex)
            {
                // In add mode the error is dropped silently, since half-filled new-user input is
                // expected.
                if (!_inAddUserMode)
                    Notification.Error(ex);
            }

            if (confirm == null)
                return true;
            else
                return CustomMessageBox.ConfirmYesNo(confirm);
        }

        /// <summary>
        /// Apply saves only existing users and ignores the result; in add mode a new user is saved
        /// only through SaveClicked.
        /// </summary>
        public void ApplyButtonClicked()
        {
            if (_inAddUserMode)
                return;
            else
                SaveChanged();
        }

        /// <summary>
        /// Governs Update: without this permission saves of existing users and of security settings
        /// are skipped but still reported as success.
        /// </summary>
        public bool HasUpdatePermission()
        {
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_USER_IN_SETTING_PAGE);
        }
    }
}
