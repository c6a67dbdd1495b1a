namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackTimeLineUserControl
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
            this.timeLineTooltipLabel = new System.Windows.Forms.Label();
            this.verticalLineSelectedTimeLabel = new System.Windows.Forms.Label();
            this.bufferPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.contentContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.titleContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.bufferPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timeLineTooltipLabel
            // 
            this.timeLineTooltipLabel.AutoSize = true;
            this.timeLineTooltipLabel.Location = new System.Drawing.Point(0, 0);
            this.timeLineTooltipLabel.Name = "timeLineTooltipLabel";
            this.timeLineTooltipLabel.Size = new System.Drawing.Size(49, 13);
            this.timeLineTooltipLabel.TabIndex = 1;
            this.timeLineTooltipLabel.Text = "10:10:10";
            this.timeLineTooltipLabel.Visible = false;
            // 
            // verticalLineSelectedTimeLabel
            // 
            this.verticalLineSelectedTimeLabel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.verticalLineSelectedTimeLabel.Location = new System.Drawing.Point(0, 0);
            this.verticalLineSelectedTimeLabel.Name = "verticalLineSelectedTimeLabel";
            this.verticalLineSelectedTimeLabel.Size = new System.Drawing.Size(1, 208);
            this.verticalLineSelectedTimeLabel.TabIndex = 2;
            this.verticalLineSelectedTimeLabel.Visible = false;
            // 
            // bufferPanel1
            // 
            this.bufferPanel1.Controls.Add(this.contentContainerPanel);
            this.bufferPanel1.Controls.Add(this.titleContainerPanel);
            this.bufferPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.bufferPanel1.Name = "bufferPanel1";
            this.bufferPanel1.Size = new System.Drawing.Size(520, 208);
            this.bufferPanel1.TabIndex = 3;
            // 
            // contentContainerPanel
            // 
            this.contentContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentContainerPanel.Location = new System.Drawing.Point(364, 0);
            this.contentContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.contentContainerPanel.Name = "contentContainerPanel";
            this.contentContainerPanel.Size = new System.Drawing.Size(156, 208);
            this.contentContainerPanel.TabIndex = 0;
            // 
            // titleContainerPanel
            // 
            this.titleContainerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.titleContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.titleContainerPanel.Name = "titleContainerPanel";
            this.titleContainerPanel.Size = new System.Drawing.Size(364, 208);
            this.titleContainerPanel.TabIndex = 0;
            // 
            // PlaybackTimeLineUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.timeLineTooltipLabel);
            this.Controls.Add(this.verticalLineSelectedTimeLabel);
            this.Controls.Add(this.bufferPanel1);
            this.Name = "PlaybackTimeLineUserControl";
            this.Size = new System.Drawing.Size(520, 208);
            this.bufferPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label timeLineTooltipLabel;
        private System.Windows.Forms.Label verticalLineSelectedTimeLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel bufferPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel contentContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel titleContainerPanel;
    }
}
