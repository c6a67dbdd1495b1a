using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class SettingDirectionUserControl
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.settingSubGroupTitleLabel1 = new SettingSubGroupTitleLabel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.priorityEnterCheckbox = new SettingCheckBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(599, 28);
            this.panel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.ImageAlign = ContentAlignment.TopLeft;
            this.settingSubGroupTitleLabel1.Location = new Point(0, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new Padding(5, 5, 2, 2);
            this.settingSubGroupTitleLabel1.Size = new Size(599, 28);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "CAMERA_POSITION";
            this.settingSubGroupTitleLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(599, 415);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.priorityEnterCheckbox);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(7, 5, 0, 0);
            this.panel3.Size = new Size(599, 33);
            this.panel3.TabIndex = 0;
            // 
            // priorityEnterCheckbox
            // 
            this.priorityEnterCheckbox.AutoSize = true;
            this.priorityEnterCheckbox.Dock = DockStyle.Left;
            this.priorityEnterCheckbox.ForeColor = Color.FromArgb(180, 180, 180);
            this.priorityEnterCheckbox.Location = new Point(7, 5);
            this.priorityEnterCheckbox.Name = "priorityEnterCheckbox";
            this.priorityEnterCheckbox.Size = new Size(232, 28);
            this.priorityEnterCheckbox.TabIndex = 0;
            this.priorityEnterCheckbox.Text = "PRIORITY_VEHICLE_ENTERING";
            this.priorityEnterCheckbox.UseVisualStyleBackColor = true;
            // 
            // SettingDirectionUserControl
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "SettingDirectionUserControl";
            this.Size = new Size(599, 476);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private Panel panel2;
        private Panel panel3;
        private SettingCheckBox priorityEnterCheckbox;
    }
}
