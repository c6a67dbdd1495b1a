namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    partial class CustomPagination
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.nextPaginationButton = new IconButton();
            this.totalItemLabel = new CustomLabel();
            this.totalPageLabel = new CustomLabel();
            this.pageTextBox = new CustomTextBox();
            this.label2 = new CustomLabel();
            this.prePaginationButton = new IconButton();
            this.label1 = new CustomLabel();
            this.itemOnPageCombobox = new CustomCombobox();
            this.pageSizeLabel = new CustomLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nextPaginationButton);
            this.panel1.Controls.Add(this.totalItemLabel);
            this.panel1.Controls.Add(this.totalPageLabel);
            this.panel1.Controls.Add(this.pageTextBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.prePaginationButton);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.itemOnPageCombobox);
            this.panel1.Controls.Add(this.pageSizeLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panel1.Size = new System.Drawing.Size(457, 37);
            this.panel1.TabIndex = 2;
            // 
            // nextPaginationButton
            // 
            this.nextPaginationButton.Actived = false;
            this.nextPaginationButton.ActivedIcon = null;
            this.nextPaginationButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.nextPaginationButton.HoverEvent = true;
            this.nextPaginationButton.Icon = null;
            this.nextPaginationButton.IconText = "";
            this.nextPaginationButton.Location = new System.Drawing.Point(335, 5);
            this.nextPaginationButton.Margin = new System.Windows.Forms.Padding(0);
            this.nextPaginationButton.MaximumSize = new System.Drawing.Size(16, 16);
            this.nextPaginationButton.Name = "nextPaginationButton";
            this.nextPaginationButton.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.nextPaginationButton.Size = new System.Drawing.Size(16, 16);
            this.nextPaginationButton.TabIndex = 0;
            this.nextPaginationButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nextPaginationButton_MouseClick);
            // 
            // totalItemLabel
            // 
            this.totalItemLabel.AutoSize = true;
            this.totalItemLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.totalItemLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.totalItemLabel.Location = new System.Drawing.Point(240, 5);
            this.totalItemLabel.Name = "totalItemLabel";
            this.totalItemLabel.Padding = new System.Windows.Forms.Padding(15, 3, 5, 0);
            this.totalItemLabel.Size = new System.Drawing.Size(95, 16);
            this.totalItemLabel.TabIndex = 7;
            this.totalItemLabel.Text = "( 1 - 20 ) / 700";
            // 
            // totalPageLabel
            // 
            this.totalPageLabel.AutoSize = true;
            this.totalPageLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.totalPageLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.totalPageLabel.Location = new System.Drawing.Point(205, 5);
            this.totalPageLabel.Name = "totalPageLabel";
            this.totalPageLabel.Padding = new System.Windows.Forms.Padding(5, 3, 3, 0);
            this.totalPageLabel.Size = new System.Drawing.Size(35, 16);
            this.totalPageLabel.TabIndex = 4;
            this.totalPageLabel.Text = "/ 30";
            // 
            // pageTextBox
            // 
            this.pageTextBox.AcceptsReturn = true;
            this.pageTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.pageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.pageTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.pageTextBox.IsFloat = false;
            this.pageTextBox.IsNumeric = false;
            this.pageTextBox.Location = new System.Drawing.Point(168, 5);
            this.pageTextBox.Name = "pageTextBox";
            this.pageTextBox.PlaceHolder = "";
            this.pageTextBox.Size = new System.Drawing.Size(37, 20);
            this.pageTextBox.TabIndex = 3;
            this.pageTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pageTextBox_KeyDown);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(158, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 27);
            this.label2.TabIndex = 6;
            // 
            // prePaginationButton
            // 
            this.prePaginationButton.Actived = false;
            this.prePaginationButton.ActivedIcon = null;
            this.prePaginationButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.prePaginationButton.HoverEvent = true;
            this.prePaginationButton.Icon = null;
            this.prePaginationButton.IconText = "";
            this.prePaginationButton.Location = new System.Drawing.Point(142, 5);
            this.prePaginationButton.Margin = new System.Windows.Forms.Padding(0);
            this.prePaginationButton.MaximumSize = new System.Drawing.Size(16, 16);
            this.prePaginationButton.Name = "prePaginationButton";
            this.prePaginationButton.PaddingIcon = new System.Windows.Forms.Padding(2);
            this.prePaginationButton.Size = new System.Drawing.Size(16, 16);
            this.prePaginationButton.TabIndex = 0;
            this.prePaginationButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.prePaginationButton_MouseClick);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(110, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 27);
            this.label1.TabIndex = 5;
            // 
            // itemOnPageCombobox
            // 
            this.itemOnPageCombobox.AllText = null;
            this.itemOnPageCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.itemOnPageCombobox.DataSource = null;
            this.itemOnPageCombobox.Dock = System.Windows.Forms.DockStyle.Left;
            this.itemOnPageCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.itemOnPageCombobox.IsCenterText = false;
            this.itemOnPageCombobox.IsMultiple = false;
            this.itemOnPageCombobox.Location = new System.Drawing.Point(61, 5);
            this.itemOnPageCombobox.MaximumSize = new System.Drawing.Size(70, 18);
            this.itemOnPageCombobox.Name = "itemOnPageCombobox";
            this.itemOnPageCombobox.NoneText = "";
            this.itemOnPageCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.itemOnPageCombobox.SelectedIndex = -1;
            this.itemOnPageCombobox.SelectedItems = null;
            this.itemOnPageCombobox.Size = new System.Drawing.Size(49, 18);
            this.itemOnPageCombobox.TabIndex = 2;
            // 
            // pageSizeLabel
            // 
            this.pageSizeLabel.AutoSize = true;
            this.pageSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pageSizeLabel.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.pageSizeLabel.Location = new System.Drawing.Point(0, 5);
            this.pageSizeLabel.Name = "pageSizeLabel";
            this.pageSizeLabel.Padding = new System.Windows.Forms.Padding(3, 3, 5, 0);
            this.pageSizeLabel.Size = new System.Drawing.Size(61, 16);
            this.pageSizeLabel.TabIndex = 1;
            this.pageSizeLabel.Text = "Page size";
            // 
            // CustomPagination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "CustomPagination";
            this.Size = new System.Drawing.Size(457, 37);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private IconButton prePaginationButton;
        private IconButton nextPaginationButton;
        private CustomLabel pageSizeLabel;
        private System.Windows.Forms.Panel panel1;
        private CustomLabel totalPageLabel;
        private CustomTextBox pageTextBox;
        private CustomCombobox itemOnPageCombobox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private CustomLabel totalItemLabel;
    }
}
