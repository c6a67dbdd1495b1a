namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    partial class PlaybackBookmarkUserControl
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
            this.hr1Label = new System.Windows.Forms.Label();
            this.hr2Label = new System.Windows.Forms.Label();
            this.contentContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.foterContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.paginationContainerPanel = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel(this.components);
            this.hr3Label = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.searchTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.foterContainerPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // hr1Label
            // 
            this.hr1Label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hr1Label.Location = new System.Drawing.Point(0, 311);
            this.hr1Label.Name = "hr1Label";
            this.hr1Label.Size = new System.Drawing.Size(295, 1);
            this.hr1Label.TabIndex = 0;
            // 
            // hr2Label
            // 
            this.hr2Label.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hr2Label.Location = new System.Drawing.Point(0, 340);
            this.hr2Label.Name = "hr2Label";
            this.hr2Label.Size = new System.Drawing.Size(295, 1);
            this.hr2Label.TabIndex = 1;
            // 
            // contentContainerPanel
            // 
            this.contentContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentContainerPanel.Location = new System.Drawing.Point(0, 27);
            this.contentContainerPanel.Name = "contentContainerPanel";
            this.contentContainerPanel.Size = new System.Drawing.Size(295, 285);
            this.contentContainerPanel.TabIndex = 0;
            // 
            // foterContainerPanel
            // 
            this.foterContainerPanel.Controls.Add(this.paginationContainerPanel);
            this.foterContainerPanel.Controls.Add(this.hr3Label);
            this.foterContainerPanel.Controls.Add(this.panel1);
            this.foterContainerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.foterContainerPanel.Location = new System.Drawing.Point(0, 312);
            this.foterContainerPanel.Name = "foterContainerPanel";
            this.foterContainerPanel.Size = new System.Drawing.Size(295, 28);
            this.foterContainerPanel.TabIndex = 0;
            // 
            // paginationContainerPanel
            // 
            this.paginationContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paginationContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.paginationContainerPanel.Name = "paginationContainerPanel";
            this.paginationContainerPanel.Size = new System.Drawing.Size(234, 28);
            this.paginationContainerPanel.TabIndex = 0;
            // 
            // hr3Label
            // 
            this.hr3Label.Dock = System.Windows.Forms.DockStyle.Right;
            this.hr3Label.Location = new System.Drawing.Point(234, 0);
            this.hr3Label.Name = "hr3Label";
            this.hr3Label.Size = new System.Drawing.Size(1, 28);
            this.hr3Label.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.addButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(235, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(60, 28);
            this.panel1.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Image = ObdeNix.ALPR.UserControls.Properties.Resources.disable_add_icon;
            this.addButton.Location = new System.Drawing.Point(0, 0);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.addButton.Size = new System.Drawing.Size(60, 28);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "ADD";
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchPanel.Location = new System.Drawing.Point(0, 0);
            this.searchPanel.Margin = new System.Windows.Forms.Padding(0);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.searchPanel.Size = new System.Drawing.Size(295, 27);
            this.searchPanel.TabIndex = 1;
            this.searchPanel.Visible = false;
            // 
            // searchTextBox
            // 
            this.searchTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.searchTextBox.IsFloat = false;
            this.searchTextBox.IsNumeric = false;
            this.searchTextBox.Location = new System.Drawing.Point(7, 5);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.PlaceHolder = "";
            this.searchTextBox.Size = new System.Drawing.Size(281, 20);
            this.searchTextBox.TabIndex = 0;
            // 
            // PlaybackBookmarkUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hr1Label);
            this.Controls.Add(this.contentContainerPanel);
            this.Controls.Add(this.foterContainerPanel);
            this.Controls.Add(this.hr2Label);
            this.Controls.Add(this.searchPanel);
            this.Name = "PlaybackBookmarkUserControl";
            this.Size = new System.Drawing.Size(295, 341);
            this.foterContainerPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel contentContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel foterContainerPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferPanel paginationContainerPanel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label hr1Label;
        private System.Windows.Forms.Label hr2Label;
        private System.Windows.Forms.Label hr3Label;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Panel searchPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox searchTextBox;
    }
}
