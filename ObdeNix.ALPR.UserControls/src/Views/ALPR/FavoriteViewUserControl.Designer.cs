namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class FavoriteViewUserControl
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
            this.hierachyContentPanel = new System.Windows.Forms.Panel();
            this.toolBarPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.searchTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.addFavoriteViewButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.addFavoriteViewGroupButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.deleteFavoriteViewButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.editFavoriteViewButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton();
            this.toolBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // hierachyContentPanel
            // 
            this.hierachyContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hierachyContentPanel.Location = new System.Drawing.Point(0, 32);
            this.hierachyContentPanel.Name = "hierachyContentPanel";
            this.hierachyContentPanel.Size = new System.Drawing.Size(449, 292);
            this.hierachyContentPanel.TabIndex = 1;
            // 
            // toolBarPanel
            // 
            this.toolBarPanel.ColumnCount = 8;
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.toolBarPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.toolBarPanel.Controls.Add(this.searchTextBox, 1, 1);
            this.toolBarPanel.Controls.Add(this.addFavoriteViewButton, 3, 1);
            this.toolBarPanel.Controls.Add(this.addFavoriteViewGroupButton, 4, 1);
            this.toolBarPanel.Controls.Add(this.deleteFavoriteViewButton, 5, 1);
            this.toolBarPanel.Controls.Add(this.editFavoriteViewButton, 6, 1);
            this.toolBarPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBarPanel.Location = new System.Drawing.Point(0, 0);
            this.toolBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.toolBarPanel.Name = "toolBarPanel";
            this.toolBarPanel.RowCount = 3;
            this.toolBarPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.toolBarPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.toolBarPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.toolBarPanel.Size = new System.Drawing.Size(449, 32);
            this.toolBarPanel.TabIndex = 0;
            // 
            // searchTextBox
            // 
            this.searchTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.searchTextBox.IsFloat = false;
            this.searchTextBox.IsNumeric = false;
            this.searchTextBox.Location = new System.Drawing.Point(5, 8);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.PlaceHolder = "";
            this.searchTextBox.Size = new System.Drawing.Size(365, 20);
            this.searchTextBox.TabIndex = 0;
            // 
            // addFavoriteViewButton
            // 
            this.addFavoriteViewButton.Actived = false;
            this.addFavoriteViewButton.ActivedIcon = null;
            this.addFavoriteViewButton.Icon = null;
            this.addFavoriteViewButton.IconText = null;
            this.addFavoriteViewButton.Location = new System.Drawing.Point(380, 8);
            this.addFavoriteViewButton.Margin = new System.Windows.Forms.Padding(0);
            this.addFavoriteViewButton.Name = "addFavoriteViewButton";
            this.addFavoriteViewButton.PaddingIcon = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.addFavoriteViewButton.Size = new System.Drawing.Size(15, 18);
            this.addFavoriteViewButton.TabIndex = 2;
            // 
            // addFavoriteViewGroupButton
            // 
            this.addFavoriteViewGroupButton.Actived = false;
            this.addFavoriteViewGroupButton.ActivedIcon = null;
            this.addFavoriteViewGroupButton.Icon = null;
            this.addFavoriteViewGroupButton.IconText = null;
            this.addFavoriteViewGroupButton.Location = new System.Drawing.Point(396, 8);
            this.addFavoriteViewGroupButton.Margin = new System.Windows.Forms.Padding(0);
            this.addFavoriteViewGroupButton.Name = "addFavoriteViewGroupButton";
            this.addFavoriteViewGroupButton.PaddingIcon = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.addFavoriteViewGroupButton.Size = new System.Drawing.Size(16, 18);
            this.addFavoriteViewGroupButton.TabIndex = 1;
            // 
            // deleteFavoriteViewButton
            // 
            this.deleteFavoriteViewButton.Actived = false;
            this.deleteFavoriteViewButton.ActivedIcon = null;
            this.deleteFavoriteViewButton.Icon = null;
            this.deleteFavoriteViewButton.IconText = null;
            this.deleteFavoriteViewButton.Location = new System.Drawing.Point(412, 8);
            this.deleteFavoriteViewButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteFavoriteViewButton.Name = "deleteFavoriteViewButton";
            this.deleteFavoriteViewButton.PaddingIcon = new System.Windows.Forms.Padding(3);
            this.deleteFavoriteViewButton.Size = new System.Drawing.Size(16, 18);
            this.deleteFavoriteViewButton.TabIndex = 3;
            // 
            // editFavoriteViewButton
            // 
            this.editFavoriteViewButton.Actived = false;
            this.editFavoriteViewButton.ActivedIcon = null;
            this.editFavoriteViewButton.Icon = null;
            this.editFavoriteViewButton.IconText = null;
            this.editFavoriteViewButton.Location = new System.Drawing.Point(428, 8);
            this.editFavoriteViewButton.Margin = new System.Windows.Forms.Padding(0);
            this.editFavoriteViewButton.Name = "editFavoriteViewButton";
            this.editFavoriteViewButton.PaddingIcon = new System.Windows.Forms.Padding(3);
            this.editFavoriteViewButton.Size = new System.Drawing.Size(16, 18);
            this.editFavoriteViewButton.TabIndex = 4;
            // 
            // FavoriteViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hierachyContentPanel);
            this.Controls.Add(this.toolBarPanel);
            this.Name = "FavoriteViewUserControl";
            this.Size = new System.Drawing.Size(449, 324);
            this.toolBarPanel.ResumeLayout(false);
            this.toolBarPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel hierachyContentPanel;
        private System.Windows.Forms.TableLayoutPanel toolBarPanel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox searchTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton addFavoriteViewGroupButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton addFavoriteViewButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton deleteFavoriteViewButton;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.IconButton editFavoriteViewButton;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
