namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackBookmarkInfoUserControl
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
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pickToButon = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel4 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.camerasCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.bufferPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.contentTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.fromDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.toDateTimePicker = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pickFromButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.bufferPanel3 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.cancelButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.label1 = new System.Windows.Forms.Label();
            this.saveButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.bufferPanel1.SuspendLayout();
            this.bufferPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.bufferPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 6;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.bufferTableLayoutPanel1.Controls.Add(this.panel2, 4, 2);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel3, 1, 4);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel4, 2, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel1, 2, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel2, 2, 4);
            this.bufferTableLayoutPanel1.Controls.Add(this.fromDateTimePicker, 3, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel5, 2, 2);
            this.bufferTableLayoutPanel1.Controls.Add(this.toDateTimePicker, 3, 2);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 4, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferPanel3, 2, 6);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 8;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(255, 253);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pickToButon);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(232, 38);
            this.panel2.Margin = new System.Windows.Forms.Padding(1, 4, 5, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(16, 16);
            this.panel2.TabIndex = 9;
            // 
            // pickToButon
            // 
            this.pickToButon.Actived = false;
            this.pickToButon.ActivedIcon = null;
            this.pickToButon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickToButon.HoverEvent = true;
            this.pickToButon.Icon = ObdeNix.ALPR.UserControls.Properties.Resources.pick_icon;
            this.pickToButon.IconText = null;
            this.pickToButon.Location = new System.Drawing.Point(0, 0);
            this.pickToButon.Margin = new System.Windows.Forms.Padding(0);
            this.pickToButon.Name = "pickToButon";
            this.pickToButon.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.pickToButon.Size = new System.Drawing.Size(16, 16);
            this.pickToButon.TabIndex = 0;
            this.pickToButon.Click += new System.EventHandler(this.pickToButon_Click);
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(5, 82);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(64, 26);
            this.settingSubGroupTitleLabel3.TabIndex = 2;
            this.settingSubGroupTitleLabel3.Text = "BOOKMARK_CONTENT";
            this.settingSubGroupTitleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(5, 10);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(64, 24);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "BOOKMARK_TIME";
            this.settingSubGroupTitleLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel4
            // 
            this.settingSubGroupTitleLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel4.Location = new System.Drawing.Point(75, 10);
            this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
            this.settingSubGroupTitleLabel4.Size = new System.Drawing.Size(29, 24);
            this.settingSubGroupTitleLabel4.TabIndex = 3;
            this.settingSubGroupTitleLabel4.Text = "FROM";
            this.settingSubGroupTitleLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(5, 58);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(64, 24);
            this.settingSubGroupTitleLabel2.TabIndex = 1;
            this.settingSubGroupTitleLabel2.Text = "BOOKMARK_CAMERAS";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bufferPanel1
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel1, 3);
            this.bufferPanel1.Controls.Add(this.camerasCombobox);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel1.Location = new System.Drawing.Point(75, 61);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(175, 18);
            this.bufferPanel1.TabIndex = 4;
            // 
            // camerasCombobox
            // 
            this.camerasCombobox.AllText = null;
            this.camerasCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.camerasCombobox.DataSource = null;
            this.camerasCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.camerasCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.camerasCombobox.IsCenterText = false;
            this.camerasCombobox.IsMultiple = true;
            this.camerasCombobox.Location = new System.Drawing.Point(0, 0);
            this.camerasCombobox.Name = "camerasCombobox";
            this.camerasCombobox.NoneText = "";
            this.camerasCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.camerasCombobox.SelectedIndex = -1;
            this.camerasCombobox.SelectedItems = null;
            this.camerasCombobox.Size = new System.Drawing.Size(175, 18);
            this.camerasCombobox.TabIndex = 0;
            // 
            // bufferPanel2
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel2, 3);
            this.bufferPanel2.Controls.Add(this.contentTextBox);
            this.bufferPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel2.Location = new System.Drawing.Point(75, 85);
            this.bufferPanel2.Name = "bufferPanel2";
            this.bufferPanel2.Size = new System.Drawing.Size(175, 121);
            this.bufferPanel2.TabIndex = 5;
            // 
            // contentTextBox
            // 
            this.contentTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.contentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.contentTextBox.IsFloat = false;
            this.contentTextBox.IsNumeric = false;
            this.contentTextBox.Location = new System.Drawing.Point(0, 0);
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = "contentTextBox";
            this.contentTextBox.PlaceHolder = "";
            this.contentTextBox.Size = new System.Drawing.Size(175, 121);
            this.contentTextBox.TabIndex = 0;
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
            this.fromDateTimePicker.DefaultTime = null;
            this.fromDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fromDateTimePicker.Location = new System.Drawing.Point(110, 13);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.ReadOnly = false;
            this.fromDateTimePicker.Size = new System.Drawing.Size(118, 18);
            this.fromDateTimePicker.TabIndex = 6;
            this.fromDateTimePicker.Value = null;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(75, 34);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(29, 24);
            this.settingSubGroupTitleLabel5.TabIndex = 3;
            this.settingSubGroupTitleLabel5.Text = "TO";
            this.settingSubGroupTitleLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.DateTimeFormat = "dd/MM/yyyy HH:mm:ss";
            this.toDateTimePicker.DefaultTime = null;
            this.toDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toDateTimePicker.Location = new System.Drawing.Point(110, 37);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.ReadOnly = false;
            this.toDateTimePicker.Size = new System.Drawing.Size(118, 18);
            this.toDateTimePicker.TabIndex = 7;
            this.toDateTimePicker.Value = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pickFromButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(232, 14);
            this.panel1.Margin = new System.Windows.Forms.Padding(1, 4, 5, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(16, 16);
            this.panel1.TabIndex = 8;
            // 
            // pickFromButton
            // 
            this.pickFromButton.Actived = false;
            this.pickFromButton.ActivedIcon = null;
            this.pickFromButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pickFromButton.HoverEvent = true;
            this.pickFromButton.Icon = ObdeNix.ALPR.UserControls.Properties.Resources.pick_icon;
            this.pickFromButton.IconText = null;
            this.pickFromButton.Location = new System.Drawing.Point(0, 0);
            this.pickFromButton.Margin = new System.Windows.Forms.Padding(0);
            this.pickFromButton.Name = "pickFromButton";
            this.pickFromButton.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.pickFromButton.Size = new System.Drawing.Size(16, 16);
            this.pickFromButton.TabIndex = 0;
            this.pickFromButton.Click += new System.EventHandler(this.pickFromButton_Click);
            // 
            // bufferPanel3
            // 
            this.bufferTableLayoutPanel1.SetColumnSpan(this.bufferPanel3, 2);
            this.bufferPanel3.Controls.Add(this.cancelButton);
            this.bufferPanel3.Controls.Add(this.label1);
            this.bufferPanel3.Controls.Add(this.saveButton);
            this.bufferPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel3.Location = new System.Drawing.Point(75, 217);
            this.bufferPanel3.Name = "bufferPanel3";
            this.bufferPanel3.Size = new System.Drawing.Size(153, 23);
            this.bufferPanel3.TabIndex = 10;
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.cancelButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.NORMAL;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Location = new System.Drawing.Point(73, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "CANCEL";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(63, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 23);
            this.label1.TabIndex = 2;
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.saveButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.SUCCESS;
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.saveButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(118)))), ((int)(((byte)(175)))));
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveButton.Location = new System.Drawing.Point(0, 0);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(63, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = "SAVE";
            this.saveButton.UseVisualStyleBackColor = false;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // PlaybackBookmarkInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Name = "PlaybackBookmarkInfoUserControl";
            this.Size = new System.Drawing.Size(255, 253);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.bufferPanel1.ResumeLayout(false);
            this.bufferPanel2.ResumeLayout(false);
            this.bufferPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.bufferPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox camerasCombobox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox contentTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker fromDateTimePicker;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomDateTimePicker toDateTimePicker;
        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton pickFromButton;
        private System.Windows.Forms.Panel panel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton pickToButon;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton cancelButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton saveButton;
        private System.Windows.Forms.Label label1;
    }
}
