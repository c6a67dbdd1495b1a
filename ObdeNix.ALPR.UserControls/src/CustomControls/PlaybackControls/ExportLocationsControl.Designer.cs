namespace ObdeNix.ALPR.UserControls.CustomControls.PlaybackControls
{
    partial class ExportLocationsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel rootPanel;
        private FormControls.IconButton iconButton1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.Panel panel1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rootPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.iconButton1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.pathLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rootPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootPanel
            // 
            this.rootPanel.Controls.Add(this.panel1);
            this.rootPanel.Controls.Add(this.pathLabel);
            this.rootPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rootPanel.Location = new System.Drawing.Point(1, 1);
            this.rootPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rootPanel.Name = "rootPanel";
            this.rootPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.rootPanel.Size = new System.Drawing.Size(420, 30);
            this.rootPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.iconButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(398, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(22, 24);
            this.panel1.TabIndex = 2;
            // 
            // iconButton1
            // 
            this.iconButton1.Actived = false;
            this.iconButton1.ActivedIcon = global::ObdeNix.ALPR.UserControls.Properties.Resources.open_folder_hover;
            this.iconButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconButton1.HoverEvent = false;
            this.iconButton1.Icon = global::ObdeNix.ALPR.UserControls.Properties.Resources.open_folder;
            this.iconButton1.IconSize = 18;
            this.iconButton1.IconText = null;
            this.iconButton1.Location = new System.Drawing.Point(0, 0);
            this.iconButton1.Margin = new System.Windows.Forms.Padding(0);
            this.iconButton1.Name = "iconButton1";
            this.iconButton1.PaddingIcon = new System.Windows.Forms.Padding(2, 1, 2, 3);
            this.iconButton1.Size = new System.Drawing.Size(22, 24);
            this.iconButton1.TabIndex = 1;
            this.iconButton1.Click += new System.EventHandler(this.AddNewIconButton_Click);
            // 
            // pathLabel
            // 
            this.pathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathLabel.Location = new System.Drawing.Point(0, 3);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(420, 24);
            this.pathLabel.TabIndex = 0;
            this.pathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExportLocationsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rootPanel);
            this.Name = "ExportLocationsControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(422, 32);
            this.rootPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
