namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    partial class RenameUserControl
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

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.customTextBox1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.customTextBox1);
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5, 15, 7, 15);
            this.panel1.Size = new System.Drawing.Size(714, 150);
            this.panel1.TabIndex = 0;
            // 
            // customTextBox1
            // 
            this.customTextBox1.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.customTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customTextBox1.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.customTextBox1.IsFloat = false;
            this.customTextBox1.IsNumeric = false;
            this.customTextBox1.Location = new System.Drawing.Point(58, 15);
            this.customTextBox1.Name = "customTextBox1";
            this.customTextBox1.PlaceHolder = "";
            this.customTextBox1.Size = new System.Drawing.Size(649, 22);
            this.customTextBox1.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(5, 15);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 3, 7, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(53, 19);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "NAME";
            // 
            // RenameUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "RenameUserControl";
            this.Size = new System.Drawing.Size(714, 150);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox customTextBox1;
    }
}
