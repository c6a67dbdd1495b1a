namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class SettingLPRUserControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.provincePriorityCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.saveDebugImgCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.toVerifyTime = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.fromVerifyTime = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.verifyBadPlateCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.fromSaveImgTime = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.toSaveImgTime = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.enableDetectSizeCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.detectWidthSizeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.detectHeightSizeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.minNumResultLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.minNumResultTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.maxNumResultLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.maxNumResultTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.minDistanceMovementLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.minDistanceMovementTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.autoDistanceLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.enableVehicleAttributeRecognitionCheckbox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toVerifyTime);
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel2);
            this.panel1.Controls.Add(this.fromVerifyTime);
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel1.Location = new System.Drawing.Point(54, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(334, 25);
            this.panel1.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toSaveImgTime);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel6);
            this.panel2.Controls.Add(this.fromSaveImgTime);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel5);
            this.panel2.Location = new System.Drawing.Point(40, 185);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(334, 25);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.detectHeightSizeTextBox);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel8);
            this.panel3.Controls.Add(this.detectWidthSizeTextBox);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel7);
            this.panel3.Location = new System.Drawing.Point(40, 256);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(334, 25);
            this.panel3.TabIndex = 4;
            // 
            // provincePriorityCombobox
            // 
            this.provincePriorityCombobox.AddNewItemText = null;
            this.provincePriorityCombobox.AllText = null;
            this.provincePriorityCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.provincePriorityCombobox.DataSource = null;
            this.provincePriorityCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.provincePriorityCombobox.IsCenterText = false;
            this.provincePriorityCombobox.IsError = false;
            this.provincePriorityCombobox.IsMultiple = true;
            this.provincePriorityCombobox.IsTransparent = false;
            this.provincePriorityCombobox.Location = new System.Drawing.Point(54, 45);
            this.provincePriorityCombobox.Name = "provincePriorityCombobox";
            this.provincePriorityCombobox.NoneText = "";
            this.provincePriorityCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.provincePriorityCombobox.SelectedIndex = -1;
            this.provincePriorityCombobox.SelectedItems = null;
            this.provincePriorityCombobox.Size = new System.Drawing.Size(312, 23);
            this.provincePriorityCombobox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(25, 20);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(146, 16);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "PROVINCE_PRIORITY";
            // 
            // saveDebugImgCheckbox
            // 
            this.saveDebugImgCheckbox.AutoSize = true;
            this.saveDebugImgCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.saveDebugImgCheckbox.Location = new System.Drawing.Point(25, 160);
            this.saveDebugImgCheckbox.Name = "saveDebugImgCheckbox";
            this.saveDebugImgCheckbox.Size = new System.Drawing.Size(162, 20);
            this.saveDebugImgCheckbox.TabIndex = 0;
            this.saveDebugImgCheckbox.Text = "SAVE_DEBUG_IMG";
            this.saveDebugImgCheckbox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(154, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(46, 19);
            this.settingSubGroupTitleLabel5.TabIndex = 3;
            this.settingSubGroupTitleLabel5.Text = "FROM";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(154, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(46, 19);
            this.settingSubGroupTitleLabel6.TabIndex = 3;
            this.settingSubGroupTitleLabel6.Text = "TO";
            // 
            // toVerifyTime
            // 
            this.toVerifyTime.DateTimeFormat = "HH:mm:ss";
            this.toVerifyTime.DefaultTime = null;
            this.toVerifyTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.toVerifyTime.Empty = false;
            this.toVerifyTime.Location = new System.Drawing.Point(200, 0);
            this.toVerifyTime.Margin = new System.Windows.Forms.Padding(4);
            this.toVerifyTime.Name = "toVerifyTime";
            this.toVerifyTime.ReadOnly = false;
            this.toVerifyTime.Size = new System.Drawing.Size(112, 25);
            this.toVerifyTime.TabIndex = 1;
            this.toVerifyTime.Value = new System.DateTime(2024, 1, 2, 10, 26, 43, 798);
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(154, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(46, 19);
            this.settingSubGroupTitleLabel2.TabIndex = 3;
            this.settingSubGroupTitleLabel2.Text = "TO";
            // 
            // fromVerifyTime
            // 
            this.fromVerifyTime.DateTimeFormat = "HH:mm:ss";
            this.fromVerifyTime.DefaultTime = null;
            this.fromVerifyTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.fromVerifyTime.Empty = false;
            this.fromVerifyTime.Location = new System.Drawing.Point(51, 0);
            this.fromVerifyTime.Margin = new System.Windows.Forms.Padding(4);
            this.fromVerifyTime.Name = "fromVerifyTime";
            this.fromVerifyTime.ReadOnly = false;
            this.fromVerifyTime.Size = new System.Drawing.Size(103, 25);
            this.fromVerifyTime.TabIndex = 1;
            this.fromVerifyTime.Value = new System.DateTime(2024, 1, 2, 10, 26, 43, 809);
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(51, 19);
            this.settingSubGroupTitleLabel1.TabIndex = 2;
            this.settingSubGroupTitleLabel1.Text = "FROM";
            // 
            // verifyBadPlateCheckbox
            // 
            this.verifyBadPlateCheckbox.AutoSize = true;
            this.verifyBadPlateCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.verifyBadPlateCheckbox.Location = new System.Drawing.Point(25, 90);
            this.verifyBadPlateCheckbox.Name = "verifyBadPlateCheckbox";
            this.verifyBadPlateCheckbox.Size = new System.Drawing.Size(162, 20);
            this.verifyBadPlateCheckbox.TabIndex = 0;
            this.verifyBadPlateCheckbox.Text = "VERIFY_BAD_PLATE";
            this.verifyBadPlateCheckbox.UseVisualStyleBackColor = true;
            // 
            // fromSaveImgTime
            // 
            this.fromSaveImgTime.DateTimeFormat = "HH:mm:ss";
            this.fromSaveImgTime.DefaultTime = null;
            this.fromSaveImgTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.fromSaveImgTime.Empty = false;
            this.fromSaveImgTime.Location = new System.Drawing.Point(51, 0);
            this.fromSaveImgTime.Margin = new System.Windows.Forms.Padding(4);
            this.fromSaveImgTime.Name = "fromSaveImgTime";
            this.fromSaveImgTime.ReadOnly = false;
            this.fromSaveImgTime.Size = new System.Drawing.Size(103, 25);
            this.fromSaveImgTime.TabIndex = 1;
            this.fromSaveImgTime.Value = new System.DateTime(2024, 1, 2, 10, 26, 43, 809);
            // 
            // toSaveImgTime
            // 
            this.toSaveImgTime.DateTimeFormat = "HH:mm:ss";
            this.toSaveImgTime.DefaultTime = null;
            this.toSaveImgTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.toSaveImgTime.Empty = false;
            this.toSaveImgTime.Location = new System.Drawing.Point(200, 0);
            this.toSaveImgTime.Margin = new System.Windows.Forms.Padding(4);
            this.toSaveImgTime.Name = "toSaveImgTime";
            this.toSaveImgTime.ReadOnly = false;
            this.toSaveImgTime.Size = new System.Drawing.Size(112, 25);
            this.toSaveImgTime.TabIndex = 1;
            this.toSaveImgTime.Value = new System.DateTime(2024, 1, 2, 10, 26, 43, 798);
            // 
            // enableDetectSizeCheckbox
            // 
            this.enableDetectSizeCheckbox.AutoSize = true;
            this.enableDetectSizeCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableDetectSizeCheckbox.Location = new System.Drawing.Point(25, 230);
            this.enableDetectSizeCheckbox.Name = "enableDetectSizeCheckbox";
            this.enableDetectSizeCheckbox.Size = new System.Drawing.Size(162, 20);
            this.enableDetectSizeCheckbox.TabIndex = 2;
            this.enableDetectSizeCheckbox.Text = "DETECT_PLATE_SIZE";
            this.enableDetectSizeCheckbox.UseVisualStyleBackColor = true;
            // 
            // detectWidthSizeTextBox
            // 
            this.detectWidthSizeTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.detectWidthSizeTextBox.IsFloat = false;
            this.detectWidthSizeTextBox.IsNumeric = true;
            this.detectWidthSizeTextBox.Location = new System.Drawing.Point(51, 0);
            this.detectWidthSizeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.detectWidthSizeTextBox.Name = "detectWidthSizeTextBox";
            this.detectWidthSizeTextBox.Size = new System.Drawing.Size(85, 25);
            this.detectWidthSizeTextBox.TabIndex = 1;
            // 
            // detectHeightSizeTextBox
            // 
            this.detectHeightSizeTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.detectHeightSizeTextBox.IsFloat = false;
            this.detectHeightSizeTextBox.IsNumeric = true;
            this.detectHeightSizeTextBox.Location = new System.Drawing.Point(200, 0);
            this.detectHeightSizeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.detectHeightSizeTextBox.Name = "detectHeightSizeTextBox";
            this.detectHeightSizeTextBox.Size = new System.Drawing.Size(90, 25);
            this.detectHeightSizeTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(154, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(46, 19);
            this.settingSubGroupTitleLabel7.TabIndex = 3;
            this.settingSubGroupTitleLabel7.Text = "Width";
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(154, 0);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(46, 19);
            this.settingSubGroupTitleLabel8.TabIndex = 3;
            this.settingSubGroupTitleLabel8.Text = "Height";
            // 
            // minNumResultLabel
            // 
            this.minNumResultLabel.AutoSize = true;
            this.minNumResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.minNumResultLabel.Location = new System.Drawing.Point(25, 300);
            this.minNumResultLabel.Name = "minNumResultLabel";
            this.minNumResultLabel.Size = new System.Drawing.Size(162, 16);
            this.minNumResultLabel.TabIndex = 5;
            this.minNumResultLabel.Text = "MIN_NUM_RESULT";
            // 
            // minNumResultTextBox
            // 
            this.minNumResultTextBox.IsFloat = false;
            this.minNumResultTextBox.IsNumeric = true;
            this.minNumResultTextBox.Location = new System.Drawing.Point(60, 322);
            this.minNumResultTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.minNumResultTextBox.Name = "minNumResultTextBox";
            this.minNumResultTextBox.Size = new System.Drawing.Size(150, 25);
            this.minNumResultTextBox.TabIndex = 6;
            // 
            // maxNumResultLabel
            // 
            this.maxNumResultLabel.AutoSize = true;
            this.maxNumResultLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.maxNumResultLabel.Location = new System.Drawing.Point(25, 360);
            this.maxNumResultLabel.Name = "maxNumResultLabel";
            this.maxNumResultLabel.Size = new System.Drawing.Size(162, 16);
            this.maxNumResultLabel.TabIndex = 7;
            this.maxNumResultLabel.Text = "MAX_NUM_RESULT";
            // 
            // maxNumResultTextBox
            // 
            this.maxNumResultTextBox.IsFloat = false;
            this.maxNumResultTextBox.IsNumeric = true;
            this.maxNumResultTextBox.Location = new System.Drawing.Point(60, 382);
            this.maxNumResultTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.maxNumResultTextBox.Name = "maxNumResultTextBox";
            this.maxNumResultTextBox.Size = new System.Drawing.Size(150, 25);
            this.maxNumResultTextBox.TabIndex = 8;
            // 
            // minDistanceMovementLabel
            // 
            this.minDistanceMovementLabel.AutoSize = true;
            this.minDistanceMovementLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.minDistanceMovementLabel.Location = new System.Drawing.Point(25, 420);
            this.minDistanceMovementLabel.Name = "minDistanceMovementLabel";
            this.minDistanceMovementLabel.Size = new System.Drawing.Size(162, 16);
            this.minDistanceMovementLabel.TabIndex = 9;
            this.minDistanceMovementLabel.Text = "MIN_DISTANCE_MOVEMENT";
            // 
            // minDistanceMovementTextBox
            // 
            this.minDistanceMovementTextBox.IsFloat = false;
            this.minDistanceMovementTextBox.IsNumeric = true;
            this.minDistanceMovementTextBox.Location = new System.Drawing.Point(60, 442);
            this.minDistanceMovementTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.minDistanceMovementTextBox.Name = "minDistanceMovementTextBox";
            this.minDistanceMovementTextBox.Size = new System.Drawing.Size(150, 25);
            this.minDistanceMovementTextBox.TabIndex = 10;
            // 
            // autoDistanceLabel
            // 
            this.autoDistanceLabel.AutoSize = true;
            this.autoDistanceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.autoDistanceLabel.Location = new System.Drawing.Point(220, 446);
            this.autoDistanceLabel.Name = "autoDistanceLabel";
            this.autoDistanceLabel.Size = new System.Drawing.Size(162, 16);
            this.autoDistanceLabel.TabIndex = 11;
            this.autoDistanceLabel.Text = "ZERO_IS_AUTO";
            // 
            // enableVehicleAttributeRecognitionCheckbox
            // 
            this.enableVehicleAttributeRecognitionCheckbox.AutoSize = true;
            this.enableVehicleAttributeRecognitionCheckbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableVehicleAttributeRecognitionCheckbox.Location = new System.Drawing.Point(25, 480);
            this.enableVehicleAttributeRecognitionCheckbox.Name = "enableVehicleAttributeRecognitionCheckbox";
            this.enableVehicleAttributeRecognitionCheckbox.Size = new System.Drawing.Size(162, 20);
            this.enableVehicleAttributeRecognitionCheckbox.TabIndex = 12;
            this.enableVehicleAttributeRecognitionCheckbox.Text = "ENABLE_VEHICLE_ATTRIBUTE_RECOGNITION";
            this.enableVehicleAttributeRecognitionCheckbox.UseVisualStyleBackColor = true;
            // 
            // SettingLPRUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.provincePriorityCombobox);
            this.Controls.Add(this.settingSubGroupTitleLabel3);
            this.Controls.Add(this.saveDebugImgCheckbox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.verifyBadPlateCheckbox);
            this.Controls.Add(this.enableDetectSizeCheckbox);
            this.Controls.Add(this.minNumResultLabel);
            this.Controls.Add(this.minNumResultTextBox);
            this.Controls.Add(this.maxNumResultLabel);
            this.Controls.Add(this.maxNumResultTextBox);
            this.Controls.Add(this.minDistanceMovementLabel);
            this.Controls.Add(this.minDistanceMovementTextBox);
            this.Controls.Add(this.autoDistanceLabel);
            this.Controls.Add(this.enableVehicleAttributeRecognitionCheckbox);
            this.Name = "SettingLPRUserControl";
            this.Size = new System.Drawing.Size(406, 520);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomControls.FormControls.SettingCheckBox verifyBadPlateCheckbox;
        private CustomControls.FormControls.CustomDateTimePicker fromVerifyTime;
        private CustomControls.FormControls.CustomDateTimePicker toVerifyTime;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private System.Windows.Forms.Panel panel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private CustomControls.FormControls.SettingCheckBox saveDebugImgCheckbox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private CustomControls.FormControls.CustomDateTimePicker fromSaveImgTime;
        private CustomControls.FormControls.CustomDateTimePicker toSaveImgTime;
        private System.Windows.Forms.Panel panel2;
        private CustomControls.FormControls.CustomCombobox provincePriorityCombobox;
        private CustomControls.FormControls.SettingCheckBox enableDetectSizeCheckbox;
        private CustomControls.FormControls.CustomTextBox detectWidthSizeTextBox;
        private CustomControls.FormControls.CustomTextBox detectHeightSizeTextBox;
        private System.Windows.Forms.Panel panel3;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private CustomControls.FormControls.SettingSubGroupTitleLabel minNumResultLabel;
        private CustomControls.FormControls.CustomTextBox minNumResultTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel maxNumResultLabel;
        private CustomControls.FormControls.CustomTextBox maxNumResultTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel minDistanceMovementLabel;
        private CustomControls.FormControls.CustomTextBox minDistanceMovementTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel autoDistanceLabel;
        private CustomControls.FormControls.SettingCheckBox enableVehicleAttributeRecognitionCheckbox;
    }
}
