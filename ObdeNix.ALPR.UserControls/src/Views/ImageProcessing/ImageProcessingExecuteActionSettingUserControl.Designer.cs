using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    partial class ImageProcessingExecuteActionSettingUserControl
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.enableTTSServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.speakContentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.speakWhenIdentifyngCustomerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.SuspendLayout();
            // 
            // enableTTSServerCheckBox
            // 
            this.enableTTSServerCheckBox.AutoSize = true;
            this.enableTTSServerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.enableTTSServerCheckBox.Location = new System.Drawing.Point(109, 47);
            this.enableTTSServerCheckBox.Name = "enableTTSServerCheckBox";
            this.enableTTSServerCheckBox.Size = new System.Drawing.Size(145, 17);
            this.enableTTSServerCheckBox.TabIndex = 0;
            this.enableTTSServerCheckBox.Text = "ENABLE_TTS_SERVER";
            this.enableTTSServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // speakContentTextBox
            // 
            this.speakContentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.speakContentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.speakContentTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.speakContentTextBox.IsFloat = false;
            this.speakContentTextBox.IsNumeric = false;
            this.speakContentTextBox.Location = new System.Drawing.Point(109, 82);
            this.speakContentTextBox.Multiline = true;
            this.speakContentTextBox.Name = "speakContentTextBox";
            this.speakContentTextBox.PlaceHolder = "";
            this.speakContentTextBox.Size = new System.Drawing.Size(311, 80);
            this.speakContentTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(26, 82);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(100, 13);
            this.settingSubGroupTitleLabel1.TabIndex = 2;
            this.settingSubGroupTitleLabel1.Text = "SPEAK_CONTENT";
            // 
            // speakWhenIdentifyngCustomerCheckBox
            // 
            this.speakWhenIdentifyngCustomerCheckBox.AutoSize = true;
            this.speakWhenIdentifyngCustomerCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.speakWhenIdentifyngCustomerCheckBox.Location = new System.Drawing.Point(109, 174);
            this.speakWhenIdentifyngCustomerCheckBox.Name = "speakWhenIdentifyngCustomerCheckBox";
            this.speakWhenIdentifyngCustomerCheckBox.Size = new System.Drawing.Size(242, 17);
            this.speakWhenIdentifyngCustomerCheckBox.TabIndex = 3;
            this.speakWhenIdentifyngCustomerCheckBox.Text = "SPEAK_WHEN_IDENTIFYING_CUSTOMER";
            this.speakWhenIdentifyngCustomerCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.settingGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(16, 15);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Size = new System.Drawing.Size(185, 17);
            this.settingGroupTitleLabel1.TabIndex = 4;
            this.settingGroupTitleLabel1.Text = "TTS_SERVER_SETTING";
            // 
            // ImageProcessingExecuteActionSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingGroupTitleLabel1);
            this.Controls.Add(this.speakWhenIdentifyngCustomerCheckBox);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Controls.Add(this.speakContentTextBox);
            this.Controls.Add(this.enableTTSServerCheckBox);
            this.Name = "ImageProcessingExecuteActionSettingUserControl";
            this.Size = new System.Drawing.Size(473, 267);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CustomControls.FormControls.SettingCheckBox enableTTSServerCheckBox;
        private CustomControls.FormControls.CustomTextBox speakContentTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.SettingCheckBox speakWhenIdentifyngCustomerCheckBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
    }
}
