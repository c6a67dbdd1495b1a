namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackExportUserControl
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
            this.exportProcessPanel = new System.Windows.Forms.TableLayoutPanel();
            this.exportCameraNameLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.exportTimeLinePanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.extendButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cancelExportButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.logContainerPanel = new System.Windows.Forms.Panel();
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.bufferPanel5 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.videoBitrateCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel8 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel4 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.videoFPSCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.videoSizeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pickToButon = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.camerasCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.fromDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.toDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pickFromButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.saveButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.exportLocationsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.exportProcessPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.bufferPanel5.SuspendLayout();
            this.bufferPanel4.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportProcessPanel
            // 
            this.exportProcessPanel.ColumnCount = 3;
            this.exportProcessPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.exportProcessPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.exportProcessPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.exportProcessPanel.Controls.Add(this.exportCameraNameLabel, 1, 1);
            this.exportProcessPanel.Controls.Add(this.exportTimeLinePanel, 1, 3);
            this.exportProcessPanel.Controls.Add(this.panel3, 1, 7);
            this.exportProcessPanel.Controls.Add(this.logContainerPanel, 1, 5);
            this.exportProcessPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportProcessPanel.Location = new System.Drawing.Point(0, 0);
            this.exportProcessPanel.Name = "exportProcessPanel";
            this.exportProcessPanel.RowCount = 9;
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.exportProcessPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.exportProcessPanel.Size = new System.Drawing.Size(647, 368);
            this.exportProcessPanel.TabIndex = 0;
            this.exportProcessPanel.Visible = false;
            // 
            // exportCameraNameLabel
            // 
            this.exportCameraNameLabel.AutoSize = true;
            this.exportCameraNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportCameraNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.exportCameraNameLabel.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.exportCameraNameLabel.Location = new System.Drawing.Point(18, 10);
            this.exportCameraNameLabel.Name = "exportCameraNameLabel";
            this.exportCameraNameLabel.Size = new System.Drawing.Size(611, 23);
            this.exportCameraNameLabel.TabIndex = 0;
            this.exportCameraNameLabel.Text = "EXPORT_VIDEO_PROCESS";
            this.exportCameraNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exportTimeLinePanel
            // 
            this.exportTimeLinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportTimeLinePanel.Location = new System.Drawing.Point(18, 56);
            this.exportTimeLinePanel.Name = "exportTimeLinePanel";
            this.exportTimeLinePanel.Size = new System.Drawing.Size(611, 44);
            this.exportTimeLinePanel.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.extendButton);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.cancelExportButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(18, 331);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(611, 24);
            this.panel3.TabIndex = 3;
            // 
            // extendButton
            // 
            this.extendButton.BackColor = System.Drawing.Color.FromArgb(31, 118, 175);
            this.extendButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.SUCCESS;
            this.extendButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.extendButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(31, 118, 175);
            this.extendButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.extendButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.extendButton.Location = new System.Drawing.Point(430, 0);
            this.extendButton.Name = "extendButton";
            this.extendButton.Size = new System.Drawing.Size(87, 24);
            this.extendButton.TabIndex = 1;
            this.extendButton.Text = "EXTEND";
            this.extendButton.UseVisualStyleBackColor = false;
            this.extendButton.Click += new System.EventHandler(this.extendButton_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(517, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 24);
            this.label1.TabIndex = 2;
            // 
            // cancelExportButton
            // 
            this.cancelExportButton.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.cancelExportButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.DARK;
            this.cancelExportButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelExportButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.cancelExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelExportButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.cancelExportButton.Location = new System.Drawing.Point(527, 0);
            this.cancelExportButton.Name = "cancelExportButton";
            this.cancelExportButton.Size = new System.Drawing.Size(84, 24);
            this.cancelExportButton.TabIndex = 0;
            this.cancelExportButton.Text = "CANCEL";
            this.cancelExportButton.UseVisualStyleBackColor = false;
            this.cancelExportButton.Click += new System.EventHandler(this.cancelExportButton_Click);
            // 
            // logContainerPanel
            // 
            this.logContainerPanel.AutoScroll = true;
            this.logContainerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.logContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logContainerPanel.Location = new System.Drawing.Point(18, 113);
            this.logContainerPanel.Name = "logContainerPanel";
            this.logContainerPanel.Size = new System.Drawing.Size(611, 202);
            this.logContainerPanel.TabIndex = 4;
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 6;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel5, 2, 11);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel8, 1, 11);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel4, 2, 9);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel2, 2, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel7, 1, 9);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel6, 1, 7);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel3, 1, 13);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel2, 4, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel1, 2, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.fromDateTimePicker, 2, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.toDateTimePicker, 2, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 4, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel3, 2, 15);
            this.bufferTableLayoutPanel1.Controls.Add(this.exportLocationsPanel, 2, 13);
            this.bufferTableLayoutPanel1.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 17;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(647, 368);
            this.bufferTableLayoutPanel1.TabIndex = 1;
            // 
            // bufferPanel5
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel5, 3);
            this.bufferPanel5.Controls.Add(this.videoBitrateCombobox);
            this.bufferPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel5.Location = new System.Drawing.Point(124, 167);
            this.bufferPanel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bufferPanel5.Name = "bufferPanel5";
            this.bufferPanel5.Size = new System.Drawing.Size(513, 23);
            this.bufferPanel5.TabIndex = 18;
            // 
            // videoBitrateCombobox
            // 
            this.videoBitrateCombobox.AddNewItemText = null;
            this.videoBitrateCombobox.AllText = null;
            this.videoBitrateCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.videoBitrateCombobox.DataSource = null;
            this.videoBitrateCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoBitrateCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.videoBitrateCombobox.IsCenterText = false;
            this.videoBitrateCombobox.IsError = false;
            this.videoBitrateCombobox.IsMultiple = false;
            this.videoBitrateCombobox.Location = new System.Drawing.Point(0, 0);
            this.videoBitrateCombobox.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.videoBitrateCombobox.Name = "videoBitrateCombobox";
            this.videoBitrateCombobox.NoneText = "";
            this.videoBitrateCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.videoBitrateCombobox.SelectedIndex = -1;
            this.videoBitrateCombobox.SelectedItems = null;
            this.videoBitrateCombobox.Size = new System.Drawing.Size(513, 23);
            this.videoBitrateCombobox.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel8
            // 
            this.settingSubGroupTitleLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel8.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel8.Location = new System.Drawing.Point(7, 167);
            this.settingSubGroupTitleLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
            this.settingSubGroupTitleLabel8.Size = new System.Drawing.Size(109, 23);
            this.settingSubGroupTitleLabel8.TabIndex = 17;
            this.settingSubGroupTitleLabel8.Text = "EXPORT_VIDEO_BITRATE";
            this.settingSubGroupTitleLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bufferPanel4
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel4, 3);
            this.bufferPanel4.Controls.Add(this.videoFPSCombobox);
            this.bufferPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel4.Location = new System.Drawing.Point(124, 136);
            this.bufferPanel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bufferPanel4.Name = "bufferPanel4";
            this.bufferPanel4.Size = new System.Drawing.Size(513, 23);
            this.bufferPanel4.TabIndex = 16;
            // 
            // videoFPSCombobox
            // 
            this.videoFPSCombobox.AddNewItemText = null;
            this.videoFPSCombobox.AllText = null;
            this.videoFPSCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.videoFPSCombobox.DataSource = null;
            this.videoFPSCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoFPSCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.videoFPSCombobox.IsCenterText = false;
            this.videoFPSCombobox.IsError = false;
            this.videoFPSCombobox.IsMultiple = false;
            this.videoFPSCombobox.Location = new System.Drawing.Point(0, 0);
            this.videoFPSCombobox.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.videoFPSCombobox.Name = "videoFPSCombobox";
            this.videoFPSCombobox.NoneText = "";
            this.videoFPSCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.videoFPSCombobox.SelectedIndex = -1;
            this.videoFPSCombobox.SelectedItems = null;
            this.videoFPSCombobox.Size = new System.Drawing.Size(513, 23);
            this.videoFPSCombobox.TabIndex = 0;
            // 
            // bufferPanel2
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel2, 3);
            this.bufferPanel2.Controls.Add(this.videoSizeCombobox);
            this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel2.Location = new System.Drawing.Point(124, 105);
            this.bufferPanel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(513, 23);
            this.bufferPanel2.TabIndex = 15;
            // 
            // videoSizeCombobox
            // 
            this.videoSizeCombobox.AddNewItemText = null;
            this.videoSizeCombobox.AllText = null;
            this.videoSizeCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.videoSizeCombobox.DataSource = null;
            this.videoSizeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoSizeCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.videoSizeCombobox.IsCenterText = false;
            this.videoSizeCombobox.IsError = false;
            this.videoSizeCombobox.IsMultiple = false;
            this.videoSizeCombobox.Location = new System.Drawing.Point(0, 0);
            this.videoSizeCombobox.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.videoSizeCombobox.Name = "videoSizeCombobox";
            this.videoSizeCombobox.NoneText = "";
            this.videoSizeCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.videoSizeCombobox.SelectedIndex = -1;
            this.videoSizeCombobox.SelectedItems = null;
            this.videoSizeCombobox.Size = new System.Drawing.Size(513, 23);
            this.videoSizeCombobox.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(7, 136);
            this.settingSubGroupTitleLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(109, 23);
            this.settingSubGroupTitleLabel7.TabIndex = 14;
            this.settingSubGroupTitleLabel7.Text = "EXPORT_VIDEO_FPS";
            this.settingSubGroupTitleLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(7, 105);
            this.settingSubGroupTitleLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(109, 23);
            this.settingSubGroupTitleLabel6.TabIndex = 13;
            this.settingSubGroupTitleLabel6.Text = "EXPORT_VIDEO_SIZE";
            this.settingSubGroupTitleLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(7, 198);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(109, 24);
            this.settingSubGroupTitleLabel3.TabIndex = 11;
            this.settingSubGroupTitleLabel3.Text = "EXPORT_OUTPUT_FOLDER";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pickToButon);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(613, 44);
            this.panel2.Margin = new System.Windows.Forms.Padding(1, 1, 7, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(21, 21);
            this.panel2.TabIndex = 9;
            // 
            // pickToButon
            // 
            this.pickToButon.Actived = false;
            this.pickToButon.ActivedIcon = null;
            this.pickToButon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickToButon.HoverEvent = true;
            this.pickToButon.Icon = ObdeNix.ALPR.UserControls.Properties.Resources.pick_icon;
            this.pickToButon.IconSize = 0;
            this.pickToButon.IconText = null;
            this.pickToButon.Location = new System.Drawing.Point(0, 0);
            this.pickToButon.Margin = new System.Windows.Forms.Padding(0);
            this.pickToButon.Name = "pickToButon";
            this.pickToButon.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.pickToButon.Size = new System.Drawing.Size(21, 21);
            this.pickToButon.TabIndex = 0;
            this.pickToButon.Click += new System.EventHandler(this.pickToButon_Click);
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(7, 74);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(109, 23);
            this.settingSubGroupTitleLabel2.TabIndex = 1;
            this.settingSubGroupTitleLabel2.Text = "BOOKMARK_CAMERAS";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bufferPanel1
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel1, 3);
            this.bufferPanel1.Controls.Add(this.camerasCombobox);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel1.Location = new System.Drawing.Point(124, 74);
            this.bufferPanel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(513, 23);
            this.bufferPanel1.TabIndex = 4;
            // 
            // camerasCombobox
            // 
            this.camerasCombobox.AddNewItemText = null;
            this.camerasCombobox.AllText = null;
            this.camerasCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.camerasCombobox.DataSource = null;
            this.camerasCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.camerasCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.camerasCombobox.IsCenterText = false;
            this.camerasCombobox.IsError = false;
            this.camerasCombobox.IsMultiple = true;
            this.camerasCombobox.Location = new System.Drawing.Point(0, 0);
            this.camerasCombobox.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
            this.camerasCombobox.Name = "camerasCombobox";
            this.camerasCombobox.NoneText = "";
            this.camerasCombobox.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.camerasCombobox.SelectedIndex = -1;
            this.camerasCombobox.SelectedItems = null;
            this.camerasCombobox.Size = new System.Drawing.Size(513, 23);
            this.camerasCombobox.TabIndex = 0;
            // 
            // fromDateTimePicker
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.fromDateTimePicker, 2);
            this.fromDateTimePicker.DateTimeFormat = "HH:mm:ss";
            this.fromDateTimePicker.DefaultTime = null;
            this.fromDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fromDateTimePicker.Location = new System.Drawing.Point(125, 12);
            this.fromDateTimePicker.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.ReadOnly = false;
            this.fromDateTimePicker.Size = new System.Drawing.Size(482, 23);
            this.fromDateTimePicker.TabIndex = 6;
            this.fromDateTimePicker.Value = null;
            // 
            // toDateTimePicker
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.toDateTimePicker, 2);
            this.toDateTimePicker.DateTimeFormat = "HH:mm:ss";
            this.toDateTimePicker.DefaultTime = null;
            this.toDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toDateTimePicker.Location = new System.Drawing.Point(125, 43);
            this.toDateTimePicker.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.ReadOnly = false;
            this.toDateTimePicker.Size = new System.Drawing.Size(482, 23);
            this.toDateTimePicker.TabIndex = 7;
            this.toDateTimePicker.Value = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pickFromButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(613, 13);
            this.panel1.Margin = new System.Windows.Forms.Padding(1, 1, 7, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(21, 21);
            this.panel1.TabIndex = 8;
            // 
            // pickFromButton
            // 
            this.pickFromButton.Actived = false;
            this.pickFromButton.ActivedIcon = null;
            this.pickFromButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickFromButton.HoverEvent = true;
            this.pickFromButton.Icon = ObdeNix.ALPR.UserControls.Properties.Resources.pick_icon;
            this.pickFromButton.IconSize = 0;
            this.pickFromButton.IconText = null;
            this.pickFromButton.Location = new System.Drawing.Point(0, 0);
            this.pickFromButton.Margin = new System.Windows.Forms.Padding(0);
            this.pickFromButton.Name = "pickFromButton";
            this.pickFromButton.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.pickFromButton.Size = new System.Drawing.Size(21, 21);
            this.pickFromButton.TabIndex = 0;
            this.pickFromButton.Click += new System.EventHandler(this.pickFromButton_Click);
            // 
            // bufferPanel3
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel3, 3);
            this.bufferPanel3.Controls.Add(this.saveButton);
            this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel3.Location = new System.Drawing.Point(124, 236);
            this.bufferPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(513, 28);
            this.bufferPanel3.TabIndex = 10;
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(31, 118, 175);
            this.saveButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.SUCCESS;
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(31, 118, 175);
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.saveButton.Location = new System.Drawing.Point(0, 0);
            this.saveButton.Margin = new System.Windows.Forms.Padding(4);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(513, 28);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "EXPORT_VIDEO";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // exportLocationsPanel
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.exportLocationsPanel, 3);
            this.exportLocationsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportLocationsPanel.Location = new System.Drawing.Point(123, 198);
            this.exportLocationsPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.exportLocationsPanel.Name = "exportLocationsPanel";
            this.exportLocationsPanel.Padding = new System.Windows.Forms.Padding(1);
            this.exportLocationsPanel.Size = new System.Drawing.Size(515, 24);
            this.exportLocationsPanel.TabIndex = 12;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel5, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 15);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.bufferTableLayoutPanel1.SetRowSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(114, 48);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.tableLayoutPanel1.SetRowSpan(this.settingSubGroupTitleLabel1, 2);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(72, 48);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "BOOKMARK_TIME";
            this.settingSubGroupTitleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(72, 0);
            this.settingSubGroupTitleLabel4.Margin = new System.Windows.Forms.Padding(0);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(42, 24);
            this.settingSubGroupTitleLabel4.TabIndex = 3;
            this.settingSubGroupTitleLabel4.Text = "FROM";
            this.settingSubGroupTitleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(72, 24);
            this.settingSubGroupTitleLabel5.Margin = new System.Windows.Forms.Padding(0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(42, 24);
            this.settingSubGroupTitleLabel5.TabIndex = 3;
            this.settingSubGroupTitleLabel5.Text = "TO";
            this.settingSubGroupTitleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PlaybackExportUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Controls.Add(this.exportProcessPanel);
            this.Name = "PlaybackExportUserControl";
            this.Size = new System.Drawing.Size(647, 368);
            this.Load += new System.EventHandler(this.PlaybackExportUserControl_Load);
            this.exportProcessPanel.ResumeLayout(false);
            this.exportProcessPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferPanel5.ResumeLayout(false);
            this.bufferPanel4.ResumeLayout(false);
            this.bufferPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.bufferPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.bufferPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton pickToButon;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox camerasCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker fromDateTimePicker;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker toDateTimePicker;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton pickFromButton;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton saveButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private System.Windows.Forms.Panel exportLocationsPanel;
        private System.Windows.Forms.TableLayoutPanel exportProcessPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel exportCameraNameLabel;
        private System.Windows.Forms.Panel exportTimeLinePanel;
        private System.Windows.Forms.Panel panel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton cancelExportButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton extendButton;
        private System.Windows.Forms.Label label1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox videoSizeCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox videoFPSCombobox;
        private System.Windows.Forms.Panel logContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel5;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox videoBitrateCombobox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
