/*
 * Hosts the settings dialog: a left navigation tree lists setting pages filtered by the logged-in
 * user's permissions, and a content panel shows the chosen page. Picking a tree item asks
 * SettingViewModel to open that page with this control as host. SetMainContent, reached through
 * the MainContent setter, lets the current page refuse to be left, then swaps pages with
 * ExitPage/EnterPage and updates the dialog title and Apply button. Dialog footer actions go to
 * the open page, and Save and Close also reach other hosted pages flagged SaveChangedOnClose.
 * Setup waits for the Load event.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    /// <summary>
    /// Acts as dialog content, as the handler for footer toolbar actions, and as the host that
    /// setting pages are placed into.
    /// </summary>
    public class SettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction, IMainContentUserControl
    {
        /// <summary>
        /// Created in InitializeSettingNavHierarchy on Load, so it is null before then;
        /// ShowSettingNavHierarchy and SetMainContent both dereference it.
        /// </summary>
        private HierarchyControl _settingPageHierarchyControl;
        /// <summary>
        /// Page type now on screen; when the open page refuses to be left, the tree selection is
        /// restored to this value. Until the first page opens it holds the enum's default value.
        /// </summary>
        private SETTING_PAGE_ENUM _currentSettingPageOpend;

        private UserControl preUserControlOpen;
        /// <summary>
        /// Page currently in front, or null before the first page opens; every footer forward
        /// checks it first.
        /// </summary>
        private UserControl userControlOpened;
        private IDialog _dialog;

        private IContainer components;
        private Panel settingNavContainerPanel;
        private Panel settingNavHrPanel;
        private Panel mainContentPanel;
        private CustomButton syncConfigButton;

        public SettingUserControl()
        {
            this.Dock = DockStyle.Fill;
            InitializeComponent();
            // Setup waits for Load instead of running here, so it sees the finished designer
            // layout.
            this.Load += SettingUserControl_Load;
        }

        #region Event Handle

        private void SettingUserControl_Load(object sender, EventArgs e)
        {
            InitializeAll();
            // Detaching the handler means InitializeAll is never run again from it.
            this.Load -= SettingUserControl_Load;
        }

        #endregion Event Handle

        #region Method Helper

        /// <summary>
        /// The tree must be built before AssignEventHandler, which subscribes to the tree's
        /// SelectionChanged event.
        /// </summary>
        private void InitializeAll()
        {
            InitializeSettingNavHierarchy();
            InitializeStyles();
            this.AssignEventHandler();
        }

        private void InitializeStyles()
        {
            this.ForeColor = StyleManager.CurrentStyle.ContentColor;
            this.settingNavContainerPanel.ForeColor = StyleManager.CurrentStyle.DialogContentForeColor;
            this.settingNavHrPanel.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
            this.syncConfigButton.BackColor = StyleManager.CurrentStyle.HeaderBgColor;
        }

        private void InitializeSettingNavHierarchy()
        {
            this._settingPageHierarchyControl = new HierarchyControl();
            this._settingPageHierarchyControl.HideCollapseIcon = true;
            this._settingPageHierarchyControl.Dock = DockStyle.Fill;
            this._settingPageHierarchyControl.Padding = new Padding(10, 2, 0, 0);
            this.settingNavContainerPanel.Controls.Add(_settingPageHierarchyControl);
            // Passed with the default false, so items are only appended; the first item is
            // selected separately at the end of this method.
            this.ShowSettingNavHierarchy();

            //Make space top
            Label lb = new Label();
            lb.AutoSize = false;
            lb.Dock = DockStyle.Top;
            lb.Margin = new Padding();
            lb.Font = this.Font;
            lb.TextAlign = ContentAlignment.MiddleLeft;
            lb.Padding = new Padding(5, 0, 0, 0);
            lb.Text = StringResources.Find("CATEGORY");
            lb.Height = 28;
            lb.BackColor = StyleManager.CurrentStyle.TreeViewHeaderBgColor;
            this.settingNavContainerPanel.Controls.Add(lb);
            // Selecting the first item through Global.AsyncThread with a 10 argument is what opens
            // the first page when the dialog appears.
            Global.AsyncThread(_settingPageHierarchyControl.SelectFirst, 10);
        }

        /// <summary>
        /// With isSelectFirst true, the tree is cleared, rebuilt for the current user's permissions
        /// and its first item selected again. With false, items are appended to whatever is already
        /// there.
        /// </summary>
        public void ShowSettingNavHierarchy(bool isSelectFirst = false)
        {
            if (isSelectFirst)
            {
                _settingPageHierarchyControl.ClearAll();
            }
            // The App page is always listed; each item's Tag holds its SETTING_PAGE_ENUM as an
            // int, which the selection handler and SetMainContent cast back.
            this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.AppSettingIcon, Text = StringResources.Find("APP_SETTING"), Tag = (int)SETTING_PAGE_ENUM.APP });
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_CAMERA_SETTING_PAGE))
            {
                this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.HierarchyTitleCameraIcon, Text = StringResources.Find("CAMERA_SETTING"), Tag = (int)SETTING_PAGE_ENUM.CAMERA });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE))
            {
                this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.StorageSettingIcon, Text = StringResources.Find("STORAGE_RECORD_SETTING"), Tag = (int)SETTING_PAGE_ENUM.STORAGE_RECORD });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_API_SERVER_SETTING_PAGE))
            {
                // The label is "API_SERVER_SETTING" only when LPR is supported and the mode is not
                // parking; for example, IsSupportLPR true and IsParking false gives
                // API_SERVER_SETTING, and every other combination gives SERVER_SETTING.
                this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.APISettingIcon, Text = StringResources.Find(GlobalProvider.IsSupportLPR ? GlobalProvider.IsParking ? "SERVER_SETTING" : "API_SERVER_SETTING" : "SERVER_SETTING"), Tag = (int)SETTING_PAGE_ENUM.API });
            }
            // The action/notify page needs both LPR support and the permission.
            if(GlobalProvider.IsSupportLPR && LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE))
            {
                this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.ActionSettingIcon, Text = StringResources.Find("ACTION_NOTIFY_SETTING"), Tag = (int)SETTING_PAGE_ENUM.ACTION });
            }
            if (LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ACCESS_USER_SETTING_PAGE))
            {
                this._settingPageHierarchyControl.AddItem(new HierarchyItem() { Icon = StyleManager.CurrentStyle.SecuritySettingIcon, Text = StringResources.Find("ACCOUNT_SECURITY_SETTING"), Tag = (int)SETTING_PAGE_ENUM.ACCOUNT });
            }
            if (isSelectFirst)
            {
                Global.AsyncThread(_settingPageHierarchyControl.SelectFirst, 10);
            }
        }

        private void AssignEventHandler()
        {
            this._settingPageHierarchyControl.SelectionChanged += _settingPageHierarchyControl_SelectionChanged;
            syncConfigButton.Click += SyncConfigButton_Click;
        }

        private void SyncConfigButton_Click(object sender, EventArgs e)
        {
            Global.ShowSyncConfigForm();
        }

        private void _settingPageHierarchyControl_SelectionChanged(object sender, EventArgs e)
        {
            // With no item selected, no page is opened.
            if (this._settingPageHierarchyControl.SelectedItem == null) return;
            SettingViewModel.Instance.OpenSettingPage((SETTING_PAGE_ENUM)this._settingPageHierarchyControl.SelectedItem.Tag, this);
        }

        #endregion Method Helper

        #region IMainContentUserControl implementation

        public UserControl MainContent
        {
            get
            {
                return this.userControlOpened;
            }
            set
            {
                this.SetMainContent(value);
            }
        }

        public UserControl Form => this;

        /// <summary>
        /// Assumes a tree item is selected, since its Tag is read without a null check.
        /// </summary>
        private void SetMainContent(UserControl userControl)
        {
            if (userControlOpened != null && userControlOpened is ISettingPageUserControl)
            {
                var pageType = (SETTING_PAGE_ENUM)_settingPageHierarchyControl.SelectedItem.Tag;
                // The leave check runs only when a different page was picked. If the open page
                // returns false from IsLeavePage, the tree goes back to the old item without
                // raising SelectionChanged, and nothing else changes.
                if (pageType != _currentSettingPageOpend && ((ISettingPageUserControl)userControlOpened).IsLeavePage() == false)
                {
                    this._settingPageHierarchyControl.SetSelectedItemWithoutRaiseEvent((int)_currentSettingPageOpend);
                    return;
                }
            }
            // Recorded before the swap, so a later refusal can restore this page.
            _currentSettingPageOpend = (SETTING_PAGE_ENUM)_settingPageHierarchyControl.SelectedItem.Tag;

            // A page control is added to the panel only once. Pages opened earlier stay in the
            // panel behind the front one, which keeps their state and lets Save and Close reach
            // them later.
            if (FindMainContentControl(userControl) == null)
            {
                this.mainContentPanel.Controls.Add(userControl);
            }
            // The old page gets ExitPage before the new page gets EnterPage.
            if (userControlOpened != null && userControlOpened is ISettingPageUserControl)
            {
                ((ISettingPageUserControl)userControlOpened).ExitPage();
            }
            preUserControlOpen = userControlOpened;
            userControlOpened = userControl;
            if (userControlOpened != null && userControlOpened is ISettingPageUserControl)
            {
                ((ISettingPageUserControl)userControlOpened).EnterPage();
                // Dialog is null when no dialog has set it, and then the title is not updated.
                if (Dialog != null)
                {
                    Dialog.UpdateTitle(((ISettingPageUserControl)userControlOpened).Title, true);
                }
                // For setting pages, the Apply button is visible only with update permission.
                // Content that is not a setting page always shows it.
                if (((ISettingPageUserControl)userControlOpened).HasUpdatePermission())
                {
                    SettingViewModel.Instance.SetVisibleApplyButton(true, true);
                }
                else
                {
                    SettingViewModel.Instance.SetVisibleApplyButton(false, true);
                }
            }
            else
                SettingViewModel.Instance.SetVisibleApplyButton(true, true);
            // Puts the page in front of the other pages kept in the panel.
            userControl.BringToFront();
        }

        /// <summary>
        /// Compares by reference and returns null when the control is not yet in the panel.
        /// </summary>
        private UserControl FindMainContentControl(UserControl userControl)
        {
            foreach (Control control in this.mainContentPanel.Controls)
            {
                if (control == userControl)
                {
                    return (UserControl)control;
                }
            }
            return null;
        }

        #endregion IMainContentUserControl implementation

        #region IDialogContentUserControl implementation

        public string DialogTitle => StringResources.Find("SETTING");

        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public int DialogWidth => 1280;

        public int DialogHeight => 665;

        /// <summary>
        /// Forwards Close to the open page, then to each other hosted setting page flagged
        /// SaveChangedOnClose. The open page is skipped in the loop, so it is not called twice.
        /// </summary>
        public void CloseClicked()
        {
            if (userControlOpened != null && userControlOpened is ISettingFooterToolbarAction settingContentUserControl)
            {
                settingContentUserControl.CloseClicked();
            }

            foreach (Control control in this.mainContentPanel.Controls)
            {
                if (userControlOpened != control && control is ISettingPageUserControl && ((ISettingPageUserControl)control).SaveChangedOnClose)
                    ((ISettingPageUserControl)control).CloseClicked();
            }
        }

        /// <summary>
        /// With no open page handling footer actions, cancelling is allowed.
        /// </summary>
        public bool IsCancel()
        {
            if (userControlOpened != null && userControlOpened is ISettingFooterToolbarAction)
            {
                return ((ISettingFooterToolbarAction)userControlOpened).IsCancel();
            }
            return true;
        }

        /// <summary>
        /// If the open page's save returns false, the method stops and returns false before the
        /// other pages are touched. Otherwise each other page flagged SaveChangedOnClose is saved,
        /// its result is ignored, and the method returns true.
        /// </summary>
        public bool SaveClicked()
        {
            if (userControlOpened != null && userControlOpened is ISettingFooterToolbarAction settingContentUserControl)
            {
                if (!settingContentUserControl.SaveClicked())
                {
                    return false;
                }
            }

            foreach (Control control in this.mainContentPanel.Controls)
            {
                if (userControlOpened != control && control is ISettingPageUserControl && ((ISettingPageUserControl)control).SaveChangedOnClose)
                    ((ISettingPageUserControl)control).SaveClicked();
            }
            return true;
        }

        /// <summary>
        /// Only the open page receives Cancel; pages kept in the background do not.
        /// </summary>
        public void CancelClicked()
        {
            if (userControlOpened != null && userControlOpened is ISettingFooterToolbarAction settingContentUserControl)
            {
                settingContentUserControl.CancelClicked();
            }
        }

        /// <summary>
        /// Only the open page receives Apply.
        /// </summary>
        public void ApplyButtonClicked()
        {
            if (userControlOpened != null && userControlOpened is ISettingFooterToolbarAction settingContentUserControl)
            {
                settingContentUserControl.ApplyButtonClicked();
            }
        }

        /// <summary>
        /// Pairs with FormOpening so the open page gets ExitPage when the dialog closes and
        /// EnterPage when it reopens.
        /// </summary>
        public void FormClosing()
        {
            if (userControlOpened != null && userControlOpened is ISettingPageUserControl settingContentUserControl)
            {
                settingContentUserControl.ExitPage();
            }
        }

        public void FormOpening()
        {
            if (userControlOpened != null && userControlOpened is ISettingPageUserControl settingContentUserControl)
            {
                settingContentUserControl.EnterPage();
            }
        }

        #endregion IDialogContentUserControl implementation

        #region Public Function

        /// <summary>
        /// Returns the open page's view only when it is a camera view, and null otherwise.
        /// </summary>
        public ViewUserControl GetViewUserControl()
        {
            if(userControlOpened != null && userControlOpened is ICameraViewUserControl)
            {
                return ((ICameraViewUserControl)userControlOpened).GetViewUserControl();
            }
            return null;
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        #endregion Public Function

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 208-wide navigation panel docked left, with the sync button docked at its
        /// bottom, then a 5-wide separator and a content panel filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingNavContainerPanel = new Panel();
            this.settingNavHrPanel = new Panel();
            this.mainContentPanel = new Panel();
            this.syncConfigButton = new CustomButton();
            this.settingNavContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingNavContainerPanel
            // 
            this.settingNavContainerPanel.Controls.Add(this.syncConfigButton);
            this.settingNavContainerPanel.Dock = DockStyle.Left;
            this.settingNavContainerPanel.Location = new Point(0, 0);
            this.settingNavContainerPanel.Margin = new Padding(0);
            this.settingNavContainerPanel.Name = "settingNavContainerPanel";
            this.settingNavContainerPanel.Size = new Size(208, 571);
            this.settingNavContainerPanel.TabIndex = 0;
            // 
            // settingNavHrPanel
            // 
            this.settingNavHrPanel.Dock = DockStyle.Left;
            this.settingNavHrPanel.Location = new Point(208, 0);
            this.settingNavHrPanel.Margin = new Padding(4, 4, 4, 4);
            this.settingNavHrPanel.Name = "settingNavHrPanel";
            this.settingNavHrPanel.Size = new Size(5, 571);
            this.settingNavHrPanel.TabIndex = 1;
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.Dock = DockStyle.Fill;
            this.mainContentPanel.Location = new Point(213, 0);
            this.mainContentPanel.Margin = new Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            this.mainContentPanel.Size = new Size(776, 571);
            this.mainContentPanel.TabIndex = 2;
            // 
            // syncConfigButton
            // 
            this.syncConfigButton.BackColor = Color.FromArgb(90, 90, 90);
            this.syncConfigButton.ButtonStyle = ButtonStyle.NORMAL;
            this.syncConfigButton.Dock = DockStyle.Bottom;
            this.syncConfigButton.FlatAppearance.BorderColor = Color.FromArgb(90, 90, 90);
            this.syncConfigButton.FlatAppearance.BorderSize = 0;
            this.syncConfigButton.FlatStyle = FlatStyle.Flat;
            this.syncConfigButton.Location = new Point(0, 543);
            this.syncConfigButton.Name = "syncConfigButton";
            this.syncConfigButton.Size = new Size(208, 28);
            this.syncConfigButton.TabIndex = 0;
            this.syncConfigButton.Text = "SYNC_CONFIG_TITLE";
            this.syncConfigButton.UseVisualStyleBackColor = false;
            // 
            // SettingUserControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Controls.Add(this.settingNavHrPanel);
            this.Controls.Add(this.settingNavContainerPanel);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "SettingUserControl";
            this.Size = new Size(989, 571);
            this.settingNavContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
