namespace ObdeNix.ALPR.UserControls.Views.Common {
    partial class ChangePassUserControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.newPassTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.oldPassTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.SuspendLayout();
            // 
            // newPassTextBox
            // 
            this.newPassTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.newPassTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newPassTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.newPassTextBox.Location = new System.Drawing.Point(104, 53);
            this.newPassTextBox.Name = "newPassTextBox";
            this.newPassTextBox.PasswordChar = '*';
            this.newPassTextBox.PlaceHolder = null;
            this.newPassTextBox.Size = new System.Drawing.Size(125, 20);
            this.newPassTextBox.TabIndex = 1;
            // 
            // oldPassTextBox
            // 
            this.oldPassTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.oldPassTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oldPassTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.oldPassTextBox.Location = new System.Drawing.Point(104, 18);
            this.oldPassTextBox.Name = "oldPassTextBox";
            this.oldPassTextBox.PasswordChar = '*';
            this.oldPassTextBox.PlaceHolder = null;
            this.oldPassTextBox.Size = new System.Drawing.Size(125, 20);
            this.oldPassTextBox.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(15, 55);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(67, 13);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "NEW_PASS";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(15, 20);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(63, 13);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "OLD_PASS";
            // 
            // ChangePassUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newPassTextBox);
            this.Controls.Add(this.oldPassTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel2);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Name = "ChangePassUserControl";
            this.Size = new System.Drawing.Size(300, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox oldPassTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox newPassTextBox;
    }
}
