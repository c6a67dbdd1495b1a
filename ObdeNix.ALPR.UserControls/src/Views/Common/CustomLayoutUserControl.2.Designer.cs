namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class CustomLayoutUserControl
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
            this.bufferTableLayoutPanel1 = new CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.bufferTableLayoutPanel2 = new CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel2 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.layoutRowTextBox = new CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel3 = new CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.layoutColumnTextBox = new CustomControls.FormControls.CustomTextBox();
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
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.Controls.Add(this.bufferTableLayoutPanel2, 1, 0);
            this.bufferTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 1;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(722, 418);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // bufferTableLayoutPanel2
            // 
            this.bufferTableLayoutPanel2.ColumnCount = 3;
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.bufferTableLayoutPanel2.Controls.Add(this.settingSubGroupTitleLabel2, 1, 1);
            this.bufferTableLayoutPanel2.Controls.Add(this.layoutRowTextBox, 1, 2);
            this.bufferTableLayoutPanel2.Controls.Add(this.settingSubGroupTitleLabel3, 1, 4);
            this.bufferTableLayoutPanel2.Controls.Add(this.layoutColumnTextBox, 1, 5);
            this.bufferTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel2.Location = new System.Drawing.Point(525, 3);
            this.bufferTableLayoutPanel2.Name = "bufferTableLayoutPanel2";
            this.bufferTableLayoutPanel2.RowCount = 7;
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel2.Size = new System.Drawing.Size(194, 412);
            this.bufferTableLayoutPanel2.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(2, 5);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(182, 18);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "LAYOUT_ROW";
            this.settingSubGroupTitleLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutRowTextBox
            // 
            this.layoutRowTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.layoutRowTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutRowTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutRowTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.layoutRowTextBox.IsFloat = false;
            this.layoutRowTextBox.IsNumeric = true;
            this.layoutRowTextBox.Location = new System.Drawing.Point(5, 26);
            this.layoutRowTextBox.Name = "layoutRowTextBox";
            this.layoutRowTextBox.PlaceHolder = "";
            this.layoutRowTextBox.Size = new System.Drawing.Size(179, 20);
            this.layoutRowTextBox.TabIndex = 3;
            this.layoutRowTextBox.Text = "2";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(2, 53);
            this.settingSubGroupTitleLabel3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(182, 18);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "LAYOUT_COLUMN";
            this.settingSubGroupTitleLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // layoutColumnTextBox
            // 
            this.layoutColumnTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.layoutColumnTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.layoutColumnTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutColumnTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.layoutColumnTextBox.IsFloat = false;
            this.layoutColumnTextBox.IsNumeric = true;
            this.layoutColumnTextBox.Location = new System.Drawing.Point(5, 74);
            this.layoutColumnTextBox.Name = "layoutColumnTextBox";
            this.layoutColumnTextBox.PlaceHolder = "";
            this.layoutColumnTextBox.Size = new System.Drawing.Size(179, 20);
            this.layoutColumnTextBox.TabIndex = 5;
            this.layoutColumnTextBox.Text = "2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mainPanel);
            this.panel1.Controls.Add(this.errorMessageLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(522, 418);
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
            this.mainPanel.Size = new System.Drawing.Size(522, 418);
            this.mainPanel.TabIndex = 0;
            // 
            // errorMessageLabel
            // 
            this.errorMessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorMessageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.errorMessageLabel.Location = new System.Drawing.Point(0, 0);
            this.errorMessageLabel.Name = "errorMessageLabel";
            this.errorMessageLabel.Size = new System.Drawing.Size(522, 418);
            this.errorMessageLabel.TabIndex = 0;
            this.errorMessageLabel.Text = "settingGroupTitleLabel1";
            this.errorMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.errorMessageLabel.Visible = false;
            // 
            // CustomLayoutUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomLayoutUserControl";
            this.Size = new System.Drawing.Size(722, 418);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel2.ResumeLayout(false);
            this.bufferTableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel2;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.CustomTextBox layoutRowTextBox;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private CustomControls.FormControls.CustomTextBox layoutColumnTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel mainPanel;
        private CustomControls.FormControls.SettingGroupTitleLabel errorMessageLabel;
    }
}
