namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
	partial class SmartControlListUserControl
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
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dataGridViewContainer = new System.Windows.Forms.Panel();
			this.addNewButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton();
			this.searchButton = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton();
			this.smartControlIPTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.smartControlModelCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
			this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.smartControlNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
			this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.addNewButton);
			this.panel1.Controls.Add(this.searchButton);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1197, 66);
			this.panel1.TabIndex = 1;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.smartControlIPTextBox);
			this.panel4.Controls.Add(this.settingSubGroupTitleLabel3);
			this.panel4.Location = new System.Drawing.Point(607, 22);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(234, 25);
			this.panel4.TabIndex = 4;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.smartControlModelCombobox);
			this.panel3.Controls.Add(this.settingSubGroupTitleLabel2);
			this.panel3.Location = new System.Drawing.Point(326, 22);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(224, 22);
			this.panel3.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.smartControlNameTextBox);
			this.panel2.Controls.Add(this.settingSubGroupTitleLabel1);
			this.panel2.Location = new System.Drawing.Point(29, 22);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(241, 25);
			this.panel2.TabIndex = 0;
			// 
			// dataGridViewContainer
			// 
			this.dataGridViewContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dataGridViewContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewContainer.Location = new System.Drawing.Point(0, 66);
			this.dataGridViewContainer.Margin = new System.Windows.Forms.Padding(0);
			this.dataGridViewContainer.Name = "dataGridViewContainer";
			this.dataGridViewContainer.Size = new System.Drawing.Size(1197, 427);
			this.dataGridViewContainer.TabIndex = 2;
			// 
			// addNewButton
			// 
			this.addNewButton.BackColor = System.Drawing.Color.FromArgb(90, 90, 90);
			this.addNewButton.ButtonStyle = ObdeNix.ALPR.UserControls.CustomControls.FormControls.ButtonStyle.NORMAL;
			this.addNewButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(90, 90, 90);
			this.addNewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addNewButton.Location = new System.Drawing.Point(1016, 20);
			this.addNewButton.Name = "addNewButton";
			this.addNewButton.Size = new System.Drawing.Size(115, 25);
			this.addNewButton.TabIndex = 0;
			this.addNewButton.Text = "ADD_NEW";
			this.addNewButton.UseVisualStyleBackColor = false;
			this.addNewButton.Click += new System.EventHandler(this.addNewButton_Click);
			// 
			// searchButton
			// 
			this.searchButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.searchButton.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.searchButton.Location = new System.Drawing.Point(898, 20);
			this.searchButton.Margin = new System.Windows.Forms.Padding(4);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(96, 25);
			this.searchButton.TabIndex = 6;
			this.searchButton.Text = "SEARCH";
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
			// 
			// smartControlIPTextBox
			// 
			this.smartControlIPTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.smartControlIPTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.smartControlIPTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.smartControlIPTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.smartControlIPTextBox.IsFloat = false;
			this.smartControlIPTextBox.IsNumeric = false;
			this.smartControlIPTextBox.Location = new System.Drawing.Point(156, 0);
			this.smartControlIPTextBox.Name = "smartControlIPTextBox";
			this.smartControlIPTextBox.PlaceHolder = "";
			this.smartControlIPTextBox.Size = new System.Drawing.Size(78, 22);
			this.smartControlIPTextBox.TabIndex = 5;
			// 
			// settingSubGroupTitleLabel3
			// 
			this.settingSubGroupTitleLabel3.AutoSize = true;
			this.settingSubGroupTitleLabel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
			this.settingSubGroupTitleLabel3.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
			this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(156, 19);
			this.settingSubGroupTitleLabel3.TabIndex = 0;
			this.settingSubGroupTitleLabel3.Text = "SMART_CONTROL_IP";
			// 
			// smartControlModelCombobox
			// 
			this.smartControlModelCombobox.AddNewItemText = null;
			this.smartControlModelCombobox.AllText = null;
			this.smartControlModelCombobox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.smartControlModelCombobox.DataSource = null;
			this.smartControlModelCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.smartControlModelCombobox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.smartControlModelCombobox.IsCenterText = false;
			this.smartControlModelCombobox.IsMultiple = true;
			this.smartControlModelCombobox.Location = new System.Drawing.Point(191, 0);
			this.smartControlModelCombobox.Name = "smartControlModelCombobox";
			this.smartControlModelCombobox.NoneText = "";
			this.smartControlModelCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.smartControlModelCombobox.SelectedIndex = -1;
			this.smartControlModelCombobox.SelectedItems = null;
			this.smartControlModelCombobox.Size = new System.Drawing.Size(33, 22);
			this.smartControlModelCombobox.TabIndex = 3;
			// 
			// settingSubGroupTitleLabel2
			// 
			this.settingSubGroupTitleLabel2.AutoSize = true;
			this.settingSubGroupTitleLabel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
			this.settingSubGroupTitleLabel2.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
			this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(191, 19);
			this.settingSubGroupTitleLabel2.TabIndex = 0;
			this.settingSubGroupTitleLabel2.Text = "SMART_CONTROL_MODEL";
			// 
			// smartControlNameTextBox
			// 
			this.smartControlNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
			this.smartControlNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.smartControlNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.smartControlNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
			this.smartControlNameTextBox.IsFloat = false;
			this.smartControlNameTextBox.IsNumeric = false;
			this.smartControlNameTextBox.Location = new System.Drawing.Point(183, 0);
			this.smartControlNameTextBox.Name = "smartControlNameTextBox";
			this.smartControlNameTextBox.PlaceHolder = "";
			this.smartControlNameTextBox.Size = new System.Drawing.Size(58, 22);
			this.smartControlNameTextBox.TabIndex = 1;
			// 
			// settingSubGroupTitleLabel1
			// 
			this.settingSubGroupTitleLabel1.AutoSize = true;
			this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
			this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
			this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
			this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 3, 10, 0);
			this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(183, 19);
			this.settingSubGroupTitleLabel1.TabIndex = 0;
			this.settingSubGroupTitleLabel1.Text = "SMART_CONTROL_NAME";
			// 
			// SmartControlListUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridViewContainer);
			this.Controls.Add(this.panel1);
			this.Name = "SmartControlListUserControl";
			this.Size = new System.Drawing.Size(1197, 493);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
		private System.Windows.Forms.Panel panel1;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox smartControlModelCombobox;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox smartControlNameTextBox;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox smartControlIPTextBox;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingButton searchButton;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel dataGridViewContainer;
		private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomButton addNewButton;
	}
}
