namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackServerInfoUserControl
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
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbServerNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbServerAddressTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbUsernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.pbPasswordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.localNetworkDriveCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.label1 = new System.Windows.Forms.Label();
            this.refreshButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 4;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbServerNameTextBox, 2, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbServerAddressTextBox, 2, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel3, 1, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbUsernameTextBox, 2, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel4, 1, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.pbPasswordTextBox, 2, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel5, 1, 9);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 2, 9);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 13;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(400, 300);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(23, 20);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(144, 23);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "PLAYBACK_SERVER_NAME";
            this.settingSubGroupTitleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbServerNameTextBox
            // 
            this.pbServerNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pbServerNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbServerNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbServerNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pbServerNameTextBox.IsFloat = false;
            this.pbServerNameTextBox.IsNumeric = false;
            this.pbServerNameTextBox.Location = new System.Drawing.Point(173, 23);
            this.pbServerNameTextBox.Name = "pbServerNameTextBox";
            this.pbServerNameTextBox.PlaceHolder = "";
            this.pbServerNameTextBox.Size = new System.Drawing.Size(204, 20);
            this.pbServerNameTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(23, 48);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(144, 23);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "PLAYBACK_WEBSERVER_ADDRESS";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbServerAddressTextBox
            // 
            this.pbServerAddressTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pbServerAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbServerAddressTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbServerAddressTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pbServerAddressTextBox.IsFloat = false;
            this.pbServerAddressTextBox.IsNumeric = false;
            this.pbServerAddressTextBox.Location = new System.Drawing.Point(173, 51);
            this.pbServerAddressTextBox.Name = "pbServerAddressTextBox";
            this.pbServerAddressTextBox.PlaceHolder = "";
            this.pbServerAddressTextBox.Size = new System.Drawing.Size(204, 20);
            this.pbServerAddressTextBox.TabIndex = 3;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(23, 76);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(144, 23);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "USERNAME";
            this.settingSubGroupTitleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbUsernameTextBox
            // 
            this.pbUsernameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pbUsernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbUsernameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbUsernameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pbUsernameTextBox.IsFloat = false;
            this.pbUsernameTextBox.IsNumeric = false;
            this.pbUsernameTextBox.Location = new System.Drawing.Point(173, 79);
            this.pbUsernameTextBox.Name = "pbUsernameTextBox";
            this.pbUsernameTextBox.PlaceHolder = "";
            this.pbUsernameTextBox.Size = new System.Drawing.Size(204, 20);
            this.pbUsernameTextBox.TabIndex = 5;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.AutoSize = true;
            this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(23, 104);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(144, 23);
            this.settingSubGroupTitleLabel4.TabIndex = 6;
            this.settingSubGroupTitleLabel4.Text = "PASSWORD";
            this.settingSubGroupTitleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbPasswordTextBox
            // 
            this.pbPasswordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pbPasswordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbPasswordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbPasswordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.pbPasswordTextBox.IsFloat = false;
            this.pbPasswordTextBox.IsNumeric = false;
            this.pbPasswordTextBox.Location = new System.Drawing.Point(173, 107);
            this.pbPasswordTextBox.Name = "pbPasswordTextBox";
            this.pbPasswordTextBox.PasswordChar = '*';
            this.pbPasswordTextBox.PlaceHolder = "";
            this.pbPasswordTextBox.Size = new System.Drawing.Size(204, 20);
            this.pbPasswordTextBox.TabIndex = 7;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(23, 132);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(144, 23);
            this.settingSubGroupTitleLabel5.TabIndex = 8;
            this.settingSubGroupTitleLabel5.Text = "LOCAL_NETWORK_DRIVE";
            this.settingSubGroupTitleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.localNetworkDriveCombobox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.refreshButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(173, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(204, 17);
            this.panel1.TabIndex = 9;
            // 
            // localNetworkDriveCombobox
            // 
            this.localNetworkDriveCombobox.AllText = null;
            this.localNetworkDriveCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.localNetworkDriveCombobox.DataSource = null;
            this.localNetworkDriveCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localNetworkDriveCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.localNetworkDriveCombobox.IsCenterText = false;
            this.localNetworkDriveCombobox.IsMultiple = false;
            this.localNetworkDriveCombobox.Location = new System.Drawing.Point(0, 0);
            this.localNetworkDriveCombobox.Name = "localNetworkDriveCombobox";
            this.localNetworkDriveCombobox.NoneText = "";
            this.localNetworkDriveCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.localNetworkDriveCombobox.SelectedIndex = -1;
            this.localNetworkDriveCombobox.SelectedItems = null;
            this.localNetworkDriveCombobox.Size = new System.Drawing.Size(186, 17);
            this.localNetworkDriveCombobox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(186, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(3, 17);
            this.label1.TabIndex = 2;
            // 
            // refreshButton
            // 
            this.refreshButton.Actived = false;
            this.refreshButton.ActivedIcon = null;
            this.refreshButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.refreshButton.HoverEvent = true;
            this.refreshButton.Icon = global::ObdeNix.ALPR.UserControls.Properties.Resources.refresh_icon;
            this.refreshButton.IconText = null;
            this.refreshButton.Location = new System.Drawing.Point(189, 0);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.refreshButton.Size = new System.Drawing.Size(15, 17);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // PlaybackServerInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Name = "PlaybackServerInfoUserControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox pbServerNameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox pbServerAddressTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox pbUsernameTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox pbPasswordTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox localNetworkDriveCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton refreshButton;
        private System.Windows.Forms.Label label1;
    }
}
