namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    partial class ParkingViewUserControl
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
            this.mainContentSplit = new System.Windows.Forms.SplitContainer();
            this.viewContainerPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mainContentSplit)).BeginInit();
            this.mainContentSplit.Panel2.SuspendLayout();
            this.mainContentSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainContentSplit
            // 
            this.mainContentSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentSplit.Location = new System.Drawing.Point(0, 0);
            this.mainContentSplit.Name = "mainContentSplit";
            // 
            // mainContentSplit.Panel2
            // 
            this.mainContentSplit.Panel2.Controls.Add(this.viewContainerPanel);
            this.mainContentSplit.Size = new System.Drawing.Size(828, 561);
            this.mainContentSplit.SplitterDistance = 276;
            this.mainContentSplit.TabIndex = 0;
            // 
            // viewContainerPanel
            // 
            this.viewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.viewContainerPanel.Name = "viewContainerPanel";
            this.viewContainerPanel.Size = new System.Drawing.Size(548, 561);
            this.viewContainerPanel.TabIndex = 0;
            // 
            // ParkingViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentSplit);
            this.Name = "ParkingViewUserControl";
            this.Size = new System.Drawing.Size(828, 561);
            this.mainContentSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentSplit)).EndInit();
            this.mainContentSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer mainContentSplit;
        private System.Windows.Forms.Panel viewContainerPanel;
    }
}
