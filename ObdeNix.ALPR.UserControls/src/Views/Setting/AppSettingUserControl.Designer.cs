namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class AppSettingUserControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.generalSettingPanel = new System.Windows.Forms.Panel();
            this.editAppIdIcon = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.appIdLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.appIdTitleLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.checkUpdateVersionButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.updateLicenseKeyButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.numOfCamSupportLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.licensePlateDetectionLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.licenseInfoLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.workingTimeContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.monDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.tueDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.wedDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.thuDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.friDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.satDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.sunDayFromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.monDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.tueDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.wedDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.thuDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.sunDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.friDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.satDayToTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.languageCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.styleCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.runOnStartupCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.appversionLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.panel1.SuspendLayout();
            this.generalSettingPanel.SuspendLayout();
            this.workingTimeContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.editAppIdIcon);
            this.panel1.Controls.Add(this.appIdLabel);
            this.panel1.Location = new System.Drawing.Point(596, 557);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 16);
            this.panel1.TabIndex = 23;
            // 
            // generalSettingPanel
            // 
            this.generalSettingPanel.Location = new System.Drawing.Point(552, 80);
            this.generalSettingPanel.Name = "generalSettingPanel";
            this.generalSettingPanel.Size = new System.Drawing.Size(500, 150);
            this.generalSettingPanel.TabIndex = 23;
            // 
            // editAppIdIcon
            // 
            this.editAppIdIcon.Actived = false;
            this.editAppIdIcon.ActivedIcon = null;
            this.editAppIdIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.editAppIdIcon.HoverEvent = true;
            this.editAppIdIcon.Icon = ObdeNix.ALPR.UserControls.Properties.Resources.edit_favorite_view;
            this.editAppIdIcon.IconSize = 0;
            this.editAppIdIcon.IconText = null;
            this.editAppIdIcon.Location = new System.Drawing.Point(174, 0);
            this.editAppIdIcon.Margin = new System.Windows.Forms.Padding(0);
            this.editAppIdIcon.Name = "editAppIdIcon";
            this.editAppIdIcon.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.editAppIdIcon.Size = new System.Drawing.Size(16, 16);
            this.editAppIdIcon.TabIndex = 22;
            this.editAppIdIcon.Click += new System.EventHandler(this.editAppIdIcon_Click);
            // 
            // appIdLabel
            // 
            this.appIdLabel.AutoSize = true;
            this.appIdLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.appIdLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.appIdLabel.Location = new System.Drawing.Point(0, 0);
            this.appIdLabel.Name = "appIdLabel";
            this.appIdLabel.Size = new System.Drawing.Size(174, 16);
            this.appIdLabel.TabIndex = 23;
            this.appIdLabel.Text = "settingSubGroupTitleLabel1";
            this.appIdLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.appIdLabel_MouseClick);
            // 
            // appIdTitleLabel
            // 
            this.appIdTitleLabel.AutoSize = true;
            this.appIdTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.appIdTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.appIdTitleLabel.Location = new System.Drawing.Point(564, 531);
            this.appIdTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.appIdTitleLabel.Name = "appIdTitleLabel";
            this.appIdTitleLabel.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.appIdTitleLabel.Size = new System.Drawing.Size(77, 20);
            this.appIdTitleLabel.TabIndex = 0;
            this.appIdTitleLabel.Text = "APP_ID";
            // 
            // checkUpdateVersionButton
            // 
            this.checkUpdateVersionButton.AutoSize = true;
            this.checkUpdateVersionButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkUpdateVersionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkUpdateVersionButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkUpdateVersionButton.Location = new System.Drawing.Point(597, 476);
            this.checkUpdateVersionButton.Margin = new System.Windows.Forms.Padding(4);
            this.checkUpdateVersionButton.Name = "checkUpdateVersionButton";
            this.checkUpdateVersionButton.Size = new System.Drawing.Size(212, 31);
            this.checkUpdateVersionButton.TabIndex = 22;
            this.checkUpdateVersionButton.Text = "CHECK_UPDATE_VERSION";
            this.checkUpdateVersionButton.UseVisualStyleBackColor = true;
            this.checkUpdateVersionButton.Click += new System.EventHandler(this.checkUpdateVersionButton_Click);
            // 
            // updateLicenseKeyButton
            // 
            this.updateLicenseKeyButton.AutoSize = true;
            this.updateLicenseKeyButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.updateLicenseKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.updateLicenseKeyButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.updateLicenseKeyButton.Location = new System.Drawing.Point(597, 392);
            this.updateLicenseKeyButton.Margin = new System.Windows.Forms.Padding(4);
            this.updateLicenseKeyButton.Name = "updateLicenseKeyButton";
            this.updateLicenseKeyButton.Size = new System.Drawing.Size(188, 31);
            this.updateLicenseKeyButton.TabIndex = 22;
            this.updateLicenseKeyButton.Text = "UPDATE_LICENSE_KEY";
            this.updateLicenseKeyButton.UseVisualStyleBackColor = true;
            this.updateLicenseKeyButton.Click += new System.EventHandler(this.updateLicenseKeyButton_Click);
            // 
            // numOfCamSupportLabel
            // 
            this.numOfCamSupportLabel.AutoSize = true;
            this.numOfCamSupportLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.numOfCamSupportLabel.Location = new System.Drawing.Point(593, 362);
            this.numOfCamSupportLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.numOfCamSupportLabel.Name = "numOfCamSupportLabel";
            this.numOfCamSupportLabel.Size = new System.Drawing.Size(172, 16);
            this.numOfCamSupportLabel.TabIndex = 21;
            this.numOfCamSupportLabel.Text = "NUM_OF_CAM_SUPPORT";
            // 
            // licensePlateDetectionLabel
            // 
            this.licensePlateDetectionLabel.AutoSize = true;
            this.licensePlateDetectionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.licensePlateDetectionLabel.Location = new System.Drawing.Point(593, 332);
            this.licensePlateDetectionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.licensePlateDetectionLabel.Name = "licensePlateDetectionLabel";
            this.licensePlateDetectionLabel.Size = new System.Drawing.Size(198, 16);
            this.licensePlateDetectionLabel.TabIndex = 21;
            this.licensePlateDetectionLabel.Text = "LICENSE_PLATE_DETECTION";
            // 
            // licenseInfoLabel
            // 
            this.licenseInfoLabel.AutoSize = true;
            this.licenseInfoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.licenseInfoLabel.Location = new System.Drawing.Point(593, 301);
            this.licenseInfoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.licenseInfoLabel.Name = "licenseInfoLabel";
            this.licenseInfoLabel.Size = new System.Drawing.Size(114, 16);
            this.licenseInfoLabel.TabIndex = 21;
            this.licenseInfoLabel.Text = "NO_ACTIVATION";
            // 
            // workingTimeContainerPanel
            // 
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel2);
            this.workingTimeContainerPanel.Controls.Add(this.monDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.tueDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.wedDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel9);
            this.workingTimeContainerPanel.Controls.Add(this.thuDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel8);
            this.workingTimeContainerPanel.Controls.Add(this.friDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel7);
            this.workingTimeContainerPanel.Controls.Add(this.satDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel6);
            this.workingTimeContainerPanel.Controls.Add(this.sunDayFromTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel5);
            this.workingTimeContainerPanel.Controls.Add(this.monDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.settingSubGroupTitleLabel4);
            this.workingTimeContainerPanel.Controls.Add(this.tueDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.wedDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.thuDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.sunDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.friDayToTimeTextBox);
            this.workingTimeContainerPanel.Controls.Add(this.satDayToTimeTextBox);
            this.workingTimeContainerPanel.Location = new System.Drawing.Point(37, 71);
            this.workingTimeContainerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.workingTimeContainerPanel.Name = "workingTimeContainerPanel";
            this.workingTimeContainerPanel.Size = new System.Drawing.Size(368, 230);
            this.workingTimeContainerPanel.TabIndex = 20;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(4, 7);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(66, 16);
            this.settingSubGroupTitleLabel2.TabIndex = 4;
            this.settingSubGroupTitleLabel2.Text = "MONDAY";
            // 
            // monDayFromTimeTextBox
            // 
            this.monDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.monDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.monDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.monDayFromTimeTextBox.IsFloat = false;
            this.monDayFromTimeTextBox.IsNumeric = false;
            this.monDayFromTimeTextBox.Location = new System.Drawing.Point(101, 5);
            this.monDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.monDayFromTimeTextBox.Name = "monDayFromTimeTextBox";
            this.monDayFromTimeTextBox.PlaceHolder = "";
            this.monDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.monDayFromTimeTextBox.TabIndex = 3;
            this.monDayFromTimeTextBox.Text = "06:00";
            // 
            // tueDayFromTimeTextBox
            // 
            this.tueDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.tueDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tueDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.tueDayFromTimeTextBox.IsFloat = false;
            this.tueDayFromTimeTextBox.IsNumeric = false;
            this.tueDayFromTimeTextBox.Location = new System.Drawing.Point(101, 37);
            this.tueDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.tueDayFromTimeTextBox.Name = "tueDayFromTimeTextBox";
            this.tueDayFromTimeTextBox.PlaceHolder = "";
            this.tueDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.tueDayFromTimeTextBox.TabIndex = 5;
            this.tueDayFromTimeTextBox.Text = "06:00";
            // 
            // wedDayFromTimeTextBox
            // 
            this.wedDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.wedDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wedDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.wedDayFromTimeTextBox.IsFloat = false;
            this.wedDayFromTimeTextBox.IsNumeric = false;
            this.wedDayFromTimeTextBox.Location = new System.Drawing.Point(101, 69);
            this.wedDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.wedDayFromTimeTextBox.Name = "wedDayFromTimeTextBox";
            this.wedDayFromTimeTextBox.PlaceHolder = "";
            this.wedDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.wedDayFromTimeTextBox.TabIndex = 7;
            this.wedDayFromTimeTextBox.Text = "06:00";
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.AutoSize = true;
            this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(4, 199);
            this.settingSubGroupTitleLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(64, 16);
            this.settingSubGroupTitleLabel9.TabIndex = 4;
            this.settingSubGroupTitleLabel9.Text = "SUNDAY";
            // 
            // thuDayFromTimeTextBox
            // 
            this.thuDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.thuDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thuDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.thuDayFromTimeTextBox.IsFloat = false;
            this.thuDayFromTimeTextBox.IsNumeric = false;
            this.thuDayFromTimeTextBox.Location = new System.Drawing.Point(101, 101);
            this.thuDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.thuDayFromTimeTextBox.Name = "thuDayFromTimeTextBox";
            this.thuDayFromTimeTextBox.PlaceHolder = "";
            this.thuDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.thuDayFromTimeTextBox.TabIndex = 9;
            this.thuDayFromTimeTextBox.Text = "06:00";
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(4, 167);
            this.settingSubGroupTitleLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(62, 16);
            this.settingSubGroupTitleLabel8.TabIndex = 4;
            this.settingSubGroupTitleLabel8.Text = "SATDAY";
            // 
            // friDayFromTimeTextBox
            // 
            this.friDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.friDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.friDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.friDayFromTimeTextBox.IsFloat = false;
            this.friDayFromTimeTextBox.IsNumeric = false;
            this.friDayFromTimeTextBox.Location = new System.Drawing.Point(101, 133);
            this.friDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.friDayFromTimeTextBox.Name = "friDayFromTimeTextBox";
            this.friDayFromTimeTextBox.PlaceHolder = "";
            this.friDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.friDayFromTimeTextBox.TabIndex = 11;
            this.friDayFromTimeTextBox.Text = "06:00";
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(4, 135);
            this.settingSubGroupTitleLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(56, 16);
            this.settingSubGroupTitleLabel7.TabIndex = 4;
            this.settingSubGroupTitleLabel7.Text = "FRIDAY";
            // 
            // satDayFromTimeTextBox
            // 
            this.satDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.satDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.satDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.satDayFromTimeTextBox.IsFloat = false;
            this.satDayFromTimeTextBox.IsNumeric = false;
            this.satDayFromTimeTextBox.Location = new System.Drawing.Point(101, 165);
            this.satDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.satDayFromTimeTextBox.Name = "satDayFromTimeTextBox";
            this.satDayFromTimeTextBox.PlaceHolder = "";
            this.satDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.satDayFromTimeTextBox.TabIndex = 13;
            this.satDayFromTimeTextBox.Text = "06:00";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(4, 103);
            this.settingSubGroupTitleLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(64, 16);
            this.settingSubGroupTitleLabel6.TabIndex = 4;
            this.settingSubGroupTitleLabel6.Text = "THUDAY";
            // 
            // sunDayFromTimeTextBox
            // 
            this.sunDayFromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.sunDayFromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sunDayFromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.sunDayFromTimeTextBox.IsFloat = false;
            this.sunDayFromTimeTextBox.IsNumeric = false;
            this.sunDayFromTimeTextBox.Location = new System.Drawing.Point(101, 197);
            this.sunDayFromTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.sunDayFromTimeTextBox.Name = "sunDayFromTimeTextBox";
            this.sunDayFromTimeTextBox.PlaceHolder = "";
            this.sunDayFromTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.sunDayFromTimeTextBox.TabIndex = 15;
            this.sunDayFromTimeTextBox.Text = "06:00";
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(4, 71);
            this.settingSubGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(67, 16);
            this.settingSubGroupTitleLabel5.TabIndex = 4;
            this.settingSubGroupTitleLabel5.Text = "WEDDAY";
            // 
            // monDayToTimeTextBox
            // 
            this.monDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.monDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.monDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.monDayToTimeTextBox.IsFloat = false;
            this.monDayToTimeTextBox.IsNumeric = false;
            this.monDayToTimeTextBox.Location = new System.Drawing.Point(227, 5);
            this.monDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.monDayToTimeTextBox.Name = "monDayToTimeTextBox";
            this.monDayToTimeTextBox.PlaceHolder = "";
            this.monDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.monDayToTimeTextBox.TabIndex = 4;
            this.monDayToTimeTextBox.Text = "22:00";
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(4, 39);
            this.settingSubGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(63, 16);
            this.settingSubGroupTitleLabel4.TabIndex = 4;
            this.settingSubGroupTitleLabel4.Text = "TUEDAY";
            // 
            // tueDayToTimeTextBox
            // 
            this.tueDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.tueDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tueDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.tueDayToTimeTextBox.IsFloat = false;
            this.tueDayToTimeTextBox.IsNumeric = false;
            this.tueDayToTimeTextBox.Location = new System.Drawing.Point(227, 37);
            this.tueDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.tueDayToTimeTextBox.Name = "tueDayToTimeTextBox";
            this.tueDayToTimeTextBox.PlaceHolder = "";
            this.tueDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.tueDayToTimeTextBox.TabIndex = 6;
            this.tueDayToTimeTextBox.Text = "22:00";
            // 
            // wedDayToTimeTextBox
            // 
            this.wedDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.wedDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wedDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.wedDayToTimeTextBox.IsFloat = false;
            this.wedDayToTimeTextBox.IsNumeric = false;
            this.wedDayToTimeTextBox.Location = new System.Drawing.Point(227, 69);
            this.wedDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.wedDayToTimeTextBox.Name = "wedDayToTimeTextBox";
            this.wedDayToTimeTextBox.PlaceHolder = "";
            this.wedDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.wedDayToTimeTextBox.TabIndex = 8;
            this.wedDayToTimeTextBox.Text = "22:00";
            // 
            // thuDayToTimeTextBox
            // 
            this.thuDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.thuDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thuDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.thuDayToTimeTextBox.IsFloat = false;
            this.thuDayToTimeTextBox.IsNumeric = false;
            this.thuDayToTimeTextBox.Location = new System.Drawing.Point(227, 101);
            this.thuDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.thuDayToTimeTextBox.Name = "thuDayToTimeTextBox";
            this.thuDayToTimeTextBox.PlaceHolder = "";
            this.thuDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.thuDayToTimeTextBox.TabIndex = 10;
            this.thuDayToTimeTextBox.Text = "22:00";
            // 
            // sunDayToTimeTextBox
            // 
            this.sunDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.sunDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sunDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.sunDayToTimeTextBox.IsFloat = false;
            this.sunDayToTimeTextBox.IsNumeric = false;
            this.sunDayToTimeTextBox.Location = new System.Drawing.Point(227, 197);
            this.sunDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.sunDayToTimeTextBox.Name = "sunDayToTimeTextBox";
            this.sunDayToTimeTextBox.PlaceHolder = "";
            this.sunDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.sunDayToTimeTextBox.TabIndex = 16;
            this.sunDayToTimeTextBox.Text = "22:00";
            // 
            // friDayToTimeTextBox
            // 
            this.friDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.friDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.friDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.friDayToTimeTextBox.IsFloat = false;
            this.friDayToTimeTextBox.IsNumeric = false;
            this.friDayToTimeTextBox.Location = new System.Drawing.Point(227, 133);
            this.friDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.friDayToTimeTextBox.Name = "friDayToTimeTextBox";
            this.friDayToTimeTextBox.PlaceHolder = "";
            this.friDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.friDayToTimeTextBox.TabIndex = 12;
            this.friDayToTimeTextBox.Text = "22:00";
            // 
            // satDayToTimeTextBox
            // 
            this.satDayToTimeTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.satDayToTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.satDayToTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.satDayToTimeTextBox.IsFloat = false;
            this.satDayToTimeTextBox.IsNumeric = false;
            this.satDayToTimeTextBox.Location = new System.Drawing.Point(227, 165);
            this.satDayToTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.satDayToTimeTextBox.Name = "satDayToTimeTextBox";
            this.satDayToTimeTextBox.PlaceHolder = "";
            this.satDayToTimeTextBox.Size = new System.Drawing.Size(94, 22);
            this.satDayToTimeTextBox.TabIndex = 14;
            this.satDayToTimeTextBox.Text = "22:00";
            // 
            // languageCombobox
            // 
            this.languageCombobox.AddNewItemText = null;
            this.languageCombobox.AllText = null;
            this.languageCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.languageCombobox.DataSource = null;
            this.languageCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.languageCombobox.IsCenterText = false;
            this.languageCombobox.IsMultiple = false;
            this.languageCombobox.Location = new System.Drawing.Point(47, 505);
            this.languageCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.languageCombobox.Name = "languageCombobox";
            this.languageCombobox.NoneText = "";
            this.languageCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.languageCombobox.SelectedIndex = -1;
            this.languageCombobox.SelectedItems = null;
            this.languageCombobox.Size = new System.Drawing.Size(231, 25);
            this.languageCombobox.TabIndex = 19;
            // 
            // styleCombobox
            // 
            this.styleCombobox.AddNewItemText = null;
            this.styleCombobox.AllText = null;
            this.styleCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.styleCombobox.DataSource = null;
            this.styleCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.styleCombobox.IsCenterText = false;
            this.styleCombobox.IsMultiple = false;
            this.styleCombobox.Location = new System.Drawing.Point(47, 426);
            this.styleCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.styleCombobox.Name = "styleCombobox";
            this.styleCombobox.NoneText = "";
            this.styleCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.styleCombobox.SelectedIndex = -1;
            this.styleCombobox.SelectedItems = null;
            this.styleCombobox.Size = new System.Drawing.Size(231, 25);
            this.styleCombobox.TabIndex = 18;
            // 
            // runOnStartupCheckbox
            // 
            this.runOnStartupCheckbox.AutoSize = true;
            this.runOnStartupCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.runOnStartupCheckbox.Location = new System.Drawing.Point(47, 351);
            this.runOnStartupCheckbox.Margin = new System.Windows.Forms.Padding(4);
            this.runOnStartupCheckbox.Name = "runOnStartupCheckbox";
            this.runOnStartupCheckbox.Size = new System.Drawing.Size(172, 20);
            this.runOnStartupCheckbox.TabIndex = 17;
            this.runOnStartupCheckbox.Text = "AUTO_RUN_APP_CHK";
            this.runOnStartupCheckbox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(28, 49);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(154, 16);
            this.settingSubGroupTitleLabel3.TabIndex = 3;
            this.settingSubGroupTitleLabel3.Text = "WORKING_TIME_DESC";
            // 
            // settingGroupTitleLabel4
            // 
            this.settingGroupTitleLabel4.AutoSize = true;
            this.settingGroupTitleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel4.Location = new System.Drawing.Point(28, 471);
            this.settingGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel4.Name = "settingGroupTitleLabel4";
            this.settingGroupTitleLabel4.Size = new System.Drawing.Size(110, 20);
            this.settingGroupTitleLabel4.TabIndex = 0;
            this.settingGroupTitleLabel4.Text = "LANGUAGE";
            // 
            // appversionLabel
            // 
            this.appversionLabel.AutoSize = true;
            this.appversionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.appversionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.appversionLabel.Location = new System.Drawing.Point(564, 447);
            this.appversionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.appversionLabel.Name = "appversionLabel";
            this.appversionLabel.Size = new System.Drawing.Size(136, 20);
            this.appversionLabel.TabIndex = 0;
            this.appversionLabel.Text = "APP_VERSION";
            // 
            // settingGroupTitleLabel5
            // 
            this.settingGroupTitleLabel5.AutoSize = true;
            this.settingGroupTitleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel5.Location = new System.Drawing.Point(564, 263);
            this.settingGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel5.Name = "settingGroupTitleLabel5";
            this.settingGroupTitleLabel5.Size = new System.Drawing.Size(163, 20);
            this.settingGroupTitleLabel5.TabIndex = 0;
            this.settingGroupTitleLabel5.Text = "ACTIVATION_APP";
            // 
            // settingGroupTitleLabel3
            // 
            this.settingGroupTitleLabel3.AutoSize = true;
            this.settingGroupTitleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel3.Location = new System.Drawing.Point(27, 393);
            this.settingGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel3.Name = "settingGroupTitleLabel3";
            this.settingGroupTitleLabel3.Size = new System.Drawing.Size(66, 20);
            this.settingGroupTitleLabel3.TabIndex = 0;
            this.settingGroupTitleLabel3.Text = "STYLE";
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(27, 318);
            this.settingGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Size = new System.Drawing.Size(154, 20);
            this.settingGroupTitleLabel2.TabIndex = 0;
            this.settingGroupTitleLabel2.Text = "AUTO_RUN_APP";
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(27, 18);
            this.settingGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(210, 20);
            this.settingGroupTitleLabel1.TabIndex = 0;
            this.settingGroupTitleLabel1.Text = "WORKING_TIME_TITLE";
            // 
            // AppSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.generalSettingPanel);
            this.Controls.Add(this.appIdTitleLabel);
            this.Controls.Add(this.checkUpdateVersionButton);
            this.Controls.Add(this.updateLicenseKeyButton);
            this.Controls.Add(this.numOfCamSupportLabel);
            this.Controls.Add(this.licensePlateDetectionLabel);
            this.Controls.Add(this.licenseInfoLabel);
            this.Controls.Add(this.workingTimeContainerPanel);
            this.Controls.Add(this.languageCombobox);
            this.Controls.Add(this.styleCombobox);
            this.Controls.Add(this.runOnStartupCheckbox);
            this.Controls.Add(this.settingSubGroupTitleLabel3);
            this.Controls.Add(this.settingGroupTitleLabel4);
            this.Controls.Add(this.appversionLabel);
            this.Controls.Add(this.settingGroupTitleLabel5);
            this.Controls.Add(this.settingGroupTitleLabel3);
            this.Controls.Add(this.settingGroupTitleLabel2);
            this.Controls.Add(this.settingGroupTitleLabel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AppSettingUserControl";
            this.Size = new System.Drawing.Size(939, 570);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.generalSettingPanel.ResumeLayout(false);
            this.generalSettingPanel.PerformLayout();
            this.workingTimeContainerPanel.ResumeLayout(false);
            this.workingTimeContainerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox monDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox monDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox tueDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox tueDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox wedDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox wedDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox thuDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox thuDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox friDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox friDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox satDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox satDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox sunDayFromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox sunDayToTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox runOnStartupCheckbox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox styleCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox languageCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel workingTimeContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel licenseInfoLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton updateLicenseKeyButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel licensePlateDetectionLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel numOfCamSupportLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel appversionLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton checkUpdateVersionButton;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton editAppIdIcon;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel appIdTitleLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel appIdLabel;
        private System.Windows.Forms.Panel generalSettingPanel;
    }
}
