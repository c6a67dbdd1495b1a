namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class LoginUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.usernameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.passwordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 5;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel1, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.settingSubGroupTitleLabel2, 1, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.usernameTextBox, 3, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.passwordTextBox, 3, 3);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 5;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(631, 165);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(159, 46);
            this.settingSubGroupTitleLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(99, 33);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "USERNAME";
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(159, 85);
            this.settingSubGroupTitleLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(99, 33);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "PASSWORD";
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.usernameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.usernameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usernameTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.usernameTextBox.IsFloat = false;
            this.usernameTextBox.IsNumeric = false;
            this.usernameTextBox.Location = new System.Drawing.Point(279, 50);
            this.usernameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.PlaceHolder = "";
            this.usernameTextBox.Size = new System.Drawing.Size(192, 22);
            this.usernameTextBox.TabIndex = 1;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.passwordTextBox.IsFloat = false;
            this.passwordTextBox.IsNumeric = false;
            this.passwordTextBox.Location = new System.Drawing.Point(279, 89);
            this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.PlaceHolder = "";
            this.passwordTextBox.Size = new System.Drawing.Size(192, 22);
            this.passwordTextBox.TabIndex = 2;
            // 
            // LoginUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LoginUserControl";
            this.Size = new System.Drawing.Size(631, 165);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomControls.FormControls.CustomTextBox usernameTextBox;
        private CustomControls.FormControls.CustomTextBox passwordTextBox;
    }
}
