namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class StorageRecordSettingUserControl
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
            this.recordLocalStoragePanel = new System.Windows.Forms.Panel();
            this.autoDeleteRecordPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.localStorageRadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.networkStorageRadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.settingSubGroupTitleLabel22 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.storageLocalRecordMinCapacityTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel14 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel21 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel19 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel17 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.storageOnOtherAPIRadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.storageImageOnFTPRadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.storageImageOnLocalRadioButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton();
            this.settingSubGroupTitleLabel16 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel11 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel20 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel15 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel18 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.ftpPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.groupBox1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.storageLocalImageMinCapacityTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.storageImageDataPartitionMultiCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.groupBox3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox();
            this.settingSubGroupTitleLabel10 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.uploadImageAPIUrlTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.groupBox2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox();
            this.ftpPasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.ftpUserNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.ftpAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.storageRecordDataPartitionsMultiCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel13 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingSubGroupTitleLabel12 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.recordNetworkStoragePanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel26 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel25 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.networkStoragePasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.networkStorageDriveNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.networkStorageUsernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel24 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.networkStorageAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel23 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.recordLocalStoragePanel.SuspendLayout();
            this.autoDeleteRecordPanel.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.recordNetworkStoragePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // recordLocalStoragePanel
            // 
            this.recordLocalStoragePanel.Controls.Add(this.storageRecordDataPartitionsMultiCombobox);
            this.recordLocalStoragePanel.Controls.Add(this.settingSubGroupTitleLabel13);
            this.recordLocalStoragePanel.Location = new System.Drawing.Point(66, 565);
            this.recordLocalStoragePanel.Name = "recordLocalStoragePanel";
            this.recordLocalStoragePanel.Size = new System.Drawing.Size(398, 25);
            this.recordLocalStoragePanel.TabIndex = 16;
            // 
            // autoDeleteRecordPanel
            // 
            this.autoDeleteRecordPanel.Controls.Add(this.storageLocalRecordMinCapacityTextBox);
            this.autoDeleteRecordPanel.Controls.Add(this.settingSubGroupTitleLabel14);
            this.autoDeleteRecordPanel.Location = new System.Drawing.Point(78, 668);
            this.autoDeleteRecordPanel.Name = "autoDeleteRecordPanel";
            this.autoDeleteRecordPanel.Size = new System.Drawing.Size(398, 25);
            this.autoDeleteRecordPanel.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(5, 709);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(679, 22);
            this.panel5.TabIndex = 4;
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Controls.Add(this.localStorageRadioButton);
            this.bufferPanel2.Controls.Add(this.networkStorageRadioButton);
            this.bufferPanel2.Controls.Add(this.settingSubGroupTitleLabel22);
            this.bufferPanel2.Location = new System.Drawing.Point(66, 531);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(398, 23);
            this.bufferPanel2.TabIndex = 18;
            // 
            // localStorageRadioButton
            // 
            this.localStorageRadioButton.AutoSize = true;
            this.localStorageRadioButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.localStorageRadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.localStorageRadioButton.Location = new System.Drawing.Point(102, 0);
            this.localStorageRadioButton.Name = "localStorageRadioButton";
            this.localStorageRadioButton.Padding = new System.Windows.Forms.Padding(0, 0, 40, 0);
            this.localStorageRadioButton.Size = new System.Drawing.Size(157, 23);
            this.localStorageRadioButton.TabIndex = 17;
            this.localStorageRadioButton.TabStop = true;
            this.localStorageRadioButton.Text = "LOCAL_STORAGE";
            this.localStorageRadioButton.UseVisualStyleBackColor = true;
            // 
            // networkStorageRadioButton
            // 
            this.networkStorageRadioButton.AutoSize = true;
            this.networkStorageRadioButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.networkStorageRadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.networkStorageRadioButton.Location = new System.Drawing.Point(259, 0);
            this.networkStorageRadioButton.Name = "networkStorageRadioButton";
            this.networkStorageRadioButton.Size = new System.Drawing.Size(139, 23);
            this.networkStorageRadioButton.TabIndex = 17;
            this.networkStorageRadioButton.TabStop = true;
            this.networkStorageRadioButton.Text = "NETWORK_STORAGE";
            this.networkStorageRadioButton.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel22
            // 
            this.settingSubGroupTitleLabel22.AutoSize = true;
            this.settingSubGroupTitleLabel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel22.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel22.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel22.Name = "settingSubGroupTitleLabel22";
            this.settingSubGroupTitleLabel22.Size = new System.Drawing.Size(119, 13);
            this.settingSubGroupTitleLabel22.TabIndex = 1;
            this.settingSubGroupTitleLabel22.Text = "STORAGE_LOCATION";
            // 
            // storageLocalRecordMinCapacityTextBox
            // 
            this.storageLocalRecordMinCapacityTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.storageLocalRecordMinCapacityTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storageLocalRecordMinCapacityTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageLocalRecordMinCapacityTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.storageLocalRecordMinCapacityTextBox.IsFloat = false;
            this.storageLocalRecordMinCapacityTextBox.IsNumeric = false;
            this.storageLocalRecordMinCapacityTextBox.Location = new System.Drawing.Point(121, 0);
            this.storageLocalRecordMinCapacityTextBox.Name = "storageLocalRecordMinCapacityTextBox";
            this.storageLocalRecordMinCapacityTextBox.PlaceHolder = "";
            this.storageLocalRecordMinCapacityTextBox.Size = new System.Drawing.Size(277, 20);
            this.storageLocalRecordMinCapacityTextBox.TabIndex = 17;
            this.storageLocalRecordMinCapacityTextBox.Text = "2.0";
            // 
            // settingSubGroupTitleLabel14
            // 
            this.settingSubGroupTitleLabel14.AutoSize = true;
            this.settingSubGroupTitleLabel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel14.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel14.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel14.Name = "settingSubGroupTitleLabel14";
            this.settingSubGroupTitleLabel14.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingSubGroupTitleLabel14.Size = new System.Drawing.Size(121, 13);
            this.settingSubGroupTitleLabel14.TabIndex = 0;
            this.settingSubGroupTitleLabel14.Text = "AUTO_DEL_RECORD";
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel21);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel19);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel17);
            this.bufferPanel1.Controls.Add(this.storageOnOtherAPIRadioButton);
            this.bufferPanel1.Controls.Add(this.storageImageOnFTPRadioButton);
            this.bufferPanel1.Controls.Add(this.storageImageOnLocalRadioButton);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel16);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel11);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel20);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel15);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel18);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel4);
            this.bufferPanel1.Controls.Add(this.ftpPortTextBox);
            this.bufferPanel1.Controls.Add(this.groupBox1);
            this.bufferPanel1.Controls.Add(this.groupBox3);
            this.bufferPanel1.Controls.Add(this.groupBox2);
            this.bufferPanel1.Location = new System.Drawing.Point(22, 58);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(662, 437);
            this.bufferPanel1.TabIndex = 2;
            // 
            // settingSubGroupTitleLabel21
            // 
            this.settingSubGroupTitleLabel21.AutoSize = true;
            this.settingSubGroupTitleLabel21.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel21.Location = new System.Drawing.Point(233, 355);
            this.settingSubGroupTitleLabel21.Name = "settingSubGroupTitleLabel21";
            this.settingSubGroupTitleLabel21.Size = new System.Drawing.Size(54, 13);
            this.settingSubGroupTitleLabel21.TabIndex = 1;
            this.settingSubGroupTitleLabel21.Text = "imgName:";
            // 
            // settingSubGroupTitleLabel19
            // 
            this.settingSubGroupTitleLabel19.AutoSize = true;
            this.settingSubGroupTitleLabel19.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel19.Location = new System.Drawing.Point(233, 340);
            this.settingSubGroupTitleLabel19.Name = "settingSubGroupTitleLabel19";
            this.settingSubGroupTitleLabel19.Size = new System.Drawing.Size(49, 13);
            this.settingSubGroupTitleLabel19.TabIndex = 1;
            this.settingSubGroupTitleLabel19.Text = "imgData:";
            // 
            // settingSubGroupTitleLabel17
            // 
            this.settingSubGroupTitleLabel17.AutoSize = true;
            this.settingSubGroupTitleLabel17.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel17.Location = new System.Drawing.Point(167, 323);
            this.settingSubGroupTitleLabel17.Name = "settingSubGroupTitleLabel17";
            this.settingSubGroupTitleLabel17.Size = new System.Drawing.Size(56, 13);
            this.settingSubGroupTitleLabel17.TabIndex = 1;
            this.settingSubGroupTitleLabel17.Text = "Data type:";
            // 
            // storageOnOtherAPIRadioButton
            // 
            this.storageOnOtherAPIRadioButton.AutoSize = true;
            this.storageOnOtherAPIRadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.storageOnOtherAPIRadioButton.Location = new System.Drawing.Point(11, 223);
            this.storageOnOtherAPIRadioButton.Name = "storageOnOtherAPIRadioButton";
            this.storageOnOtherAPIRadioButton.Size = new System.Drawing.Size(153, 17);
            this.storageOnOtherAPIRadioButton.TabIndex = 13;
            this.storageOnOtherAPIRadioButton.Text = "UPLOAD_IMAGE_TO_API";
            this.storageOnOtherAPIRadioButton.UseVisualStyleBackColor = true;
            // 
            // storageImageOnFTPRadioButton
            // 
            this.storageImageOnFTPRadioButton.AutoSize = true;
            this.storageImageOnFTPRadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.storageImageOnFTPRadioButton.Location = new System.Drawing.Point(11, 108);
            this.storageImageOnFTPRadioButton.Name = "storageImageOnFTPRadioButton";
            this.storageImageOnFTPRadioButton.Size = new System.Drawing.Size(156, 17);
            this.storageImageOnFTPRadioButton.TabIndex = 7;
            this.storageImageOnFTPRadioButton.Text = "UPLOAD_IMAGE_TO_FTP";
            this.storageImageOnFTPRadioButton.UseVisualStyleBackColor = true;
            // 
            // storageImageOnLocalRadioButton
            // 
            this.storageImageOnLocalRadioButton.AutoSize = true;
            this.storageImageOnLocalRadioButton.Checked = true;
            this.storageImageOnLocalRadioButton.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.storageImageOnLocalRadioButton.Location = new System.Drawing.Point(11, 2);
            this.storageImageOnLocalRadioButton.Name = "storageImageOnLocalRadioButton";
            this.storageImageOnLocalRadioButton.Size = new System.Drawing.Size(139, 17);
            this.storageImageOnLocalRadioButton.TabIndex = 3;
            this.storageImageOnLocalRadioButton.TabStop = true;
            this.storageImageOnLocalRadioButton.Text = "STORAGE_ON_LOCAL";
            this.storageImageOnLocalRadioButton.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel16
            // 
            this.settingSubGroupTitleLabel16.AutoSize = true;
            this.settingSubGroupTitleLabel16.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel16.Location = new System.Drawing.Point(167, 373);
            this.settingSubGroupTitleLabel16.Name = "settingSubGroupTitleLabel16";
            this.settingSubGroupTitleLabel16.Size = new System.Drawing.Size(58, 13);
            this.settingSubGroupTitleLabel16.TabIndex = 1;
            this.settingSubGroupTitleLabel16.Text = "Response:";
            // 
            // settingSubGroupTitleLabel11
            // 
            this.settingSubGroupTitleLabel11.AutoSize = true;
            this.settingSubGroupTitleLabel11.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel11.Location = new System.Drawing.Point(231, 374);
            this.settingSubGroupTitleLabel11.Name = "settingSubGroupTitleLabel11";
            this.settingSubGroupTitleLabel11.Size = new System.Drawing.Size(142, 13);
            this.settingSubGroupTitleLabel11.TabIndex = 1;
            this.settingSubGroupTitleLabel11.Text = "UPLOAD_IMAGE_API_RES";
            // 
            // settingSubGroupTitleLabel20
            // 
            this.settingSubGroupTitleLabel20.AutoSize = true;
            this.settingSubGroupTitleLabel20.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel20.Location = new System.Drawing.Point(288, 355);
            this.settingSubGroupTitleLabel20.Name = "settingSubGroupTitleLabel20";
            this.settingSubGroupTitleLabel20.Size = new System.Drawing.Size(114, 13);
            this.settingSubGroupTitleLabel20.TabIndex = 1;
            this.settingSubGroupTitleLabel20.Text = "UPLOAD_IMG_NAME";
            // 
            // settingSubGroupTitleLabel15
            // 
            this.settingSubGroupTitleLabel15.AutoSize = true;
            this.settingSubGroupTitleLabel15.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel15.Location = new System.Drawing.Point(288, 340);
            this.settingSubGroupTitleLabel15.Name = "settingSubGroupTitleLabel15";
            this.settingSubGroupTitleLabel15.Size = new System.Drawing.Size(98, 13);
            this.settingSubGroupTitleLabel15.TabIndex = 1;
            this.settingSubGroupTitleLabel15.Text = "Base64 image data";
            // 
            // settingSubGroupTitleLabel18
            // 
            this.settingSubGroupTitleLabel18.AutoSize = true;
            this.settingSubGroupTitleLabel18.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel18.Location = new System.Drawing.Point(231, 323);
            this.settingSubGroupTitleLabel18.Name = "settingSubGroupTitleLabel18";
            this.settingSubGroupTitleLabel18.Size = new System.Drawing.Size(35, 13);
            this.settingSubGroupTitleLabel18.TabIndex = 1;
            this.settingSubGroupTitleLabel18.Text = "JSON";
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(233, 306);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(36, 13);
            this.settingSubGroupTitleLabel4.TabIndex = 1;
            this.settingSubGroupTitleLabel4.Text = "POST";
            // 
            // ftpPortTextBox
            // 
            this.ftpPortTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ftpPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftpPortTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ftpPortTextBox.IsFloat = false;
            this.ftpPortTextBox.IsNumeric = false;
            this.ftpPortTextBox.Location = new System.Drawing.Point(372, 133);
            this.ftpPortTextBox.Name = "ftpPortTextBox";
            this.ftpPortTextBox.PlaceHolder = "";
            this.ftpPortTextBox.Size = new System.Drawing.Size(58, 20);
            this.ftpPortTextBox.TabIndex = 10;
            this.ftpPortTextBox.Text = "23";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Location = new System.Drawing.Point(3, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(603, 89);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.storageLocalImageMinCapacityTextBox);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel2);
            this.panel2.Location = new System.Drawing.Point(35, 54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(398, 25);
            this.panel2.TabIndex = 1;
            // 
            // storageLocalImageMinCapacityTextBox
            // 
            this.storageLocalImageMinCapacityTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.storageLocalImageMinCapacityTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.storageLocalImageMinCapacityTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageLocalImageMinCapacityTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.storageLocalImageMinCapacityTextBox.IsFloat = false;
            this.storageLocalImageMinCapacityTextBox.IsNumeric = false;
            this.storageLocalImageMinCapacityTextBox.Location = new System.Drawing.Point(197, 0);
            this.storageLocalImageMinCapacityTextBox.Name = "storageLocalImageMinCapacityTextBox";
            this.storageLocalImageMinCapacityTextBox.PlaceHolder = "";
            this.storageLocalImageMinCapacityTextBox.Size = new System.Drawing.Size(201, 20);
            this.storageLocalImageMinCapacityTextBox.TabIndex = 6;
            this.storageLocalImageMinCapacityTextBox.Text = "1.0";
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(197, 13);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "AUTO_DEL_IMAGE_CHECK_IN_OUT";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.storageImageDataPartitionMultiCombobox);
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel1.Location = new System.Drawing.Point(35, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 25);
            this.panel1.TabIndex = 1;
            // 
            // storageImageDataPartitionMultiCombobox
            // 
            this.storageImageDataPartitionMultiCombobox.AllText = null;
            this.storageImageDataPartitionMultiCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.storageImageDataPartitionMultiCombobox.DataSource = null;
            this.storageImageDataPartitionMultiCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageImageDataPartitionMultiCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.storageImageDataPartitionMultiCombobox.IsCenterText = false;
            this.storageImageDataPartitionMultiCombobox.IsMultiple = true;
            this.storageImageDataPartitionMultiCombobox.Location = new System.Drawing.Point(219, 0);
            this.storageImageDataPartitionMultiCombobox.MaximumSize = new System.Drawing.Size(0, 17);
            this.storageImageDataPartitionMultiCombobox.Name = "storageImageDataPartitionMultiCombobox";
            this.storageImageDataPartitionMultiCombobox.NoneText = "";
            this.storageImageDataPartitionMultiCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.storageImageDataPartitionMultiCombobox.SelectedIndex = -1;
            this.storageImageDataPartitionMultiCombobox.SelectedItems = null;
            this.storageImageDataPartitionMultiCombobox.Size = new System.Drawing.Size(0, 17);
            this.storageImageDataPartitionMultiCombobox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(219, 13);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "CHOOSE_IMAGE_STORAGE_PARTITION";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.settingSubGroupTitleLabel10);
            this.groupBox3.Controls.Add(this.settingSubGroupTitleLabel9);
            this.groupBox3.Controls.Add(this.settingSubGroupTitleLabel7);
            this.groupBox3.Controls.Add(this.uploadImageAPIUrlTextBox);
            this.groupBox3.Controls.Add(this.settingSubGroupTitleLabel8);
            this.groupBox3.Location = new System.Drawing.Point(3, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(603, 193);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox1";
            // 
            // settingSubGroupTitleLabel10
            // 
            this.settingSubGroupTitleLabel10.AutoSize = true;
            this.settingSubGroupTitleLabel10.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel10.Location = new System.Drawing.Point(164, 110);
            this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
            this.settingSubGroupTitleLabel10.Size = new System.Drawing.Size(33, 13);
            this.settingSubGroupTitleLabel10.TabIndex = 1;
            this.settingSubGroupTitleLabel10.Text = "Data:";
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.AutoSize = true;
            this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(164, 76);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(49, 13);
            this.settingSubGroupTitleLabel9.TabIndex = 1;
            this.settingSubGroupTitleLabel9.Text = "Method: ";
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(38, 23);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(170, 13);
            this.settingSubGroupTitleLabel7.TabIndex = 1;
            this.settingSubGroupTitleLabel7.Text = "UPLOAD_IMAGE_TO_API_DESC";
            // 
            // uploadImageAPIUrlTextBox
            // 
            this.uploadImageAPIUrlTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.uploadImageAPIUrlTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uploadImageAPIUrlTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.uploadImageAPIUrlTextBox.IsFloat = false;
            this.uploadImageAPIUrlTextBox.IsNumeric = false;
            this.uploadImageAPIUrlTextBox.Location = new System.Drawing.Point(166, 49);
            this.uploadImageAPIUrlTextBox.Name = "uploadImageAPIUrlTextBox";
            this.uploadImageAPIUrlTextBox.PlaceHolder = "";
            this.uploadImageAPIUrlTextBox.Size = new System.Drawing.Size(193, 20);
            this.uploadImageAPIUrlTextBox.TabIndex = 15;
            this.uploadImageAPIUrlTextBox.Text = "http://localhost:8080/upload/img";
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(38, 51);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(142, 13);
            this.settingSubGroupTitleLabel8.TabIndex = 1;
            this.settingSubGroupTitleLabel8.Text = "UPLOAD_IMAGE_API_URL";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ftpPasswordTextBox);
            this.groupBox2.Controls.Add(this.ftpUserNameTextBox);
            this.groupBox2.Controls.Add(this.ftpAddressTextBox);
            this.groupBox2.Controls.Add(this.settingSubGroupTitleLabel6);
            this.groupBox2.Controls.Add(this.settingSubGroupTitleLabel5);
            this.groupBox2.Controls.Add(this.settingSubGroupTitleLabel3);
            this.groupBox2.Location = new System.Drawing.Point(3, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(603, 100);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox1";
            // 
            // ftpPasswordTextBox
            // 
            this.ftpPasswordTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ftpPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftpPasswordTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ftpPasswordTextBox.IsFloat = false;
            this.ftpPasswordTextBox.IsNumeric = false;
            this.ftpPasswordTextBox.Location = new System.Drawing.Point(166, 70);
            this.ftpPasswordTextBox.Name = "ftpPasswordTextBox";
            this.ftpPasswordTextBox.PasswordChar = '*';
            this.ftpPasswordTextBox.PlaceHolder = "";
            this.ftpPasswordTextBox.Size = new System.Drawing.Size(193, 20);
            this.ftpPasswordTextBox.TabIndex = 12;
            this.ftpPasswordTextBox.Text = "admin";
            // 
            // ftpUserNameTextBox
            // 
            this.ftpUserNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ftpUserNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftpUserNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ftpUserNameTextBox.IsFloat = false;
            this.ftpUserNameTextBox.IsNumeric = false;
            this.ftpUserNameTextBox.Location = new System.Drawing.Point(166, 44);
            this.ftpUserNameTextBox.Name = "ftpUserNameTextBox";
            this.ftpUserNameTextBox.PlaceHolder = "";
            this.ftpUserNameTextBox.Size = new System.Drawing.Size(193, 20);
            this.ftpUserNameTextBox.TabIndex = 11;
            this.ftpUserNameTextBox.Text = "administrator";
            // 
            // ftpAddressTextBox
            // 
            this.ftpAddressTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.ftpAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ftpAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ftpAddressTextBox.IsFloat = false;
            this.ftpAddressTextBox.IsNumeric = false;
            this.ftpAddressTextBox.Location = new System.Drawing.Point(166, 18);
            this.ftpAddressTextBox.Name = "ftpAddressTextBox";
            this.ftpAddressTextBox.PlaceHolder = "";
            this.ftpAddressTextBox.Size = new System.Drawing.Size(193, 20);
            this.ftpAddressTextBox.TabIndex = 9;
            this.ftpAddressTextBox.Text = "localhost";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(38, 73);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(96, 13);
            this.settingSubGroupTitleLabel6.TabIndex = 1;
            this.settingSubGroupTitleLabel6.Text = "FTP_PASSWORD";
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(38, 48);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(94, 13);
            this.settingSubGroupTitleLabel5.TabIndex = 1;
            this.settingSubGroupTitleLabel5.Text = "FTP_USERNAME";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(38, 21);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(85, 13);
            this.settingSubGroupTitleLabel3.TabIndex = 1;
            this.settingSubGroupTitleLabel3.Text = "FTP_ADDRESS";
            // 
            // storageRecordDataPartitionsMultiCombobox
            // 
            this.storageRecordDataPartitionsMultiCombobox.AllText = null;
            this.storageRecordDataPartitionsMultiCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.storageRecordDataPartitionsMultiCombobox.DataSource = null;
            this.storageRecordDataPartitionsMultiCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageRecordDataPartitionsMultiCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.storageRecordDataPartitionsMultiCombobox.IsCenterText = false;
            this.storageRecordDataPartitionsMultiCombobox.IsMultiple = true;
            this.storageRecordDataPartitionsMultiCombobox.Location = new System.Drawing.Point(231, 0);
            this.storageRecordDataPartitionsMultiCombobox.MaximumSize = new System.Drawing.Size(0, 17);
            this.storageRecordDataPartitionsMultiCombobox.Name = "storageRecordDataPartitionsMultiCombobox";
            this.storageRecordDataPartitionsMultiCombobox.NoneText = "";
            this.storageRecordDataPartitionsMultiCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.storageRecordDataPartitionsMultiCombobox.SelectedIndex = -1;
            this.storageRecordDataPartitionsMultiCombobox.SelectedItems = null;
            this.storageRecordDataPartitionsMultiCombobox.Size = new System.Drawing.Size(0, 17);
            this.storageRecordDataPartitionsMultiCombobox.TabIndex = 16;
            // 
            // settingSubGroupTitleLabel13
            // 
            this.settingSubGroupTitleLabel13.AutoSize = true;
            this.settingSubGroupTitleLabel13.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel13.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel13.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel13.Name = "settingSubGroupTitleLabel13";
            this.settingSubGroupTitleLabel13.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingSubGroupTitleLabel13.Size = new System.Drawing.Size(231, 13);
            this.settingSubGroupTitleLabel13.TabIndex = 0;
            this.settingSubGroupTitleLabel13.Text = "CHOOSE_RECORD_STORAGE_PARTITION";
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(22, 498);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Size = new System.Drawing.Size(149, 17);
            this.settingGroupTitleLabel2.TabIndex = 1;
            this.settingGroupTitleLabel2.Text = "RECORD_SETTING";
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(19, 14);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(159, 17);
            this.settingGroupTitleLabel1.TabIndex = 1;
            this.settingGroupTitleLabel1.Text = "STORAGE_SETTING";
            // 
            // settingSubGroupTitleLabel12
            // 
            this.settingSubGroupTitleLabel12.AutoSize = true;
            this.settingSubGroupTitleLabel12.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel12.Location = new System.Drawing.Point(20, 36);
            this.settingSubGroupTitleLabel12.Name = "settingSubGroupTitleLabel12";
            this.settingSubGroupTitleLabel12.Size = new System.Drawing.Size(147, 13);
            this.settingSubGroupTitleLabel12.TabIndex = 1;
            this.settingSubGroupTitleLabel12.Text = "STORAGE_SETTING_DESC";
            // 
            // recordNetworkStoragePanel
            // 
            this.recordNetworkStoragePanel.Controls.Add(this.settingSubGroupTitleLabel26);
            this.recordNetworkStoragePanel.Controls.Add(this.settingSubGroupTitleLabel25);
            this.recordNetworkStoragePanel.Controls.Add(this.networkStoragePasswordTextBox);
            this.recordNetworkStoragePanel.Controls.Add(this.networkStorageDriveNameTextBox);
            this.recordNetworkStoragePanel.Controls.Add(this.networkStorageUsernameTextBox);
            this.recordNetworkStoragePanel.Controls.Add(this.settingSubGroupTitleLabel24);
            this.recordNetworkStoragePanel.Controls.Add(this.networkStorageAddressTextBox);
            this.recordNetworkStoragePanel.Controls.Add(this.settingSubGroupTitleLabel23);
            this.recordNetworkStoragePanel.Location = new System.Drawing.Point(65, 565);
            this.recordNetworkStoragePanel.Name = "recordNetworkStoragePanel";
            this.recordNetworkStoragePanel.Size = new System.Drawing.Size(398, 97);
            this.recordNetworkStoragePanel.TabIndex = 19;
            // 
            // settingSubGroupTitleLabel26
            // 
            this.settingSubGroupTitleLabel26.AutoSize = true;
            this.settingSubGroupTitleLabel26.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel26.Location = new System.Drawing.Point(0, 75);
            this.settingSubGroupTitleLabel26.Name = "settingSubGroupTitleLabel26";
            this.settingSubGroupTitleLabel26.Size = new System.Drawing.Size(117, 13);
            this.settingSubGroupTitleLabel26.TabIndex = 3;
            this.settingSubGroupTitleLabel26.Text = "LOCAL_DRIVE_NAME";
            // 
            // settingSubGroupTitleLabel25
            // 
            this.settingSubGroupTitleLabel25.AutoSize = true;
            this.settingSubGroupTitleLabel25.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel25.Location = new System.Drawing.Point(0, 50);
            this.settingSubGroupTitleLabel25.Name = "settingSubGroupTitleLabel25";
            this.settingSubGroupTitleLabel25.Size = new System.Drawing.Size(70, 13);
            this.settingSubGroupTitleLabel25.TabIndex = 3;
            this.settingSubGroupTitleLabel25.Text = "PASSWORD";
            // 
            // networkStoragePasswordTextBox
            // 
            this.networkStoragePasswordTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.networkStoragePasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.networkStoragePasswordTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.networkStoragePasswordTextBox.IsFloat = false;
            this.networkStoragePasswordTextBox.IsNumeric = false;
            this.networkStoragePasswordTextBox.Location = new System.Drawing.Point(122, 48);
            this.networkStoragePasswordTextBox.Name = "networkStoragePasswordTextBox";
            this.networkStoragePasswordTextBox.PasswordChar = '*';
            this.networkStoragePasswordTextBox.PlaceHolder = "";
            this.networkStoragePasswordTextBox.Size = new System.Drawing.Size(275, 20);
            this.networkStoragePasswordTextBox.TabIndex = 4;
            // 
            // networkStorageDriveNameTextBox
            // 
            this.networkStorageDriveNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.networkStorageDriveNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.networkStorageDriveNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.networkStorageDriveNameTextBox.IsFloat = false;
            this.networkStorageDriveNameTextBox.IsNumeric = false;
            this.networkStorageDriveNameTextBox.Location = new System.Drawing.Point(122, 73);
            this.networkStorageDriveNameTextBox.Name = "networkStorageDriveNameTextBox";
            this.networkStorageDriveNameTextBox.PlaceHolder = "";
            this.networkStorageDriveNameTextBox.Size = new System.Drawing.Size(275, 20);
            this.networkStorageDriveNameTextBox.TabIndex = 4;
            // 
            // networkStorageUsernameTextBox
            // 
            this.networkStorageUsernameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.networkStorageUsernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.networkStorageUsernameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.networkStorageUsernameTextBox.IsFloat = false;
            this.networkStorageUsernameTextBox.IsNumeric = false;
            this.networkStorageUsernameTextBox.Location = new System.Drawing.Point(122, 24);
            this.networkStorageUsernameTextBox.Name = "networkStorageUsernameTextBox";
            this.networkStorageUsernameTextBox.PlaceHolder = "";
            this.networkStorageUsernameTextBox.Size = new System.Drawing.Size(275, 20);
            this.networkStorageUsernameTextBox.TabIndex = 4;
            // 
            // settingSubGroupTitleLabel24
            // 
            this.settingSubGroupTitleLabel24.AutoSize = true;
            this.settingSubGroupTitleLabel24.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel24.Location = new System.Drawing.Point(0, 26);
            this.settingSubGroupTitleLabel24.Name = "settingSubGroupTitleLabel24";
            this.settingSubGroupTitleLabel24.Size = new System.Drawing.Size(68, 13);
            this.settingSubGroupTitleLabel24.TabIndex = 3;
            this.settingSubGroupTitleLabel24.Text = "USERNAME";
            // 
            // networkStorageAddressTextBox
            // 
            this.networkStorageAddressTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.networkStorageAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.networkStorageAddressTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.networkStorageAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.networkStorageAddressTextBox.IsFloat = false;
            this.networkStorageAddressTextBox.IsNumeric = false;
            this.networkStorageAddressTextBox.Location = new System.Drawing.Point(184, 0);
            this.networkStorageAddressTextBox.Name = "networkStorageAddressTextBox";
            this.networkStorageAddressTextBox.PlaceHolder = "";
            this.networkStorageAddressTextBox.Size = new System.Drawing.Size(214, 20);
            this.networkStorageAddressTextBox.TabIndex = 2;
            // 
            // settingSubGroupTitleLabel23
            // 
            this.settingSubGroupTitleLabel23.AutoSize = true;
            this.settingSubGroupTitleLabel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel23.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel23.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel23.Name = "settingSubGroupTitleLabel23";
            this.settingSubGroupTitleLabel23.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.settingSubGroupTitleLabel23.Size = new System.Drawing.Size(184, 13);
            this.settingSubGroupTitleLabel23.TabIndex = 1;
            this.settingSubGroupTitleLabel23.Text = "NETWORK_STORAGE_ADDRESS";
            // 
            // StorageRecordSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.bufferPanel2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.autoDeleteRecordPanel);
            this.Controls.Add(this.bufferPanel1);
            this.Controls.Add(this.recordLocalStoragePanel);
            this.Controls.Add(this.settingGroupTitleLabel2);
            this.Controls.Add(this.settingGroupTitleLabel1);
            this.Controls.Add(this.settingSubGroupTitleLabel12);
            this.Controls.Add(this.recordNetworkStoragePanel);
            this.Name = "StorageRecordSettingUserControl";
            this.Size = new System.Drawing.Size(708, 744);
            this.recordLocalStoragePanel.ResumeLayout(false);
            this.recordLocalStoragePanel.PerformLayout();
            this.autoDeleteRecordPanel.ResumeLayout(false);
            this.autoDeleteRecordPanel.PerformLayout();
            this.bufferPanel2.ResumeLayout(false);
            this.bufferPanel2.PerformLayout();
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.recordNetworkStoragePanel.ResumeLayout(false);
            this.recordNetworkStoragePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private System.Windows.Forms.Panel panel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox storageLocalImageMinCapacityTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox storageImageDataPartitionMultiCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox groupBox1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox groupBox2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox ftpPasswordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox ftpUserNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox ftpPortTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox ftpAddressTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox groupBox3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox uploadImageAPIUrlTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel11;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel12;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
        private System.Windows.Forms.Panel recordLocalStoragePanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox storageRecordDataPartitionsMultiCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel13;
        private System.Windows.Forms.Panel autoDeleteRecordPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox storageLocalRecordMinCapacityTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel14;
        private System.Windows.Forms.Panel panel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel16;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel15;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton storageOnOtherAPIRadioButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton storageImageOnFTPRadioButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton storageImageOnLocalRadioButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel21;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel19;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel17;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel20;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel18;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton localStorageRadioButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingRadioButton networkStorageRadioButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel22;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel recordNetworkStoragePanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox networkStorageAddressTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel23;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox networkStorageUsernameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel24;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel25;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox networkStoragePasswordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel26;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox networkStorageDriveNameTextBox;
    }
}
