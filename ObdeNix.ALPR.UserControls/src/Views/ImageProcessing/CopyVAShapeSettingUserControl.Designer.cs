namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    partial class CopyVAShapeSettingUserControl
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.cameraCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.areaCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cameraCombobox, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.areaCombobox, 3, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(543, 150);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(23, 48);
            this.settingSubGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(64, 16);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "CAMERA";
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(23, 80);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(44, 16);
            this.settingSubGroupTitleLabel2.TabIndex = 1;
            this.settingSubGroupTitleLabel2.Text = "AREA";
            // 
            // cameraCombobox
            // 
            this.cameraCombobox.AddNewItemText = null;
            this.cameraCombobox.AllText = null;
            this.cameraCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.cameraCombobox.DataSource = null;
            this.cameraCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cameraCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.cameraCombobox.IsCenterText = false;
            this.cameraCombobox.IsMultiple = false;
            this.cameraCombobox.Location = new System.Drawing.Point(128, 48);
            this.cameraCombobox.Name = "cameraCombobox";
            this.cameraCombobox.NoneText = "";
            this.cameraCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cameraCombobox.SelectedIndex = -1;
            this.cameraCombobox.SelectedItems = null;
            this.cameraCombobox.Size = new System.Drawing.Size(392, 21);
            this.cameraCombobox.TabIndex = 2;
            // 
            // areaCombobox
            // 
            this.areaCombobox.AddNewItemText = null;
            this.areaCombobox.AllText = null;
            this.areaCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.areaCombobox.DataSource = null;
            this.areaCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.areaCombobox.IsCenterText = false;
            this.areaCombobox.IsMultiple = false;
            this.areaCombobox.Location = new System.Drawing.Point(128, 80);
            this.areaCombobox.Name = "areaCombobox";
            this.areaCombobox.NoneText = "";
            this.areaCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.areaCombobox.SelectedIndex = -1;
            this.areaCombobox.SelectedItems = null;
            this.areaCombobox.Size = new System.Drawing.Size(392, 21);
            this.areaCombobox.TabIndex = 3;
            // 
            // CopyVAShapeSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CopyVAShapeSettingUserControl";
            this.Size = new System.Drawing.Size(543, 150);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.CustomCombobox cameraCombobox;
        private CustomControls.FormControls.CustomCombobox areaCombobox;
    }
}
