namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class ActionAndNotifySettingUserControl
    {
        /// <summary>
        /// Component designer 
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.speakSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.bufferPanel7 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.speakFromAnotherServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakFromAnotherServerTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingButton1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.testSpeakContentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.notSpeakContentCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.sendToAnotherAppButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.testTTSButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.fullScreenButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.speakWhenCheckOutCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakWhenCheckInCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.enableRingtoneCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkInCameraSpeakCbb = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel22 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkOutCameraSpeakCbb = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel23 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            ((System.ComponentModel.ISupportInitialize)(this.speakSpeedTrackBar)).BeginInit();
            this.bufferPanel7.SuspendLayout();
            this.bufferPanel6.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.bufferPanel4.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(53, 1802);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(267, 23);
            this.panel1.TabIndex = 10;
            // 
            // speakSpeedTrackBar
            // 
            this.speakSpeedTrackBar.Location = new System.Drawing.Point(243, 1733);
            this.speakSpeedTrackBar.Margin = new System.Windows.Forms.Padding(4);
            this.speakSpeedTrackBar.Minimum = -10;
            this.speakSpeedTrackBar.Name = "speakSpeedTrackBar";
            this.speakSpeedTrackBar.Size = new System.Drawing.Size(321, 56);
            this.speakSpeedTrackBar.TabIndex = 15;
            // 
            // bufferPanel7
            // 
            this.bufferPanel7.Controls.Add(this.speakFromAnotherServerTextBox);
            this.bufferPanel7.Controls.Add(this.speakFromAnotherServerCheckBox);
            this.bufferPanel7.Location = new System.Drawing.Point(249, 1578);
            this.bufferPanel7.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel7.Name = "bufferPanel7";
            this.bufferPanel7.Size = new System.Drawing.Size(591, 27);
            this.bufferPanel7.TabIndex = 18;
            // 
            // speakFromAnotherServerCheckBox
            // 
            this.speakFromAnotherServerCheckBox.AutoSize = true;
            this.speakFromAnotherServerCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.speakFromAnotherServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakFromAnotherServerCheckBox.Location = new System.Drawing.Point(0, 0);
            this.speakFromAnotherServerCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.speakFromAnotherServerCheckBox.Name = "speakFromAnotherServerCheckBox";
            this.speakFromAnotherServerCheckBox.Padding = new System.Windows.Forms.Padding(0, 0, 11, 0);
            this.speakFromAnotherServerCheckBox.Size = new System.Drawing.Size(267, 27);
            this.speakFromAnotherServerCheckBox.TabIndex = 14;
            this.speakFromAnotherServerCheckBox.Text = "SPEAK_FROM_ANOTHER_SERVER";
            this.speakFromAnotherServerCheckBox.UseVisualStyleBackColor = true;
            this.speakFromAnotherServerCheckBox.CheckedChanged += new System.EventHandler(this.speakFromAnotherServerCheckBox_CheckedChanged);
            // 
            // speakFromAnotherServerTextBox
            // 
            this.speakFromAnotherServerTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakFromAnotherServerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.speakFromAnotherServerTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.speakFromAnotherServerTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakFromAnotherServerTextBox.IsFloat = false;
            this.speakFromAnotherServerTextBox.IsNumeric = false;
            this.speakFromAnotherServerTextBox.Location = new System.Drawing.Point(267, 0);
            this.speakFromAnotherServerTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.speakFromAnotherServerTextBox.Name = "speakFromAnotherServerTextBox";
            this.speakFromAnotherServerTextBox.PlaceHolder = "";
            this.speakFromAnotherServerTextBox.Size = new System.Drawing.Size(324, 22);
            this.speakFromAnotherServerTextBox.TabIndex = 15;
            // 
            // settingButton1
            // 
            this.settingButton1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.settingButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingButton1.Location = new System.Drawing.Point(752, 1778);
            this.settingButton1.Margin = new System.Windows.Forms.Padding(4);
            this.settingButton1.Name = "settingButton1";
            this.settingButton1.Size = new System.Drawing.Size(67, 24);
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
            this.testSpeakContentTextBox.Location = new System.Drawing.Point(249, 1778);
            this.testSpeakContentTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.testSpeakContentTextBox.Name = "testSpeakContentTextBox";
            this.testSpeakContentTextBox.PlaceHolder = "SPEAK_TEST_CONTENT";
            this.testSpeakContentTextBox.Size = new System.Drawing.Size(490, 22);
            this.testSpeakContentTextBox.TabIndex = 16;
            this.testSpeakContentTextBox.Text = "SPEAK_TEST_CONTENT";
            // 
            // notSpeakContentCheckBox
            // 
            this.notSpeakContentCheckBox.AutoSize = true;
            this.notSpeakContentCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.notSpeakContentCheckBox.Location = new System.Drawing.Point(249, 1543);
            this.notSpeakContentCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.notSpeakContentCheckBox.Name = "notSpeakContentCheckBox";
            this.notSpeakContentCheckBox.Size = new System.Drawing.Size(182, 20);
            this.notSpeakContentCheckBox.TabIndex = 14;
            this.notSpeakContentCheckBox.Text = "NOT_SPEAK_CONTENT";
            this.notSpeakContentCheckBox.UseVisualStyleBackColor = true;
            // 
            // sendToAnotherAppButton
            // 
            this.sendToAnotherAppButton.AutoSize = true;
            this.sendToAnotherAppButton.Location = new System.Drawing.Point(838, 1535);
            this.sendToAnotherAppButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.sendToAnotherAppButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sendToAnotherAppButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.sendToAnotherAppButton.Margin = new System.Windows.Forms.Padding(4);
            this.sendToAnotherAppButton.Name = "sendToAnotherAppButton";
            this.sendToAnotherAppButton.Size = new System.Drawing.Size(67, 20);
            this.sendToAnotherAppButton.TabIndex = 17;
            this.sendToAnotherAppButton.Text = "SEND_TO_ANOTHER_APP";
            this.sendToAnotherAppButton.UseVisualStyleBackColor = true;
            this.sendToAnotherAppButton.Visible = true;
            this.sendToAnotherAppButton.Click += new System.EventHandler(this.sendToAnotherAppButton_Click);
            // 
            // testTTSButton
            // 
            this.testTTSButton.AutoSize = true;
            this.testTTSButton.Location = new System.Drawing.Point(838, 1535);
            this.testTTSButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.testTTSButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.testTTSButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.testTTSButton.Margin = new System.Windows.Forms.Padding(4);
            this.testTTSButton.Name = "testTTSButton";
            this.testTTSButton.Size = new System.Drawing.Size(67, 20);
            this.testTTSButton.TabIndex = 17;
            this.testTTSButton.Text = "TEST";
            this.testTTSButton.UseVisualStyleBackColor = true;
            this.testTTSButton.Visible = true;
            this.testTTSButton.Click += new System.EventHandler(this.testTTSButton_Click);
            // 
            // fullScreenButton
            // 
            this.fullScreenButton.AutoSize = true;
            this.fullScreenButton.Location = new System.Drawing.Point(838, 1535);
            this.fullScreenButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.fullScreenButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fullScreenButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.fullScreenButton.Margin = new System.Windows.Forms.Padding(4);
            this.fullScreenButton.Name = "fullScreenButton";
            this.fullScreenButton.Size = new System.Drawing.Size(67, 20);
            this.fullScreenButton.TabIndex = 17;
            this.fullScreenButton.Text = "EXTEND";
            this.fullScreenButton.UseVisualStyleBackColor = true;
            this.fullScreenButton.Visible = true;
            this.fullScreenButton.Click += new System.EventHandler(this.fullScreenButton_Click);
            // 
            // speakWhenCheckOutCheckBox
            // 
            this.speakWhenCheckOutCheckBox.AutoSize = true;
            this.speakWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakWhenCheckOutCheckBox.Location = new System.Drawing.Point(249, 1655);
            this.speakWhenCheckOutCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.speakWhenCheckOutCheckBox.Name = "speakWhenCheckOutCheckBox";
            this.speakWhenCheckOutCheckBox.Size = new System.Drawing.Size(248, 20);
            this.speakWhenCheckOutCheckBox.TabIndex = 14;
            this.speakWhenCheckOutCheckBox.Text = "AUTO_SPEAK_WHEN_CHECKOUT";
            this.speakWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakWhenCheckInCheckBox
            // 
            this.speakWhenCheckInCheckBox.AutoSize = true;
            this.speakWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakWhenCheckInCheckBox.Location = new System.Drawing.Point(249, 1620);
            this.speakWhenCheckInCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.speakWhenCheckInCheckBox.Name = "speakWhenCheckInCheckBox";
            this.speakWhenCheckInCheckBox.Size = new System.Drawing.Size(232, 20);
            this.speakWhenCheckInCheckBox.TabIndex = 14;
            this.speakWhenCheckInCheckBox.Text = "AUTO_SPEAK_WHEN_CHECKIN";
            this.speakWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableRingtoneCheckBox
            // 
            this.enableRingtoneCheckBox.AutoSize = true;
            this.enableRingtoneCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableRingtoneCheckBox.Location = new System.Drawing.Point(249, 1688);
            this.enableRingtoneCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableRingtoneCheckBox.Name = "enableRingtoneCheckBox";
            this.enableRingtoneCheckBox.Size = new System.Drawing.Size(248, 20);
            this.enableRingtoneCheckBox.TabIndex = 14;
            this.enableRingtoneCheckBox.Text = "PLAY_RING_TONE_AUDIO";
            this.enableRingtoneCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakContentTextBox
            // 
            this.speakContentTextBox.AcceptsReturn = true;
            this.speakContentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakContentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.speakContentTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakContentTextBox.IsFloat = false;
            this.speakContentTextBox.IsNumeric = false;
            this.speakContentTextBox.Location = new System.Drawing.Point(249, 1463);
            this.speakContentTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.speakContentTextBox.Multiline = true;
            this.speakContentTextBox.Name = "speakContentTextBox";
            this.speakContentTextBox.PlaceHolder = "";
            this.speakContentTextBox.Size = new System.Drawing.Size(590, 67);
            this.speakContentTextBox.TabIndex = 13;
            // 
            // speakLanguageCombobox
            // 
            this.speakLanguageCombobox.AddNewItemText = null;
            this.speakLanguageCombobox.AllText = null;
            this.speakLanguageCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakLanguageCombobox.DataSource = null;
            this.speakLanguageCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakLanguageCombobox.IsCenterText = false;
            this.speakLanguageCombobox.IsError = false;
            this.speakLanguageCombobox.IsMultiple = false;
            this.speakLanguageCombobox.IsTransparent = false;
            this.speakLanguageCombobox.Location = new System.Drawing.Point(249, 1410);
            this.speakLanguageCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.speakLanguageCombobox.Name = "speakLanguageCombobox";
            this.speakLanguageCombobox.NoneText = "";
            this.speakLanguageCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.speakLanguageCombobox.SelectedIndex = -1;
            this.speakLanguageCombobox.SelectedItems = null;
            this.speakLanguageCombobox.Size = new System.Drawing.Size(591, 25);
            this.speakLanguageCombobox.TabIndex = 12;
            // 
            // settingSubGroupTitleLabel19
            // 
            this.settingSubGroupTitleLabel19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel19.Location = new System.Drawing.Point(49, 1463);
            this.settingSubGroupTitleLabel19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel19.Name = "settingSubGroupTitleLabel19";
            this.settingSubGroupTitleLabel19.Size = new System.Drawing.Size(188, 68);
            this.settingSubGroupTitleLabel19.TabIndex = 11;
            this.settingSubGroupTitleLabel19.Text = "SPEAK_CONTENT";
            // 
            // settingSubGroupTitleLabel21
            // 
            this.settingSubGroupTitleLabel21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel21.Location = new System.Drawing.Point(49, 1779);
            this.settingSubGroupTitleLabel21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel21.Name = "settingSubGroupTitleLabel21";
            this.settingSubGroupTitleLabel21.Size = new System.Drawing.Size(188, 22);
            this.settingSubGroupTitleLabel21.TabIndex = 11;
            this.settingSubGroupTitleLabel21.Text = "SPEAK_TEST";
            // 
            // settingSubGroupTitleLabel20
            // 
            this.settingSubGroupTitleLabel20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel20.Location = new System.Drawing.Point(49, 1733);
            this.settingSubGroupTitleLabel20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel20.Name = "settingSubGroupTitleLabel20";
            this.settingSubGroupTitleLabel20.Size = new System.Drawing.Size(188, 22);
            this.settingSubGroupTitleLabel20.TabIndex = 11;
            this.settingSubGroupTitleLabel20.Text = "SPEAK_SPEED";
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(49, 1412);
            this.settingSubGroupTitleLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Size = new System.Drawing.Size(188, 22);
            this.settingSubGroupTitleLabel9.TabIndex = 11;
            this.settingSubGroupTitleLabel9.Text = "SPEAK_LANGUAGE";
            // 
            // checkOutAudioAlarmFileButton
            // 
            this.checkOutAudioAlarmFileButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkOutAudioAlarmFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkOutAudioAlarmFileButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutAudioAlarmFileButton.Location = new System.Drawing.Point(653, 1228);
            this.checkOutAudioAlarmFileButton.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutAudioAlarmFileButton.Name = "checkOutAudioAlarmFileButton";
            this.checkOutAudioAlarmFileButton.Size = new System.Drawing.Size(187, 28);
            this.checkOutAudioAlarmFileButton.TabIndex = 9;
            this.checkOutAudioAlarmFileButton.Text = "SELECT_ALARM_AUDIO";
            this.checkOutAudioAlarmFileButton.UseVisualStyleBackColor = true;
            // 
            // checkInAudioAlarmFileButton
            // 
            this.checkInAudioAlarmFileButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.checkInAudioAlarmFileButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkInAudioAlarmFileButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInAudioAlarmFileButton.Location = new System.Drawing.Point(653, 1143);
            this.checkInAudioAlarmFileButton.Margin = new System.Windows.Forms.Padding(4);
            this.checkInAudioAlarmFileButton.Name = "checkInAudioAlarmFileButton";
            this.checkInAudioAlarmFileButton.Size = new System.Drawing.Size(191, 28);
            this.checkInAudioAlarmFileButton.TabIndex = 9;
            this.checkInAudioAlarmFileButton.Text = "SELECT_ALARM_AUDIO";
            this.checkInAudioAlarmFileButton.UseVisualStyleBackColor = true;
            // 
            // enableWindowPopupNotifyWhenCheckOutCheckBox
            // 
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.AutoSize = true;
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Location = new System.Drawing.Point(249, 1049);
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Name = "enableWindowPopupNotifyWhenCheckOutCheckBox";
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Size = new System.Drawing.Size(381, 20);
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.TabIndex = 8;
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.Text = "POPUP_WINDOWS_NOTIFICATION_WHEN_CHECKOUT";
            this.enableWindowPopupNotifyWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableTTSServerCheckBox
            // 
            this.enableTTSServerCheckBox.AutoSize = true;
            this.enableTTSServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableTTSServerCheckBox.Location = new System.Drawing.Point(249, 1365);
            this.enableTTSServerCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableTTSServerCheckBox.Name = "enableTTSServerCheckBox";
            this.enableTTSServerCheckBox.Size = new System.Drawing.Size(179, 20);
            this.enableTTSServerCheckBox.TabIndex = 8;
            this.enableTTSServerCheckBox.Text = "ENABLE_TTS_SERVER";
            this.enableTTSServerCheckBox.UseVisualStyleBackColor = true;
            this.enableTTSServerCheckBox.CheckedChanged += new System.EventHandler(this.enableTTSServerCheckBox_CheckedChanged);
            // 
            // enablePlayAudioAlarmWhenCheckOutCheckBox
            // 
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.AutoSize = true;
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Location = new System.Drawing.Point(249, 1233);
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Name = "enablePlayAudioAlarmWhenCheckOutCheckBox";
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Size = new System.Drawing.Size(295, 20);
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.TabIndex = 8;
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.Text = "PLAY_AUDIO_ALARM_WHEN_CHECKOUT";
            this.enablePlayAudioAlarmWhenCheckOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // enablePlayAudioAlarmWhenCheckInCheckBox
            // 
            this.enablePlayAudioAlarmWhenCheckInCheckBox.AutoSize = true;
            this.enablePlayAudioAlarmWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Location = new System.Drawing.Point(249, 1148);
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Name = "enablePlayAudioAlarmWhenCheckInCheckBox";
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Size = new System.Drawing.Size(279, 20);
            this.enablePlayAudioAlarmWhenCheckInCheckBox.TabIndex = 8;
            this.enablePlayAudioAlarmWhenCheckInCheckBox.Text = "PLAY_AUDIO_ALARM_WHEN_CHECKIN";
            this.enablePlayAudioAlarmWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // enableWindowPopupNotifyWhenCheckInCheckBox
            // 
            this.enableWindowPopupNotifyWhenCheckInCheckBox.AutoSize = true;
            this.enableWindowPopupNotifyWhenCheckInCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Location = new System.Drawing.Point(249, 1014);
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Name = "enableWindowPopupNotifyWhenCheckInCheckBox";
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Size = new System.Drawing.Size(365, 20);
            this.enableWindowPopupNotifyWhenCheckInCheckBox.TabIndex = 8;
            this.enableWindowPopupNotifyWhenCheckInCheckBox.Text = "POPUP_WINDOWS_NOTIFICATION_WHEN_CHECKIN";
            this.enableWindowPopupNotifyWhenCheckInCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingHRPanel1
            // 
            this.settingHRPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingHRPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.settingHRPanel1.Location = new System.Drawing.Point(177, 230);
            this.settingHRPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.settingHRPanel1.Name = "settingHRPanel1";
            this.settingHRPanel1.Size = new System.Drawing.Size(531, 1);
            this.settingHRPanel1.TabIndex = 7;
            // 
            // mailServerPortTextBox
            // 
            this.mailServerPortTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailServerPortTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailServerPortTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailServerPortTextBox.IsFloat = false;
            this.mailServerPortTextBox.IsNumeric = true;
            this.mailServerPortTextBox.Location = new System.Drawing.Point(684, 66);
            this.mailServerPortTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailServerPortTextBox.Name = "mailServerPortTextBox";
            this.mailServerPortTextBox.PlaceHolder = "Mail Server Port. Ex: 465";
            this.mailServerPortTextBox.Size = new System.Drawing.Size(163, 22);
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
            this.mailPasswordTextBox.Location = new System.Drawing.Point(543, 101);
            this.mailPasswordTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailPasswordTextBox.Name = "mailPasswordTextBox";
            this.mailPasswordTextBox.PlaceHolder = "MAIL_PASSWORD";
            this.mailPasswordTextBox.Size = new System.Drawing.Size(305, 22);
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
            this.mailSenderNameTextBox.Location = new System.Drawing.Point(245, 174);
            this.mailSenderNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailSenderNameTextBox.Name = "mailSenderNameTextBox";
            this.mailSenderNameTextBox.PlaceHolder = "";
            this.mailSenderNameTextBox.Size = new System.Drawing.Size(602, 22);
            this.mailSenderNameTextBox.TabIndex = 6;
            // 
            // mailFromTextBox
            // 
            this.mailFromTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailFromTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailFromTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.mailFromTextBox.IsFloat = false;
            this.mailFromTextBox.IsNumeric = false;
            this.mailFromTextBox.Location = new System.Drawing.Point(245, 138);
            this.mailFromTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailFromTextBox.Name = "mailFromTextBox";
            this.mailFromTextBox.PlaceHolder = "";
            this.mailFromTextBox.Size = new System.Drawing.Size(602, 22);
            this.mailFromTextBox.TabIndex = 6;
            // 
            // mailUserNameTextBox
            // 
            this.mailUserNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.mailUserNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mailUserNameTextBox.ForeColor = System.Drawing.Color.Gray;
            this.mailUserNameTextBox.IsFloat = false;
            this.mailUserNameTextBox.IsNumeric = false;
            this.mailUserNameTextBox.Location = new System.Drawing.Point(245, 101);
            this.mailUserNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailUserNameTextBox.Name = "mailUserNameTextBox";
            this.mailUserNameTextBox.PlaceHolder = "MAIL_USERNAME";
            this.mailUserNameTextBox.Size = new System.Drawing.Size(289, 22);
            this.mailUserNameTextBox.TabIndex = 6;
            this.mailUserNameTextBox.Text = "MAIL_USERNAME";
            // 
            // settingSubGroupTitleLabel18
            // 
            this.settingSubGroupTitleLabel18.AutoSize = true;
            this.settingSubGroupTitleLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel18.Location = new System.Drawing.Point(49, 176);
            this.settingSubGroupTitleLabel18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel18.Name = "settingSubGroupTitleLabel18";
            this.settingSubGroupTitleLabel18.Size = new System.Drawing.Size(83, 16);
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
            this.mailServerAddressTextBox.Location = new System.Drawing.Point(245, 66);
            this.mailServerAddressTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.mailServerAddressTextBox.Name = "mailServerAddressTextBox";
            this.mailServerAddressTextBox.PlaceHolder = "Ex: smtp.mailtrap.io";
            this.mailServerAddressTextBox.Size = new System.Drawing.Size(430, 22);
            this.mailServerAddressTextBox.TabIndex = 6;
            this.mailServerAddressTextBox.Text = "Ex: smtp.mailtrap.io";
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(49, 140);
            this.settingSubGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(83, 16);
            this.settingSubGroupTitleLabel5.TabIndex = 5;
            this.settingSubGroupTitleLabel5.Text = "MAIL_FROM";
            // 
            // bufferPanel6
            // 
            this.bufferPanel6.Controls.Add(this.checkOutAudioAlarmCustomerTypeCombobox);
            this.bufferPanel6.Controls.Add(this.settingSubGroupTitleLabel17);
            this.bufferPanel6.Location = new System.Drawing.Point(268, 1262);
            this.bufferPanel6.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel6.Name = "bufferPanel6";
            this.bufferPanel6.Size = new System.Drawing.Size(572, 25);
            this.bufferPanel6.TabIndex = 4;
            // 
            // checkOutAudioAlarmCustomerTypeCombobox
            // 
            this.checkOutAudioAlarmCustomerTypeCombobox.AddNewItemText = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.AllText = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutAudioAlarmCustomerTypeCombobox.DataSource = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutAudioAlarmCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutAudioAlarmCustomerTypeCombobox.IsCenterText = false;
            this.checkOutAudioAlarmCustomerTypeCombobox.IsError = false;
            this.checkOutAudioAlarmCustomerTypeCombobox.IsMultiple = true;
            this.checkOutAudioAlarmCustomerTypeCombobox.IsTransparent = false;
            this.checkOutAudioAlarmCustomerTypeCombobox.Location = new System.Drawing.Point(147, 0);
            this.checkOutAudioAlarmCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutAudioAlarmCustomerTypeCombobox.Name = "checkOutAudioAlarmCustomerTypeCombobox";
            this.checkOutAudioAlarmCustomerTypeCombobox.NoneText = "";
            this.checkOutAudioAlarmCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutAudioAlarmCustomerTypeCombobox.SelectedItems = null;
            this.checkOutAudioAlarmCustomerTypeCombobox.Size = new System.Drawing.Size(425, 25);
            this.checkOutAudioAlarmCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel17
            // 
            this.settingSubGroupTitleLabel17.AutoSize = true;
            this.settingSubGroupTitleLabel17.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel17.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel17.Name = "settingSubGroupTitleLabel17";
            this.settingSubGroupTitleLabel17.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel17.Size = new System.Drawing.Size(147, 18);
            this.settingSubGroupTitleLabel17.TabIndex = 0;
            this.settingSubGroupTitleLabel17.Text = "CUST_TYPE_ALARM";
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(49, 103);
            this.settingSubGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(110, 16);
            this.settingSubGroupTitleLabel4.TabIndex = 5;
            this.settingSubGroupTitleLabel4.Text = "MAIL_ACCOUNT";
            // 
            // bufferPanel5
            // 
            this.bufferPanel5.Controls.Add(this.checkInAudioAlarmCustomerTypeCombobox);
            this.bufferPanel5.Controls.Add(this.settingSubGroupTitleLabel16);
            this.bufferPanel5.Location = new System.Drawing.Point(272, 1177);
            this.bufferPanel5.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new System.Drawing.Size(572, 25);
            this.bufferPanel5.TabIndex = 4;
            // 
            // checkInAudioAlarmCustomerTypeCombobox
            // 
            this.checkInAudioAlarmCustomerTypeCombobox.AddNewItemText = null;
            this.checkInAudioAlarmCustomerTypeCombobox.AllText = null;
            this.checkInAudioAlarmCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInAudioAlarmCustomerTypeCombobox.DataSource = null;
            this.checkInAudioAlarmCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInAudioAlarmCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInAudioAlarmCustomerTypeCombobox.IsCenterText = false;
            this.checkInAudioAlarmCustomerTypeCombobox.IsError = false;
            this.checkInAudioAlarmCustomerTypeCombobox.IsMultiple = true;
            this.checkInAudioAlarmCustomerTypeCombobox.IsTransparent = false;
            this.checkInAudioAlarmCustomerTypeCombobox.Location = new System.Drawing.Point(147, 0);
            this.checkInAudioAlarmCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkInAudioAlarmCustomerTypeCombobox.Name = "checkInAudioAlarmCustomerTypeCombobox";
            this.checkInAudioAlarmCustomerTypeCombobox.NoneText = "";
            this.checkInAudioAlarmCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInAudioAlarmCustomerTypeCombobox.SelectedItems = null;
            this.checkInAudioAlarmCustomerTypeCombobox.Size = new System.Drawing.Size(425, 25);
            this.checkInAudioAlarmCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel16
            // 
            this.settingSubGroupTitleLabel16.AutoSize = true;
            this.settingSubGroupTitleLabel16.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel16.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel16.Name = "settingSubGroupTitleLabel16";
            this.settingSubGroupTitleLabel16.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel16.Size = new System.Drawing.Size(147, 18);
            this.settingSubGroupTitleLabel16.TabIndex = 0;
            this.settingSubGroupTitleLabel16.Text = "CUST_TYPE_ALARM";
            // 
            // bufferPanel4
            // 
            this.bufferPanel4.Controls.Add(this.checkOutTelegramCustomerTypeCombobox);
            this.bufferPanel4.Controls.Add(this.settingSubGroupTitleLabel15);
            this.bufferPanel4.Location = new System.Drawing.Point(245, 911);
            this.bufferPanel4.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel4.Name = "bufferPanel4";
            this.bufferPanel4.Size = new System.Drawing.Size(603, 25);
            this.bufferPanel4.TabIndex = 4;
            // 
            // checkOutTelegramCustomerTypeCombobox
            // 
            this.checkOutTelegramCustomerTypeCombobox.AddNewItemText = null;
            this.checkOutTelegramCustomerTypeCombobox.AllText = null;
            this.checkOutTelegramCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutTelegramCustomerTypeCombobox.DataSource = null;
            this.checkOutTelegramCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutTelegramCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutTelegramCustomerTypeCombobox.IsCenterText = false;
            this.checkOutTelegramCustomerTypeCombobox.IsError = false;
            this.checkOutTelegramCustomerTypeCombobox.IsMultiple = true;
            this.checkOutTelegramCustomerTypeCombobox.IsTransparent = false;
            this.checkOutTelegramCustomerTypeCombobox.Location = new System.Drawing.Point(139, 0);
            this.checkOutTelegramCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutTelegramCustomerTypeCombobox.Name = "checkOutTelegramCustomerTypeCombobox";
            this.checkOutTelegramCustomerTypeCombobox.NoneText = "";
            this.checkOutTelegramCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkOutTelegramCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutTelegramCustomerTypeCombobox.SelectedItems = null;
            this.checkOutTelegramCustomerTypeCombobox.Size = new System.Drawing.Size(464, 25);
            this.checkOutTelegramCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel15
            // 
            this.settingSubGroupTitleLabel15.AutoSize = true;
            this.settingSubGroupTitleLabel15.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel15.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel15.Name = "settingSubGroupTitleLabel15";
            this.settingSubGroupTitleLabel15.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel15.Size = new System.Drawing.Size(139, 18);
            this.settingSubGroupTitleLabel15.TabIndex = 0;
            this.settingSubGroupTitleLabel15.Text = "CUST_TYPE_SEND";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(49, 68);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(100, 16);
            this.settingSubGroupTitleLabel3.TabIndex = 5;
            this.settingSubGroupTitleLabel3.Text = "MAIL_SERVER";
            // 
            // bufferPanel3
            // 
            this.bufferPanel3.Controls.Add(this.checkInTelegramCustomerTypeCombobox);
            this.bufferPanel3.Controls.Add(this.settingSubGroupTitleLabel14);
            this.bufferPanel3.Location = new System.Drawing.Point(245, 743);
            this.bufferPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(603, 25);
            this.bufferPanel3.TabIndex = 4;
            // 
            // checkInTelegramCustomerTypeCombobox
            // 
            this.checkInTelegramCustomerTypeCombobox.AddNewItemText = null;
            this.checkInTelegramCustomerTypeCombobox.AllText = null;
            this.checkInTelegramCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInTelegramCustomerTypeCombobox.DataSource = null;
            this.checkInTelegramCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInTelegramCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInTelegramCustomerTypeCombobox.IsCenterText = false;
            this.checkInTelegramCustomerTypeCombobox.IsError = false;
            this.checkInTelegramCustomerTypeCombobox.IsMultiple = true;
            this.checkInTelegramCustomerTypeCombobox.IsTransparent = false;
            this.checkInTelegramCustomerTypeCombobox.Location = new System.Drawing.Point(139, 0);
            this.checkInTelegramCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkInTelegramCustomerTypeCombobox.Name = "checkInTelegramCustomerTypeCombobox";
            this.checkInTelegramCustomerTypeCombobox.NoneText = "";
            this.checkInTelegramCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkInTelegramCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInTelegramCustomerTypeCombobox.SelectedItems = null;
            this.checkInTelegramCustomerTypeCombobox.Size = new System.Drawing.Size(464, 25);
            this.checkInTelegramCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel14
            // 
            this.settingSubGroupTitleLabel14.AutoSize = true;
            this.settingSubGroupTitleLabel14.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel14.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel14.Name = "settingSubGroupTitleLabel14";
            this.settingSubGroupTitleLabel14.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel14.Size = new System.Drawing.Size(139, 18);
            this.settingSubGroupTitleLabel14.TabIndex = 0;
            this.settingSubGroupTitleLabel14.Text = "CUST_TYPE_SEND";
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Controls.Add(this.checkOutEmailCustomerTypeCombobox);
            this.bufferPanel2.Controls.Add(this.settingSubGroupTitleLabel8);
            this.bufferPanel2.Location = new System.Drawing.Point(241, 524);
            this.bufferPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(603, 25);
            this.bufferPanel2.TabIndex = 4;
            // 
            // checkOutEmailCustomerTypeCombobox
            // 
            this.checkOutEmailCustomerTypeCombobox.AddNewItemText = null;
            this.checkOutEmailCustomerTypeCombobox.AllText = null;
            this.checkOutEmailCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutEmailCustomerTypeCombobox.DataSource = null;
            this.checkOutEmailCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutEmailCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutEmailCustomerTypeCombobox.IsCenterText = false;
            this.checkOutEmailCustomerTypeCombobox.IsError = false;
            this.checkOutEmailCustomerTypeCombobox.IsMultiple = true;
            this.checkOutEmailCustomerTypeCombobox.IsTransparent = false;
            this.checkOutEmailCustomerTypeCombobox.Location = new System.Drawing.Point(139, 0);
            this.checkOutEmailCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutEmailCustomerTypeCombobox.Name = "checkOutEmailCustomerTypeCombobox";
            this.checkOutEmailCustomerTypeCombobox.NoneText = "";
            this.checkOutEmailCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkOutEmailCustomerTypeCombobox.SelectedIndex = -1;
            this.checkOutEmailCustomerTypeCombobox.SelectedItems = null;
            this.checkOutEmailCustomerTypeCombobox.Size = new System.Drawing.Size(464, 25);
            this.checkOutEmailCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(139, 18);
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
            this.checkOutTelegramAccountListTextBox.Location = new System.Drawing.Point(249, 807);
            this.checkOutTelegramAccountListTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutTelegramAccountListTextBox.Multiline = true;
            this.checkOutTelegramAccountListTextBox.Name = "checkOutTelegramAccountListTextBox";
            this.checkOutTelegramAccountListTextBox.PlaceHolder = "";
            this.checkOutTelegramAccountListTextBox.Size = new System.Drawing.Size(602, 60);
            this.checkOutTelegramAccountListTextBox.TabIndex = 3;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.checkInEmailCustomerTypeCombobox);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel2);
            this.bufferPanel1.Location = new System.Drawing.Point(241, 357);
            this.bufferPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(603, 25);
            this.bufferPanel1.TabIndex = 4;
            // 
            // checkInEmailCustomerTypeCombobox
            // 
            this.checkInEmailCustomerTypeCombobox.AddNewItemText = null;
            this.checkInEmailCustomerTypeCombobox.AllText = null;
            this.checkInEmailCustomerTypeCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInEmailCustomerTypeCombobox.DataSource = null;
            this.checkInEmailCustomerTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInEmailCustomerTypeCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInEmailCustomerTypeCombobox.IsCenterText = false;
            this.checkInEmailCustomerTypeCombobox.IsError = false;
            this.checkInEmailCustomerTypeCombobox.IsMultiple = true;
            this.checkInEmailCustomerTypeCombobox.IsTransparent = false;
            this.checkInEmailCustomerTypeCombobox.Location = new System.Drawing.Point(139, 0);
            this.checkInEmailCustomerTypeCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.checkInEmailCustomerTypeCombobox.Name = "checkInEmailCustomerTypeCombobox";
            this.checkInEmailCustomerTypeCombobox.NoneText = "";
            this.checkInEmailCustomerTypeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.checkInEmailCustomerTypeCombobox.SelectedIndex = -1;
            this.checkInEmailCustomerTypeCombobox.SelectedItems = null;
            this.checkInEmailCustomerTypeCombobox.Size = new System.Drawing.Size(464, 25);
            this.checkInEmailCustomerTypeCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 2, 7, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(139, 18);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "CUST_TYPE_SEND";
            // 
            // settingSubGroupTitleLabel13
            // 
            this.settingSubGroupTitleLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel13.Location = new System.Drawing.Point(245, 876);
            this.settingSubGroupTitleLabel13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel13.Name = "settingSubGroupTitleLabel13";
            this.settingSubGroupTitleLabel13.Size = new System.Drawing.Size(603, 32);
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
            this.checkOutEmailListTextBox.Location = new System.Drawing.Point(245, 421);
            this.checkOutEmailListTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.checkOutEmailListTextBox.Multiline = true;
            this.checkOutEmailListTextBox.Name = "checkOutEmailListTextBox";
            this.checkOutEmailListTextBox.PlaceHolder = "";
            this.checkOutEmailListTextBox.Size = new System.Drawing.Size(602, 60);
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
            this.checkInTelegramAccountListTextBox.Location = new System.Drawing.Point(249, 640);
            this.checkInTelegramAccountListTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.checkInTelegramAccountListTextBox.Multiline = true;
            this.checkInTelegramAccountListTextBox.Name = "checkInTelegramAccountListTextBox";
            this.checkInTelegramAccountListTextBox.PlaceHolder = "";
            this.checkInTelegramAccountListTextBox.Size = new System.Drawing.Size(602, 60);
            this.checkInTelegramAccountListTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(241, 490);
            this.settingSubGroupTitleLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(603, 32);
            this.settingSubGroupTitleLabel7.TabIndex = 2;
            this.settingSubGroupTitleLabel7.Text = "MAIL_LIST_DESC";
            // 
            // settingSubGroupTitleLabel12
            // 
            this.settingSubGroupTitleLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel12.Location = new System.Drawing.Point(49, 810);
            this.settingSubGroupTitleLabel12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel12.Name = "settingSubGroupTitleLabel12";
            this.settingSubGroupTitleLabel12.Size = new System.Drawing.Size(188, 58);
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
            this.checkInEmailListTextBox.Location = new System.Drawing.Point(245, 254);
            this.checkInEmailListTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.checkInEmailListTextBox.Multiline = true;
            this.checkInEmailListTextBox.Name = "checkInEmailListTextBox";
            this.checkInEmailListTextBox.PlaceHolder = "";
            this.checkInEmailListTextBox.Size = new System.Drawing.Size(602, 60);
            this.checkInEmailListTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel11
            // 
            this.settingSubGroupTitleLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel11.Location = new System.Drawing.Point(245, 709);
            this.settingSubGroupTitleLabel11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel11.Name = "settingSubGroupTitleLabel11";
            this.settingSubGroupTitleLabel11.Size = new System.Drawing.Size(603, 32);
            this.settingSubGroupTitleLabel11.TabIndex = 2;
            this.settingSubGroupTitleLabel11.Text = "TELEGRAM_LIST_DESC";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(49, 423);
            this.settingSubGroupTitleLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(188, 58);
            this.settingSubGroupTitleLabel6.TabIndex = 2;
            this.settingSubGroupTitleLabel6.Text = "CHECKOUT_EMAIL_LIST";
            // 
            // settingSubGroupTitleLabel10
            // 
            this.settingSubGroupTitleLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel10.Location = new System.Drawing.Point(49, 642);
            this.settingSubGroupTitleLabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
            this.settingSubGroupTitleLabel10.Size = new System.Drawing.Size(188, 58);
            this.settingSubGroupTitleLabel10.TabIndex = 2;
            this.settingSubGroupTitleLabel10.Text = "CHECKIN_TELEGRAM_ACOUNT_LIST";
            // 
            // settingSubGroupTitleLabel43
            // 
            this.settingSubGroupTitleLabel43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel43.Location = new System.Drawing.Point(241, 322);
            this.settingSubGroupTitleLabel43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel43.Name = "settingSubGroupTitleLabel43";
            this.settingSubGroupTitleLabel43.Size = new System.Drawing.Size(603, 32);
            this.settingSubGroupTitleLabel43.TabIndex = 2;
            this.settingSubGroupTitleLabel43.Text = "MAIL_LIST_DESC";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(49, 256);
            this.settingSubGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(188, 58);
            this.settingSubGroupTitleLabel1.TabIndex = 2;
            this.settingSubGroupTitleLabel1.Text = "CHECKIN_EMAIL_LIST";
            // 
            // settingGroupTitleLabel5
            // 
            this.settingGroupTitleLabel5.AutoSize = true;
            this.settingGroupTitleLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel5.Location = new System.Drawing.Point(21, 1319);
            this.settingGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel5.Name = "settingGroupTitleLabel5";
            this.settingGroupTitleLabel5.Size = new System.Drawing.Size(215, 20);
            this.settingGroupTitleLabel5.TabIndex = 1;
            this.settingGroupTitleLabel5.Text = "TTS_SERVER_SETTING";
            // 
            // settingGroupTitleLabel3
            // 
            this.settingGroupTitleLabel3.AutoSize = true;
            this.settingGroupTitleLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel3.Location = new System.Drawing.Point(21, 1111);
            this.settingGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel3.Name = "settingGroupTitleLabel3";
            this.settingGroupTitleLabel3.Size = new System.Drawing.Size(228, 20);
            this.settingGroupTitleLabel3.TabIndex = 1;
            this.settingGroupTitleLabel3.Text = "AUDIO_ALARM_SETTING";
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(21, 976);
            this.settingGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Size = new System.Drawing.Size(246, 20);
            this.settingGroupTitleLabel2.TabIndex = 1;
            this.settingGroupTitleLabel2.Text = "WINDOW_NOTIFI_SETTING";
            // 
            // settingGroupTitleLabel4
            // 
            this.settingGroupTitleLabel4.AutoSize = true;
            this.settingGroupTitleLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel4.Location = new System.Drawing.Point(21, 21);
            this.settingGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel4.Name = "settingGroupTitleLabel4";
            this.settingGroupTitleLabel4.Size = new System.Drawing.Size(201, 20);
            this.settingGroupTitleLabel4.TabIndex = 1;
            this.settingGroupTitleLabel4.Text = "SEND_MAIL_SETTING";
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(21, 596);
            this.settingGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(258, 20);
            this.settingGroupTitleLabel1.TabIndex = 1;
            this.settingGroupTitleLabel1.Text = "SEND_TELEGRAM_SETTING";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkInCameraSpeakCbb);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel22);
            this.panel2.Location = new System.Drawing.Point(466, 1620);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(373, 23);
            this.panel2.TabIndex = 19;
            // 
            // checkInCameraSpeakCbb
            // 
            this.checkInCameraSpeakCbb.AddNewItemText = null;
            this.checkInCameraSpeakCbb.AllText = null;
            this.checkInCameraSpeakCbb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkInCameraSpeakCbb.DataSource = null;
            this.checkInCameraSpeakCbb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInCameraSpeakCbb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkInCameraSpeakCbb.IsCenterText = false;
            this.checkInCameraSpeakCbb.IsError = false;
            this.checkInCameraSpeakCbb.IsMultiple = true;
            this.checkInCameraSpeakCbb.IsTransparent = false;
            this.checkInCameraSpeakCbb.Location = new System.Drawing.Point(74, 0);
            this.checkInCameraSpeakCbb.Name = "checkInCameraSpeakCbb";
            this.checkInCameraSpeakCbb.NoneText = "";
            this.checkInCameraSpeakCbb.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkInCameraSpeakCbb.SelectedIndex = -1;
            this.checkInCameraSpeakCbb.SelectedItems = null;
            this.checkInCameraSpeakCbb.Size = new System.Drawing.Size(299, 23);
            this.checkInCameraSpeakCbb.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel22
            // 
            this.settingSubGroupTitleLabel22.AutoSize = true;
            this.settingSubGroupTitleLabel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel22.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel22.Name = "settingSubGroupTitleLabel22";
            this.settingSubGroupTitleLabel22.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel22.Size = new System.Drawing.Size(74, 19);
            this.settingSubGroupTitleLabel22.TabIndex = 0;
            this.settingSubGroupTitleLabel22.Text = "CAMERA";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkOutCameraSpeakCbb);
            this.panel3.Controls.Add(this.settingSubGroupTitleLabel23);
            this.panel3.Location = new System.Drawing.Point(466, 1656);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(373, 23);
            this.panel3.TabIndex = 19;
            // 
            // checkOutCameraSpeakCbb
            // 
            this.checkOutCameraSpeakCbb.AddNewItemText = null;
            this.checkOutCameraSpeakCbb.AllText = null;
            this.checkOutCameraSpeakCbb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkOutCameraSpeakCbb.DataSource = null;
            this.checkOutCameraSpeakCbb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkOutCameraSpeakCbb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.checkOutCameraSpeakCbb.IsCenterText = false;
            this.checkOutCameraSpeakCbb.IsError = false;
            this.checkOutCameraSpeakCbb.IsMultiple = true;
            this.checkOutCameraSpeakCbb.IsTransparent = false;
            this.checkOutCameraSpeakCbb.Location = new System.Drawing.Point(74, 0);
            this.checkOutCameraSpeakCbb.Name = "checkOutCameraSpeakCbb";
            this.checkOutCameraSpeakCbb.NoneText = "";
            this.checkOutCameraSpeakCbb.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkOutCameraSpeakCbb.SelectedIndex = -1;
            this.checkOutCameraSpeakCbb.SelectedItems = null;
            this.checkOutCameraSpeakCbb.Size = new System.Drawing.Size(299, 23);
            this.checkOutCameraSpeakCbb.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel23
            // 
            this.settingSubGroupTitleLabel23.AutoSize = true;
            this.settingSubGroupTitleLabel23.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel23.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel23.Name = "settingSubGroupTitleLabel23";
            this.settingSubGroupTitleLabel23.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel23.Size = new System.Drawing.Size(74, 19);
            this.settingSubGroupTitleLabel23.TabIndex = 0;
            this.settingSubGroupTitleLabel23.Text = "CAMERA";
            // 
            // ActionAndNotifySettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.bufferPanel7);
            this.Controls.Add(this.settingButton1);
            this.Controls.Add(this.testSpeakContentTextBox);
            this.Controls.Add(this.speakSpeedTrackBar);
            this.Controls.Add(this.notSpeakContentCheckBox);
            this.Controls.Add(this.sendToAnotherAppButton);
            this.Controls.Add(this.testTTSButton);
            this.Controls.Add(this.fullScreenButton);
            this.Controls.Add(this.speakWhenCheckOutCheckBox);
            this.Controls.Add(this.speakWhenCheckInCheckBox);
            this.Controls.Add(this.enableRingtoneCheckBox);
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
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ActionAndNotifySettingUserControl";
            this.Size = new System.Drawing.Size(1001, 1828);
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
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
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
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox enableRingtoneCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel20;
        private System.Windows.Forms.TrackBar speakSpeedTrackBar;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel21;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox testSpeakContentTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton settingButton1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox speakFromAnotherServerCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel7;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox speakFromAnotherServerTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox notSpeakContentCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton sendToAnotherAppButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton testTTSButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton fullScreenButton;
        private System.Windows.Forms.Panel panel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel22;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkInCameraSpeakCbb;
        private System.Windows.Forms.Panel panel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox checkOutCameraSpeakCbb;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel23;
    }
}
