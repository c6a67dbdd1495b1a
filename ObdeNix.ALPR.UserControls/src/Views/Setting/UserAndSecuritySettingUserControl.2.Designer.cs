namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class UserAndSecuritySettingUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.userTreeViewContainerPanel = new System.Windows.Forms.Panel();
            this.mainContentPanel = new System.Windows.Forms.SplitContainer();
            this.bufferPanel5 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.userInfoContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.infoTitleLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.allowAddCameraToChannelCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowRemoveCameraFromChannelCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessHistoryPageCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessSettingPageCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessCameraSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowCreateCameraCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowUpdateCameraCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowDeleteCameraCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessUserSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowCreateUserCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowUpdateUserCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowDeleteUserCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.allowUpdateAPIServerSettingCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessAPIServerSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.allowUpdateActionNotifySettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessActionNotifySettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.allowUpdateStorageRecordSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowAccessStorageRecordSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.allowUpdateWorkingTimeSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.bufferPanel6 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.userDisplayNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.cameraTypeLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel7 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.userNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.cameraNameLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel8 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.passwordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.ipDomainLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.changePasswordButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.bufferPanel9 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.isAdminCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.onvifPortLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.securitySettingPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingHRPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingHRPanel();
            this.bufferPanel10 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.forceEnterPassWhenGotoSettingCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.forceEnterPassWhenExitCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.forceLoginWhenStartupCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mainContentPanel)).BeginInit();
            this.mainContentPanel.Panel1.SuspendLayout();
            this.mainContentPanel.Panel2.SuspendLayout();
            this.mainContentPanel.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.userInfoContainerPanel.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferPanel6.SuspendLayout();
            this.bufferPanel7.SuspendLayout();
            this.bufferPanel8.SuspendLayout();
            this.bufferPanel9.SuspendLayout();
            this.securitySettingPanel.SuspendLayout();
            this.bufferPanel10.SuspendLayout();
            this.SuspendLayout();
            // 
            // userTreeViewContainerPanel
            // 
            this.userTreeViewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userTreeViewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.userTreeViewContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.userTreeViewContainerPanel.Name = "userTreeViewContainerPanel";
            this.userTreeViewContainerPanel.Size = new System.Drawing.Size(200, 549);
            this.userTreeViewContainerPanel.TabIndex = 0;
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentPanel.Location = new System.Drawing.Point(0, 0);
            this.mainContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            this.mainContentPanel.Panel1.Controls.Add(this.userTreeViewContainerPanel);
            this.mainContentPanel.Panel2.Controls.Add(this.bufferPanel5);
            this.mainContentPanel.Panel2.Controls.Add(this.securitySettingPanel);
            this.mainContentPanel.Size = new System.Drawing.Size(1003, 549);
            this.mainContentPanel.SplitterDistance = 200;
            this.mainContentPanel.TabIndex = 1;
            // 
            // bufferPanel5
            // 
            this.bufferPanel5.AutoScroll = true;
            this.bufferPanel5.AutoScrollMinSize = new System.Drawing.Size(0, 630);
            this.bufferPanel5.Controls.Add(this.userInfoContainerPanel);
            this.bufferPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel5.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new System.Drawing.Size(799, 449);
            this.bufferPanel5.TabIndex = 0;
            // 
            // userInfoContainerPanel
            // 
            this.userInfoContainerPanel.ColumnCount = 4;
            this.userInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.userInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.userInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.userInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.userInfoContainerPanel.Controls.Add(this.infoTitleLabel, 0, 1);
            this.userInfoContainerPanel.Controls.Add(this.settingGroupTitleLabel1, 0, 7);
            this.userInfoContainerPanel.Controls.Add(this.allowAddCameraToChannelCheckBox, 1, 8);
            this.userInfoContainerPanel.Controls.Add(this.allowRemoveCameraFromChannelCheckBox, 1, 9);
            this.userInfoContainerPanel.Controls.Add(this.allowAccessHistoryPageCheckBox, 1, 10);
            this.userInfoContainerPanel.Controls.Add(this.allowAccessSettingPageCheckBox, 1, 11);
            this.userInfoContainerPanel.Controls.Add(this.allowAccessCameraSettingCheckBox, 1, 12);
            this.userInfoContainerPanel.Controls.Add(this.allowCreateCameraCheckBox, 1, 13);
            this.userInfoContainerPanel.Controls.Add(this.allowUpdateCameraCheckBox, 2, 13);
            this.userInfoContainerPanel.Controls.Add(this.allowDeleteCameraCheckBox, 3, 13);
            this.userInfoContainerPanel.Controls.Add(this.allowAccessUserSettingCheckBox, 1, 14);
            this.userInfoContainerPanel.Controls.Add(this.allowCreateUserCheckBox, 1, 15);
            this.userInfoContainerPanel.Controls.Add(this.allowUpdateUserCheckBox, 2, 15);
            this.userInfoContainerPanel.Controls.Add(this.allowDeleteUserCheckBox, 3, 15);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel1, 1, 16);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel2, 1, 17);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel3, 1, 18);
            this.userInfoContainerPanel.Controls.Add(this.allowUpdateWorkingTimeSettingCheckBox, 1, 19);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel6, 1, 2);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel7, 1, 3);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel8, 1, 4);
            this.userInfoContainerPanel.Controls.Add(this.bufferPanel9, 1, 5);
            this.userInfoContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userInfoContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.userInfoContainerPanel.Name = "userInfoContainerPanel";
            this.userInfoContainerPanel.RowCount = 22;
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.userInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.userInfoContainerPanel.Size = new System.Drawing.Size(782, 630);
            this.userInfoContainerPanel.TabIndex = 0;
            // 
            // infoTitleLabel
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.infoTitleLabel, 2);
            this.infoTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.infoTitleLabel.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.infoTitleLabel.Location = new System.Drawing.Point(3, 2);
            this.infoTitleLabel.Name = "infoTitleLabel";
            this.infoTitleLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.infoTitleLabel.Size = new System.Drawing.Size(243, 30);
            this.infoTitleLabel.TabIndex = 18;
            this.infoTitleLabel.Text = "USER_INFO";
            this.infoTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.settingGroupTitleLabel1, 2);
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(3, 167);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(163, 17);
            this.settingGroupTitleLabel1.TabIndex = 24;
            this.settingGroupTitleLabel1.Text = "USER_PERMISSION";
            // 
            // allowAddCameraToChannelCheckBox
            // 
            this.allowAddCameraToChannelCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowAddCameraToChannelCheckBox, 2);
            this.allowAddCameraToChannelCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allowAddCameraToChannelCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAddCameraToChannelCheckBox.Location = new System.Drawing.Point(52, 197);
            this.allowAddCameraToChannelCheckBox.Name = "allowAddCameraToChannelCheckBox";
            this.allowAddCameraToChannelCheckBox.Size = new System.Drawing.Size(444, 21);
            this.allowAddCameraToChannelCheckBox.TabIndex = 5;
            this.allowAddCameraToChannelCheckBox.Text = "ALLOW_ADD_CAMERA_TO_CHANNEL";
            this.allowAddCameraToChannelCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowRemoveCameraFromChannelCheckBox
            // 
            this.allowRemoveCameraFromChannelCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowRemoveCameraFromChannelCheckBox, 2);
            this.allowRemoveCameraFromChannelCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowRemoveCameraFromChannelCheckBox.Location = new System.Drawing.Point(52, 224);
            this.allowRemoveCameraFromChannelCheckBox.Name = "allowRemoveCameraFromChannelCheckBox";
            this.allowRemoveCameraFromChannelCheckBox.Size = new System.Drawing.Size(241, 17);
            this.allowRemoveCameraFromChannelCheckBox.TabIndex = 6;
            this.allowRemoveCameraFromChannelCheckBox.Text = "ALLOW_REMOVE_CAMERA_IN_CHANNEL";
            this.allowRemoveCameraFromChannelCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessHistoryPageCheckBox
            // 
            this.allowAccessHistoryPageCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowAccessHistoryPageCheckBox, 2);
            this.allowAccessHistoryPageCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessHistoryPageCheckBox.Location = new System.Drawing.Point(52, 251);
            this.allowAccessHistoryPageCheckBox.Name = "allowAccessHistoryPageCheckBox";
            this.allowAccessHistoryPageCheckBox.Size = new System.Drawing.Size(201, 17);
            this.allowAccessHistoryPageCheckBox.TabIndex = 7;
            this.allowAccessHistoryPageCheckBox.Text = "ALLOW_ACCESS_HISTORY_PAGE";
            this.allowAccessHistoryPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessSettingPageCheckBox
            // 
            this.allowAccessSettingPageCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowAccessSettingPageCheckBox, 2);
            this.allowAccessSettingPageCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessSettingPageCheckBox.Location = new System.Drawing.Point(52, 278);
            this.allowAccessSettingPageCheckBox.Name = "allowAccessSettingPageCheckBox";
            this.allowAccessSettingPageCheckBox.Size = new System.Drawing.Size(200, 17);
            this.allowAccessSettingPageCheckBox.TabIndex = 8;
            this.allowAccessSettingPageCheckBox.Text = "ALLOW_ACCESS_SETTING_PAGE";
            this.allowAccessSettingPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessCameraSettingCheckBox
            // 
            this.allowAccessCameraSettingCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowAccessCameraSettingCheckBox, 2);
            this.allowAccessCameraSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessCameraSettingCheckBox.Location = new System.Drawing.Point(52, 305);
            this.allowAccessCameraSettingCheckBox.Name = "allowAccessCameraSettingCheckBox";
            this.allowAccessCameraSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowAccessCameraSettingCheckBox.Size = new System.Drawing.Size(261, 17);
            this.allowAccessCameraSettingCheckBox.TabIndex = 9;
            this.allowAccessCameraSettingCheckBox.Text = "ALLOW_ACCESS_CAMERA_SETTING_PAGE";
            this.allowAccessCameraSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowCreateCameraCheckBox
            // 
            this.allowCreateCameraCheckBox.AutoSize = true;
            this.allowCreateCameraCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowCreateCameraCheckBox.Location = new System.Drawing.Point(52, 332);
            this.allowCreateCameraCheckBox.Name = "allowCreateCameraCheckBox";
            this.allowCreateCameraCheckBox.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.allowCreateCameraCheckBox.Size = new System.Drawing.Size(194, 17);
            this.allowCreateCameraCheckBox.TabIndex = 10;
            this.allowCreateCameraCheckBox.Text = "ALLOW_CREATE_CAMERA_IN_SETTING_PAGE";
            this.allowCreateCameraCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowUpdateCameraCheckBox
            // 
            this.allowUpdateCameraCheckBox.AutoSize = true;
            this.allowUpdateCameraCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateCameraCheckBox.Location = new System.Drawing.Point(252, 332);
            this.allowUpdateCameraCheckBox.Name = "allowUpdateCameraCheckBox";
            this.allowUpdateCameraCheckBox.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.allowUpdateCameraCheckBox.Size = new System.Drawing.Size(244, 17);
            this.allowUpdateCameraCheckBox.TabIndex = 11;
            this.allowUpdateCameraCheckBox.Text = "ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE";
            this.allowUpdateCameraCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowDeleteCameraCheckBox
            // 
            this.allowDeleteCameraCheckBox.AutoSize = true;
            this.allowDeleteCameraCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowDeleteCameraCheckBox.Location = new System.Drawing.Point(502, 332);
            this.allowDeleteCameraCheckBox.Name = "allowDeleteCameraCheckBox";
            this.allowDeleteCameraCheckBox.Size = new System.Drawing.Size(268, 17);
            this.allowDeleteCameraCheckBox.TabIndex = 12;
            this.allowDeleteCameraCheckBox.Text = "ALLOW_DELETE_CAMERA_IN_SETTING_PAGE";
            this.allowDeleteCameraCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessUserSettingCheckBox
            // 
            this.allowAccessUserSettingCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowAccessUserSettingCheckBox, 2);
            this.allowAccessUserSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessUserSettingCheckBox.Location = new System.Drawing.Point(52, 359);
            this.allowAccessUserSettingCheckBox.Name = "allowAccessUserSettingCheckBox";
            this.allowAccessUserSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowAccessUserSettingCheckBox.Size = new System.Drawing.Size(246, 17);
            this.allowAccessUserSettingCheckBox.TabIndex = 1;
            this.allowAccessUserSettingCheckBox.Text = "ALLOW_ACCESS_USER_SETTING_PAGE";
            this.allowAccessUserSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowCreateUserCheckBox
            // 
            this.allowCreateUserCheckBox.AutoSize = true;
            this.allowCreateUserCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowCreateUserCheckBox.Location = new System.Drawing.Point(52, 386);
            this.allowCreateUserCheckBox.Name = "allowCreateUserCheckBox";
            this.allowCreateUserCheckBox.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.allowCreateUserCheckBox.Size = new System.Drawing.Size(194, 17);
            this.allowCreateUserCheckBox.TabIndex = 14;
            this.allowCreateUserCheckBox.Text = "ALLOW_CREATE_USER_IN_SETTING_PAGE";
            this.allowCreateUserCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowUpdateUserCheckBox
            // 
            this.allowUpdateUserCheckBox.AutoSize = true;
            this.allowUpdateUserCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateUserCheckBox.Location = new System.Drawing.Point(252, 386);
            this.allowUpdateUserCheckBox.Name = "allowUpdateUserCheckBox";
            this.allowUpdateUserCheckBox.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.allowUpdateUserCheckBox.Size = new System.Drawing.Size(244, 17);
            this.allowUpdateUserCheckBox.TabIndex = 15;
            this.allowUpdateUserCheckBox.Text = "ALLOW_UPDATE_USER_IN_SETTING_PAGE";
            this.allowUpdateUserCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowDeleteUserCheckBox
            // 
            this.allowDeleteUserCheckBox.AutoSize = true;
            this.allowDeleteUserCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowDeleteUserCheckBox.Location = new System.Drawing.Point(502, 386);
            this.allowDeleteUserCheckBox.Name = "allowDeleteUserCheckBox";
            this.allowDeleteUserCheckBox.Size = new System.Drawing.Size(253, 17);
            this.allowDeleteUserCheckBox.TabIndex = 16;
            this.allowDeleteUserCheckBox.Text = "ALLOW_DELETE_USER_IN_SETTING_PAGE";
            this.allowDeleteUserCheckBox.UseVisualStyleBackColor = true;
            // 
            // bufferPanel1
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel1, 3);
            this.bufferPanel1.Controls.Add(this.allowUpdateAPIServerSettingCheckbox);
            this.bufferPanel1.Controls.Add(this.allowAccessAPIServerSettingCheckBox);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel1.Location = new System.Drawing.Point(52, 413);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(727, 21);
            this.bufferPanel1.TabIndex = 27;
            // 
            // allowUpdateAPIServerSettingCheckbox
            // 
            this.allowUpdateAPIServerSettingCheckbox.AutoSize = true;
            this.allowUpdateAPIServerSettingCheckbox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowUpdateAPIServerSettingCheckbox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateAPIServerSettingCheckbox.Location = new System.Drawing.Point(283, 0);
            this.allowUpdateAPIServerSettingCheckbox.Name = "allowUpdateAPIServerSettingCheckbox";
            this.allowUpdateAPIServerSettingCheckbox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowUpdateAPIServerSettingCheckbox.Size = new System.Drawing.Size(302, 21);
            this.allowUpdateAPIServerSettingCheckbox.TabIndex = 18;
            this.allowUpdateAPIServerSettingCheckbox.Text = "ALLOW_UPDATE_API_SERVER_IN_SETTING_PAGE";
            this.allowUpdateAPIServerSettingCheckbox.UseVisualStyleBackColor = true;
            // 
            // allowAccessAPIServerSettingCheckBox
            // 
            this.allowAccessAPIServerSettingCheckBox.AutoSize = true;
            this.allowAccessAPIServerSettingCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowAccessAPIServerSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessAPIServerSettingCheckBox.Location = new System.Drawing.Point(0, 0);
            this.allowAccessAPIServerSettingCheckBox.Name = "allowAccessAPIServerSettingCheckBox";
            this.allowAccessAPIServerSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowAccessAPIServerSettingCheckBox.Size = new System.Drawing.Size(283, 21);
            this.allowAccessAPIServerSettingCheckBox.TabIndex = 17;
            this.allowAccessAPIServerSettingCheckBox.Text = "ALLOW_ACCESS_API_SERVER_SETTING_PAGE";
            this.allowAccessAPIServerSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // bufferPanel2
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel2, 3);
            this.bufferPanel2.Controls.Add(this.allowUpdateActionNotifySettingCheckBox);
            this.bufferPanel2.Controls.Add(this.allowAccessActionNotifySettingCheckBox);
            this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel2.Location = new System.Drawing.Point(52, 440);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(727, 21);
            this.bufferPanel2.TabIndex = 27;
            // 
            // allowUpdateActionNotifySettingCheckBox
            // 
            this.allowUpdateActionNotifySettingCheckBox.AutoSize = true;
            this.allowUpdateActionNotifySettingCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowUpdateActionNotifySettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateActionNotifySettingCheckBox.Location = new System.Drawing.Point(301, 0);
            this.allowUpdateActionNotifySettingCheckBox.Name = "allowUpdateActionNotifySettingCheckBox";
            this.allowUpdateActionNotifySettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowUpdateActionNotifySettingCheckBox.Size = new System.Drawing.Size(320, 21);
            this.allowUpdateActionNotifySettingCheckBox.TabIndex = 20;
            this.allowUpdateActionNotifySettingCheckBox.Text = "ALLOW_UPDATE_ACTION_NOTIFY_IN_SETTING_PAGE";
            this.allowUpdateActionNotifySettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessActionNotifySettingCheckBox
            // 
            this.allowAccessActionNotifySettingCheckBox.AutoSize = true;
            this.allowAccessActionNotifySettingCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowAccessActionNotifySettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessActionNotifySettingCheckBox.Location = new System.Drawing.Point(0, 0);
            this.allowAccessActionNotifySettingCheckBox.Name = "allowAccessActionNotifySettingCheckBox";
            this.allowAccessActionNotifySettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowAccessActionNotifySettingCheckBox.Size = new System.Drawing.Size(301, 21);
            this.allowAccessActionNotifySettingCheckBox.TabIndex = 19;
            this.allowAccessActionNotifySettingCheckBox.Text = "ALLOW_ACCESS_ACTION_NOTIFY_SETTING_PAGE";
            this.allowAccessActionNotifySettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // bufferPanel3
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel3, 3);
            this.bufferPanel3.Controls.Add(this.allowUpdateStorageRecordSettingCheckBox);
            this.bufferPanel3.Controls.Add(this.allowAccessStorageRecordSettingCheckBox);
            this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel3.Location = new System.Drawing.Point(52, 467);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(727, 21);
            this.bufferPanel3.TabIndex = 27;
            // 
            // allowUpdateStorageRecordSettingCheckBox
            // 
            this.allowUpdateStorageRecordSettingCheckBox.AutoSize = true;
            this.allowUpdateStorageRecordSettingCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowUpdateStorageRecordSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateStorageRecordSettingCheckBox.Location = new System.Drawing.Point(320, 0);
            this.allowUpdateStorageRecordSettingCheckBox.Name = "allowUpdateStorageRecordSettingCheckBox";
            this.allowUpdateStorageRecordSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowUpdateStorageRecordSettingCheckBox.Size = new System.Drawing.Size(339, 21);
            this.allowUpdateStorageRecordSettingCheckBox.TabIndex = 22;
            this.allowUpdateStorageRecordSettingCheckBox.Text = "ALLOW_UPDATE_STORAGE_RECORD_IN_SETTING_PAGE";
            this.allowUpdateStorageRecordSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowAccessStorageRecordSettingCheckBox
            // 
            this.allowAccessStorageRecordSettingCheckBox.AutoSize = true;
            this.allowAccessStorageRecordSettingCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.allowAccessStorageRecordSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowAccessStorageRecordSettingCheckBox.Location = new System.Drawing.Point(0, 0);
            this.allowAccessStorageRecordSettingCheckBox.Name = "allowAccessStorageRecordSettingCheckBox";
            this.allowAccessStorageRecordSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowAccessStorageRecordSettingCheckBox.Size = new System.Drawing.Size(320, 21);
            this.allowAccessStorageRecordSettingCheckBox.TabIndex = 21;
            this.allowAccessStorageRecordSettingCheckBox.Text = "ALLOW_ACCESS_STORAGE_RECORD_SETTING_PAGE";
            this.allowAccessStorageRecordSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // allowUpdateWorkingTimeSettingCheckBox
            // 
            this.allowUpdateWorkingTimeSettingCheckBox.AutoSize = true;
            this.userInfoContainerPanel.SetColumnSpan(this.allowUpdateWorkingTimeSettingCheckBox, 2);
            this.allowUpdateWorkingTimeSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.allowUpdateWorkingTimeSettingCheckBox.Location = new System.Drawing.Point(52, 494);
            this.allowUpdateWorkingTimeSettingCheckBox.Name = "allowUpdateWorkingTimeSettingCheckBox";
            this.allowUpdateWorkingTimeSettingCheckBox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.allowUpdateWorkingTimeSettingCheckBox.Size = new System.Drawing.Size(320, 17);
            this.allowUpdateWorkingTimeSettingCheckBox.TabIndex = 23;
            this.allowUpdateWorkingTimeSettingCheckBox.Text = "ALLOW_UPDATE_WORKING_TIME_IN_SETTING_PAGE";
            this.allowUpdateWorkingTimeSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // bufferPanel6
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel6, 2);
            this.bufferPanel6.Controls.Add(this.userDisplayNameTextBox);
            this.bufferPanel6.Controls.Add(this.cameraTypeLabel);
            this.bufferPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel6.Location = new System.Drawing.Point(52, 35);
            this.bufferPanel6.Name = "bufferPanel6";
            this.bufferPanel6.Padding = new System.Windows.Forms.Padding(0, 0, 100, 0);
            this.bufferPanel6.Size = new System.Drawing.Size(444, 21);
            this.bufferPanel6.TabIndex = 28;
            // 
            // userDisplayNameTextBox
            // 
            this.userDisplayNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.userDisplayNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userDisplayNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userDisplayNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.userDisplayNameTextBox.IsNumeric = false;
            this.userDisplayNameTextBox.Location = new System.Drawing.Point(125, 0);
            this.userDisplayNameTextBox.Name = "userDisplayNameTextBox";
            this.userDisplayNameTextBox.PlaceHolder = "";
            this.userDisplayNameTextBox.Size = new System.Drawing.Size(219, 20);
            this.userDisplayNameTextBox.TabIndex = 1;
            // 
            // cameraTypeLabel
            // 
            this.cameraTypeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.cameraTypeLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cameraTypeLabel.Location = new System.Drawing.Point(0, 0);
            this.cameraTypeLabel.Name = "cameraTypeLabel";
            this.cameraTypeLabel.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.cameraTypeLabel.Size = new System.Drawing.Size(125, 21);
            this.cameraTypeLabel.TabIndex = 13;
            this.cameraTypeLabel.Text = "USER_DISPLAY_NAME";
            // 
            // bufferPanel7
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel7, 2);
            this.bufferPanel7.Controls.Add(this.userNameTextBox);
            this.bufferPanel7.Controls.Add(this.cameraNameLabel);
            this.bufferPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel7.Location = new System.Drawing.Point(52, 62);
            this.bufferPanel7.Name = "bufferPanel7";
            this.bufferPanel7.Padding = new System.Windows.Forms.Padding(0, 0, 100, 0);
            this.bufferPanel7.Size = new System.Drawing.Size(444, 21);
            this.bufferPanel7.TabIndex = 29;
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.userNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.userNameTextBox.IsNumeric = false;
            this.userNameTextBox.Location = new System.Drawing.Point(125, 0);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.PlaceHolder = "";
            this.userNameTextBox.Size = new System.Drawing.Size(219, 20);
            this.userNameTextBox.TabIndex = 2;
            // 
            // cameraNameLabel
            // 
            this.cameraNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.cameraNameLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cameraNameLabel.Location = new System.Drawing.Point(0, 0);
            this.cameraNameLabel.Name = "cameraNameLabel";
            this.cameraNameLabel.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.cameraNameLabel.Size = new System.Drawing.Size(125, 21);
            this.cameraNameLabel.TabIndex = 1;
            this.cameraNameLabel.Text = "USERNAME";
            // 
            // bufferPanel8
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel8, 2);
            this.bufferPanel8.Controls.Add(this.passwordTextBox);
            this.bufferPanel8.Controls.Add(this.ipDomainLabel);
            this.bufferPanel8.Controls.Add(this.label1);
            this.bufferPanel8.Controls.Add(this.changePasswordButton);
            this.bufferPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel8.Location = new System.Drawing.Point(52, 89);
            this.bufferPanel8.Name = "bufferPanel8";
            this.bufferPanel8.Size = new System.Drawing.Size(444, 21);
            this.bufferPanel8.TabIndex = 29;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordTextBox.Enabled = false;
            this.passwordTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.passwordTextBox.IsNumeric = false;
            this.passwordTextBox.Location = new System.Drawing.Point(125, 0);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.PlaceHolder = "";
            this.passwordTextBox.Size = new System.Drawing.Size(219, 20);
            this.passwordTextBox.TabIndex = 3;
            // 
            // ipDomainLabel
            // 
            this.ipDomainLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ipDomainLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.ipDomainLabel.Location = new System.Drawing.Point(0, 0);
            this.ipDomainLabel.Name = "ipDomainLabel";
            this.ipDomainLabel.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.ipDomainLabel.Size = new System.Drawing.Size(125, 21);
            this.ipDomainLabel.TabIndex = 3;
            this.ipDomainLabel.Text = "PASSWORD";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(344, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 21);
            this.label1.TabIndex = 5;
            // 
            // changePasswordButton
            // 
            this.changePasswordButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.changePasswordButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.changePasswordButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.changePasswordButton.Location = new System.Drawing.Point(354, 0);
            this.changePasswordButton.Margin = new System.Windows.Forms.Padding(0);
            this.changePasswordButton.Name = "changePasswordButton";
            this.changePasswordButton.Size = new System.Drawing.Size(90, 21);
            this.changePasswordButton.TabIndex = 4;
            this.changePasswordButton.Text = "CHANGE_PASSWORD";
            this.changePasswordButton.UseVisualStyleBackColor = true;
            // 
            // bufferPanel9
            // 
            this.userInfoContainerPanel.SetColumnSpan(this.bufferPanel9, 2);
            this.bufferPanel9.Controls.Add(this.isAdminCheckBox);
            this.bufferPanel9.Controls.Add(this.onvifPortLabel);
            this.bufferPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel9.Location = new System.Drawing.Point(52, 116);
            this.bufferPanel9.Name = "bufferPanel9";
            this.bufferPanel9.Size = new System.Drawing.Size(444, 21);
            this.bufferPanel9.TabIndex = 29;
            // 
            // isAdminCheckBox
            // 
            this.isAdminCheckBox.AutoSize = true;
            this.isAdminCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.isAdminCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.isAdminCheckBox.Location = new System.Drawing.Point(125, 0);
            this.isAdminCheckBox.Name = "isAdminCheckBox";
            this.isAdminCheckBox.Size = new System.Drawing.Size(319, 21);
            this.isAdminCheckBox.TabIndex = 4;
            this.isAdminCheckBox.Text = "IS_ADMIN";
            this.isAdminCheckBox.UseVisualStyleBackColor = true;
            // 
            // onvifPortLabel
            // 
            this.onvifPortLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.onvifPortLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.onvifPortLabel.Location = new System.Drawing.Point(0, 0);
            this.onvifPortLabel.Name = "onvifPortLabel";
            this.onvifPortLabel.Padding = new System.Windows.Forms.Padding(0, 4, 10, 0);
            this.onvifPortLabel.Size = new System.Drawing.Size(125, 21);
            this.onvifPortLabel.TabIndex = 3;
            this.onvifPortLabel.Text = "IS_ADMIN";
            // 
            // securitySettingPanel
            // 
            this.securitySettingPanel.Controls.Add(this.settingHRPanel1);
            this.securitySettingPanel.Controls.Add(this.bufferPanel10);
            this.securitySettingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.securitySettingPanel.Location = new System.Drawing.Point(0, 449);
            this.securitySettingPanel.Name = "securitySettingPanel";
            this.securitySettingPanel.Size = new System.Drawing.Size(799, 100);
            this.securitySettingPanel.TabIndex = 28;
            // 
            // settingHRPanel1
            // 
            this.settingHRPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.settingHRPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingHRPanel1.Location = new System.Drawing.Point(0, 0);
            this.settingHRPanel1.Name = "settingHRPanel1";
            this.settingHRPanel1.Size = new System.Drawing.Size(799, 1);
            this.settingHRPanel1.TabIndex = 30;
            // 
            // bufferPanel10
            // 
            this.bufferPanel10.Controls.Add(this.forceEnterPassWhenGotoSettingCheckBox);
            this.bufferPanel10.Controls.Add(this.forceEnterPassWhenExitCheckBox);
            this.bufferPanel10.Controls.Add(this.forceLoginWhenStartupCheckBox);
            this.bufferPanel10.Controls.Add(this.settingGroupTitleLabel2);
            this.bufferPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel10.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel10.Name = "bufferPanel10";
            this.bufferPanel10.Size = new System.Drawing.Size(799, 100);
            this.bufferPanel10.TabIndex = 31;
            // 
            // forceEnterPassWhenGotoSettingCheckBox
            // 
            this.forceEnterPassWhenGotoSettingCheckBox.AutoSize = true;
            this.forceEnterPassWhenGotoSettingCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.forceEnterPassWhenGotoSettingCheckBox.Location = new System.Drawing.Point(31, 79);
            this.forceEnterPassWhenGotoSettingCheckBox.Name = "forceEnterPassWhenGotoSettingCheckBox";
            this.forceEnterPassWhenGotoSettingCheckBox.Size = new System.Drawing.Size(269, 17);
            this.forceEnterPassWhenGotoSettingCheckBox.TabIndex = 30;
            this.forceEnterPassWhenGotoSettingCheckBox.Text = "FORCE_ENTER_PASS_WHEN_GOTO_SETTING";
            this.forceEnterPassWhenGotoSettingCheckBox.UseVisualStyleBackColor = true;
            // 
            // forceEnterPassWhenExitCheckBox
            // 
            this.forceEnterPassWhenExitCheckBox.AutoSize = true;
            this.forceEnterPassWhenExitCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.forceEnterPassWhenExitCheckBox.Location = new System.Drawing.Point(31, 56);
            this.forceEnterPassWhenExitCheckBox.Name = "forceEnterPassWhenExitCheckBox";
            this.forceEnterPassWhenExitCheckBox.Size = new System.Drawing.Size(209, 17);
            this.forceEnterPassWhenExitCheckBox.TabIndex = 30;
            this.forceEnterPassWhenExitCheckBox.Text = "FORCE_ENTER_PASS_WHEN_EXIT";
            this.forceEnterPassWhenExitCheckBox.UseVisualStyleBackColor = true;
            // 
            // forceLoginWhenStartupCheckBox
            // 
            this.forceLoginWhenStartupCheckBox.AutoSize = true;
            this.forceLoginWhenStartupCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.forceLoginWhenStartupCheckBox.Location = new System.Drawing.Point(31, 32);
            this.forceLoginWhenStartupCheckBox.Name = "forceLoginWhenStartupCheckBox";
            this.forceLoginWhenStartupCheckBox.Size = new System.Drawing.Size(198, 17);
            this.forceLoginWhenStartupCheckBox.TabIndex = 30;
            this.forceLoginWhenStartupCheckBox.Text = "FORCE_LOGIN_WHEN_STARTUP";
            this.forceLoginWhenStartupCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(16, 6);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Size = new System.Drawing.Size(160, 17);
            this.settingGroupTitleLabel2.TabIndex = 30;
            this.settingGroupTitleLabel2.Text = "SECURITY_SETTING";
            // 
            // UserAndSecuritySettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Name = "UserAndSecuritySettingUserControl";
            this.Size = new System.Drawing.Size(1003, 549);
            this.mainContentPanel.Panel1.ResumeLayout(false);
            this.mainContentPanel.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentPanel)).EndInit();
            this.mainContentPanel.ResumeLayout(false);
            this.bufferPanel5.ResumeLayout(false);
            this.userInfoContainerPanel.ResumeLayout(false);
            this.userInfoContainerPanel.PerformLayout();
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel1.PerformLayout();
            this.bufferPanel2.ResumeLayout(false);
            this.bufferPanel2.PerformLayout();
            this.bufferPanel3.ResumeLayout(false);
            this.bufferPanel3.PerformLayout();
            this.bufferPanel6.ResumeLayout(false);
            this.bufferPanel6.PerformLayout();
            this.bufferPanel7.ResumeLayout(false);
            this.bufferPanel7.PerformLayout();
            this.bufferPanel8.ResumeLayout(false);
            this.bufferPanel8.PerformLayout();
            this.bufferPanel9.ResumeLayout(false);
            this.bufferPanel9.PerformLayout();
            this.securitySettingPanel.ResumeLayout(false);
            this.bufferPanel10.ResumeLayout(false);
            this.bufferPanel10.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel userTreeViewContainerPanel;
        private System.Windows.Forms.SplitContainer mainContentPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel userInfoContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel cameraNameLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox userNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel ipDomainLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox passwordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel onvifPortLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel cameraTypeLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel infoTitleLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox userDisplayNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox isAdminCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAddCameraToChannelCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowRemoveCameraFromChannelCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessHistoryPageCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessSettingPageCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessCameraSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowCreateCameraCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateCameraCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowDeleteCameraCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessUserSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowCreateUserCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateUserCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowDeleteUserCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateAPIServerSettingCheckbox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessAPIServerSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateActionNotifySettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessActionNotifySettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateStorageRecordSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowAccessStorageRecordSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox allowUpdateWorkingTimeSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel securitySettingPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel5;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel6;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel7;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel8;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel9;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingHRPanel settingHRPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel10;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox forceLoginWhenStartupCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox forceEnterPassWhenExitCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox forceEnterPassWhenGotoSettingCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton changePasswordButton;
        private System.Windows.Forms.Label label1;
    }
}
