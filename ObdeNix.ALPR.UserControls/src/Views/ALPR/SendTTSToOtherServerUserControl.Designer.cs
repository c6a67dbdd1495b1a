using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class SendTTSToOtherServerUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.settingButton1 = new SettingButton();
            this.noSpeakInThisComputerCheckBox = new SettingCheckBox();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // panel1
            //
            this.panel1.Controls.Add(this.settingButton1);
            this.panel1.Controls.Add(this.noSpeakInThisComputerCheckBox);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(639, 58);
            this.panel1.TabIndex = 0;
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 58);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(639, 555);
            this.flowLayoutPanel1.TabIndex = 1;
            this.flowLayoutPanel1.AutoScroll = true;
            //
            // settingButton1
            //
            this.settingButton1.FlatAppearance.BorderColor = Color.FromArgb(100, 100, 100);
            this.settingButton1.FlatStyle = FlatStyle.Flat;
            this.settingButton1.ForeColor = Color.FromArgb(210, 210, 210);
            this.settingButton1.Location = new Point(300, 16);
            this.settingButton1.Name = "settingButton1";
            this.settingButton1.Size = new Size(135, 26);
            this.settingButton1.TabIndex = 0;
            this.settingButton1.Text = "ADD_NEW_APP";
            this.settingButton1.AutoSize = true;
            this.settingButton1.UseVisualStyleBackColor = true;
            //
            // noSpeakInThisComputerCheckBox
            //
            this.noSpeakInThisComputerCheckBox.Location = new Point(10, 18);
            this.noSpeakInThisComputerCheckBox.Name = "noSpeakInThisComputerCheckBox";
            this.noSpeakInThisComputerCheckBox.TabIndex = 0;
            this.noSpeakInThisComputerCheckBox.Size = new Size(250, 26);
            this.noSpeakInThisComputerCheckBox.Text = "NO_SPEAK_IN_THIS_COMPUTER";
            //
            // SendTTSToOtherServerUserControl
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "SendTTSToOtherServerUserControl";
            this.Size = new Size(639, 613);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private SettingButton settingButton1;
        private SettingCheckBox noSpeakInThisComputerCheckBox;
    }
}
