namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class ImageProcessingSettingUserControl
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
            this.viewContainerPanel = new System.Windows.Forms.Panel();
            this.settingPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.nameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.activeAreaCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.behaviorsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.accuracyPercentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.standInAreaSecondsTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.minObjectCrowdTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.enablePlayAudioCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.audioPathTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.enableRecordCameraCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.recordTimeSecondsTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.enableSendApiCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.sendApiSettingButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.enableExecuteActionCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.executeActionSettingButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.enableActiveSmartControlCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.smartControlListButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.copyButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
            this.settingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // viewContainerPanel
            // 
            this.viewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.viewContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.viewContainerPanel.Name = "viewContainerPanel";
            this.viewContainerPanel.Size = new System.Drawing.Size(620, 560);
            this.viewContainerPanel.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(10, 14);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Text = "AREA_NAME";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(170, 10);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(180, 23);
            this.nameTextBox.TabIndex = 0;
            // 
            // activeAreaCheckBox
            // 
            this.activeAreaCheckBox.AutoSize = true;
            this.activeAreaCheckBox.Location = new System.Drawing.Point(10, 43);
            this.activeAreaCheckBox.Name = "activeAreaCheckBox";
            this.activeAreaCheckBox.TabIndex = 1;
            this.activeAreaCheckBox.Text = "ACTIVE_AREA";
            this.activeAreaCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(10, 77);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Text = "BEHAVIOR";
            // 
            // behaviorsCheckedListBox
            // 
            this.behaviorsCheckedListBox.CheckOnClick = true;
            this.behaviorsCheckedListBox.Location = new System.Drawing.Point(170, 73);
            this.behaviorsCheckedListBox.Name = "behaviorsCheckedListBox";
            this.behaviorsCheckedListBox.Size = new System.Drawing.Size(180, 110);
            this.behaviorsCheckedListBox.TabIndex = 2;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(10, 197);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Text = "ACCURACY_PERCENT";
            // 
            // accuracyPercentTextBox
            // 
            this.accuracyPercentTextBox.Location = new System.Drawing.Point(170, 193);
            this.accuracyPercentTextBox.Name = "accuracyPercentTextBox";
            this.accuracyPercentTextBox.Size = new System.Drawing.Size(180, 23);
            this.accuracyPercentTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(10, 230);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Text = "STAND_IN_AREA_SECONDS";
            // 
            // standInAreaSecondsTextBox
            // 
            this.standInAreaSecondsTextBox.Location = new System.Drawing.Point(170, 226);
            this.standInAreaSecondsTextBox.Name = "standInAreaSecondsTextBox";
            this.standInAreaSecondsTextBox.Size = new System.Drawing.Size(180, 23);
            this.standInAreaSecondsTextBox.TabIndex = 4;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(10, 263);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Text = "MIN_OBJECT_CROWD";
            // 
            // minObjectCrowdTextBox
            // 
            this.minObjectCrowdTextBox.Location = new System.Drawing.Point(170, 259);
            this.minObjectCrowdTextBox.Name = "minObjectCrowdTextBox";
            this.minObjectCrowdTextBox.Size = new System.Drawing.Size(180, 23);
            this.minObjectCrowdTextBox.TabIndex = 5;
            // 
            // enablePlayAudioCheckBox
            // 
            this.enablePlayAudioCheckBox.AutoSize = true;
            this.enablePlayAudioCheckBox.Location = new System.Drawing.Point(10, 292);
            this.enablePlayAudioCheckBox.Name = "enablePlayAudioCheckBox";
            this.enablePlayAudioCheckBox.TabIndex = 6;
            this.enablePlayAudioCheckBox.Text = "PLAY_AUDIO_ALARM";
            this.enablePlayAudioCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(10, 326);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Text = "AUDIO_FILE";
            // 
            // audioPathTextBox
            // 
            this.audioPathTextBox.Location = new System.Drawing.Point(170, 322);
            this.audioPathTextBox.Name = "audioPathTextBox";
            this.audioPathTextBox.Size = new System.Drawing.Size(180, 23);
            this.audioPathTextBox.TabIndex = 7;
            // 
            // enableRecordCameraCheckBox
            // 
            this.enableRecordCameraCheckBox.AutoSize = true;
            this.enableRecordCameraCheckBox.Location = new System.Drawing.Point(10, 355);
            this.enableRecordCameraCheckBox.Name = "enableRecordCameraCheckBox";
            this.enableRecordCameraCheckBox.TabIndex = 8;
            this.enableRecordCameraCheckBox.Text = "RECORD_CAMERA";
            this.enableRecordCameraCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(10, 389);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Text = "RECORD_TIME_SECONDS";
            // 
            // recordTimeSecondsTextBox
            // 
            this.recordTimeSecondsTextBox.Location = new System.Drawing.Point(170, 385);
            this.recordTimeSecondsTextBox.Name = "recordTimeSecondsTextBox";
            this.recordTimeSecondsTextBox.Size = new System.Drawing.Size(180, 23);
            this.recordTimeSecondsTextBox.TabIndex = 9;
            // 
            // enableSendApiCheckBox
            // 
            this.enableSendApiCheckBox.AutoSize = true;
            this.enableSendApiCheckBox.Location = new System.Drawing.Point(10, 421);
            this.enableSendApiCheckBox.Name = "enableSendApiCheckBox";
            this.enableSendApiCheckBox.TabIndex = 10;
            this.enableSendApiCheckBox.Text = "SEND_API";
            this.enableSendApiCheckBox.UseVisualStyleBackColor = true;
            // 
            // sendApiSettingButton
            // 
            this.sendApiSettingButton.Location = new System.Drawing.Point(200, 418);
            this.sendApiSettingButton.Name = "sendApiSettingButton";
            this.sendApiSettingButton.Size = new System.Drawing.Size(150, 26);
            this.sendApiSettingButton.TabIndex = 11;
            this.sendApiSettingButton.Text = "API_LIST";
            // 
            // enableExecuteActionCheckBox
            // 
            this.enableExecuteActionCheckBox.AutoSize = true;
            this.enableExecuteActionCheckBox.Location = new System.Drawing.Point(10, 453);
            this.enableExecuteActionCheckBox.Name = "enableExecuteActionCheckBox";
            this.enableExecuteActionCheckBox.TabIndex = 12;
            this.enableExecuteActionCheckBox.Text = "EXECUTE_ACTION";
            this.enableExecuteActionCheckBox.UseVisualStyleBackColor = true;
            // 
            // executeActionSettingButton
            // 
            this.executeActionSettingButton.Location = new System.Drawing.Point(200, 450);
            this.executeActionSettingButton.Name = "executeActionSettingButton";
            this.executeActionSettingButton.Size = new System.Drawing.Size(150, 26);
            this.executeActionSettingButton.TabIndex = 13;
            this.executeActionSettingButton.Text = "SETTING_ACTION";
            // 
            // enableActiveSmartControlCheckBox
            // 
            this.enableActiveSmartControlCheckBox.AutoSize = true;
            this.enableActiveSmartControlCheckBox.Location = new System.Drawing.Point(10, 485);
            this.enableActiveSmartControlCheckBox.Name = "enableActiveSmartControlCheckBox";
            this.enableActiveSmartControlCheckBox.TabIndex = 14;
            this.enableActiveSmartControlCheckBox.Text = "ACTIVE_IO_CONTROL";
            this.enableActiveSmartControlCheckBox.UseVisualStyleBackColor = true;
            // 
            // smartControlListButton
            // 
            this.smartControlListButton.Location = new System.Drawing.Point(200, 482);
            this.smartControlListButton.Name = "smartControlListButton";
            this.smartControlListButton.Size = new System.Drawing.Size(150, 26);
            this.smartControlListButton.TabIndex = 15;
            this.smartControlListButton.Text = "SMART_CONTROL_LIST";
            // 
            // copyButton
            // 
            this.copyButton.Location = new System.Drawing.Point(10, 514);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(150, 26);
            this.copyButton.TabIndex = 16;
            this.copyButton.Text = "COPY";
            // 
            // settingPanel
            // 
            this.settingPanel.AutoScroll = true;
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel1);
            this.settingPanel.Controls.Add(this.nameTextBox);
            this.settingPanel.Controls.Add(this.activeAreaCheckBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel2);
            this.settingPanel.Controls.Add(this.behaviorsCheckedListBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel3);
            this.settingPanel.Controls.Add(this.accuracyPercentTextBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel4);
            this.settingPanel.Controls.Add(this.standInAreaSecondsTextBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel5);
            this.settingPanel.Controls.Add(this.minObjectCrowdTextBox);
            this.settingPanel.Controls.Add(this.enablePlayAudioCheckBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel6);
            this.settingPanel.Controls.Add(this.audioPathTextBox);
            this.settingPanel.Controls.Add(this.enableRecordCameraCheckBox);
            this.settingPanel.Controls.Add(this.settingSubGroupTitleLabel7);
            this.settingPanel.Controls.Add(this.recordTimeSecondsTextBox);
            this.settingPanel.Controls.Add(this.enableSendApiCheckBox);
            this.settingPanel.Controls.Add(this.sendApiSettingButton);
            this.settingPanel.Controls.Add(this.enableExecuteActionCheckBox);
            this.settingPanel.Controls.Add(this.executeActionSettingButton);
            this.settingPanel.Controls.Add(this.enableActiveSmartControlCheckBox);
            this.settingPanel.Controls.Add(this.smartControlListButton);
            this.settingPanel.Controls.Add(this.copyButton);
            this.settingPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.settingPanel.Location = new System.Drawing.Point(620, 0);
            this.settingPanel.Margin = new System.Windows.Forms.Padding(0);
            this.settingPanel.Name = "settingPanel";
            this.settingPanel.Size = new System.Drawing.Size(380, 560);
            this.settingPanel.TabIndex = 1;
            // 
            // ImageProcessingSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.viewContainerPanel);
            this.Controls.Add(this.settingPanel);
            this.Name = "ImageProcessingSettingUserControl";
            this.Size = new System.Drawing.Size(1000, 560);
            this.settingPanel.ResumeLayout(false);
            this.settingPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel viewContainerPanel;
        private CustomControls.BufferControls.BufferPanel settingPanel;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.CustomTextBox nameTextBox;
        private CustomControls.FormControls.SettingCheckBox activeAreaCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private System.Windows.Forms.CheckedListBox behaviorsCheckedListBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private CustomControls.FormControls.CustomTextBox accuracyPercentTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private CustomControls.FormControls.CustomTextBox standInAreaSecondsTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private CustomControls.FormControls.CustomTextBox minObjectCrowdTextBox;
        private CustomControls.FormControls.SettingCheckBox enablePlayAudioCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private CustomControls.FormControls.CustomTextBox audioPathTextBox;
        private CustomControls.FormControls.SettingCheckBox enableRecordCameraCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private CustomControls.FormControls.CustomTextBox recordTimeSecondsTextBox;
        private CustomControls.FormControls.SettingCheckBox enableSendApiCheckBox;
        private CustomControls.FormControls.SettingButton sendApiSettingButton;
        private CustomControls.FormControls.SettingCheckBox enableExecuteActionCheckBox;
        private CustomControls.FormControls.SettingButton executeActionSettingButton;
        private CustomControls.FormControls.SettingCheckBox enableActiveSmartControlCheckBox;
        private CustomControls.FormControls.SettingButton smartControlListButton;
        private CustomControls.FormControls.SettingButton copyButton;
    }
}
