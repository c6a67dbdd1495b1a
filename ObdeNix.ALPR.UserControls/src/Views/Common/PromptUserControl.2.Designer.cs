namespace ObdeNix.ALPR.UserControls.Views.Common
{
    partial class PromptUserControl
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
            this.passwordTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.msgLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.SuspendLayout();
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.passwordTextBox.IsFloat = false;
            this.passwordTextBox.IsNumeric = false;
            this.passwordTextBox.Location = new System.Drawing.Point(22, 30);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PlaceHolder = "";
            this.passwordTextBox.Size = new System.Drawing.Size(176, 20);
            this.passwordTextBox.TabIndex = 1;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.msgLabel.Location = new System.Drawing.Point(18, 10);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(113, 13);
            this.msgLabel.TabIndex = 0;
            this.msgLabel.Text = "ENTER_PASSWORD";
            // 
            // PromptUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.msgLabel);
            this.Name = "EnterPasswordUserControl";
            this.Size = new System.Drawing.Size(219, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel msgLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox passwordTextBox;
    }
}
