namespace ObdeNix.ALPR.UserControls.Views.Setting {
    partial class SettingUserControl {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.settingNavContainerPanel = new System.Windows.Forms.Panel();
            this.settingNavHrPanel = new System.Windows.Forms.Panel();
            this.mainContentPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // settingNavContainerPanel
            // 
            this.settingNavContainerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingNavContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.settingNavContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.settingNavContainerPanel.Name = "settingNavContainerPanel";
            this.settingNavContainerPanel.Size = new System.Drawing.Size(156, 464);
            this.settingNavContainerPanel.TabIndex = 0;
            this.settingNavHrPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingNavHrPanel.Location = new System.Drawing.Point(156, 0);
            this.settingNavHrPanel.Name = "settingNavHrPanel";
            this.settingNavHrPanel.Size = new System.Drawing.Size(4, 464);
            this.settingNavHrPanel.TabIndex = 1;
            this.mainContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentPanel.Location = new System.Drawing.Point(160, 0);
            this.mainContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            this.mainContentPanel.Size = new System.Drawing.Size(582, 464);
            this.mainContentPanel.TabIndex = 2;
            // 
            // SettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Controls.Add(this.settingNavHrPanel);
            this.Controls.Add(this.settingNavContainerPanel);
            this.Name = "SettingUserControl";
            this.Size = new System.Drawing.Size(742, 464);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel settingNavContainerPanel;
        private System.Windows.Forms.Panel settingNavHrPanel;
        private System.Windows.Forms.Panel mainContentPanel;
    }
}
