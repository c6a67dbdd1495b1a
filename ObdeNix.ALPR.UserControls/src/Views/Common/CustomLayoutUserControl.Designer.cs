namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class CustomLayoutUserControl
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
            this.bufferTableLayoutPanel2 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.layoutRowTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.layoutColumnTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.laneNameLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.laneNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.errorMessageLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.bufferTableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 2;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 267F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferTableLayoutPanel2, 1, 0);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 1;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(963, 514);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // bufferTableLayoutPanel2
            // 
            this.bufferTableLayoutPanel2.ColumnCount = 3;
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.bufferTableLayoutPanel2.Controls.Add(this.settingSubGroupTitleLabel2, 1, 1);
            this.bufferTableLayoutPanel2.Controls.Add(this.layoutRowTextBox, 1, 2);
            this.bufferTableLayoutPanel2.Controls.Add(this.settingSubGroupTitleLabel3, 1, 4);
            this.bufferTableLayoutPanel2.Controls.Add(this.layoutColumnTextBox, 1, 5);
            this.bufferTableLayoutPanel2.Controls.Add(this.laneNameLabel, 1, 7);
            this.bufferTableLayoutPanel2.Controls.Add(this.laneNameTextBox, 1, 8);
            this.bufferTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel2.Location = new System.Drawing.Point(700, 4);
            this.bufferTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.bufferTableLayoutPanel2.Name = "bufferTableLayoutPanel2";
            this.bufferTableLayoutPanel2.RowCount = 10;
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel2.Size = new System.Drawing.Size(259, 506);
            this.bufferTableLayoutPanel2.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(3, 6);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(243, 22);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "LAYOUT_ROW";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutRowTextBox
            // 
            this.layoutRowTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.layoutRowTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutRowTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutRowTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.layoutRowTextBox.IsFloat = false;
            this.layoutRowTextBox.IsNumeric = true;
            this.layoutRowTextBox.Location = new System.Drawing.Point(7, 32);
            this.layoutRowTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.layoutRowTextBox.Name = "layoutRowTextBox";
            this.layoutRowTextBox.PlaceHolder = "";
            this.layoutRowTextBox.Size = new System.Drawing.Size(239, 22);
            this.layoutRowTextBox.TabIndex = 3;
            this.layoutRowTextBox.Text = "2";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(3, 65);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(243, 22);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "LAYOUT_COLUMN";
            this.settingSubGroupTitleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutColumnTextBox
            // 
            this.layoutColumnTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.layoutColumnTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutColumnTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutColumnTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.layoutColumnTextBox.IsFloat = false;
            this.layoutColumnTextBox.IsNumeric = true;
            this.layoutColumnTextBox.Location = new System.Drawing.Point(7, 91);
            this.layoutColumnTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.layoutColumnTextBox.Name = "layoutColumnTextBox";
            this.layoutColumnTextBox.PlaceHolder = "";
            this.layoutColumnTextBox.Size = new System.Drawing.Size(239, 22);
            this.layoutColumnTextBox.TabIndex = 5;
            this.layoutColumnTextBox.Text = "2";
            // 
            // laneNameLabel
            // 
            this.laneNameLabel.AutoSize = true;
            this.laneNameLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.laneNameLabel.Location = new System.Drawing.Point(6, 124);
            this.laneNameLabel.Name = "laneNameLabel";
            this.laneNameLabel.Size = new System.Drawing.Size(88, 16);
            this.laneNameLabel.TabIndex = 6;
            this.laneNameLabel.Text = "LANE_NAME";
            this.laneNameLabel.Visible = false;
            // 
            // laneNameTextBox
            // 
            this.laneNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.laneNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.laneNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.laneNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.laneNameTextBox.IsFloat = false;
            this.laneNameTextBox.IsNumeric = false;
            this.laneNameTextBox.Location = new System.Drawing.Point(6, 149);
            this.laneNameTextBox.Name = "laneNameTextBox";
            this.laneNameTextBox.PlaceHolder = "";
            this.laneNameTextBox.Size = new System.Drawing.Size(241, 22);
            this.laneNameTextBox.TabIndex = 7;
            this.laneNameTextBox.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mainPanel);
            this.panel1.Controls.Add(this.errorMessageLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(696, 514);
            this.panel1.TabIndex = 2;
            // 
            // mainPanel
            // 
            this.mainPanel.ColumnCount = 2;
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(1);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RowCount = 2;
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mainPanel.Size = new System.Drawing.Size(696, 514);
            this.mainPanel.TabIndex = 0;
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorMessageLabel.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.errorMessageLabel.Location = new System.Drawing.Point(0, 0);
            this.errorMessageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new System.Drawing.Size(696, 514);
            this.errorMessageLabel.TabIndex = 0;
            this.errorMessageLabel.Text = "settingGroupTitleLabel1";
            this.errorMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.errorMessageLabel.Visible = false;
            // 
            // CustomLayoutUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomLayoutUserControl";
            this.Size = new System.Drawing.Size(963, 514);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel2.ResumeLayout(false);
            this.bufferTableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox layoutRowTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox layoutColumnTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel mainPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingGroupTitleLabel errorMessageLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel laneNameLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox laneNameTextBox;
    }
}
