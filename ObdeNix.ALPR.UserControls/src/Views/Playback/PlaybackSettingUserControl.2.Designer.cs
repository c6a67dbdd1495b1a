namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackSettingUserControl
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
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.playbackDataContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.playbackServerCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.label1 = new System.Windows.Forms.Label();
            this.addPBServerButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 3;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 5);
            this.bufferTableLayoutPanel1.Controls.Add(this.playbackDataContainerPanel, 1, 6);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 8;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(331, 350);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(23, 65);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(285, 25);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "PLAYBACK_DATE";
            this.settingSubGroupTitleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // playbackDataContainerPanel
            // 
            this.playbackDataContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playbackDataContainerPanel.Location = new System.Drawing.Point(23, 93);
            this.playbackDataContainerPanel.Name = "playbackDataContainerPanel";
            this.playbackDataContainerPanel.Size = new System.Drawing.Size(285, 244);
            this.playbackDataContainerPanel.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(23, 5);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(285, 20);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "PLAYBACK_SERVER";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.playbackServerCombobox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.addPBServerButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(23, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(285, 19);
            this.panel1.TabIndex = 3;
            // 
            // playbackServerCombobox
            // 
            this.playbackServerCombobox.AllText = null;
            this.playbackServerCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.playbackServerCombobox.DataSource = null;
            this.playbackServerCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playbackServerCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.playbackServerCombobox.IsCenterText = false;
            this.playbackServerCombobox.IsMultiple = false;
            this.playbackServerCombobox.Location = new System.Drawing.Point(0, 0);
            this.playbackServerCombobox.Name = "playbackServerCombobox";
            this.playbackServerCombobox.NoneText = "";
            this.playbackServerCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.playbackServerCombobox.SelectedIndex = -1;
            this.playbackServerCombobox.SelectedItems = null;
            this.playbackServerCombobox.Size = new System.Drawing.Size(261, 19);
            this.playbackServerCombobox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(261, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(5, 19);
            this.label1.TabIndex = 2;
            // 
            // addPBServerButton
            // 
            this.addPBServerButton.Actived = false;
            this.addPBServerButton.ActivedIcon = global::ObdeNix.ALPR.UserControls.Properties.Resources.add_new_hover_icon;
            this.addPBServerButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.addPBServerButton.HoverEvent = false;
            this.addPBServerButton.Icon = global::ObdeNix.ALPR.UserControls.Properties.Resources.add_new_icon;
            this.addPBServerButton.IconText = "";
            this.addPBServerButton.Location = new System.Drawing.Point(266, 0);
            this.addPBServerButton.Margin = new System.Windows.Forms.Padding(0);
            this.addPBServerButton.Name = "addPBServerButton";
            this.addPBServerButton.PaddingIcon = new System.Windows.Forms.Padding(0);
            this.addPBServerButton.Size = new System.Drawing.Size(19, 19);
            this.addPBServerButton.TabIndex = 1;
            this.addPBServerButton.Text = "+";
            // 
            // PlaybackSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Name = "PlaybackSettingUserControl";
            this.Size = new System.Drawing.Size(331, 350);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel playbackDataContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private System.Windows.Forms.Panel panel1;
        private CustomControls.FormControls.CustomCombobox playbackServerCombobox;
        private CustomControls.FormControls.IconButton addPBServerButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
