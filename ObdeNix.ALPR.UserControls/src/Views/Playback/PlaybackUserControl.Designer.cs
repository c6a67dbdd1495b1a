namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackUserControl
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
            this.mainContentSplit = new System.Windows.Forms.SplitContainer();
            this.viewContainerPanel = new System.Windows.Forms.Panel();
            this.controlsPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.speedCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.playButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.timeLineContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentSplit)).BeginInit();
            this.mainContentSplit.Panel2.SuspendLayout();
            this.mainContentSplit.SuspendLayout();
            this.controlsPanel.SuspendLayout();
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
            this.mainContentSplit.Panel2.Controls.Add(this.controlsPanel);
            this.mainContentSplit.Panel2.Controls.Add(this.timeLineContainerPanel);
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
            this.viewContainerPanel.Size = new System.Drawing.Size(588, 318);
            this.viewContainerPanel.TabIndex = 0;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.speedCombobox);
            this.controlsPanel.Controls.Add(this.playButton);
            this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.controlsPanel.Location = new System.Drawing.Point(0, 318);
            this.controlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.controlsPanel.Size = new System.Drawing.Size(588, 32);
            this.controlsPanel.TabIndex = 1;
            // 
            // speedCombobox
            // 
            this.speedCombobox.Dock = System.Windows.Forms.DockStyle.Right;
            this.speedCombobox.Location = new System.Drawing.Point(503, 4);
            this.speedCombobox.Name = "speedCombobox";
            this.speedCombobox.Size = new System.Drawing.Size(80, 24);
            this.speedCombobox.TabIndex = 1;
            // 
            // playButton
            // 
            this.playButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.playButton.Location = new System.Drawing.Point(5, 4);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(30, 24);
            this.playButton.TabIndex = 0;
            // 
            // timeLineContainerPanel
            // 
            this.timeLineContainerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.timeLineContainerPanel.Location = new System.Drawing.Point(0, 350);
            this.timeLineContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.timeLineContainerPanel.Name = "timeLineContainerPanel";
            this.timeLineContainerPanel.Size = new System.Drawing.Size(588, 156);
            this.timeLineContainerPanel.TabIndex = 2;
            // 
            // PlaybackUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentSplit);
            this.Name = "PlaybackUserControl";
            this.Size = new System.Drawing.Size(852, 506);
            this.controlsPanel.ResumeLayout(false);
            this.mainContentSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainContentSplit)).EndInit();
            this.mainContentSplit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer mainContentSplit;
        private System.Windows.Forms.Panel viewContainerPanel;
        private CustomControls.BufferControls.BufferPanel controlsPanel;
        private CustomControls.FormControls.CustomCombobox speedCombobox;
        private CustomControls.FormControls.IconButton playButton;
        private CustomControls.BufferControls.BufferPanel timeLineContainerPanel;
    }
}
