using ObdeNix.ALPR.UserControls.CustomControls.BufferControls;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class SidebarUserControl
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
            this.components = new System.ComponentModel.Container();
            this.scrollBarPanel = new BufferPanel(this.components);
            this.SuspendLayout();
            // 
            // scrollBarPanel
            // 
            this.scrollBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollBarPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollBarPanel.Name = "scrollBarPanel";
            this.scrollBarPanel.Size = new System.Drawing.Size(544, 1095);
            this.scrollBarPanel.TabIndex = 0;
            // 
            // SidebarUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollBarPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SidebarUserControl";
            this.Size = new System.Drawing.Size(544, 1095);
            this.ResumeLayout(false);
        }

        private BufferPanel scrollBarPanel;
    }
}
