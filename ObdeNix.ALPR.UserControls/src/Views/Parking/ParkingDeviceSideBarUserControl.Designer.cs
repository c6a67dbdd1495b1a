namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    partial class ParkingDeviceSideBarUserControl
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
            this.hierachyContentPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // hierachyContentPanel
            // 
            this.hierachyContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierachyContentPanel.Location = new System.Drawing.Point(0, 0);
            this.hierachyContentPanel.Name = "hierachyContentPanel";
            this.hierachyContentPanel.Size = new System.Drawing.Size(484, 466);
            this.hierachyContentPanel.TabIndex = 0;
            // 
            // ParkingDeviceSideBarUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hierachyContentPanel);
            this.Name = "ParkingDeviceSideBarUserControl";
            this.Size = new System.Drawing.Size(484, 466);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel hierachyContentPanel;
    }
}
