namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    partial class CustomTreeViewUserControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置：true；否則 false。</param>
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
        /// 此為設計工具所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.mainContentPanel = new System.Windows.Forms.Panel();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.removeButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconTextButton();
            this.addNewButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconTextButton();
            this.headerPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(4);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(315, 28);
            this.headerPanel.TabIndex = 0;
            // 
            // titleLabel
            // 
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.titleLabel.Size = new System.Drawing.Size(315, 28);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.AutoScroll = true;
            this.mainContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentPanel.Location = new System.Drawing.Point(0, 28);
            this.mainContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainContentPanel.Name = "mainContentPanel";
            this.mainContentPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.mainContentPanel.Size = new System.Drawing.Size(315, 462);
            this.mainContentPanel.TabIndex = 1;
            // 
            // footerPanel
            // 
            this.footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.footerPanel.Controls.Add(this.removeButton);
            this.footerPanel.Controls.Add(this.addNewButton);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 490);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(315, 28);
            this.footerPanel.TabIndex = 0;
            // 
            // removeButton
            // 
            this.removeButton.AutoSize = true;
            this.removeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeButton.IconMarginRight = 3;
            this.removeButton.Location = new System.Drawing.Point(16, 0);
            this.removeButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.removeButton.Size = new System.Drawing.Size(16, 26);
            this.removeButton.TabIndex = 1;
            this.removeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.removeButton.UseVisualStyleBackColor = true;
            // 
            // addNewButton
            // 
            this.addNewButton.AutoSize = true;
            this.addNewButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.addNewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addNewButton.IconMarginRight = 3;
            this.addNewButton.Location = new System.Drawing.Point(0, 0);
            this.addNewButton.Margin = new System.Windows.Forms.Padding(0);
            this.addNewButton.Name = "addNewButton";
            this.addNewButton.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.addNewButton.Size = new System.Drawing.Size(16, 26);
            this.addNewButton.TabIndex = 1;
            this.addNewButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addNewButton.UseVisualStyleBackColor = true;
            // 
            // CustomTreeViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainContentPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomTreeViewUserControl";
            this.Size = new System.Drawing.Size(315, 518);
            this.headerPanel.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.footerPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel mainContentPanel;
        private System.Windows.Forms.Panel footerPanel;
        private IconTextButton addNewButton;
        private IconTextButton removeButton;
    }
}
