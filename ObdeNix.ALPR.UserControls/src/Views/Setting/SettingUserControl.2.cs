/*
 * Hosts a settings dialog with a left navigation list of setting pages and a content panel that
 * shows the chosen page. The list is built from the current user's permissions. Choosing an item
 * passes its page enum and this control to SettingViewModel.OpenSettingPage. Page controls arrive
 * through the MainContent setter, which can refuse a switch, swaps pages by z-order, runs
 * ExitPage/EnterPage, and updates the dialog title and Apply button. Footer actions go to the open
 * page, and Save and Close also reach other loaded pages that set SaveChangedOnClose.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using System;
using System.Windows.Forms;
using static GlobalProvider;

namespace ObdeNix.ALPR.UserControls.Views.Setting {
    public partial class SettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction, IMainContentUserControl {

        /// <summary>
        /// Created on the first Load, not in the constructor, so ShowSettingNavHierarchy called
        /// before Load finds this field null.
        /// </summary>
        private HierarchyControl _settingPageHierarchyControl;
        /// <summary>
        /// Page last accepted by SetMainContent, used to put the navigation selection back when the
        /// open page refuses to be left; holds the enum's default value until a page is accepted.
        /// </summary>
        private SETTING_PAGE_ENUM _currentSettingPageOpend;

        private UserControl preUserControlOpen;

        /// <summary>
        /// Page currently in front; the target of footer actions, FormOpening and FormClosing.
        /// </summary>
        private UserControl userControlOpened;

        private IDialog _dialog;

        public SettingUserControl() {
            Dock = DockStyle.Fill;
            InitializeComponent();
            Load += SettingUserControl_Load;
        }

        private void SettingUserControl_Load(object sender, EventArgs e) {
            InitializeAll();
            // Unsubscribing makes setup run once; a second run would add another hierarchy control
            // and label and attach SelectionChanged twice.
            Load -= SettingUserControl_Load;
        }

        /// <summary>
        /// The hierarchy must exist before AssignEventHandler subscribes to its SelectionChanged
        /// event.
        /// </summary>
        private void InitializeAll() {
            InitializeSettingNavHierarchy();
            InitializeStyles();
            AssignEventHandler();
        }

        private void InitializeStyles() {
            ForeColor = StyleManager.CurrentStyle.ContentColor;
            settingNavContainerPanel.ForeColor = StyleManager.CurrentStyle.DialogContentForeColor;
            settingNavHrPanel.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
        }

        private void InitializeSettingNavHierarchy() {
            _settingPageHierarchyControl = new HierarchyControl();
            _settingPageHierarchyControl.HideCollapseIcon = true;
            _settingPageHierarchyControl.Dock = DockStyle.Fill;
            _settingPageHierarchyControl.Padding = new Padding(10, 2, 0, 0);
            settingNavContainerPanel.Controls.Add(_settingPageHierarchyControl);
            // Fills the list without clearing it and without selecting; the first item is selected
            // at the end of this method.
            ShowSettingNavHierarchy(false);

            Label categoryLabel = new Label();
            categoryLabel.AutoSize = false;
            categoryLabel.Dock = DockStyle.Top;
            categoryLabel.Margin = new Padding();
            categoryLabel.Font = Font;
            categoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            categoryLabel.Padding = new Padding(5, 0, 0, 0);
            categoryLabel.Text = StringResources.Find("CATEGORY");
            categoryLabel.Height = 28;
            categoryLabel.BackColor = StyleManager.CurrentStyle.TreeViewHeaderBgColor;
            // Added after the Fill-docked hierarchy, so WinForms docks this label first across the
            // top 28 pixels and the hierarchy fills the rest of the panel.
            settingNavContainerPanel.Controls.Add(categoryLabel);

            // Selection goes through Global.AsyncThread instead of running here; a selection made
            // right now would come before AssignEventHandler attaches SelectionChanged, and no
            // page would open.
            Global.AsyncThread(_settingPageHierarchyControl.SelectFirst, 10);
        }

        /// <summary>
        /// With isSelectFirst true the list is cleared, rebuilt and its first item selected; with
        /// false items are appended to whatever is there, so a second call with false lists each
        /// page twice. Example: a user holding only the camera and user-setting permissions, with
        /// LPR support off, gets App, Camera and Account security.
        /// </summary>
        public void ShowSettingNavHierarchy(bool isSelectFirst = false) {
            if (isSelectFirst) {
                _settingPageHierarchyControl.ClearAll();
            }

            // The application settings page is listed for every user, with no permission check.
            _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                Icon = StyleManager.CurrentStyle.AppSettingIcon, 
                Text = StringResources.Find("APP_SETTING"), 
                Tag = SETTING_PAGE_ENUM.APP_SETTING_PAGE
            });
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE)) {
                _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                    Icon = StyleManager.CurrentStyle.HierarchyTitleCameraIcon, 
                    Text = StringResources.Find("CAMERA_SETTING"), 
                    Tag = SETTING_PAGE_ENUM.CAMERA_PAGE
                });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE)) {
                _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                    Icon = StyleManager.CurrentStyle.StorageSettingIcon, 
                    Text = StringResources.Find("STORAGE_RECORD_SETTING"), 
                    Tag = SETTING_PAGE_ENUM.STORAGE_PAGE
                });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE)) {
                // Same API_PAGE tag either way; only the label text depends on IsSupportLPR.
                _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                    Icon = StyleManager.CurrentStyle.APISettingIcon, 
                    Text = StringResources.Find(GlobalProvider.IsSupportLPR? "API_SERVER_SETTING" : "SERVER_SETTING"), 
                    Tag = SETTING_PAGE_ENUM.API_PAGE
                });
            }
            // Needs both LPR support and the permission.
            if (IsSupportLPR && LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE)) {
                _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                    Icon = StyleManager.CurrentStyle.ActionSettingIcon, 
                    Text = StringResources.Find("ACTION_NOTIFY_SETTING"), 
                    Tag = SETTING_PAGE_ENUM.EVENT_NOTIFY_PAGE
                });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE)) {
                _settingPageHierarchyControl.AddItem(new HierarchyItem() {
                    Icon = StyleManager.CurrentStyle.SecuritySettingIcon, 
                    Text = StringResources.Find("ACCOUNT_SECURITY_SETTING"), 
                    Tag = SETTING_PAGE_ENUM.PASSWORD_PAGE
                });
            }
            if (isSelectFirst) {
                Global.AsyncThread(_settingPageHierarchyControl.SelectFirst, 10);
            }
        }

        private void AssignEventHandler() {
            _settingPageHierarchyControl.SelectionChanged += _settingPageHierarchyControl_SelectionChanged;
        }

        private void _settingPageHierarchyControl_SelectionChanged(object sender, EventArgs e) {
            // Returns early for notifications that come with no selected item.
            if (_settingPageHierarchyControl.SelectedItem == null) {
                return;
            }
            // Items added in ShowSettingNavHierarchy all carry a SETTING_PAGE_ENUM tag, which
            // makes this cast hold for them.
            SETTING_PAGE_ENUM currentPage = (SETTING_PAGE_ENUM)_settingPageHierarchyControl.SelectedItem.Tag;
            SettingViewModel.Instance.OpenSettingPage(currentPage, this);
        }

        #region IMainContentUserControl Members

        /// <summary>
        /// The setter can decline the new control, so reading MainContent after setting it may
        /// still return the previous page.
        /// </summary>
        public UserControl MainContent { get => userControlOpened; set => SetMainContent(value); }

        public UserControl Form => this;

        /// <summary>
        /// Sets the main content.
        /// </summary>
        /// <param name="userControl">The main UserControl.</param>
        private void SetMainContent(UserControl userControl) {
            // Blocks the switch when the open setting page is not the one now selected and its
            // IsLeavePage returns false. Example: CAMERA_PAGE is open, the user picks
            // STORAGE_PAGE, the camera page refuses, so the list reselects CAMERA_PAGE without
            // raising SelectionChanged and the displayed page stays. This line and the next read
            // SelectedItem without a null check.
            if (userControlOpened != null && (userControlOpened is ISettingPageUserControl) && ((int)_settingPageHierarchyControl.SelectedItem.Tag != (int)_currentSettingPageOpend) && !((ISettingPageUserControl)userControlOpened).IsLeavePage()) {
                _settingPageHierarchyControl.SetSelectedItemWithoutRaiseEvent((int)_currentSettingPageOpend);
                return;
            }
            // Recorded before the panel is touched, so later refusals restore the selection to
            // this page.
            _currentSettingPageOpend = (SETTING_PAGE_ENUM)_settingPageHierarchyControl.SelectedItem.Tag;
            // Pages stay in mainContentPanel after their first use; passing the same instance
            // again brings it forward instead of adding it twice.
            if (FindMainContentControl(userControl) == null) {
                mainContentPanel.Controls.Add(userControl);
            }
            // Runs before the field changes; if the same control is set again it gets ExitPage and
            // then EnterPage.
            if ((userControlOpened != null) && (userControlOpened is ISettingPageUserControl)) {
                ((ISettingPageUserControl)userControlOpened).ExitPage();
            }
            preUserControlOpen = userControlOpened;
            userControlOpened = userControl;
            if ((userControlOpened != null) && (userControlOpened is ISettingPageUserControl)) {
                ((ISettingPageUserControl)userControlOpened).EnterPage();
                // Dialog stays null until the host assigns it, so the title update is skipped
                // until then.
                if (Dialog != null)
                    Dialog.UpdateTitle(((ISettingPageUserControl)userControlOpened).Title, true);
                // The Apply button is shown only when the page reports update permission; content
                // that is not a setting page always shows it.
                if (((ISettingPageUserControl)userControlOpened).HasUpdatePermission()) {
                    SettingViewModel.Instance.SetVisibleApplyButton(true, true);
                } else {
                    SettingViewModel.Instance.SetVisibleApplyButton(false, true);
                }
            } else {
                SettingViewModel.Instance.SetVisibleApplyButton(true, true);
            }
            // All loaded pages share the panel, and the one in front is the one visible.
            userControl.BringToFront();
        }

        /// <summary>
        /// Matches by reference, so only the exact instance counts as loaded.
        /// </summary>
        private UserControl FindMainContentControl(UserControl userControl) {
            foreach (Control control in mainContentPanel.Controls) {
                if (control == userControl) {
                    return (UserControl)control;
                }
            }
            return null;
        }

        #endregion

        #region IDialogContentUserControl Members

        public string DialogTitle => StringResources.Find("SETTING");

        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        /// <summary>
        /// Fixed dialog size in pixels, read together with DialogHeight.
        /// </summary>
        public int DialogWidth => 1280;

        public int DialogHeight => 630;

        /// <summary>
        /// The open page is reached through ISettingFooterToolbarAction; the loop skips it and
        /// calls every other loaded page that sets SaveChangedOnClose, so no page is called twice.
        /// </summary>
        public void CloseClicked() {
            if (userControlOpened != null && (userControlOpened is ISettingFooterToolbarAction)) {
                ((ISettingFooterToolbarAction)userControlOpened).CloseClicked();
            }
            foreach (Control controlPanel in mainContentPanel.Controls) {
                if (userControlOpened != controlPanel && (controlPanel is ISettingPageUserControl)) {
                    if (((ISettingPageUserControl)controlPanel).SaveChangedOnClose) {
                        ((ISettingPageUserControl)controlPanel).CloseClicked();
                    }                     
                }
            }
        }

        /// <summary>
        /// Allows cancelling when nothing is open or the open page has no footer actions.
        /// </summary>
        public bool IsCancel() {
            if (userControlOpened != null && (userControlOpened is ISettingFooterToolbarAction)) {
                return ((ISettingFooterToolbarAction)userControlOpened).IsCancel();
            }
            return true;
        }

        /// <summary>
        /// Same routing as CloseClicked; always returns true whatever the pages do.
        /// </summary>
        public bool SaveClicked() {
            if (userControlOpened != null && (userControlOpened is ISettingFooterToolbarAction)) {
                ((ISettingFooterToolbarAction)userControlOpened).SaveClicked();
            }
            foreach (Control controlPanel in mainContentPanel.Controls) {
                if (userControlOpened != controlPanel && (controlPanel is ISettingPageUserControl)) {
                    if (((ISettingPageUserControl)controlPanel).SaveChangedOnClose) {
                        ((ISettingPageUserControl)controlPanel).SaveClicked();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Cancel reaches the open page only, unlike Save and Close.
        /// </summary>
        public void CancelClicked() {
            if (userControlOpened != null && (userControlOpened is ISettingFooterToolbarAction)) {
                ((ISettingFooterToolbarAction)userControlOpened).CancelClicked();
            }
        }

        public void ApplyButtonClicked() {
            if (userControlOpened != null && (userControlOpened is ISettingFooterToolbarAction)) {
                ((ISettingFooterToolbarAction)userControlOpened).ApplyButtonClicked();
            }
        }

        /// <summary>
        /// Pairs with FormOpening so the open page gets ExitPage when the dialog closes and
        /// EnterPage when it opens again; other loaded pages get neither.
        /// </summary>
        public void FormClosing() {
            if (userControlOpened != null && (userControlOpened is ISettingPageUserControl)) {
                ((ISettingPageUserControl)userControlOpened).ExitPage();
            }
        }

        public void FormOpening() {
            if (userControlOpened != null && (userControlOpened is ISettingPageUserControl)) {
                ((ISettingPageUserControl)userControlOpened).EnterPage();
            }
        }

        /// <summary>
        /// Returns null unless the open page is an ICameraViewUserControl.
        /// </summary>
        public ViewUserControl GetViewUserControl() {
            if (userControlOpened != null && (userControlOpened is ICameraViewUserControl)) {
                return ((ICameraViewUserControl)userControlOpened).GetViewUserControl();
            }
            return null;
        }

        public UserControl GetSelfControl() {
            return this;
        }

        #endregion
    }
}
