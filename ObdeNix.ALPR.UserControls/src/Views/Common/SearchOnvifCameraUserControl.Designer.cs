namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class SearchOnvifCameraUserControl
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
            this.dataGridViewContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.SuspendLayout();
            // 
            // dataGridViewContainerPanel
            // 
            this.dataGridViewContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewContainerPanel.Name = "dataGridViewContainerPanel";
            this.dataGridViewContainerPanel.Size = new System.Drawing.Size(766, 476);
            this.dataGridViewContainerPanel.TabIndex = 3;
            // 
            // SearchOnvifCameraUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewContainerPanel);
            this.Name = "SearchOnvifCameraUserControl";
            this.Size = new System.Drawing.Size(766, 476);
            this.ResumeLayout(false);

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel dataGridViewContainerPanel;
    }
}
