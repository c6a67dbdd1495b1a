namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class SettingUseVAFromAnotherServerUserControl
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
            this.bufferPanel4 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.passwordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.usernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel5 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.httpEncodingCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel6 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.sendImageSizeCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.serverAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel4.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.bufferPanel6.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferPanel4
            // 
            this.bufferPanel4.Controls.Add(this.bufferPanel1);
            this.bufferPanel4.Controls.Add(this.bufferPanel3);
            this.bufferPanel4.Controls.Add(this.bufferPanel5);
            this.bufferPanel4.Controls.Add(this.bufferPanel6);
            this.bufferPanel4.Controls.Add(this.bufferPanel2);
            this.bufferPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel4.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel4.Name = "bufferPanel4";
            this.bufferPanel4.Padding = new System.Windows.Forms.Padding(5, 15, 5, 15);
            this.bufferPanel4.Size = new System.Drawing.Size(419, 365);
            this.bufferPanel4.TabIndex = 3;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.passwordTextBox);
            this.bufferPanel1.Controls.Add(this.settingSubGroupTitleLabel3);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel1.Location = new System.Drawing.Point(5, 177);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(409, 26);
            this.bufferPanel1.TabIndex = 3;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.passwordTextBox.IsFloat = false;
            this.passwordTextBox.IsNumeric = false;
            this.passwordTextBox.Location = new System.Drawing.Point(122, 0);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.PlaceHolder = "";
            this.passwordTextBox.Size = new System.Drawing.Size(287, 20);
            this.passwordTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(1, 3, 10, 0);
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(122, 26);
            this.settingSubGroupTitleLabel3.TabIndex = 0;
            this.settingSubGroupTitleLabel3.Text = "PASSWORD";
            // 
            // bufferPanel3
            // 
            this.bufferPanel3.Controls.Add(this.usernameTextBox);
            this.bufferPanel3.Controls.Add(this.settingSubGroupTitleLabel2);
            this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel3.Location = new System.Drawing.Point(5, 151);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(409, 26);
            this.bufferPanel3.TabIndex = 2;
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.usernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.usernameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usernameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.usernameTextBox.IsFloat = false;
            this.usernameTextBox.IsNumeric = false;
            this.usernameTextBox.Location = new System.Drawing.Point(122, 0);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.PlaceHolder = "";
            this.usernameTextBox.Size = new System.Drawing.Size(287, 20);
            this.usernameTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(122, 26);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "USERNAME";
            // 
            // bufferPanel5
            // 
            this.bufferPanel5.Controls.Add(this.httpEncodingCombobox);
            this.bufferPanel5.Controls.Add(this.settingSubGroupTitleLabel5);
            this.bufferPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel5.Location = new System.Drawing.Point(5, 133);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new System.Drawing.Size(409, 18);
            this.bufferPanel5.TabIndex = 4;
            this.bufferPanel5.Visible = false;
            // 
            // httpEncodingCombobox
            // 
            this.httpEncodingCombobox.AllText = null;
            this.httpEncodingCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.httpEncodingCombobox.DataSource = null;
            this.httpEncodingCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.httpEncodingCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.httpEncodingCombobox.IsCenterText = false;
            this.httpEncodingCombobox.IsMultiple = false;
            this.httpEncodingCombobox.Location = new System.Drawing.Point(122, 0);
            this.httpEncodingCombobox.Name = "httpEncodingCombobox";
            this.httpEncodingCombobox.NoneText = "";
            this.httpEncodingCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.httpEncodingCombobox.SelectedIndex = -1;
            this.httpEncodingCombobox.SelectedItems = null;
            this.httpEncodingCombobox.Size = new System.Drawing.Size(287, 18);
            this.httpEncodingCombobox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(122, 18);
            this.settingSubGroupTitleLabel5.TabIndex = 0;
            this.settingSubGroupTitleLabel5.Text = "Http encoding";
            // 
            // bufferPanel6
            // 
            this.bufferPanel6.Controls.Add(this.sendImageSizeCheckBox);
            this.bufferPanel6.Controls.Add(this.settingSubGroupTitleLabel6);
            this.bufferPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel6.Location = new System.Drawing.Point(5, 107);
            this.bufferPanel6.Name = "bufferPanel6";
            this.bufferPanel6.Size = new System.Drawing.Size(409, 26);
            this.bufferPanel6.TabIndex = 5;
            // 
            // sendImageSizeCheckBox
            // 
            this.sendImageSizeCheckBox.AutoSize = true;
            this.sendImageSizeCheckBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.sendImageSizeCheckBox.Location = new System.Drawing.Point(121, 4);
            this.sendImageSizeCheckBox.Name = "sendImageSizeCheckBox";
            this.sendImageSizeCheckBox.Size = new System.Drawing.Size(183, 17);
            this.sendImageSizeCheckBox.TabIndex = 1;
            this.sendImageSizeCheckBox.Text = "SEND_ORIGINAL_IMAGE_SIZE";
            this.sendImageSizeCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(116, 26);
            this.settingSubGroupTitleLabel6.TabIndex = 0;
            this.settingSubGroupTitleLabel6.Text = "IMAGE_SIZE";
            // 
            // bufferPanel2
            // 
            this.bufferPanel2.Controls.Add(this.settingSubGroupTitleLabel4);
            this.bufferPanel2.Controls.Add(this.serverAddressTextBox);
            this.bufferPanel2.Controls.Add(this.settingSubGroupTitleLabel1);
            this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferPanel2.Location = new System.Drawing.Point(5, 15);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(409, 92);
            this.bufferPanel2.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(122, 23);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(287, 69);
            this.settingSubGroupTitleLabel4.TabIndex = 2;
            this.settingSubGroupTitleLabel4.Text = "VA_FROM_ANOTHER_SERVER_PARAM_DESC";
            // 
            // serverAddressTextBox
            // 
            this.serverAddressTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.serverAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverAddressTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.serverAddressTextBox.IsFloat = false;
            this.serverAddressTextBox.IsNumeric = false;
            this.serverAddressTextBox.Location = new System.Drawing.Point(122, 0);
            this.serverAddressTextBox.Name = "serverAddressTextBox";
            this.serverAddressTextBox.PlaceHolder = "";
            this.serverAddressTextBox.Size = new System.Drawing.Size(287, 20);
            this.serverAddressTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(122, 92);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "SERVER_ADDRESS";
            // 
            // SettingUseVAFromAnotherServerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferPanel4);
            this.Name = "SettingUseVAFromAnotherServerUserControl";
            this.Size = new System.Drawing.Size(419, 365);
            this.bufferPanel4.ResumeLayout(false);
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel1.PerformLayout();
            this.bufferPanel3.ResumeLayout(false);
            this.bufferPanel3.PerformLayout();
            this.bufferPanel5.ResumeLayout(false);
            this.bufferPanel6.ResumeLayout(false);
            this.bufferPanel6.PerformLayout();
            this.bufferPanel2.ResumeLayout(false);
            this.bufferPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox serverAddressTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox usernameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel4;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox passwordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox httpEncodingCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox sendImageSizeCheckBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
    }
}
