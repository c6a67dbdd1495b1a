namespace ObdeNix.ALPR.UserControls.Views.Setting
{
	partial class CameraSettingUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cameraTreeViewContainerPanel = new System.Windows.Forms.Panel();
            this.mainContentPanel = new System.Windows.Forms.SplitContainer();
            this.cameraInfoContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.cameraResolutionCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.enableAutoLightBalanceCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.ptzBoxControlContainerPanel = new System.Windows.Forms.Panel();
            this.bufferPanel2 = new System.Windows.Forms.Panel();
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.vaProcessingTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.useLocalVARadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingVAFromAnotherServerButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.enableDetectPlateByAnotherServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.cameraNameLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.ipDomainLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.onvifPortLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.usernameLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.passwordLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.onvifPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.usernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.passwordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.cameraPreviewTitleLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.cameraViewContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.motionDirectionContainerPanel = new System.Windows.Forms.Panel();
            this.motionDirectionRbContainerPanel = new System.Windows.Forms.Panel();
            this.outMotionDetectionRadio = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.inMotionDetectionRadio = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.enableMotionDirectionCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.cameraTypeLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.cameraTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.enableDetectPlateCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CheckBoxIcon();
            this.videoAnalysisTitleLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.infoTitleLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.updateOnvifCameraButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.motionRecordContainerPanel = new System.Windows.Forms.Panel();
            this.motionRecordTimeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.recordTimeLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.enableMotionRecordCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.recordCameraContainerPanel = new System.Windows.Forms.Panel();
            this.recordCameraToHourCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.recordCameraFromHourCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.enableRecordCameraCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cameraVAFTPUserNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.useCameraVARadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cameraApiSettingButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.enableSendApiCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mainContentPanel)).BeginInit();
            this.mainContentPanel.Panel1.SuspendLayout();
            this.mainContentPanel.Panel2.SuspendLayout();
            this.mainContentPanel.SuspendLayout();
            this.cameraInfoContainerPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.motionDirectionContainerPanel.SuspendLayout();
            this.motionDirectionRbContainerPanel.SuspendLayout();
            this.motionRecordContainerPanel.SuspendLayout();
            this.recordCameraContainerPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cameraTreeViewContainerPanel
            // 
            this.cameraTreeViewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraTreeViewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.cameraTreeViewContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.cameraTreeViewContainerPanel.Name = "cameraTreeViewContainerPanel";
            this.cameraTreeViewContainerPanel.Size = new System.Drawing.Size(266, 592);
            this.cameraTreeViewContainerPanel.TabIndex = 0;
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentPanel.Location = new System.Drawing.Point(0, 0);
            this.mainContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            // 
            // mainContentPanel.Panel1
            // 
            this.mainContentPanel.Panel1.Controls.Add(this.cameraTreeViewContainerPanel);
            // 
            // mainContentPanel.Panel2
            // 
            this.mainContentPanel.Panel2.Controls.Add(this.cameraInfoContainerPanel);
            this.mainContentPanel.Size = new System.Drawing.Size(1337, 592);
            this.mainContentPanel.SplitterDistance = 266;
            this.mainContentPanel.SplitterWidth = 5;
            this.mainContentPanel.TabIndex = 1;
            // 
            // cameraInfoContainerPanel
            // 
            this.cameraInfoContainerPanel.ColumnCount = 8;
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cameraInfoContainerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.cameraInfoContainerPanel.Controls.Add(this.cameraResolutionCombobox, 2, 8);
            this.cameraInfoContainerPanel.Controls.Add(this.settingSubGroupTitleLabel6, 1, 8);
            this.cameraInfoContainerPanel.Controls.Add(this.panel1, 4, 6);
            this.cameraInfoContainerPanel.Controls.Add(this.bufferPanel3, 5, 11);
            this.cameraInfoContainerPanel.Controls.Add(this.bufferTableLayoutPanel1, 4, 3);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraNameLabel, 1, 3);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraNameTextBox, 2, 3);
            this.cameraInfoContainerPanel.Controls.Add(this.ipDomainLabel, 1, 4);
            this.cameraInfoContainerPanel.Controls.Add(this.ipDomainTextBox, 2, 4);
            this.cameraInfoContainerPanel.Controls.Add(this.onvifPortLabel, 1, 5);
            this.cameraInfoContainerPanel.Controls.Add(this.usernameLabel, 1, 6);
            this.cameraInfoContainerPanel.Controls.Add(this.passwordLabel, 1, 7);
            this.cameraInfoContainerPanel.Controls.Add(this.onvifPortTextBox, 2, 5);
            this.cameraInfoContainerPanel.Controls.Add(this.usernameTextBox, 2, 6);
            this.cameraInfoContainerPanel.Controls.Add(this.passwordTextBox, 2, 7);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraPreviewTitleLabel, 1, 10);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraViewContainerPanel, 1, 11);
            this.cameraInfoContainerPanel.Controls.Add(this.motionDirectionContainerPanel, 4, 8);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraTypeLabel, 1, 2);
            this.cameraInfoContainerPanel.Controls.Add(this.cameraTypeCombobox, 2, 2);
            this.cameraInfoContainerPanel.Controls.Add(this.enableDetectPlateCheckBox, 4, 2);
            this.cameraInfoContainerPanel.Controls.Add(this.videoAnalysisTitleLabel, 4, 1);
            this.cameraInfoContainerPanel.Controls.Add(this.infoTitleLabel, 1, 1);
            this.cameraInfoContainerPanel.Controls.Add(this.updateOnvifCameraButton, 2, 9);
            this.cameraInfoContainerPanel.Controls.Add(this.motionRecordContainerPanel, 4, 5);
            this.cameraInfoContainerPanel.Controls.Add(this.recordCameraContainerPanel, 4, 7);
            this.cameraInfoContainerPanel.Controls.Add(this.panel4, 6, 12);
            this.cameraInfoContainerPanel.Controls.Add(this.panel2, 4, 9);
            this.cameraInfoContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraInfoContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.cameraInfoContainerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.cameraInfoContainerPanel.Name = "cameraInfoContainerPanel";
            this.cameraInfoContainerPanel.RowCount = 13;
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cameraInfoContainerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.cameraInfoContainerPanel.Size = new System.Drawing.Size(1066, 592);
            this.cameraInfoContainerPanel.TabIndex = 0;
            // 
            // cameraResolutionCombobox
            // 
            this.cameraResolutionCombobox.AddNewItemText = null;
            this.cameraResolutionCombobox.AllText = null;
            this.cameraResolutionCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cameraResolutionCombobox.DataSource = null;
            this.cameraResolutionCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraResolutionCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.cameraResolutionCombobox.IsCenterText = false;
            this.cameraResolutionCombobox.IsError = false;
            this.cameraResolutionCombobox.IsMultiple = false;
            this.cameraResolutionCombobox.Location = new System.Drawing.Point(177, 237);
            this.cameraResolutionCombobox.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraResolutionCombobox.MaximumSize = new System.Drawing.Size(0, 23);
            this.cameraResolutionCombobox.Name = "cameraResolutionCombobox";
            this.cameraResolutionCombobox.NoneText = "";
            this.cameraResolutionCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraResolutionCombobox.SelectedIndex = -1;
            this.cameraResolutionCombobox.SelectedItems = null;
            this.cameraResolutionCombobox.Size = new System.Drawing.Size(310, 23);
            this.cameraResolutionCombobox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(17, 237);
            this.settingSubGroupTitleLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(152, 37);
            this.settingSubGroupTitleLabel6.TabIndex = 27;
            this.settingSubGroupTitleLabel6.Text = "CAMERA_RESOLUTION";
            // 
            // panel1
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.enableAutoLightBalanceCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(518, 171);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(27, 2, 0, 0);
            this.panel1.Size = new System.Drawing.Size(531, 33);
            this.panel1.TabIndex = 24;
            // 
            // enableAutoLightBalanceCheckBox
            // 
            this.enableAutoLightBalanceCheckBox.AutoSize = true;
            this.enableAutoLightBalanceCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableAutoLightBalanceCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableAutoLightBalanceCheckBox.Location = new System.Drawing.Point(27, 2);
            this.enableAutoLightBalanceCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.enableAutoLightBalanceCheckBox.Name = "enableAutoLightBalanceCheckBox";
            this.enableAutoLightBalanceCheckBox.Size = new System.Drawing.Size(242, 31);
            this.enableAutoLightBalanceCheckBox.TabIndex = 0;
            this.enableAutoLightBalanceCheckBox.Text = "ENABLE_AUTO_LIGHT_BALANCE";
            this.enableAutoLightBalanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // bufferPanel3
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.bufferPanel3, 2);
            this.bufferPanel3.Controls.Add(this.ptzBoxControlContainerPanel);
            this.bufferPanel3.Controls.Add(this.bufferPanel2);
            this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel3.Location = new System.Drawing.Point(575, 352);
            this.bufferPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(470, 211);
            this.bufferPanel3.TabIndex = 0;
            // 
            // ptzBoxControlContainerPanel
            // 
            this.ptzBoxControlContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ptzBoxControlContainerPanel.Location = new System.Drawing.Point(0, 160);
            this.ptzBoxControlContainerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ptzBoxControlContainerPanel.Name = "ptzBoxControlContainerPanel";
            this.ptzBoxControlContainerPanel.Size = new System.Drawing.Size(470, 51);
            this.ptzBoxControlContainerPanel.TabIndex = 23;
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel2.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(470, 160);
            this.bufferPanel2.TabIndex = 22;
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 1;
            this.cameraInfoContainerPanel.SetColumnSpan(this.bufferTableLayoutPanel1, 3);
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.bufferTableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel1, 0, 1);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(518, 72);
            this.bufferTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 2;
            this.cameraInfoContainerPanel.SetRowSpan(this.bufferTableLayoutPanel1, 2);
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(531, 66);
            this.bufferTableLayoutPanel1.TabIndex = 19;
            // 
            // panel3
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.panel3, 3);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel2);
            this.panel3.Controls.Add(this.vaProcessingTimeTextBox);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel3.Controls.Add(this.useLocalVARadioButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(33, 4, 0, 0);
            this.panel3.Size = new System.Drawing.Size(531, 33);
            this.panel3.TabIndex = 15;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(249, 4);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(3, 4, 0, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(28, 20);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "ms";
            // 
            // vaProcessingTimeTextBox
            // 
            this.vaProcessingTimeTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.vaProcessingTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vaProcessingTimeTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.vaProcessingTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.vaProcessingTimeTextBox.IsFloat = false;
            this.vaProcessingTimeTextBox.IsNumeric = false;
            this.vaProcessingTimeTextBox.Location = new System.Drawing.Point(207, 4);
            this.vaProcessingTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.vaProcessingTimeTextBox.Name = "vaProcessingTimeTextBox";
            this.vaProcessingTimeTextBox.PlaceHolder = "";
            this.vaProcessingTimeTextBox.Size = new System.Drawing.Size(42, 22);
            this.vaProcessingTimeTextBox.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(33, 4);
            this.settingSubGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(8, 4, 7, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(174, 20);
            this.settingSubGroupTitleLabel1.TabIndex = 1;
            this.settingSubGroupTitleLabel1.Text = "VA_PROCESSING_TIME";
            // 
            // useLocalVARadioButton
            // 
            this.useLocalVARadioButton.AutoSize = true;
            this.useLocalVARadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.useLocalVARadioButton.Location = new System.Drawing.Point(33, 4);
            this.useLocalVARadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.useLocalVARadioButton.Name = "useLocalVARadioButton";
            this.useLocalVARadioButton.Padding = new System.Windows.Forms.Padding(33, 0, 0, 0);
            this.useLocalVARadioButton.Size = new System.Drawing.Size(163, 20);
            this.useLocalVARadioButton.TabIndex = 3;
            this.useLocalVARadioButton.TabStop = true;
            this.useLocalVARadioButton.Text = "USE_LOCAL_VA";
            this.useLocalVARadioButton.UseVisualStyleBackColor = true;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.settingVAFromAnotherServerButton);
            this.bufferPanel1.Controls.Add(this.enableDetectPlateByAnotherServerCheckBox);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel1.Location = new System.Drawing.Point(0, 33);
            this.bufferPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.bufferPanel1.Size = new System.Drawing.Size(531, 33);
            this.bufferPanel1.TabIndex = 21;
            // 
            // settingVAFromAnotherServerButton
            // 
            this.settingVAFromAnotherServerButton.AutoSize = true;
            this.settingVAFromAnotherServerButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingVAFromAnotherServerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.settingVAFromAnotherServerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingVAFromAnotherServerButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.settingVAFromAnotherServerButton.Location = new System.Drawing.Point(387, 4);
            this.settingVAFromAnotherServerButton.Margin = new System.Windows.Forms.Padding(4);
            this.settingVAFromAnotherServerButton.Name = "settingVAFromAnotherServerButton";
            this.settingVAFromAnotherServerButton.Size = new System.Drawing.Size(104, 25);
            this.settingVAFromAnotherServerButton.TabIndex = 21;
            this.settingVAFromAnotherServerButton.Text = "SETTING";
            this.settingVAFromAnotherServerButton.UseVisualStyleBackColor = true;
            // 
            // enableDetectPlateByAnotherServerCheckBox
            // 
            this.enableDetectPlateByAnotherServerCheckBox.AutoSize = true;
            this.enableDetectPlateByAnotherServerCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableDetectPlateByAnotherServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableDetectPlateByAnotherServerCheckBox.Location = new System.Drawing.Point(0, 4);
            this.enableDetectPlateByAnotherServerCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableDetectPlateByAnotherServerCheckBox.Name = "enableDetectPlateByAnotherServerCheckBox";
            this.enableDetectPlateByAnotherServerCheckBox.Padding = new System.Windows.Forms.Padding(27, 0, 13, 0);
            this.enableDetectPlateByAnotherServerCheckBox.Size = new System.Drawing.Size(387, 25);
            this.enableDetectPlateByAnotherServerCheckBox.TabIndex = 20;
            this.enableDetectPlateByAnotherServerCheckBox.Text = "ENALE_DETECT_PLATE_BY_ANOTHER_SERVER";
            this.enableDetectPlateByAnotherServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // cameraNameLabel
            // 
            this.cameraNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraNameLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cameraNameLabel.Location = new System.Drawing.Point(17, 72);
            this.cameraNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraNameLabel.Name = "cameraNameLabel";
            this.cameraNameLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.cameraNameLabel.Size = new System.Drawing.Size(152, 33);
            this.cameraNameLabel.TabIndex = 1;
            this.cameraNameLabel.Text = "CAMERA_NAME";
            // 
            // cameraNameTextBox
            // 
            this.cameraNameTextBox.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.cameraNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraNameTextBox.IsError = false;
            this.cameraNameTextBox.IsFloat = false;
            this.cameraNameTextBox.IsNumeric = false;
            this.cameraNameTextBox.Location = new System.Drawing.Point(177, 76);
            this.cameraNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.cameraNameTextBox.Name = "cameraNameTextBox";
            this.cameraNameTextBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.cameraNameTextBox.PlaceHolder = "";
            this.cameraNameTextBox.Size = new System.Drawing.Size(310, 22);
            this.cameraNameTextBox.TabIndex = 0;
            // 
            // ipDomainLabel
            // 
            this.ipDomainLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipDomainLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.ipDomainLabel.Location = new System.Drawing.Point(17, 105);
            this.ipDomainLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ipDomainLabel.Name = "ipDomainLabel";
            this.ipDomainLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.ipDomainLabel.Size = new System.Drawing.Size(152, 33);
            this.ipDomainLabel.TabIndex = 3;
            this.ipDomainLabel.Text = "CAMERA_ADDRESS";
            // 
            // ipDomainTextBox
            // 
            this.ipDomainTextBox.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.ipDomainTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ipDomainTextBox.IsError = false;
            this.ipDomainTextBox.IsFloat = false;
            this.ipDomainTextBox.IsNumeric = false;
            this.ipDomainTextBox.Location = new System.Drawing.Point(177, 109);
            this.ipDomainTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 7);
            this.ipDomainTextBox.Name = "ipDomainTextBox";
            this.ipDomainTextBox.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ipDomainTextBox.PlaceHolder = "";
            this.ipDomainTextBox.Size = new System.Drawing.Size(310, 22);
            this.ipDomainTextBox.TabIndex = 1;
            // 
            // onvifPortLabel
            // 
            this.onvifPortLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onvifPortLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.onvifPortLabel.Location = new System.Drawing.Point(17, 138);
            this.onvifPortLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.onvifPortLabel.Name = "onvifPortLabel";
            this.onvifPortLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.onvifPortLabel.Size = new System.Drawing.Size(152, 33);
            this.onvifPortLabel.TabIndex = 3;
            this.onvifPortLabel.Text = "ONVIF_PORT";
            // 
            // usernameLabel
            // 
            this.usernameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usernameLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.usernameLabel.Location = new System.Drawing.Point(17, 171);
            this.usernameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.usernameLabel.Size = new System.Drawing.Size(152, 33);
            this.usernameLabel.TabIndex = 3;
            this.usernameLabel.Text = "USERNAME";
            // 
            // passwordLabel
            // 
            this.passwordLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.passwordLabel.Location = new System.Drawing.Point(17, 204);
            this.passwordLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.passwordLabel.Size = new System.Drawing.Size(152, 33);
            this.passwordLabel.TabIndex = 3;
            this.passwordLabel.Text = "PASSWORD";
            // 
            // onvifPortTextBox
            // 
            this.onvifPortTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.onvifPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.onvifPortTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onvifPortTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.onvifPortTextBox.IsFloat = false;
            this.onvifPortTextBox.IsNumeric = false;
            this.onvifPortTextBox.Location = new System.Drawing.Point(177, 142);
            this.onvifPortTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.onvifPortTextBox.Name = "onvifPortTextBox";
            this.onvifPortTextBox.PlaceHolder = "";
            this.onvifPortTextBox.Size = new System.Drawing.Size(310, 22);
            this.onvifPortTextBox.TabIndex = 2;
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.usernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.usernameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usernameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.usernameTextBox.IsFloat = false;
            this.usernameTextBox.IsNumeric = false;
            this.usernameTextBox.Location = new System.Drawing.Point(177, 175);
            this.usernameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.PlaceHolder = "";
            this.usernameTextBox.Size = new System.Drawing.Size(310, 22);
            this.usernameTextBox.TabIndex = 3;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.passwordTextBox.IsFloat = false;
            this.passwordTextBox.IsNumeric = false;
            this.passwordTextBox.Location = new System.Drawing.Point(177, 208);
            this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.PlaceHolder = "";
            this.passwordTextBox.Size = new System.Drawing.Size(310, 22);
            this.passwordTextBox.TabIndex = 4;
            // 
            // cameraPreviewTitleLabel
            // 
            this.cameraPreviewTitleLabel.AutoSize = true;
            this.cameraInfoContainerPanel.SetColumnSpan(this.cameraPreviewTitleLabel, 2);
            this.cameraPreviewTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraPreviewTitleLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cameraPreviewTitleLabel.Location = new System.Drawing.Point(17, 311);
            this.cameraPreviewTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraPreviewTitleLabel.Name = "cameraPreviewTitleLabel";
            this.cameraPreviewTitleLabel.Size = new System.Drawing.Size(470, 37);
            this.cameraPreviewTitleLabel.TabIndex = 5;
            this.cameraPreviewTitleLabel.Text = "CAMERA_PREVIEW";
            this.cameraPreviewTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cameraViewContainerPanel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.cameraViewContainerPanel, 4);
            this.cameraViewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraViewContainerPanel.Location = new System.Drawing.Point(13, 348);
            this.cameraViewContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.cameraViewContainerPanel.Name = "cameraViewContainerPanel";
            this.cameraViewContainerPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.cameraViewContainerPanel.Size = new System.Drawing.Size(558, 219);
            this.cameraViewContainerPanel.TabIndex = 10;
            // 
            // motionDirectionContainerPanel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.motionDirectionContainerPanel, 3);
            this.motionDirectionContainerPanel.Controls.Add(this.motionDirectionRbContainerPanel);
            this.motionDirectionContainerPanel.Controls.Add(this.enableMotionDirectionCheckBox);
            this.motionDirectionContainerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.motionDirectionContainerPanel.Location = new System.Drawing.Point(518, 239);
            this.motionDirectionContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.motionDirectionContainerPanel.Name = "motionDirectionContainerPanel";
            this.motionDirectionContainerPanel.Size = new System.Drawing.Size(531, 35);
            this.motionDirectionContainerPanel.TabIndex = 12;
            // 
            // motionDirectionRbContainerPanel
            // 
            this.motionDirectionRbContainerPanel.Controls.Add(this.outMotionDetectionRadio);
            this.motionDirectionRbContainerPanel.Controls.Add(this.inMotionDetectionRadio);
            this.motionDirectionRbContainerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.motionDirectionRbContainerPanel.Location = new System.Drawing.Point(249, 0);
            this.motionDirectionRbContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.motionDirectionRbContainerPanel.Name = "motionDirectionRbContainerPanel";
            this.motionDirectionRbContainerPanel.Size = new System.Drawing.Size(282, 25);
            this.motionDirectionRbContainerPanel.TabIndex = 9;
            this.motionDirectionRbContainerPanel.Visible = false;
            // 
            // outMotionDetectionRadio
            // 
            this.outMotionDetectionRadio.Dock = System.Windows.Forms.DockStyle.Left;
            this.outMotionDetectionRadio.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.outMotionDetectionRadio.Location = new System.Drawing.Point(100, 0);
            this.outMotionDetectionRadio.Margin = new System.Windows.Forms.Padding(0);
            this.outMotionDetectionRadio.Name = "outMotionDetectionRadio";
            this.outMotionDetectionRadio.Size = new System.Drawing.Size(167, 25);
            this.outMotionDetectionRadio.TabIndex = 1;
            this.outMotionDetectionRadio.Text = "OUT_DIRECTION";
            this.outMotionDetectionRadio.UseVisualStyleBackColor = true;
            // 
            // inMotionDetectionRadio
            // 
            this.inMotionDetectionRadio.Checked = true;
            this.inMotionDetectionRadio.Dock = System.Windows.Forms.DockStyle.Left;
            this.inMotionDetectionRadio.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.inMotionDetectionRadio.Location = new System.Drawing.Point(0, 0);
            this.inMotionDetectionRadio.Margin = new System.Windows.Forms.Padding(0);
            this.inMotionDetectionRadio.Name = "inMotionDetectionRadio";
            this.inMotionDetectionRadio.Size = new System.Drawing.Size(100, 25);
            this.inMotionDetectionRadio.TabIndex = 0;
            this.inMotionDetectionRadio.TabStop = true;
            this.inMotionDetectionRadio.Text = "IN_DIRECTION";
            this.inMotionDetectionRadio.UseVisualStyleBackColor = true;
            // 
            // enableMotionDirectionCheckBox
            // 
            this.enableMotionDirectionCheckBox.AutoSize = true;
            this.enableMotionDirectionCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableMotionDirectionCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableMotionDirectionCheckBox.Location = new System.Drawing.Point(0, 0);
            this.enableMotionDirectionCheckBox.Margin = new System.Windows.Forms.Padding(4, 2, 4, 4);
            this.enableMotionDirectionCheckBox.Name = "enableMotionDirectionCheckBox";
            this.enableMotionDirectionCheckBox.Padding = new System.Windows.Forms.Padding(16, 0, 5, 0);
            this.enableMotionDirectionCheckBox.Size = new System.Drawing.Size(249, 35);
            this.enableMotionDirectionCheckBox.TabIndex = 0;
            this.enableMotionDirectionCheckBox.Text = "ENABLE_MOTION_DERECTION";
            this.enableMotionDirectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // cameraTypeLabel
            // 
            this.cameraTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraTypeLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.cameraTypeLabel.Location = new System.Drawing.Point(17, 39);
            this.cameraTypeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraTypeLabel.Name = "cameraTypeLabel";
            this.cameraTypeLabel.Padding = new System.Windows.Forms.Padding(8, 5, 0, 0);
            this.cameraTypeLabel.Size = new System.Drawing.Size(152, 33);
            this.cameraTypeLabel.TabIndex = 13;
            this.cameraTypeLabel.Text = "CAMERA_TYPE";
            // 
            // cameraTypeCombobox
            // 
            this.cameraTypeCombobox.AddNewItemText = null;
            this.cameraTypeCombobox.AllText = null;
            this.cameraTypeCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cameraTypeCombobox.DataSource = null;
            this.cameraTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.cameraTypeCombobox.IsCenterText = false;
            this.cameraTypeCombobox.IsError = false;
            this.cameraTypeCombobox.IsMultiple = false;
            this.cameraTypeCombobox.Location = new System.Drawing.Point(177, 39);
            this.cameraTypeCombobox.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraTypeCombobox.MaximumSize = new System.Drawing.Size(0, 23);
            this.cameraTypeCombobox.Name = "cameraTypeCombobox";
            this.cameraTypeCombobox.NoneText = "";
            this.cameraTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cameraTypeCombobox.SelectedIndex = -1;
            this.cameraTypeCombobox.SelectedItems = null;
            this.cameraTypeCombobox.Size = new System.Drawing.Size(310, 23);
            this.cameraTypeCombobox.TabIndex = 14;
            // 
            // enableDetectPlateCheckBox
            // 
            this.enableDetectPlateCheckBox.AutoSize = true;
            this.cameraInfoContainerPanel.SetColumnSpan(this.enableDetectPlateCheckBox, 3);
            this.enableDetectPlateCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.enableDetectPlateCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableDetectPlateCheckBox.Location = new System.Drawing.Point(522, 43);
            this.enableDetectPlateCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableDetectPlateCheckBox.Name = "enableDetectPlateCheckBox";
            this.enableDetectPlateCheckBox.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.enableDetectPlateCheckBox.Size = new System.Drawing.Size(523, 25);
            this.enableDetectPlateCheckBox.TabIndex = 16;
            this.enableDetectPlateCheckBox.Text = "ENABLE_DETECT_PLATE";
            // 
            // videoAnalysisTitleLabel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.videoAnalysisTitleLabel, 3);
            this.videoAnalysisTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoAnalysisTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.videoAnalysisTitleLabel.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.videoAnalysisTitleLabel.Location = new System.Drawing.Point(522, 2);
            this.videoAnalysisTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.videoAnalysisTitleLabel.Name = "videoAnalysisTitleLabel";
            this.videoAnalysisTitleLabel.Size = new System.Drawing.Size(523, 37);
            this.videoAnalysisTitleLabel.TabIndex = 17;
            this.videoAnalysisTitleLabel.Text = "VIDEO_ANALYSIS_SETTING";
            this.videoAnalysisTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // infoTitleLabel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.infoTitleLabel, 2);
            this.infoTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.infoTitleLabel.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.infoTitleLabel.Location = new System.Drawing.Point(17, 2);
            this.infoTitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.infoTitleLabel.Name = "infoTitleLabel";
            this.infoTitleLabel.Size = new System.Drawing.Size(470, 37);
            this.infoTitleLabel.TabIndex = 18;
            this.infoTitleLabel.Text = "CAMERA_INFO";
            this.infoTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // updateOnvifCameraButton
            // 
            this.updateOnvifCameraButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.updateOnvifCameraButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.updateOnvifCameraButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.updateOnvifCameraButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.updateOnvifCameraButton.Location = new System.Drawing.Point(177, 278);
            this.updateOnvifCameraButton.Margin = new System.Windows.Forms.Padding(4);
            this.updateOnvifCameraButton.Name = "updateOnvifCameraButton";
            this.updateOnvifCameraButton.Size = new System.Drawing.Size(127, 29);
            this.updateOnvifCameraButton.TabIndex = 22;
            this.updateOnvifCameraButton.Text = "UPDATE_ONVIF";
            this.updateOnvifCameraButton.UseVisualStyleBackColor = true;
            // 
            // motionRecordContainerPanel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.motionRecordContainerPanel, 3);
            this.motionRecordContainerPanel.Controls.Add(this.motionRecordTimeCombobox);
            this.motionRecordContainerPanel.Controls.Add(this.recordTimeLabel);
            this.motionRecordContainerPanel.Controls.Add(this.enableMotionRecordCheckBox);
            this.motionRecordContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.motionRecordContainerPanel.Location = new System.Drawing.Point(518, 138);
            this.motionRecordContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.motionRecordContainerPanel.Name = "motionRecordContainerPanel";
            this.motionRecordContainerPanel.Padding = new System.Windows.Forms.Padding(27, 2, 0, 0);
            this.motionRecordContainerPanel.Size = new System.Drawing.Size(531, 33);
            this.motionRecordContainerPanel.TabIndex = 11;
            // 
            // motionRecordTimeCombobox
            // 
            this.motionRecordTimeCombobox.AddNewItemText = null;
            this.motionRecordTimeCombobox.AllText = null;
            this.motionRecordTimeCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.motionRecordTimeCombobox.DataSource = null;
            this.motionRecordTimeCombobox.Dock = System.Windows.Forms.DockStyle.Left;
            this.motionRecordTimeCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.motionRecordTimeCombobox.IsCenterText = false;
            this.motionRecordTimeCombobox.IsError = false;
            this.motionRecordTimeCombobox.IsMultiple = false;
            this.motionRecordTimeCombobox.Location = new System.Drawing.Point(412, 2);
            this.motionRecordTimeCombobox.Margin = new System.Windows.Forms.Padding(0);
            this.motionRecordTimeCombobox.MaximumSize = new System.Drawing.Size(133, 25);
            this.motionRecordTimeCombobox.Name = "motionRecordTimeCombobox";
            this.motionRecordTimeCombobox.NoneText = "";
            this.motionRecordTimeCombobox.Padding = new System.Windows.Forms.Padding(4, 2, 4, 0);
            this.motionRecordTimeCombobox.SelectedIndex = -1;
            this.motionRecordTimeCombobox.SelectedItems = null;
            this.motionRecordTimeCombobox.Size = new System.Drawing.Size(87, 25);
            this.motionRecordTimeCombobox.TabIndex = 2;
            // 
            // recordTimeLabel
            // 
            this.recordTimeLabel.AutoSize = true;
            this.recordTimeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordTimeLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.recordTimeLabel.Location = new System.Drawing.Point(234, 2);
            this.recordTimeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.recordTimeLabel.Name = "recordTimeLabel";
            this.recordTimeLabel.Padding = new System.Windows.Forms.Padding(7, 7, 7, 0);
            this.recordTimeLabel.Size = new System.Drawing.Size(178, 23);
            this.recordTimeLabel.TabIndex = 1;
            this.recordTimeLabel.Text = "MOTION_RECORD_TIME";
            this.recordTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // enableMotionRecordCheckBox
            // 
            this.enableMotionRecordCheckBox.AutoSize = true;
            this.enableMotionRecordCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableMotionRecordCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableMotionRecordCheckBox.Location = new System.Drawing.Point(27, 2);
            this.enableMotionRecordCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.enableMotionRecordCheckBox.Name = "enableMotionRecordCheckBox";
            this.enableMotionRecordCheckBox.Size = new System.Drawing.Size(207, 31);
            this.enableMotionRecordCheckBox.TabIndex = 0;
            this.enableMotionRecordCheckBox.Text = "ENABLE_MOTION_RECORD";
            this.enableMotionRecordCheckBox.UseVisualStyleBackColor = true;
            // 
            // recordCameraContainerPanel
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.recordCameraContainerPanel, 3);
            this.recordCameraContainerPanel.Controls.Add(this.recordCameraToHourCombobox);
            this.recordCameraContainerPanel.Controls.Add(this.settingSubGroupTitleLabel5);
            this.recordCameraContainerPanel.Controls.Add(this.recordCameraFromHourCombobox);
            this.recordCameraContainerPanel.Controls.Add(this.settingSubGroupTitleLabel4);
            this.recordCameraContainerPanel.Controls.Add(this.enableRecordCameraCheckBox);
            this.recordCameraContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordCameraContainerPanel.Location = new System.Drawing.Point(522, 208);
            this.recordCameraContainerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.recordCameraContainerPanel.Name = "recordCameraContainerPanel";
            this.recordCameraContainerPanel.Padding = new System.Windows.Forms.Padding(12, 1, 0, 1);
            this.recordCameraContainerPanel.Size = new System.Drawing.Size(523, 25);
            this.recordCameraContainerPanel.TabIndex = 23;
            // 
            // recordCameraToHourCombobox
            // 
            this.recordCameraToHourCombobox.AddNewItemText = null;
            this.recordCameraToHourCombobox.AllText = null;
            this.recordCameraToHourCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.recordCameraToHourCombobox.DataSource = null;
            this.recordCameraToHourCombobox.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordCameraToHourCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.recordCameraToHourCombobox.IsCenterText = false;
            this.recordCameraToHourCombobox.IsError = false;
            this.recordCameraToHourCombobox.IsMultiple = false;
            this.recordCameraToHourCombobox.Location = new System.Drawing.Point(394, 1);
            this.recordCameraToHourCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.recordCameraToHourCombobox.Name = "recordCameraToHourCombobox";
            this.recordCameraToHourCombobox.NoneText = "";
            this.recordCameraToHourCombobox.Padding = new System.Windows.Forms.Padding(4);
            this.recordCameraToHourCombobox.SelectedIndex = -1;
            this.recordCameraToHourCombobox.SelectedItems = null;
            this.recordCameraToHourCombobox.Size = new System.Drawing.Size(67, 23);
            this.recordCameraToHourCombobox.TabIndex = 4;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(352, 1);
            this.settingSubGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Padding = new System.Windows.Forms.Padding(9, 2, 7, 0);
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(42, 18);
            this.settingSubGroupTitleLabel5.TabIndex = 3;
            this.settingSubGroupTitleLabel5.Text = "TO";
            // 
            // recordCameraFromHourCombobox
            // 
            this.recordCameraFromHourCombobox.AddNewItemText = null;
            this.recordCameraFromHourCombobox.AllText = null;
            this.recordCameraFromHourCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.recordCameraFromHourCombobox.DataSource = null;
            this.recordCameraFromHourCombobox.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordCameraFromHourCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.recordCameraFromHourCombobox.IsCenterText = false;
            this.recordCameraFromHourCombobox.IsError = false;
            this.recordCameraFromHourCombobox.IsMultiple = false;
            this.recordCameraFromHourCombobox.Location = new System.Drawing.Point(285, 1);
            this.recordCameraFromHourCombobox.Margin = new System.Windows.Forms.Padding(4, 7, 4, 7);
            this.recordCameraFromHourCombobox.Name = "recordCameraFromHourCombobox";
            this.recordCameraFromHourCombobox.NoneText = "";
            this.recordCameraFromHourCombobox.Padding = new System.Windows.Forms.Padding(4);
            this.recordCameraFromHourCombobox.SelectedIndex = -1;
            this.recordCameraFromHourCombobox.SelectedItems = null;
            this.recordCameraFromHourCombobox.Size = new System.Drawing.Size(67, 23);
            this.recordCameraFromHourCombobox.TabIndex = 2;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(223, 1);
            this.settingSubGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Padding = new System.Windows.Forms.Padding(9, 2, 7, 0);
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(62, 18);
            this.settingSubGroupTitleLabel4.TabIndex = 1;
            this.settingSubGroupTitleLabel4.Text = "FROM";
            // 
            // enableRecordCameraCheckBox
            // 
            this.enableRecordCameraCheckBox.AutoSize = true;
            this.enableRecordCameraCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableRecordCameraCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableRecordCameraCheckBox.Location = new System.Drawing.Point(12, 1);
            this.enableRecordCameraCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableRecordCameraCheckBox.Name = "enableRecordCameraCheckBox";
            this.enableRecordCameraCheckBox.Size = new System.Drawing.Size(211, 23);
            this.enableRecordCameraCheckBox.TabIndex = 0;
            this.enableRecordCameraCheckBox.Text = "ENABLE_RECORD_CAMERA";
            this.enableRecordCameraCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cameraVAFTPUserNameTextBox);
            this.panel4.Controls.Add(this.settingSubGroupTitleLabel3);
            this.panel4.Controls.Add(this.useCameraVARadioButton);
            this.panel4.Location = new System.Drawing.Point(731, 567);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.panel4.Size = new System.Drawing.Size(17, 25);
            this.panel4.TabIndex = 16;
            this.panel4.Visible = false;
            // 
            // cameraVAFTPUserNameTextBox
            // 
            this.cameraVAFTPUserNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cameraVAFTPUserNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cameraVAFTPUserNameTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.cameraVAFTPUserNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.cameraVAFTPUserNameTextBox.IsFloat = false;
            this.cameraVAFTPUserNameTextBox.IsNumeric = false;
            this.cameraVAFTPUserNameTextBox.Location = new System.Drawing.Point(79, 4);
            this.cameraVAFTPUserNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.cameraVAFTPUserNameTextBox.Name = "cameraVAFTPUserNameTextBox";
            this.cameraVAFTPUserNameTextBox.PlaceHolder = "";
            this.cameraVAFTPUserNameTextBox.Size = new System.Drawing.Size(75, 22);
            this.cameraVAFTPUserNameTextBox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(0, 4);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(7, 4, 7, 0);
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(79, 20);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "FTP User";
            // 
            // useCameraVARadioButton
            // 
            this.useCameraVARadioButton.AutoSize = true;
            this.useCameraVARadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.useCameraVARadioButton.Location = new System.Drawing.Point(0, 4);
            this.useCameraVARadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.useCameraVARadioButton.Name = "useCameraVARadioButton";
            this.useCameraVARadioButton.Padding = new System.Windows.Forms.Padding(33, 0, 0, 0);
            this.useCameraVARadioButton.Size = new System.Drawing.Size(178, 20);
            this.useCameraVARadioButton.TabIndex = 3;
            this.useCameraVARadioButton.TabStop = true;
            this.useCameraVARadioButton.Text = "USE_CAMERA_VA";
            this.useCameraVARadioButton.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.cameraInfoContainerPanel.SetColumnSpan(this.panel2, 3);
            this.panel2.Controls.Add(this.cameraApiSettingButton);
            this.panel2.Controls.Add(this.enableSendApiCheckBox);
            this.panel2.Location = new System.Drawing.Point(521, 277);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panel2.Size = new System.Drawing.Size(524, 31);
            this.panel2.TabIndex = 26;
            // 
            // cameraApiSettingButton
            // 
            this.cameraApiSettingButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.cameraApiSettingButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.cameraApiSettingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cameraApiSettingButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.cameraApiSettingButton.Location = new System.Drawing.Point(173, 0);
            this.cameraApiSettingButton.Name = "cameraApiSettingButton";
            this.cameraApiSettingButton.Size = new System.Drawing.Size(116, 26);
            this.cameraApiSettingButton.TabIndex = 6;
            this.cameraApiSettingButton.Text = "CAMERA_API_SETTING";
            this.cameraApiSettingButton.UseVisualStyleBackColor = true;
            // 
            // enableSendApiCheckBox
            // 
            this.enableSendApiCheckBox.AutoSize = true;
            this.enableSendApiCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enableSendApiCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.enableSendApiCheckBox.Location = new System.Drawing.Point(0, 0);
            this.enableSendApiCheckBox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.enableSendApiCheckBox.Name = "enableSendApiCheckBox";
            this.enableSendApiCheckBox.Padding = new System.Windows.Forms.Padding(13, 0, 5, 0);
            this.enableSendApiCheckBox.Size = new System.Drawing.Size(173, 26);
            this.enableSendApiCheckBox.TabIndex = 25;
            this.enableSendApiCheckBox.Text = "ENABLE_SEND_API";
            this.enableSendApiCheckBox.UseVisualStyleBackColor = true;
            // 
            // CameraSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CameraSettingUserControl";
            this.Size = new System.Drawing.Size(1337, 592);
            this.mainContentPanel.Panel1.ResumeLayout(false);
            this.mainContentPanel.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentPanel)).EndInit();
            this.mainContentPanel.ResumeLayout(false);
            this.cameraInfoContainerPanel.ResumeLayout(false);
            this.cameraInfoContainerPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.bufferPanel3.ResumeLayout(false);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel1.PerformLayout();
            this.motionDirectionContainerPanel.ResumeLayout(false);
            this.motionDirectionContainerPanel.PerformLayout();
            this.motionDirectionRbContainerPanel.ResumeLayout(false);
            this.motionRecordContainerPanel.ResumeLayout(false);
            this.motionRecordContainerPanel.PerformLayout();
            this.recordCameraContainerPanel.ResumeLayout(false);
            this.recordCameraContainerPanel.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private int _selectedCameraId = -1;

		private System.Windows.Forms.Panel cameraTreeViewContainerPanel;

		private System.Windows.Forms.SplitContainer mainContentPanel;

		private CustomControls.FormControls.SettingSubGroupTitleLabel cameraNameLabel;

		private CustomControls.FormControls.CustomValidTextBox cameraNameTextBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel ipDomainLabel;

		private CustomControls.FormControls.CustomValidTextBox ipDomainTextBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel onvifPortLabel;

		private CustomControls.FormControls.SettingSubGroupTitleLabel usernameLabel;

		private CustomControls.FormControls.SettingSubGroupTitleLabel passwordLabel;

		private CustomControls.FormControls.CustomTextBox onvifPortTextBox;

		private CustomControls.FormControls.CustomTextBox usernameTextBox;

		private CustomControls.FormControls.CustomTextBox passwordTextBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel cameraPreviewTitleLabel;

		private CustomControls.BufferControls.BufferTableLayoutPanel cameraInfoContainerPanel;

		private System.Windows.Forms.Panel motionDirectionRbContainerPanel;

		private CustomControls.FormControls.SettingRadioButton outMotionDetectionRadio, inMotionDetectionRadio;

		CustomControls.BufferControls.BufferPanel cameraViewContainerPanel;

		private System.Windows.Forms.Panel motionRecordContainerPanel;

		private CustomControls.FormControls.SettingCheckBox enableMotionRecordCheckBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel recordTimeLabel;

		private System.Windows.Forms.Panel motionDirectionContainerPanel;

		private CustomControls.FormControls.CustomCombobox motionRecordTimeCombobox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel cameraTypeLabel;

		private CustomControls.FormControls.CustomCombobox cameraTypeCombobox;

		private System.Windows.Forms.Panel panel3;

		private CustomControls.FormControls.CustomTextBox vaProcessingTimeTextBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;

		private CustomControls.FormControls.CheckBoxIcon enableDetectPlateCheckBox;

		private CustomControls.FormControls.SettingCheckBox enableMotionDirectionCheckBox;

		private CustomControls.FormControls.SettingGroupTitleLabel videoAnalysisTitleLabel, infoTitleLabel;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;

		private CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;

		private System.Windows.Forms.Panel panel4;

		private CustomControls.FormControls.SettingRadioButton useLocalVARadioButton;

		private CustomControls.FormControls.SettingCheckBox enableDetectPlateByAnotherServerCheckBox;

		private CustomControls.FormControls.SettingRadioButton useCameraVARadioButton;

		private CustomControls.BufferControls.BufferPanel bufferPanel1;

		private CustomControls.FormControls.SettingButton settingVAFromAnotherServerButton;

		private CustomControls.FormControls.CustomTextBox cameraVAFTPUserNameTextBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;

		private System.Windows.Forms.Panel bufferPanel2;

		private System.Windows.Forms.Panel ptzBoxControlContainerPanel;

		private CustomControls.BufferControls.BufferPanel bufferPanel3;

		private CustomControls.FormControls.SettingButton updateOnvifCameraButton;

		private System.Windows.Forms.Panel recordCameraContainerPanel;

		private CustomControls.FormControls.SettingCheckBox enableRecordCameraCheckBox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;

		private CustomControls.FormControls.CustomCombobox recordCameraFromHourCombobox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;

		private CustomControls.FormControls.CustomCombobox recordCameraToHourCombobox;

		private System.Windows.Forms.Panel panel1;

		private CustomControls.FormControls.SettingCheckBox enableAutoLightBalanceCheckBox;

		private CustomControls.FormControls.SettingCheckBox enableSendApiCheckBox;

		private CustomControls.FormControls.SettingButton cameraApiSettingButton;

		private System.Windows.Forms.Panel panel2;

		private CustomControls.FormControls.CustomCombobox cameraResolutionCombobox;

		private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
	}
}
