namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    partial class APIAndServerSettingUserControl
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
            this.mainPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.activeWebServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.webServerPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.activeHttpsCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.httpsPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.httpsCertificateFileTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.httpsCertificatePasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.activeVirtualFTPServerCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.virtualFTPServerPortTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.proxyAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.proxyUsernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.proxyPasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingSubGroupTitleLabel9 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkInAPIsTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.settingSubGroupTitleLabel10 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkOutAPIsTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.isMasterCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel11 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.masterWebAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel12 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.slaveWebAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingGroupTitleLabel1
            // 
            this.settingGroupTitleLabel1.AutoSize = true;
            this.settingGroupTitleLabel1.Location = new System.Drawing.Point(10, 10);
            this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
            this.settingGroupTitleLabel1.Text = "WEB_SERVER";
            // 
            // activeWebServerCheckBox
            // 
            this.activeWebServerCheckBox.AutoSize = true;
            this.activeWebServerCheckBox.Location = new System.Drawing.Point(30, 40);
            this.activeWebServerCheckBox.Name = "activeWebServerCheckBox";
            this.activeWebServerCheckBox.TabIndex = 0;
            this.activeWebServerCheckBox.Text = "ACTIVE_WEB_SERVER";
            this.activeWebServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(30, 74);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Text = "PORT";
            // 
            // webServerPortTextBox
            // 
            this.webServerPortTextBox.Location = new System.Drawing.Point(250, 70);
            this.webServerPortTextBox.Name = "webServerPortTextBox";
            this.webServerPortTextBox.Size = new System.Drawing.Size(300, 23);
            this.webServerPortTextBox.TabIndex = 1;
            // 
            // activeHttpsCheckBox
            // 
            this.activeHttpsCheckBox.AutoSize = true;
            this.activeHttpsCheckBox.Location = new System.Drawing.Point(30, 103);
            this.activeHttpsCheckBox.Name = "activeHttpsCheckBox";
            this.activeHttpsCheckBox.TabIndex = 2;
            this.activeHttpsCheckBox.Text = "ACTIVE_HTTPS";
            this.activeHttpsCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(30, 137);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Text = "HTTPS_PORT";
            // 
            // httpsPortTextBox
            // 
            this.httpsPortTextBox.Location = new System.Drawing.Point(250, 133);
            this.httpsPortTextBox.Name = "httpsPortTextBox";
            this.httpsPortTextBox.Size = new System.Drawing.Size(300, 23);
            this.httpsPortTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.AutoSize = true;
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(30, 170);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Text = "HTTPS_CERTIFICATE_FILE";
            // 
            // httpsCertificateFileTextBox
            // 
            this.httpsCertificateFileTextBox.Location = new System.Drawing.Point(250, 166);
            this.httpsCertificateFileTextBox.Name = "httpsCertificateFileTextBox";
            this.httpsCertificateFileTextBox.Size = new System.Drawing.Size(300, 23);
            this.httpsCertificateFileTextBox.TabIndex = 4;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(30, 203);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Text = "HTTPS_CERTIFICATE_PASSWORD";
            // 
            // httpsCertificatePasswordTextBox
            // 
            this.httpsCertificatePasswordTextBox.Location = new System.Drawing.Point(250, 199);
            this.httpsCertificatePasswordTextBox.Name = "httpsCertificatePasswordTextBox";
            this.httpsCertificatePasswordTextBox.Size = new System.Drawing.Size(300, 23);
            this.httpsCertificatePasswordTextBox.TabIndex = 5;
            this.httpsCertificatePasswordTextBox.PasswordChar = '*';
            // 
            // settingGroupTitleLabel2
            // 
            this.settingGroupTitleLabel2.AutoSize = true;
            this.settingGroupTitleLabel2.Location = new System.Drawing.Point(10, 242);
            this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
            this.settingGroupTitleLabel2.Text = "VIRTUAL_FTP_SERVER";
            // 
            // activeVirtualFTPServerCheckBox
            // 
            this.activeVirtualFTPServerCheckBox.AutoSize = true;
            this.activeVirtualFTPServerCheckBox.Location = new System.Drawing.Point(30, 272);
            this.activeVirtualFTPServerCheckBox.Name = "activeVirtualFTPServerCheckBox";
            this.activeVirtualFTPServerCheckBox.TabIndex = 6;
            this.activeVirtualFTPServerCheckBox.Text = "ACTIVE_VIRTUAL_FTP_SERVER";
            this.activeVirtualFTPServerCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(30, 306);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Text = "PORT";
            // 
            // virtualFTPServerPortTextBox
            // 
            this.virtualFTPServerPortTextBox.Location = new System.Drawing.Point(250, 302);
            this.virtualFTPServerPortTextBox.Name = "virtualFTPServerPortTextBox";
            this.virtualFTPServerPortTextBox.Size = new System.Drawing.Size(300, 23);
            this.virtualFTPServerPortTextBox.TabIndex = 7;
            // 
            // settingGroupTitleLabel3
            // 
            this.settingGroupTitleLabel3.AutoSize = true;
            this.settingGroupTitleLabel3.Location = new System.Drawing.Point(10, 345);
            this.settingGroupTitleLabel3.Name = "settingGroupTitleLabel3";
            this.settingGroupTitleLabel3.Text = "PROXY";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(30, 379);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Text = "PROXY_ADDRESS";
            // 
            // proxyAddressTextBox
            // 
            this.proxyAddressTextBox.Location = new System.Drawing.Point(250, 375);
            this.proxyAddressTextBox.Name = "proxyAddressTextBox";
            this.proxyAddressTextBox.Size = new System.Drawing.Size(300, 23);
            this.proxyAddressTextBox.TabIndex = 8;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(30, 412);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Text = "USERNAME";
            // 
            // proxyUsernameTextBox
            // 
            this.proxyUsernameTextBox.Location = new System.Drawing.Point(250, 408);
            this.proxyUsernameTextBox.Name = "proxyUsernameTextBox";
            this.proxyUsernameTextBox.Size = new System.Drawing.Size(300, 23);
            this.proxyUsernameTextBox.TabIndex = 9;
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.AutoSize = true;
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(30, 445);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Text = "PASSWORD";
            // 
            // proxyPasswordTextBox
            // 
            this.proxyPasswordTextBox.Location = new System.Drawing.Point(250, 441);
            this.proxyPasswordTextBox.Name = "proxyPasswordTextBox";
            this.proxyPasswordTextBox.Size = new System.Drawing.Size(300, 23);
            this.proxyPasswordTextBox.TabIndex = 10;
            this.proxyPasswordTextBox.PasswordChar = '*';
            // 
            // settingGroupTitleLabel4
            // 
            this.settingGroupTitleLabel4.AutoSize = true;
            this.settingGroupTitleLabel4.Location = new System.Drawing.Point(10, 484);
            this.settingGroupTitleLabel4.Name = "settingGroupTitleLabel4";
            this.settingGroupTitleLabel4.Text = "CHECK_IN_API";
            // 
            // settingSubGroupTitleLabel9
            // 
            this.settingSubGroupTitleLabel9.AutoSize = true;
            this.settingSubGroupTitleLabel9.Location = new System.Drawing.Point(30, 518);
            this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
            this.settingSubGroupTitleLabel9.Text = "API_LIST";
            // 
            // checkInAPIsTextBox
            // 
            this.checkInAPIsTextBox.Location = new System.Drawing.Point(250, 514);
            this.checkInAPIsTextBox.Name = "checkInAPIsTextBox";
            this.checkInAPIsTextBox.Size = new System.Drawing.Size(450, 80);
            this.checkInAPIsTextBox.TabIndex = 11;
            this.checkInAPIsTextBox.Multiline = true;
            this.checkInAPIsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // settingGroupTitleLabel5
            // 
            this.settingGroupTitleLabel5.AutoSize = true;
            this.settingGroupTitleLabel5.Location = new System.Drawing.Point(10, 614);
            this.settingGroupTitleLabel5.Name = "settingGroupTitleLabel5";
            this.settingGroupTitleLabel5.Text = "CHECK_OUT_API";
            // 
            // settingSubGroupTitleLabel10
            // 
            this.settingSubGroupTitleLabel10.AutoSize = true;
            this.settingSubGroupTitleLabel10.Location = new System.Drawing.Point(30, 648);
            this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
            this.settingSubGroupTitleLabel10.Text = "API_LIST";
            // 
            // checkOutAPIsTextBox
            // 
            this.checkOutAPIsTextBox.Location = new System.Drawing.Point(250, 644);
            this.checkOutAPIsTextBox.Name = "checkOutAPIsTextBox";
            this.checkOutAPIsTextBox.Size = new System.Drawing.Size(450, 80);
            this.checkOutAPIsTextBox.TabIndex = 12;
            this.checkOutAPIsTextBox.Multiline = true;
            this.checkOutAPIsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // settingGroupTitleLabel6
            // 
            this.settingGroupTitleLabel6.AutoSize = true;
            this.settingGroupTitleLabel6.Location = new System.Drawing.Point(10, 744);
            this.settingGroupTitleLabel6.Name = "settingGroupTitleLabel6";
            this.settingGroupTitleLabel6.Text = "MASTER_SLAVE";
            // 
            // isMasterCheckBox
            // 
            this.isMasterCheckBox.AutoSize = true;
            this.isMasterCheckBox.Location = new System.Drawing.Point(30, 774);
            this.isMasterCheckBox.Name = "isMasterCheckBox";
            this.isMasterCheckBox.TabIndex = 13;
            this.isMasterCheckBox.Text = "IS_MASTER";
            this.isMasterCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel11
            // 
            this.settingSubGroupTitleLabel11.AutoSize = true;
            this.settingSubGroupTitleLabel11.Location = new System.Drawing.Point(30, 808);
            this.settingSubGroupTitleLabel11.Name = "settingSubGroupTitleLabel11";
            this.settingSubGroupTitleLabel11.Text = "MASTER_WEB_ADDRESS";
            // 
            // masterWebAddressTextBox
            // 
            this.masterWebAddressTextBox.Location = new System.Drawing.Point(250, 804);
            this.masterWebAddressTextBox.Name = "masterWebAddressTextBox";
            this.masterWebAddressTextBox.Size = new System.Drawing.Size(300, 23);
            this.masterWebAddressTextBox.TabIndex = 14;
            // 
            // settingSubGroupTitleLabel12
            // 
            this.settingSubGroupTitleLabel12.AutoSize = true;
            this.settingSubGroupTitleLabel12.Location = new System.Drawing.Point(30, 841);
            this.settingSubGroupTitleLabel12.Name = "settingSubGroupTitleLabel12";
            this.settingSubGroupTitleLabel12.Text = "SLAVE_WEB_ADDRESS";
            // 
            // slaveWebAddressTextBox
            // 
            this.slaveWebAddressTextBox.Location = new System.Drawing.Point(250, 837);
            this.slaveWebAddressTextBox.Name = "slaveWebAddressTextBox";
            this.slaveWebAddressTextBox.Size = new System.Drawing.Size(300, 23);
            this.slaveWebAddressTextBox.TabIndex = 15;
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel1);
            this.mainPanel.Controls.Add(this.activeWebServerCheckBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel1);
            this.mainPanel.Controls.Add(this.webServerPortTextBox);
            this.mainPanel.Controls.Add(this.activeHttpsCheckBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel2);
            this.mainPanel.Controls.Add(this.httpsPortTextBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel3);
            this.mainPanel.Controls.Add(this.httpsCertificateFileTextBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel4);
            this.mainPanel.Controls.Add(this.httpsCertificatePasswordTextBox);
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel2);
            this.mainPanel.Controls.Add(this.activeVirtualFTPServerCheckBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel5);
            this.mainPanel.Controls.Add(this.virtualFTPServerPortTextBox);
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel3);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel6);
            this.mainPanel.Controls.Add(this.proxyAddressTextBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel7);
            this.mainPanel.Controls.Add(this.proxyUsernameTextBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel8);
            this.mainPanel.Controls.Add(this.proxyPasswordTextBox);
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel4);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel9);
            this.mainPanel.Controls.Add(this.checkInAPIsTextBox);
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel5);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel10);
            this.mainPanel.Controls.Add(this.checkOutAPIsTextBox);
            this.mainPanel.Controls.Add(this.settingGroupTitleLabel6);
            this.mainPanel.Controls.Add(this.isMasterCheckBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel11);
            this.mainPanel.Controls.Add(this.masterWebAddressTextBox);
            this.mainPanel.Controls.Add(this.settingSubGroupTitleLabel12);
            this.mainPanel.Controls.Add(this.slaveWebAddressTextBox);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(800, 600);
            this.mainPanel.TabIndex = 0;
            // 
            // APIAndServerSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "APIAndServerSettingUserControl";
            this.Size = new System.Drawing.Size(800, 600);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private CustomControls.BufferControls.BufferPanel mainPanel;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel1;
        private CustomControls.FormControls.SettingCheckBox activeWebServerCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.CustomTextBox webServerPortTextBox;
        private CustomControls.FormControls.SettingCheckBox activeHttpsCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.CustomTextBox httpsPortTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private CustomControls.FormControls.CustomTextBox httpsCertificateFileTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private CustomControls.FormControls.CustomTextBox httpsCertificatePasswordTextBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel2;
        private CustomControls.FormControls.SettingCheckBox activeVirtualFTPServerCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private CustomControls.FormControls.CustomTextBox virtualFTPServerPortTextBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel3;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private CustomControls.FormControls.CustomTextBox proxyAddressTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private CustomControls.FormControls.CustomTextBox proxyUsernameTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private CustomControls.FormControls.CustomTextBox proxyPasswordTextBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel4;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
        private CustomControls.FormControls.CustomTextBox checkInAPIsTextBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel5;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
        private CustomControls.FormControls.CustomTextBox checkOutAPIsTextBox;
        private CustomControls.FormControls.SettingGroupTitleLabel settingGroupTitleLabel6;
        private CustomControls.FormControls.SettingCheckBox isMasterCheckBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel11;
        private CustomControls.FormControls.CustomTextBox masterWebAddressTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel12;
        private CustomControls.FormControls.CustomTextBox slaveWebAddressTextBox;
    }
}
