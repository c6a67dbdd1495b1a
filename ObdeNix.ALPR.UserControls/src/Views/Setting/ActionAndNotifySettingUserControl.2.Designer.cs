namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class ActionAndNotifySettingUserControl
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     Clean up any resources being used.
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.speakSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.bufferPanel7 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.speakFromAnotherServerTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.speakFromAnotherServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingButton1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.testSpeakContentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.notSpeakContentCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakWhenCheckOutCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakWhenCheckInCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakContentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.speakLanguageCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel19 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel21 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel20 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkOutAudioAlarmFileButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.checkInAudioAlarmFileButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.enableWindowPopupNotifyWhenCheckOutCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.enableTTSServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.enablePlayAudioAlarmWhenCheckOutCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.enablePlayAudioAlarmWhenCheckInCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.enableWindowPopupNotifyWhenCheckInCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingHRPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingHRPanel();
            this.mailServerPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.mailPasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.mailSenderNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.mailFromTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.mailUserNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel18 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.mailServerAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel6 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkOutAudioAlarmCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel17 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel5 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkInAudioAlarmCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel16 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel4 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkOutTelegramCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel15 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkInTelegramCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel14 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkOutEmailCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkOutTelegramAccountListTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.checkInEmailCustomerTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel13 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkOutEmailListTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.checkInTelegramAccountListTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel12 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkInEmailListTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel11 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel10 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel43 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.speakSpeedTrackBar)).BeginInit();
            this.bufferPanel7.SuspendLayout();
            this.bufferPanel6.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.bufferPanel4.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(40, 1464);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 19);
            this.panel1.TabIndex = 10;
            // 
            // speakSpeedTrackBar
            // 
            this.speakSpeedTrackBar.Location = new System.Drawing.Point(182, 1384);
            this.speakSpeedTrackBar.Minimum = -10;
            this.speakSpeedTrackBar.Name = "speakSpeedTrackBar";
            this.speakSpeedTrackBar.Size = new System.Drawing.Size(241, 45);
            this.speakSpeedTrackBar.TabIndex = 15;
            // 
            // bufferPanel7
            // 
            this.bufferPanel7.Controls.Add(this.speakFromAnotherServerTextBox);
            this.bufferPanel7.Controls.Add(this.speakFromAnotherServerCheckBox);
            this.bufferPanel7.Location = new System.Drawing.Point(187, 1282);
            this.bufferPanel7.Name = "bufferPanel7";
            this.bufferPanel7.Size = new System.Drawing.Size(443, 22);
            this.bufferPanel7.TabIndex = 18;
            // 
            // speakFromAnotherServerTextBox
            // 
            this.speakFromAnotherServerTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakFromAnotherServerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.speakFromAnotherServerTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speakFromAnotherServerTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakFromAnotherServerTextBox.IsFloat = false;
            this.speakFromAnotherServerTextBox.IsNumeric = false;
            this.speakFromAnotherServerTextBox.Location = new System.Drawing.Point(215, 0);
            this.speakFromAnotherServerTextBox.Name = "speakFromAnotherServerTextBox";
            this.speakFromAnotherServerTextBox.PlaceHolder = "";
            this.speakFromAnotherServerTextBox.Size = new System.Drawing.Size(228, 20);
            this.speakFromAnotherServerTextBox.TabIndex = 15;
            // 
            // speakFromAnotherServerCheckBox
            // 
            this.speakFromAnotherServerCheckBox.AutoSize = true;
            this.speakFromAnotherServerCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.speakFromAnotherServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakFromAnotherServerCheckBox.Location = new System.Drawing.Point(0, 0);
            this.speakFromAnotherServerCheckBox.Name = "speakFromAnotherServerCheckBox";
            this.speakFromAnotherServerCheckBox.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.speakFromAnotherServerCheckBox.Size = new System.Drawing.Size(215, 22);
            this.speakFromAnotherServerCheckBox.TabIndex = 14;
            this.speakFromAnotherServerCheckBox.Text = "SPEAK_FROM_ANOTHER_SERVER";
            this.speakFromAnotherServerCheckBox.UseVisualStyleBackColor = true;
            this.speakFromAnotherServerCheckBox.CheckedChanged += new System.EventHandler(this.speakFromAnotherServerCheckBox_CheckedChanged);
            // 
            // settingButton1
            // 
            this.settingButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.settingButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingButton1.Location = new System.Drawing.Point(564, 1424);
            this.settingButton1.Name = "settingButton1";
            this.settingButton1.Size = new System.Drawing.Size(50, 20);
            this.settingButton1.TabIndex = 17;
            this.settingButton1.Text = "SPEAK";
            this.settingButton1.UseVisualStyleBackColor = true;
            this.settingButton1.Click += new System.EventHandler(this.settingButton1_Click);
            // 
            // testSpeakContentTextBox
            // 
            this.testSpeakContentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.testSpeakContentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.testSpeakContentTextBox.ForeColor = System.Drawing.Color.Gray;
            this.testSpeakContentTextBox.IsFloat = false;
            this.testSpeakContentTextBox.IsNumeric = false;
            this.testSpeakContentTextBox.Location = new System.Drawing.Point(187, 1425);
            this.testSpeakContentTextBox.Name = "testSpeakContentTextBox";
            this.testSpeakContentTextBox.PlaceHolder = "SPEAK_TEST_CONTENT";
            this.testSpeakContentTextBox.Size = new System.Drawing.Size(368, 20);
            this.testSpeakContentTextBox.TabIndex = 16;
            this.testSpeakContentTextBox.Text = "SPEAK_TEST_CONTENT";
            // 
            // notSpeakContentCheckBox
            // 
            this.notSpeakContentCheckBox.AutoSize = true;
            this.notSpeakContentCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.notSpeakContentCheckBox.Location = new System.Drawing.Point(187, 1254);
            this.notSpeakContentCheckBox.Name = "notSpeakContentCheckBox";
            this.notSpeakContentCheckBox.Size = new System.Drawing.Size(148, 17);
            this.notSpeakContentCheckBox.TabIndex = 14;
            this.notSpeakContentCheckBox.Text = "NOT_SPEAK_CONTENT";
            this.notSpeakContentCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakWhenCheckOutCheckBox
            // 
            this.speakWhenCheckOutCheckBox.AutoSize = true;
            this.speakWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakWhenCheckOutCheckBox.Location = new System.Drawing.Point(187, 1347);
            this.speakWhenCheckOutCheckBox.Name = "speakWhenCheckOutCheckBox";
            this.speakWhenCheckOutCheckBox.Size = new System.Drawing.Size(202, 17);
            this.speakWhenCheckOutCheckBox.TabIndex = 14;
            this.speakWhenCheckOutCheckBox.Text = "AUTO_SPEAK_WHEN_CHECKOUT";
            this.speakWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakWhenCheckInCheckBox
            // 
            this.speakWhenCheckInCheckBox.AutoSize = true;
            this.speakWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakWhenCheckInCheckBox.Location = new System.Drawing.Point(187, 1316);
            this.speakWhenCheckInCheckBox.Name = "speakWhenCheckInCheckBox";
            this.speakWhenCheckInCheckBox.Size = new System.Drawing.Size(190, 17);
            this.speakWhenCheckInCheckBox.TabIndex = 14;
            this.speakWhenCheckInCheckBox.Text = "AUTO_SPEAK_WHEN_CHECKIN";
            this.speakWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakContentTextBox
            // 
            this.speakContentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakContentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.speakContentTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakContentTextBox.IsFloat = false;
            this.speakContentTextBox.IsNumeric = false;
            this.speakContentTextBox.Location = new System.Drawing.Point(187, 1189);
            this.speakContentTextBox.Multiline = true;
            this.speakContentTextBox.Name = "speakContentTextBox";
            this.speakContentTextBox.PlaceHolder = "";
            this.speakContentTextBox.Size = new System.Drawing.Size(443, 55);
            this.speakContentTextBox.TabIndex = 13;
            // 
            // speakLanguageCombobox
            // 
            this.speakLanguageCombobox.AllText = null;
            this.speakLanguageCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakLanguageCombobox.DataSource = null;
            this.speakLanguageCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakLanguageCombobox.IsCenterText = false;
            this.speakLanguageCombobox.IsMultiple = false;
            this.speakLanguageCombobox.Location = new System.Drawing.Point(187, 1146);
            this.speakLanguageCombobox.Name = "speakLanguageCombobox";
            this.speakLanguageCombobox.NoneText = "";
            this.speakLanguageCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.speakLanguageCombobox.SelectedIndex = -1;
            this.speakLanguageCombobox.SelectedItems = null;
            this.speakLanguageCombobox.Size = new System.Drawing.Size(443, 20);
            this.speakLanguageCombobox.TabIndex = 12;
            // 
            // settingSubGroupTitleLabel19
            // 
            this.settingSubGroupTitleLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel19.Location = new System.Drawing.Point(37, 1189);
            this.settingSubGroupTitleLabel19.Name = "settingSubGroupTitleLabel19";
            this.settingSubGroupTitleLabel19.Size = new System.Drawing.Size(141, 55);
            this.settingSubGroupTitleLabel19.TabIndex = 11;
            this.settingSubGroupTitleLabel19.Text = "SPEAK_CONTENT";
            // 
            // settingSubGroupTitleLabel21
            // 
            this.settingSubGroupTitleLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel21.Location = new System.Drawing.Point(37, 1426);
            this.settingSubGroupTitleLabel21.Name = "settingSubGroupTitleLabel21";
            this.settingSubGroupTitleLabel21.Size = new System.Drawing.Size(141, 18);
            this.settingSubGroupTitleLabel21.TabIndex = 11;
            this.settingSubGroupTitleLabel21.Text = "SPEAK_TEST";
            // 
            // settingSubGroupTitleLabel20
            // 
            this.settingSubGroupTitleLabel20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel20.Location = new System.Drawing.Point(37, 1384);
            this.settingSubGroupTitleLabel20.Name = "settingSubGroupTitleLabel20";
            this.settingSubGroupTitleLabel20.Size = new System.Drawing.Size(141, 18);
            this.settingSubGroupTitleLabel20.TabIndex = 11;
            this.settingSubGroupTitleLabel20.Text = "SPEAK_SPEED";
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(37, 1147);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(141, 18);
            this.settingSubGroupTitleLabel9.TabIndex = 11;
            this.settingSubGroupTitleLabel9.Text = "SPEAK_LANGUAGE";
            // 
            // checkOutAudioAlarmFileButton
            // 
            this.checkOutAudioAlarmFileButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkOutAudioAlarmFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkOutAudioAlarmFileButton.Location = new System.Drawing.Point(490, 998);
            this.checkOutAudioAlarmFileButton.Name = "checkOutAudioAlarmFileButton";
            this.checkOutAudioAlarmFileButton.Size = new System.Drawing.Size(140, 23);
            this.checkOutAudioAlarmFileButton.TabIndex = 9;
            this.checkOutAudioAlarmFileButton.Text = "SELECT_ALARM_AUDIO";
            this.checkOutAudioAlarmFileButton.UseVisualStyleBackColor = true;
            // 
            // checkInAudioAlarmFileButton
            // 
            this.checkInAudioAlarmFileButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkInAudioAlarmFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkInAudioAlarmFileButton.Location = new System.Drawing.Point(490, 929);
            this.checkInAudioAlarmFileButton.Name = "checkInAudioAlarmFileButton";
            this.checkInAudioAlarmFileButton.Size = new System.Drawing.Size(143, 23);
            this.checkInAudioAlarmFileButton.TabIndex = 9;
            this.checkInAudioAlarmFileButton.Text = "SELECT_ALARM_AUDIO";
            this.checkInAudioAlarmFileButton.UseVisualStyleBackColor = true;
            // 
            // enableWindowPopupNotifyWhenCheckOutCheckBox
            // 
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.AutoSize = true;
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Location = new System.Drawing.Point(187, 852);
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Name = "enableWindowPopupNotifyWhenCheckOutCheckBox";
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Size = new System.Drawing.Size(311, 17);
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.TabIndex = 8;
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Text = "POPUP_WINDOWS_NOTIFICATION_WHEN_CHECKOUT";
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableTTSServerCheckBox
            // 
            this.enableTTSServerCheckBox.AutoSize = true;
            this.enableTTSServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableTTSServerCheckBox.Location = new System.Drawing.Point(187, 1109);
            this.enableTTSServerCheckBox.Name = "enableTTSServerCheckBox";
            this.enableTTSServerCheckBox.Size = new System.Drawing.Size(145, 17);
            this.enableTTSServerCheckBox.TabIndex = 8;
            this.enableTTSServerCheckBox.Text = "ENABLE_TTS_SERVER";
            this.enableTTSServerCheckBox.UseVisualStyleBackColor = true;
            this.enableTTSServerCheckBox.CheckedChanged += new System.EventHandler(this.enableTTSServerCheckBox_CheckedChanged);
            // 
            // enablePlayAudioAlarmWhenCheckOutCheckBox
            // 
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.AutoSize = true;
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Location = new System.Drawing.Point(187, 1002);
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Name = "enablePlayAudioAlarmWhenCheckOutCheckBox";
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Size = new System.Drawing.Size(241, 17);
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.TabIndex = 8;
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Text = "PLAY_AUDIO_ALARM_WHEN_CHECKOUT";
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // enablePlayAudioAlarmWhenCheckInCheckBox
            // 
            this.enablePlayAudioAlarmWhenCheckInCheckBox.AutoSize = true;
            this.enablePlayAudioAlarmWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Location = new System.Drawing.Point(187, 933);
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Name = "enablePlayAudioAlarmWhenCheckInCheckBox";
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Size = new System.Drawing.Size(229, 17);
            this.enablePlayAudioAlarmWhenCheckInCheckBox.TabIndex = 8;
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Text = "PLAY_AUDIO_ALARM_WHEN_CHECKIN";
            this.enablePlayAudioAlarmWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableWindowPopupNotifyWhenCheckInCheckBox
            // 
            this.enableWindowPopupNotifyWhenCheckInCheckBox.AutoSize = true;
            this.enableWindowPopupNotifyWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Location = new System.Drawing.Point(187, 824);
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Name = "enableWindowPopupNotifyWhenCheckInCheckBox";
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Size = new System.Drawing.Size(299, 17);
            this.enableWindowPopupNotifyWhenCheckInCheckBox.TabIndex = 8;
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Text = "POPUP_WINDOWS_NOTIFICATION_WHEN_CHECKIN";
            this.enableWindowPopupNotifyWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingHRPanel1
            // 
            this.settingHRPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.settingHRPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.settingHRPanel1.Location = new System.Drawing.Point(133, 187);
            this.settingHRPanel1.Name = "settingHRPanel1";
            this.settingHRPanel1.Size = new System.Drawing.Size(398, 1);
            this.settingHRPanel1.TabIndex = 7;
            // 
            // mailServerPortTextBox
            // 
            this.mailServerPortTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailServerPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailServerPortTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailServerPortTextBox.IsFloat = false;
            this.mailServerPortTextBox.IsNumeric = true;
            this.mailServerPortTextBox.Location = new System.Drawing.Point(513, 54);
            this.mailServerPortTextBox.Name = "mailServerPortTextBox";
            this.mailServerPortTextBox.PlaceHolder = "Mail Server Port. Ex: 465";
            this.mailServerPortTextBox.Size = new System.Drawing.Size(123, 20);
            this.mailServerPortTextBox.TabIndex = 6;
            this.mailServerPortTextBox.Text = "Mail Server Port. Ex: 465";
            // 
            // mailPasswordTextBox
            // 
            this.mailPasswordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailPasswordTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailPasswordTextBox.IsFloat = false;
            this.mailPasswordTextBox.IsNumeric = false;
            this.mailPasswordTextBox.Location = new System.Drawing.Point(407, 82);
            this.mailPasswordTextBox.Name = "mailPasswordTextBox";
            this.mailPasswordTextBox.PlaceHolder = "MAIL_PASSWORD";
            this.mailPasswordTextBox.Size = new System.Drawing.Size(229, 20);
            this.mailPasswordTextBox.TabIndex = 6;
            this.mailPasswordTextBox.Text = "MAIL_PASSWORD";
            // 
            // mailSenderNameTextBox
            // 
            this.mailSenderNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailSenderNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailSenderNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.mailSenderNameTextBox.IsFloat = false;
            this.mailSenderNameTextBox.IsNumeric = false;
            this.mailSenderNameTextBox.Location = new System.Drawing.Point(184, 141);
            this.mailSenderNameTextBox.Name = "mailSenderNameTextBox";
            this.mailSenderNameTextBox.PlaceHolder = "";
            this.mailSenderNameTextBox.Size = new System.Drawing.Size(452, 20);
            this.mailSenderNameTextBox.TabIndex = 6;
            // 
            // mailFromTextBox
            // 
            this.mailFromTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailFromTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailFromTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.mailFromTextBox.IsFloat = false;
            this.mailFromTextBox.IsNumeric = false;
            this.mailFromTextBox.Location = new System.Drawing.Point(184, 112);
            this.mailFromTextBox.Name = "mailFromTextBox";
            this.mailFromTextBox.PlaceHolder = "";
            this.mailFromTextBox.Size = new System.Drawing.Size(452, 20);
            this.mailFromTextBox.TabIndex = 6;
            // 
            // mailUserNameTextBox
            // 
            this.mailUserNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailUserNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailUserNameTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailUserNameTextBox.IsFloat = false;
            this.mailUserNameTextBox.IsNumeric = false;
            this.mailUserNameTextBox.Location = new System.Drawing.Point(184, 82);
            this.mailUserNameTextBox.Name = "mailUserNameTextBox";
            this.mailUserNameTextBox.PlaceHolder = "MAIL_USERNAME";
            this.mailUserNameTextBox.Size = new System.Drawing.Size(217, 20);
            this.mailUserNameTextBox.TabIndex = 6;
            this.mailUserNameTextBox.Text = "MAIL_USERNAME";
            // 
            // settingSubGroupTitleLabel18
            // 
            this.settingSubGroupTitleLabel18.AutoSize = true;
            this.settingSubGroupTitleLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel18.Location = new System.Drawing.Point(37, 143);
            this.settingSubGroupTitleLabel18.Name = "settingSubGroupTitleLabel18";
            this.settingSubGroupTitleLabel18.Size = new System.Drawing.Size(69, 13);
            this.settingSubGroupTitleLabel18.TabIndex = 5;
            this.settingSubGroupTitleLabel18.Text = "MAIL_NAME";
            // 
            // mailServerAddressTextBox
            // 
            this.mailServerAddressTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailServerAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailServerAddressTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailServerAddressTextBox.IsFloat = false;
            this.mailServerAddressTextBox.IsNumeric = false;
            this.mailServerAddressTextBox.Location = new System.Drawing.Point(184, 54);
            this.mailServerAddressTextBox.Name = "mailServerAddressTextBox";
            this.mailServerAddressTextBox.PlaceHolder = "Ex: smtp.mailtrap.io";
            this.mailServerAddressTextBox.Size = new System.Drawing.Size(323, 20);
            this.mailServerAddressTextBox.TabIndex = 6;
            this.mailServerAddressTextBox.Text = "Ex: smtp.mailtrap.io";
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(37, 114);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(69, 13);
            this.settingSubGroupTitleLabel5.TabIndex = 5;
            this.settingSubGroupTitleLabel5.Text = "MAIL_FROM";
            // 
            // bufferPanel6
            // 
            this.bufferPanel6.Controls.Add(this.checkOutAudioAlarmCustomerTypeCombobox);
            this.bufferPanel6.Controls.Add(this.settingSubGroupTitleLabel17);
            this.bufferPanel6.Location = new System.Drawing.Point(201, 1025);
            this.bufferPanel6.Name = "bufferPanel6";
            this.bufferPanel6.Size = new System.Drawing.Size(429, 20);
            this.bufferPanel6.TabIndex = 4;
            // 
            // checkOutAudioAlarmCustomerTypeCombobox
            // 
            this.checkOutAudioAlarmCustomerTypeCombobox.AllText = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutAudioAlarmCustomerTypeCombobox.DataSource = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutAudioAlarmCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutAudioAlarmCustomerTypeCombobox.IsCenterText = false;
            this.checkOutAudioAlarmCustomerTypeCombobox.IsMultiple = true;
            this.checkOutAudioAlarmCustomerTypeCombobox.Location = new System.Drawing.Point(118, 0);
            this.checkOutAudioAlarmCustomerTypeCombobox.Name = "checkOutAudioAlarmCustomerTypeCombobox";
            this.checkOutAudioAlarmCustomerTypeCombobox.NoneText = "";
            this.checkOutAudioAlarmCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.Size = new System.Drawing.Size(311, 20);
            this.checkOutAudioAlarmCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel17
            // 
            this.settingSubGroupTitleLabel17.AutoSize = true;
            this.settingSubGroupTitleLabel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel17.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel17.Name = "settingSubGroupTitleLabel17";
            this.settingSubGroupTitleLabel17.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel17.Size = new System.Drawing.Size(118, 15);
            this.settingSubGroupTitleLabel17.TabIndex = 0;
            this.settingSubGroupTitleLabel17.Text = "CUST_TYPE_ALARM";
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(37, 84);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(90, 13);
            this.settingSubGroupTitleLabel4.TabIndex = 5;
            this.settingSubGroupTitleLabel4.Text = "MAIL_ACCOUNT";
            // 
            // bufferPanel5
            // 
            this.bufferPanel5.Controls.Add(this.checkInAudioAlarmCustomerTypeCombobox);
            this.bufferPanel5.Controls.Add(this.settingSubGroupTitleLabel16);
            this.bufferPanel5.Location = new System.Drawing.Point(204, 956);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new System.Drawing.Size(429, 20);
            this.bufferPanel5.TabIndex = 4;
            // 
            // checkInAudioAlarmCustomerTypeCombobox
            // 
            this.checkInAudioAlarmCustomerTypeCombobox.AllText = null;
            this.checkInAudioAlarmCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInAudioAlarmCustomerTypeCombobox.DataSource = null;
            this.checkInAudioAlarmCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInAudioAlarmCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInAudioAlarmCustomerTypeCombobox.IsCenterText = false;
            this.checkInAudioAlarmCustomerTypeCombobox.IsMultiple = true;
            this.checkInAudioAlarmCustomerTypeCombobox.Location = new System.Drawing.Point(118, 0);
            this.checkInAudioAlarmCustomerTypeCombobox.Name = "checkInAudioAlarmCustomerTypeCombobox";
            this.checkInAudioAlarmCustomerTypeCombobox.NoneText = "";
            this.checkInAudioAlarmCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedItems = null;
            this.checkInAudioAlarmCustomerTypeCombobox.Size = new System.Drawing.Size(311, 20);
            this.checkInAudioAlarmCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel16
            // 
            this.settingSubGroupTitleLabel16.AutoSize = true;
            this.settingSubGroupTitleLabel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel16.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel16.Name = "settingSubGroupTitleLabel16";
            this.settingSubGroupTitleLabel16.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel16.Size = new System.Drawing.Size(118, 15);
            this.settingSubGroupTitleLabel16.TabIndex = 0;
            this.settingSubGroupTitleLabel16.Text = "CUST_TYPE_ALARM";
            // 
            // bufferPanel4
            // 
            this.bufferPanel4.Controls.Add(this.checkOutTelegramCustomerTypeCombobox);
            this.bufferPanel4.Controls.Add(this.settingSubGroupTitleLabel15);
            this.bufferPanel4.Location = new System.Drawing.Point(184, 740);
            this.bufferPanel4.Name = "bufferPanel4";
            this.bufferPanel4.Size = new System.Drawing.Size(452, 20);
            this.bufferPanel4.TabIndex = 4;
            // 
            // checkOutTelegramCustomerTypeCombobox
            // 
            this.checkOutTelegramCustomerTypeCombobox.AllText = null;
            this.checkOutTelegramCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutTelegramCustomerTypeCombobox.DataSource = null;
            this.checkOutTelegramCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutTelegramCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutTelegramCustomerTypeCombobox.IsCenterText = false;
            this.checkOutTelegramCustomerTypeCombobox.IsMultiple = true;
            this.checkOutTelegramCustomerTypeCombobox.Location = new System.Drawing.Point(111, 0);
            this.checkOutTelegramCustomerTypeCombobox.Name = "checkOutTelegramCustomerTypeCombobox";
            this.checkOutTelegramCustomerTypeCombobox.NoneText = "";
            this.checkOutTelegramCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkOutTelegramCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutTelegramCustomerTypeCombobox.SelectedItems = null;
            this.checkOutTelegramCustomerTypeCombobox.Size = new System.Drawing.Size(341, 20);
            this.checkOutTelegramCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel15
            // 
            this.settingSubGroupTitleLabel15.AutoSize = true;
            this.settingSubGroupTitleLabel15.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel15.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel15.Name = "settingSubGroupTitleLabel15";
            this.settingSubGroupTitleLabel15.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel15.Size = new System.Drawing.Size(111, 15);
            this.settingSubGroupTitleLabel15.TabIndex = 0;
            this.settingSubGroupTitleLabel15.Text = "CUST_TYPE_SEND";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(37, 55);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(82, 13);
            this.settingSubGroupTitleLabel3.TabIndex = 5;
            this.settingSubGroupTitleLabel3.Text = "MAIL_SERVER";
            // 
            // bufferPanel3
            // 
            this.bufferPanel3.Controls.Add(this.checkInTelegramCustomerTypeCombobox);
            this.bufferPanel3.Controls.Add(this.settingSubGroupTitleLabel14);
            this.bufferPanel3.Location = new System.Drawing.Point(184, 604);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(452, 20);
            this.bufferPanel3.TabIndex = 4;
            // 
            // checkInTelegramCustomerTypeCombobox
            // 
            this.checkInTelegramCustomerTypeCombobox.AllText = null;
            this.checkInTelegramCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInTelegramCustomerTypeCombobox.DataSource = null;
            this.checkInTelegramCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInTelegramCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInTelegramCustomerTypeCombobox.IsCenterText = false;
            this.checkInTelegramCustomerTypeCombobox.IsMultiple = true;
            this.checkInTelegramCustomerTypeCombobox.Location = new System.Drawing.Point(111, 0);
            this.checkInTelegramCustomerTypeCombobox.Name = "checkInTelegramCustomerTypeCombobox";
            this.checkInTelegramCustomerTypeCombobox.NoneText = "";
            this.checkInTelegramCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkInTelegramCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInTelegramCustomerTypeCombobox.SelectedItems = null;
            this.checkInTelegramCustomerTypeCombobox.Size = new System.Drawing.Size(341, 20);
            this.checkInTelegramCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel14
            // 
            this.settingSubGroupTitleLabel14.AutoSize = true;
            this.settingSubGroupTitleLabel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel14.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel14.Name = "settingSubGroupTitleLabel14";
            this.settingSubGroupTitleLabel14.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel14.Size = new System.Drawing.Size(111, 15);
            this.settingSubGroupTitleLabel14.TabIndex = 0;
            this.settingSubGroupTitleLabel14.Text = "CUST_TYPE_SEND";
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Controls.Add(this.checkOutEmailCustomerTypeCombobox);
            this.bufferPanel2.Controls.Add(this.settingSubGroupTitleLabel8);
            this.bufferPanel2.Location = new System.Drawing.Point(181, 426);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(452, 20);
            this.bufferPanel2.TabIndex = 4;
            // 
            // checkOutEmailCustomerTypeCombobox
            // 
            this.checkOutEmailCustomerTypeCombobox.AllText = null;
            this.checkOutEmailCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutEmailCustomerTypeCombobox.DataSource = null;
            this.checkOutEmailCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutEmailCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutEmailCustomerTypeCombobox.IsCenterText = false;
            this.checkOutEmailCustomerTypeCombobox.IsMultiple = true;
            this.checkOutEmailCustomerTypeCombobox.Location = new System.Drawing.Point(111, 0);
            this.checkOutEmailCustomerTypeCombobox.Name = "checkOutEmailCustomerTypeCombobox";
            this.checkOutEmailCustomerTypeCombobox.NoneText = "";
            this.checkOutEmailCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkOutEmailCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutEmailCustomerTypeCombobox.SelectedItems = null;
            this.checkOutEmailCustomerTypeCombobox.Size = new System.Drawing.Size(341, 20);
            this.checkOutEmailCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(111, 15);
            this.settingSubGroupTitleLabel8.TabIndex = 0;
            this.settingSubGroupTitleLabel8.Text = "CUST_TYPE_SEND";
            // 
            // checkOutTelegramAccountListTextBox
            // 
            this.checkOutTelegramAccountListTextBox.AcceptsReturn = true;
            this.checkOutTelegramAccountListTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutTelegramAccountListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkOutTelegramAccountListTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutTelegramAccountListTextBox.IsFloat = false;
            this.checkOutTelegramAccountListTextBox.IsNumeric = false;
            this.checkOutTelegramAccountListTextBox.Location = new System.Drawing.Point(187, 656);
            this.checkOutTelegramAccountListTextBox.Multiline = true;
            this.checkOutTelegramAccountListTextBox.Name = "checkOutTelegramAccountListTextBox";
            this.checkOutTelegramAccountListTextBox.PlaceHolder = "";
            this.checkOutTelegramAccountListTextBox.Size = new System.Drawing.Size(452, 49);
            this.checkOutTelegramAccountListTextBox.TabIndex = 3;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.checkInEmailCustomerTypeCombobox);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel2);
            this.bufferPanel1.Location = new System.Drawing.Point(181, 290);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(452, 20);
            this.bufferPanel1.TabIndex = 4;
            // 
            // checkInEmailCustomerTypeCombobox
            // 
            this.checkInEmailCustomerTypeCombobox.AllText = null;
            this.checkInEmailCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInEmailCustomerTypeCombobox.DataSource = null;
            this.checkInEmailCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInEmailCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInEmailCustomerTypeCombobox.IsCenterText = false;
            this.checkInEmailCustomerTypeCombobox.IsMultiple = true;
            this.checkInEmailCustomerTypeCombobox.Location = new System.Drawing.Point(111, 0);
            this.checkInEmailCustomerTypeCombobox.Name = "checkInEmailCustomerTypeCombobox";
            this.checkInEmailCustomerTypeCombobox.NoneText = "";
            this.checkInEmailCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkInEmailCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInEmailCustomerTypeCombobox.SelectedItems = null;
            this.checkInEmailCustomerTypeCombobox.Size = new System.Drawing.Size(341, 20);
            this.checkInEmailCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(111, 15);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "CUST_TYPE_SEND";
            // 
            // settingSubGroupTitleLabel13
            // 
            this.settingSubGroupTitleLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel13.Location = new System.Drawing.Point(184, 712);
            this.settingSubGroupTitleLabel13.Name = "settingSubGroupTitleLabel13";
            this.settingSubGroupTitleLabel13.Size = new System.Drawing.Size(452, 26);
            this.settingSubGroupTitleLabel13.TabIndex = 2;
            this.settingSubGroupTitleLabel13.Text = "TELEGRAM_LIST_DESC";
            // 
            // checkOutEmailListTextBox
            // 
            this.checkOutEmailListTextBox.AcceptsReturn = true;
            this.checkOutEmailListTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutEmailListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkOutEmailListTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutEmailListTextBox.IsFloat = false;
            this.checkOutEmailListTextBox.IsNumeric = false;
            this.checkOutEmailListTextBox.Location = new System.Drawing.Point(184, 342);
            this.checkOutEmailListTextBox.Multiline = true;
            this.checkOutEmailListTextBox.Name = "checkOutEmailListTextBox";
            this.checkOutEmailListTextBox.PlaceHolder = "";
            this.checkOutEmailListTextBox.Size = new System.Drawing.Size(452, 49);
            this.checkOutEmailListTextBox.TabIndex = 3;
            // 
            // checkInTelegramAccountListTextBox
            // 
            this.checkInTelegramAccountListTextBox.AcceptsReturn = true;
            this.checkInTelegramAccountListTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInTelegramAccountListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkInTelegramAccountListTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInTelegramAccountListTextBox.IsFloat = false;
            this.checkInTelegramAccountListTextBox.IsNumeric = false;
            this.checkInTelegramAccountListTextBox.Location = new System.Drawing.Point(187, 520);
            this.checkInTelegramAccountListTextBox.Multiline = true;
            this.checkInTelegramAccountListTextBox.Name = "checkInTelegramAccountListTextBox";
            this.checkInTelegramAccountListTextBox.PlaceHolder = "";
            this.checkInTelegramAccountListTextBox.Size = new System.Drawing.Size(452, 49);
            this.checkInTelegramAccountListTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(181, 398);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(452, 26);
            this.settingSubGroupTitleLabel7.TabIndex = 2;
            this.settingSubGroupTitleLabel7.Text = "MAIL_LIST_DESC";
            // 
            // settingSubGroupTitleLabel12
            // 
            this.settingSubGroupTitleLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel12.Location = new System.Drawing.Point(37, 658);
            this.settingSubGroupTitleLabel12.Name = "settingSubGroupTitleLabel12";
            this.settingSubGroupTitleLabel12.Size = new System.Drawing.Size(141, 47);
            this.settingSubGroupTitleLabel12.TabIndex = 2;
            this.settingSubGroupTitleLabel12.Text = "CHECKOUT_TELEGRAM_ACCOUNT_LIST";
            // 
            // checkInEmailListTextBox
            // 
            this.checkInEmailListTextBox.AcceptsReturn = true;
            this.checkInEmailListTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInEmailListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkInEmailListTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInEmailListTextBox.IsFloat = false;
            this.checkInEmailListTextBox.IsNumeric = false;
            this.checkInEmailListTextBox.Location = new System.Drawing.Point(184, 206);
            this.checkInEmailListTextBox.Multiline = true;
            this.checkInEmailListTextBox.Name = "checkInEmailListTextBox";
            this.checkInEmailListTextBox.PlaceHolder = "";
            this.checkInEmailListTextBox.Size = new System.Drawing.Size(452, 49);
            this.checkInEmailListTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel11
            // 
            this.settingSubGroupTitleLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel11.Location = new System.Drawing.Point(184, 576);
            this.settingSubGroupTitleLabel11.Name = "settingSubGroupTitleLabel11";
            this.settingSubGroupTitleLabel11.Size = new System.Drawing.Size(452, 26);
            this.settingSubGroupTitleLabel11.TabIndex = 2;
            this.settingSubGroupTitleLabel11.Text = "TELEGRAM_LIST_DESC";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(37, 344);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(141, 47);
            this.settingSubGroupTitleLabel6.TabIndex = 2;
            this.settingSubGroupTitleLabel6.Text = "CHECKOUT_EMAIL_LIST";
            // 
            // settingSubGroupTitleLabel10
            // 
            this.settingSubGroupTitleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel10.Location = new System.Drawing.Point(37, 522);
            this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
            this.settingSubGroupTitleLabel10.Size = new System.Drawing.Size(141, 47);
            this.settingSubGroupTitleLabel10.TabIndex = 2;
            this.settingSubGroupTitleLabel10.Text = "CHECKIN_TELEGRAM_ACOUNT_LIST";
            // 
            // settingSubGroupTitleLabel43
            // 
            this.settingSubGroupTitleLabel43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel43.Location = new System.Drawing.Point(181, 262);
            this.settingSubGroupTitleLabel43.Name = "settingSubGroupTitleLabel43";
            this.settingSubGroupTitleLabel43.Size = new System.Drawing.Size(452, 26);
            this.settingSubGroupTitleLabel43.TabIndex = 2;
            this.settingSubGroupTitleLabel43.Text = "MAIL_LIST_DESC";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(37, 208);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(141, 47);
            this.settingSubGroupTitleLabel1.TabIndex = 2;
            this.settingSubGroupTitleLabel1.Text = "CHECKIN_EMAIL_LIST";
            // 
            // settingGroupTitleLabel5
            // 
            this.settingGroupTitleLabel5.AutoSize = true;
            this.settingGroupTitleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel5.Location = new System.Drawing.Point(16, 1072);
            this.settingGroupTitleLabel5.Name = "settingGroupTitleLabel5";
            this.settingGroupTitleLabel5.Size = new System.Drawing.Size(185, 17);
            this.settingGroupTitleLabel5.TabIndex = 1;
            this.settingGroupTitleLabel5.Text = "TTS_SERVER_SETTING";
            // 
            // settingGroupTitleLabel3
            // 
            this.settingGroupTitleLabel3.AutoSize = true;
            this.settingGroupTitleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel3.Location = new System.Drawing.Point(16, 903);
            this.settingGroupTitleLabel3.Name = "settingGroupTitleLabel3";
            this.settingGroupTitleLabel3.Size = new System.Drawing.Size(193, 17);
            this.settingGroupTitleLabel3.TabIndex = 1;
            this.settingGroupTitleLabel3.Text = "AUDIO_ALARM_SETTING";
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(16, 793);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Size = new System.Drawing.Size(209, 17);
            this.settingGroupTitleLabel2.TabIndex = 1;
            this.settingGroupTitleLabel2.Text = "WINDOW_NOTIFI_SETTING";
            // 
            // settingGroupTitleLabel4
            // 
            this.settingGroupTitleLabel4.AutoSize = true;
            this.settingGroupTitleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel4.Location = new System.Drawing.Point(16, 17);
            this.settingGroupTitleLabel4.Name = "settingGroupTitleLabel4";
            this.settingGroupTitleLabel4.Size = new System.Drawing.Size(170, 17);
            this.settingGroupTitleLabel4.TabIndex = 1;
            this.settingGroupTitleLabel4.Text = "SEND_MAIL_SETTING";
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(16, 484);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(219, 17);
            this.settingGroupTitleLabel1.TabIndex = 1;
            this.settingGroupTitleLabel1.Text = "SEND_TELEGRAM_SETTING";
            // 
            // ActionAndNotifySettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.bufferPanel7);
            this.Controls.Add(this.settingButton1);
            this.Controls.Add(this.testSpeakContentTextBox);
            this.Controls.Add(this.speakSpeedTrackBar);
            this.Controls.Add(this.notSpeakContentCheckBox);
            this.Controls.Add(this.speakWhenCheckOutCheckBox);
            this.Controls.Add(this.speakWhenCheckInCheckBox);
            this.Controls.Add(this.speakContentTextBox);
            this.Controls.Add(this.speakLanguageCombobox);
            this.Controls.Add(this.settingSubGroupTitleLabel19);
            this.Controls.Add(this.settingSubGroupTitleLabel21);
            this.Controls.Add(this.settingSubGroupTitleLabel20);
            this.Controls.Add(this.settingSubGroupTitleLabel9);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkOutAudioAlarmFileButton);
            this.Controls.Add(this.checkInAudioAlarmFileButton);
            this.Controls.Add(this.enableWindowPopupNotifyWhenCheckOutCheckBox);
            this.Controls.Add(this.enableTTSServerCheckBox);
            this.Controls.Add(this.enablePlayAudioAlarmWhenCheckOutCheckBox);
            this.Controls.Add(this.enablePlayAudioAlarmWhenCheckInCheckBox);
            this.Controls.Add(this.enableWindowPopupNotifyWhenCheckInCheckBox);
            this.Controls.Add(this.settingHRPanel1);
            this.Controls.Add(this.mailServerPortTextBox);
            this.Controls.Add(this.mailPasswordTextBox);
            this.Controls.Add(this.mailSenderNameTextBox);
            this.Controls.Add(this.mailFromTextBox);
            this.Controls.Add(this.mailUserNameTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel18);
            this.Controls.Add(this.mailServerAddressTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel5);
            this.Controls.Add(this.bufferPanel6);
            this.Controls.Add(this.settingSubGroupTitleLabel4);
            this.Controls.Add(this.bufferPanel5);
            this.Controls.Add(this.bufferPanel4);
            this.Controls.Add(this.settingSubGroupTitleLabel3);
            this.Controls.Add(this.bufferPanel3);
            this.Controls.Add(this.bufferPanel2);
            this.Controls.Add(this.checkOutTelegramAccountListTextBox);
            this.Controls.Add(this.bufferPanel1);
            this.Controls.Add(this.settingSubGroupTitleLabel13);
            this.Controls.Add(this.checkOutEmailListTextBox);
            this.Controls.Add(this.checkInTelegramAccountListTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel7);
            this.Controls.Add(this.settingSubGroupTitleLabel12);
            this.Controls.Add(this.checkInEmailListTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel11);
            this.Controls.Add(this.settingSubGroupTitleLabel6);
            this.Controls.Add(this.settingSubGroupTitleLabel10);
            this.Controls.Add(this.settingSubGroupTitleLabel43);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Controls.Add(this.settingGroupTitleLabel5);
            this.Controls.Add(this.settingGroupTitleLabel3);
            this.Controls.Add(this.settingGroupTitleLabel2);
            this.Controls.Add(this.settingGroupTitleLabel4);
            this.Controls.Add(this.settingGroupTitleLabel1);
            this.Name = "ActionAndNotifySettingUserControl";
            this.Size = new System.Drawing.Size(751, 1485);
            this.Load += new System.EventHandler(this.ActionAndNotifySettingUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.speakSpeedTrackBar)).EndInit();
            this.bufferPanel7.ResumeLayout(false);
            this.bufferPanel7.PerformLayout();
            this.bufferPanel6.ResumeLayout(false);
            this.bufferPanel6.PerformLayout();
            this.bufferPanel5.ResumeLayout(false);
            this.bufferPanel5.PerformLayout();
            this.bufferPanel4.ResumeLayout(false);
            this.bufferPanel4.PerformLayout();
            this.bufferPanel3.ResumeLayout(false);
            this.bufferPanel3.PerformLayout();
            this.bufferPanel2.ResumeLayout(false);
            this.bufferPanel2.PerformLayout();
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox checkInEmailListTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel43;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkInEmailCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailServerAddressTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailServerPortTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailUserNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailPasswordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailFromTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox checkOutEmailListTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkOutEmailCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingHRPanel settingHRPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel11;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel12;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox checkInTelegramAccountListTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel13;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox checkOutTelegramAccountListTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkInTelegramCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel14;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkOutTelegramCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel15;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enableWindowPopupNotifyWhenCheckInCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enableWindowPopupNotifyWhenCheckOutCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enablePlayAudioAlarmWhenCheckInCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkInAudioAlarmCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel16;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton checkInAudioAlarmFileButton;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkOutAudioAlarmCustomerTypeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel17;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enablePlayAudioAlarmWhenCheckOutCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton checkOutAudioAlarmFileButton;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel18;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox mailSenderNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enableTTSServerCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox speakLanguageCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel19;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox speakContentTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox speakWhenCheckInCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox speakWhenCheckOutCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel20;
        private System.Windows.Forms.TrackBar speakSpeedTrackBar;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel21;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox testSpeakContentTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton settingButton1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox speakFromAnotherServerCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel7;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox speakFromAnotherServerTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox notSpeakContentCheckBox;
    }
}
