namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    partial class VisitCustomerItem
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.plateNumerLabel = new System.Windows.Forms.Label();
            this.confidenceLabel = new System.Windows.Forms.Label();
            this.inOutTimeLabel = new System.Windows.Forms.Label();
            this.inTimeTitleLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.carImage = new System.Windows.Forms.PictureBox();
            this.plateImage = new System.Windows.Forms.PictureBox();
            this.inOutCameraTitleLabel = new System.Windows.Forms.Label();
            this.inOutCameraLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.carImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plateImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.26316F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 54.73684F));
            this.tableLayoutPanel1.Controls.Add(this.plateNumerLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.confidenceLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.inOutTimeLabel, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.inTimeTitleLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.inOutCameraTitleLabel, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.inOutCameraLabel, 1, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(318, 177);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // plateNumerLabel
            // 
            this.plateNumerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plateNumerLabel.Location = new System.Drawing.Point(146, 0);
            this.plateNumerLabel.Name = "plateNumerLabel";
            this.plateNumerLabel.Size = new System.Drawing.Size(169, 25);
            this.plateNumerLabel.TabIndex = 1;
            this.plateNumerLabel.Text = "99T9-112.12995";
            this.plateNumerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // confidenceLabel
            // 
            this.confidenceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.confidenceLabel.Location = new System.Drawing.Point(146, 25);
            this.confidenceLabel.Name = "confidenceLabel";
            this.confidenceLabel.Size = new System.Drawing.Size(169, 24);
            this.confidenceLabel.TabIndex = 2;
            this.confidenceLabel.Text = "Tỉ lệ: 99.9%";
            this.confidenceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inOutTimeLabel
            // 
            this.inOutTimeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inOutTimeLabel.ForeColor = System.Drawing.Color.MediumSpringGreen;
            this.inOutTimeLabel.Location = new System.Drawing.Point(146, 70);
            this.inOutTimeLabel.Name = "inOutTimeLabel";
            this.inOutTimeLabel.Size = new System.Drawing.Size(169, 25);
            this.inOutTimeLabel.TabIndex = 3;
            this.inOutTimeLabel.Text = "10:10:10";
            // 
            // inTimeTitleLabel
            // 
            this.inTimeTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inTimeTitleLabel.Location = new System.Drawing.Point(146, 52);
            this.inTimeTitleLabel.Name = "inTimeTitleLabel";
            this.inTimeTitleLabel.Size = new System.Drawing.Size(169, 15);
            this.inTimeTitleLabel.TabIndex = 4;
            this.inTimeTitleLabel.Text = "Thời gian vào / ra:";
            this.inTimeTitleLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.SteelBlue;
            this.tableLayoutPanel1.SetColumnSpan(this.label5, 2);
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(0, 176);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(318, 1);
            this.label5.TabIndex = 5;
            this.label5.Text = "label5";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.carImage);
            this.panel1.Controls.Add(this.plateImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 0, 0);
            this.panel1.Name = "panel1";
            this.tableLayoutPanel1.SetRowSpan(this.panel1, 10);
            this.panel1.Size = new System.Drawing.Size(138, 171);
            this.panel1.TabIndex = 8;
            // 
            // carImage
            // 
            this.carImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.carImage.Location = new System.Drawing.Point(0, 0);
            this.carImage.Name = "carImage";
            this.carImage.Size = new System.Drawing.Size(136, 107);
            this.carImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.carImage.TabIndex = 0;
            this.carImage.TabStop = false;
            // 
            // plateImage
            // 
            this.plateImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plateImage.Location = new System.Drawing.Point(0, 107);
            this.plateImage.Margin = new System.Windows.Forms.Padding(0);
            this.plateImage.Name = "plateImage";
            this.plateImage.Size = new System.Drawing.Size(136, 62);
            this.plateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.plateImage.TabIndex = 1;
            this.plateImage.TabStop = false;
            // 
            // inOutCameraTitleLabel
            // 
            this.inOutCameraTitleLabel.AutoSize = true;
            this.inOutCameraTitleLabel.Location = new System.Drawing.Point(146, 95);
            this.inOutCameraTitleLabel.Name = "inOutCameraTitleLabel";
            this.inOutCameraTitleLabel.Size = new System.Drawing.Size(50, 15);
            this.inOutCameraTitleLabel.TabIndex = 9;
            this.inOutCameraTitleLabel.Text = "Camea:";
            // 
            // inOutCameraLabel
            // 
            this.inOutCameraLabel.AutoSize = true;
            this.inOutCameraLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inOutCameraLabel.Location = new System.Drawing.Point(146, 113);
            this.inOutCameraLabel.Name = "inOutCameraLabel";
            this.inOutCameraLabel.Size = new System.Drawing.Size(169, 25);
            this.inOutCameraLabel.TabIndex = 10;
            // 
            // VisitCustomerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "VisitCustomerItem";
            this.Size = new System.Drawing.Size(318, 177);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.carImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plateImage)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label plateNumerLabel;
        private System.Windows.Forms.Label confidenceLabel;
        private System.Windows.Forms.Label inOutTimeLabel;
        private System.Windows.Forms.Label inTimeTitleLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox carImage;
        private System.Windows.Forms.PictureBox plateImage;
        private System.Windows.Forms.Label inOutCameraTitleLabel;
        private System.Windows.Forms.Label inOutCameraLabel;
    }
}
