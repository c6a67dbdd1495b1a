namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    partial class SearchCameraUserControl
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
            this.bufferTableLayoutPanel1 = new ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel(this.components);
            this.searchKeyLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.showAtScreenLabel = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.searckKeyTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.screenCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.bufferTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bufferTableLayoutPanel1
            // 
            this.bufferTableLayoutPanel1.ColumnCount = 4;
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bufferTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bufferTableLayoutPanel1.Controls.Add(this.searchKeyLabel, 1, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.showAtScreenLabel, 1, 3);
            this.bufferTableLayoutPanel1.Controls.Add(this.searckKeyTextBox, 2, 1);
            this.bufferTableLayoutPanel1.Controls.Add(this.screenCombobox, 2, 3);
            this.bufferTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bufferTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bufferTableLayoutPanel1.Name = "bufferTableLayoutPanel1";
            this.bufferTableLayoutPanel1.RowCount = 5;
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bufferTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bufferTableLayoutPanel1.Size = new System.Drawing.Size(481, 150);
            this.bufferTableLayoutPanel1.TabIndex = 0;
            // 
            // searchKeyLabel
            // 
            this.searchKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchKeyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.searchKeyLabel.Location = new System.Drawing.Point(23, 48);
            this.searchKeyLabel.Name = "searchKeyLabel";
            this.searchKeyLabel.Size = new System.Drawing.Size(144, 24);
            this.searchKeyLabel.TabIndex = 0;
            this.searchKeyLabel.Text = "SEARCH_KEY";
            this.searchKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // showAtScreenLabel
            // 
            this.showAtScreenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showAtScreenLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.showAtScreenLabel.Location = new System.Drawing.Point(23, 77);
            this.showAtScreenLabel.Name = "showAtScreenLabel";
            this.showAtScreenLabel.Size = new System.Drawing.Size(144, 24);
            this.showAtScreenLabel.TabIndex = 1;
            this.showAtScreenLabel.Text = "SHOW_VIEW_AT_SCREEN";
            this.showAtScreenLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // searckKeyTextBox
            // 
            this.searckKeyTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.searckKeyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searckKeyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searckKeyTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.searckKeyTextBox.IsFloat = false;
            this.searckKeyTextBox.IsNumeric = false;
            this.searckKeyTextBox.Location = new System.Drawing.Point(173, 51);
            this.searckKeyTextBox.Name = "searckKeyTextBox";
            this.searckKeyTextBox.PlaceHolder = "";
            this.searckKeyTextBox.Size = new System.Drawing.Size(285, 20);
            this.searckKeyTextBox.TabIndex = 2;
            // 
            // screenCombobox
            // 
            this.screenCombobox.AllText = null;
            this.screenCombobox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.screenCombobox.DataSource = null;
            this.screenCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenCombobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.screenCombobox.IsCenterText = false;
            this.screenCombobox.IsMultiple = false;
            this.screenCombobox.Location = new System.Drawing.Point(173, 80);
            this.screenCombobox.Name = "screenCombobox";
            this.screenCombobox.NoneText = "";
            this.screenCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.screenCombobox.SelectedIndex = -1;
            this.screenCombobox.SelectedItems = null;
            this.screenCombobox.Size = new System.Drawing.Size(285, 18);
            this.screenCombobox.TabIndex = 3;
            // 
            // SearchCameraUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bufferTableLayoutPanel1);
            this.Name = "SearchCameraUserControl";
            this.Size = new System.Drawing.Size(481, 150);
            this.bufferTableLayoutPanel1.ResumeLayout(false);
            this.bufferTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private ObdeNix.ALPR.UserControls.CustomControls.BufferControls.BufferTableLayoutPanel bufferTableLayoutPanel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel searchKeyLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel showAtScreenLabel;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox searckKeyTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox screenCombobox;
    }
}
