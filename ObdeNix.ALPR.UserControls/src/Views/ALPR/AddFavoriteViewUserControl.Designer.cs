namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class AddFavoriteViewUserControl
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
            this.divisionPanel = new System.Windows.Forms.Panel();
            this.favoriteNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.SuspendLayout();
            // 
            // divisionPanel
            // 
            this.divisionPanel.Location = new System.Drawing.Point(135, 47);
            this.divisionPanel.Name = "divisionPanel";
            this.divisionPanel.Size = new System.Drawing.Size(192, 26);
            this.divisionPanel.TabIndex = 2;
            // 
            // favoriteNameTextBox
            // 
            this.favoriteNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.favoriteNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.favoriteNameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.favoriteNameTextBox.IsFloat = false;
            this.favoriteNameTextBox.IsNumeric = false;
            this.favoriteNameTextBox.Location = new System.Drawing.Point(135, 15);
            this.favoriteNameTextBox.Name = "favoriteNameTextBox";
            this.favoriteNameTextBox.PlaceHolder = "";
            this.favoriteNameTextBox.Size = new System.Drawing.Size(135, 20);
            this.favoriteNameTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(10, 48);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(143, 13);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "FAVORITE_VIEW_LAYOUT";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(10, 16);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(131, 13);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "FAVORITE_VIEW_NAME";
            // 
            // AddFavoriteViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.divisionPanel);
            this.Controls.Add(this.favoriteNameTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel2);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Name = "FavoriteViewInfoUserControl";
            this.Size = new System.Drawing.Size(400, 86);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox favoriteNameTextBox;
        private System.Windows.Forms.Panel divisionPanel;
    }
}
