namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class ALPRViewUserControl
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
            this.mainContentSplit.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentSplit.Name = "mainContentSplit";
            // 
            // mainContentSplit.Panel2
            // 
            this.mainContentSplit.Panel2.Controls.Add(this.viewContainerPanel);
            this.mainContentSplit.Size = new System.Drawing.Size(852, 506);
            this.mainContentSplit.SplitterDistance = 260;
            this.mainContentSplit.TabIndex = 0;
            // 
            // viewContainerPanel
            // 
            this.viewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.viewContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.viewContainerPanel.Name = "viewContainerPanel";
            this.viewContainerPanel.Size = new System.Drawing.Size(588, 506);
            this.viewContainerPanel.TabIndex = 0;
            // 
            // ALPRViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentSplit);
            this.Name = "ALPRViewUserControl";
            this.Size = new System.Drawing.Size(852, 506);
            this.mainContentSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentSplit)).EndInit();
            this.mainContentSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer mainContentSplit;
        private System.Windows.Forms.Panel viewContainerPanel;
    }
}
