using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
  partial class ApiListSettingUserControl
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
      this.panel1 = new Panel();
      this.checkInNumOfImgSendToApiTextBox = new CustomTextBox();
      this.settingSubGroupTitleLabel4 = new SettingSubGroupTitleLabel();
      this.panel2 = new Panel();
      this.checkInMinConfCheckbox = new CustomTextBox();
      this.settingSubGroupTitleLabel5 = new SettingSubGroupTitleLabel();
      this.checkInHttpContentTypeContainer = new Panel();
      this.settingSubGroupTitleLabel6 = new SettingSubGroupTitleLabel();
      this.checkInHttpContentEncContainer = new Panel();
      this.settingSubGroupTitleLabel7 = new SettingSubGroupTitleLabel();
      this.panel5 = new Panel();
      this.panel4 = new Panel();
      this.checkOutMinAreaConfCheckbox = new CustomTextBox();
      this.settingSubGroupTitleLabel16 = new SettingSubGroupTitleLabel();
      this.panel3 = new Panel();
      this.checkInMinAreaConfCheckbox = new CustomTextBox();
      this.settingSubGroupTitleLabel15 = new SettingSubGroupTitleLabel();
      this.settingGroupTitleLabel2 = new SettingGroupTitleLabel();
      this.checkOutSendBase64ImgCheckBox = new SettingCheckBox();
      this.settingGroupTitleLabel1 = new SettingGroupTitleLabel();
      this.settingSubGroupTitleLabel14 = new SettingSubGroupTitleLabel();
      this.checkInSendBase64ImgCheckBox = new SettingCheckBox();
      this.checkOutTrySendIfFailCheckBox = new SettingCheckBox();
      this.settingSubGroupTitleLabel1 = new SettingSubGroupTitleLabel();
      this.settingSubGroupTitleLabel13 = new SettingSubGroupTitleLabel();
      this.checkInTrySendIfFailCheckBox = new SettingCheckBox();
      this.checkOutSendIfDetectedCheckBox = new SettingCheckBox();
      this.settingSubGroupTitleLabel2 = new SettingSubGroupTitleLabel();
      this.checkOutApiListTextBox = new CustomTextBox();
      this.checkInSendIfDetectedCheckBox = new SettingCheckBox();
      this.checkOutHttpContentEncContainer = new Panel();
      this.settingSubGroupTitleLabel12 = new SettingSubGroupTitleLabel();
      this.checkInApiListTextBox = new CustomTextBox();
      this.settingSubGroupTitleLabel11 = new SettingSubGroupTitleLabel();
      this.checkOutHttpContentTypeContainer = new Panel();
      this.settingSubGroupTitleLabel10 = new SettingSubGroupTitleLabel();
      this.settingSubGroupTitleLabel3 = new SettingSubGroupTitleLabel();
      this.panel7 = new Panel();
      this.checkOutNumOfImgSendToApiTextBox = new CustomTextBox();
      this.settingSubGroupTitleLabel9 = new SettingSubGroupTitleLabel();
      this.panel6 = new Panel();
      this.checkOutMinConfCheckbox = new CustomTextBox();
      this.settingSubGroupTitleLabel8 = new SettingSubGroupTitleLabel();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.checkInHttpContentTypeContainer.SuspendLayout();
      this.checkInHttpContentEncContainer.SuspendLayout();
      this.panel5.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel3.SuspendLayout();
      this.checkOutHttpContentEncContainer.SuspendLayout();
      this.checkOutHttpContentTypeContainer.SuspendLayout();
      this.panel7.SuspendLayout();
      this.panel6.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.checkInNumOfImgSendToApiTextBox);
      this.panel1.Controls.Add(this.settingSubGroupTitleLabel4);
      this.panel1.Location = new Point(147, 242);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(306, 28);
      this.panel1.TabIndex = 1;
      // 
      // checkInNumOfImgSendToApiTextBox
      // 
      this.checkInNumOfImgSendToApiTextBox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkInNumOfImgSendToApiTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.checkInNumOfImgSendToApiTextBox.Dock = DockStyle.Fill;
      this.checkInNumOfImgSendToApiTextBox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkInNumOfImgSendToApiTextBox.IsFloat = false;
      this.checkInNumOfImgSendToApiTextBox.IsNumeric = false;
      this.checkInNumOfImgSendToApiTextBox.Location = new Point(198, 0);
      this.checkInNumOfImgSendToApiTextBox.Name = "checkInNumOfImgSendToApiTextBox";
      this.checkInNumOfImgSendToApiTextBox.PlaceHolder = "";
      this.checkInNumOfImgSendToApiTextBox.Size = new Size(108, 22);
      this.checkInNumOfImgSendToApiTextBox.TabIndex = 1;
      // 
      // settingSubGroupTitleLabel4
      // 
      this.settingSubGroupTitleLabel4.AutoSize = true;
      this.settingSubGroupTitleLabel4.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel4.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel4.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel4.Name = "settingSubGroupTitleLabel4";
      this.settingSubGroupTitleLabel4.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel4.Size = new Size(198, 19);
      this.settingSubGroupTitleLabel4.TabIndex = 0;
      this.settingSubGroupTitleLabel4.Text = "NUM_OF_IMG_SEND_TO_API";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.checkInMinConfCheckbox);
      this.panel2.Controls.Add(this.settingSubGroupTitleLabel5);
      this.panel2.Location = new Point(147, 276);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(306, 28);
      this.panel2.TabIndex = 2;
      // 
      // checkInMinConfCheckbox
      // 
      this.checkInMinConfCheckbox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkInMinConfCheckbox.BorderStyle = BorderStyle.FixedSingle;
      this.checkInMinConfCheckbox.Dock = DockStyle.Fill;
      this.checkInMinConfCheckbox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkInMinConfCheckbox.IsFloat = false;
      this.checkInMinConfCheckbox.IsNumeric = true;
      this.checkInMinConfCheckbox.Location = new Point(130, 0);
      this.checkInMinConfCheckbox.Name = "checkInMinConfCheckbox";
      this.checkInMinConfCheckbox.PlaceHolder = "";
      this.checkInMinConfCheckbox.Size = new Size(176, 22);
      this.checkInMinConfCheckbox.TabIndex = 2;
      // 
      // settingSubGroupTitleLabel5
      // 
      this.settingSubGroupTitleLabel5.AutoSize = true;
      this.settingSubGroupTitleLabel5.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel5.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel5.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
      this.settingSubGroupTitleLabel5.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel5.Size = new Size(130, 19);
      this.settingSubGroupTitleLabel5.TabIndex = 0;
      this.settingSubGroupTitleLabel5.Text = "MIN_CONFIDENCE";
      // 
      // checkInHttpContentTypeContainer
      // 
      this.checkInHttpContentTypeContainer.Controls.Add(this.settingSubGroupTitleLabel6);
      this.checkInHttpContentTypeContainer.Location = new Point(147, 345);
      this.checkInHttpContentTypeContainer.Name = "checkInHttpContentTypeContainer";
      this.checkInHttpContentTypeContainer.Size = new Size(306, 23);
      this.checkInHttpContentTypeContainer.TabIndex = 3;
      // 
      // settingSubGroupTitleLabel6
      // 
      this.settingSubGroupTitleLabel6.AutoSize = true;
      this.settingSubGroupTitleLabel6.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel6.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel6.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
      this.settingSubGroupTitleLabel6.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel6.Size = new Size(165, 19);
      this.settingSubGroupTitleLabel6.TabIndex = 0;
      this.settingSubGroupTitleLabel6.Text = "HTTP_CONTENT_TYPE";
      // 
      // checkInHttpContentEncContainer
      // 
      this.checkInHttpContentEncContainer.Controls.Add(this.settingSubGroupTitleLabel7);
      this.checkInHttpContentEncContainer.Location = new Point(147, 379);
      this.checkInHttpContentEncContainer.Name = "checkInHttpContentEncContainer";
      this.checkInHttpContentEncContainer.Size = new Size(306, 23);
      this.checkInHttpContentEncContainer.TabIndex = 4;
      // 
      // settingSubGroupTitleLabel7
      // 
      this.settingSubGroupTitleLabel7.AutoSize = true;
      this.settingSubGroupTitleLabel7.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel7.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel7.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
      this.settingSubGroupTitleLabel7.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel7.Size = new Size(200, 19);
      this.settingSubGroupTitleLabel7.TabIndex = 0;
      this.settingSubGroupTitleLabel7.Text = "HTTP_CONTENT_ENCODING";
      // 
      // panel5
      // 
      this.panel5.Controls.Add(this.panel4);
      this.panel5.Controls.Add(this.panel3);
      this.panel5.Controls.Add(this.settingGroupTitleLabel2);
      this.panel5.Controls.Add(this.checkOutSendBase64ImgCheckBox);
      this.panel5.Controls.Add(this.settingGroupTitleLabel1);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel14);
      this.panel5.Controls.Add(this.checkInSendBase64ImgCheckBox);
      this.panel5.Controls.Add(this.checkOutTrySendIfFailCheckBox);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel1);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel13);
      this.panel5.Controls.Add(this.checkInTrySendIfFailCheckBox);
      this.panel5.Controls.Add(this.checkOutSendIfDetectedCheckBox);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel2);
      this.panel5.Controls.Add(this.checkOutApiListTextBox);
      this.panel5.Controls.Add(this.checkInSendIfDetectedCheckBox);
      this.panel5.Controls.Add(this.checkOutHttpContentEncContainer);
      this.panel5.Controls.Add(this.checkInApiListTextBox);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel11);
      this.panel5.Controls.Add(this.checkInHttpContentEncContainer);
      this.panel5.Controls.Add(this.checkOutHttpContentTypeContainer);
      this.panel5.Controls.Add(this.settingSubGroupTitleLabel3);
      this.panel5.Controls.Add(this.panel7);
      this.panel5.Controls.Add(this.checkInHttpContentTypeContainer);
      this.panel5.Controls.Add(this.panel6);
      this.panel5.Controls.Add(this.panel1);
      this.panel5.Controls.Add(this.panel2);
      this.panel5.Location = new Point(3, 3);
      this.panel5.Name = "panel5";
      this.panel5.Size = new Size(483, 1009);
      this.panel5.TabIndex = 7;
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.checkOutMinAreaConfCheckbox);
      this.panel4.Controls.Add(this.settingSubGroupTitleLabel16);
      this.panel4.Location = new Point(147, 810);
      this.panel4.Name = "panel4";
      this.panel4.Size = new Size(306, 28);
      this.panel4.TabIndex = 17;
      // 
      // checkOutMinAreaConfCheckbox
      // 
      this.checkOutMinAreaConfCheckbox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkOutMinAreaConfCheckbox.BorderStyle = BorderStyle.FixedSingle;
      this.checkOutMinAreaConfCheckbox.Dock = DockStyle.Fill;
      this.checkOutMinAreaConfCheckbox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkOutMinAreaConfCheckbox.IsFloat = false;
      this.checkOutMinAreaConfCheckbox.IsNumeric = false;
      this.checkOutMinAreaConfCheckbox.Location = new Point(174, 0);
      this.checkOutMinAreaConfCheckbox.Name = "checkOutMinAreaConfCheckbox";
      this.checkOutMinAreaConfCheckbox.PlaceHolder = "";
      this.checkOutMinAreaConfCheckbox.Size = new Size(132, 22);
      this.checkOutMinAreaConfCheckbox.TabIndex = 1;
      // 
      // settingSubGroupTitleLabel16
      // 
      this.settingSubGroupTitleLabel16.AutoSize = true;
      this.settingSubGroupTitleLabel16.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel16.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel16.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel16.Name = "settingSubGroupTitleLabel16";
      this.settingSubGroupTitleLabel16.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel16.Size = new Size(174, 19);
      this.settingSubGroupTitleLabel16.TabIndex = 0;
      this.settingSubGroupTitleLabel16.Text = "MIN_AREA_CONFIDENCE";
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.checkInMinAreaConfCheckbox);
      this.panel3.Controls.Add(this.settingSubGroupTitleLabel15);
      this.panel3.Location = new Point(147, 310);
      this.panel3.Name = "panel3";
      this.panel3.Size = new Size(306, 28);
      this.panel3.TabIndex = 16;
      // 
      // checkInMinAreaConfCheckbox
      // 
      this.checkInMinAreaConfCheckbox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkInMinAreaConfCheckbox.BorderStyle = BorderStyle.FixedSingle;
      this.checkInMinAreaConfCheckbox.Dock = DockStyle.Fill;
      this.checkInMinAreaConfCheckbox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkInMinAreaConfCheckbox.IsFloat = false;
      this.checkInMinAreaConfCheckbox.IsNumeric = false;
      this.checkInMinAreaConfCheckbox.Location = new Point(174, 0);
      this.checkInMinAreaConfCheckbox.Name = "checkInMinAreaConfCheckbox";
      this.checkInMinAreaConfCheckbox.PlaceHolder = "";
      this.checkInMinAreaConfCheckbox.Size = new Size(132, 22);
      this.checkInMinAreaConfCheckbox.TabIndex = 2;
      // 
      // settingSubGroupTitleLabel15
      // 
      this.settingSubGroupTitleLabel15.AutoSize = true;
      this.settingSubGroupTitleLabel15.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel15.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel15.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel15.Name = "settingSubGroupTitleLabel15";
      this.settingSubGroupTitleLabel15.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel15.Size = new Size(174, 19);
      this.settingSubGroupTitleLabel15.TabIndex = 0;
      this.settingSubGroupTitleLabel15.Text = "MIN_AREA_CONFIDENCE";
      // 
      // settingGroupTitleLabel2
      // 
      this.settingGroupTitleLabel2.AutoSize = true;
      this.settingGroupTitleLabel2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
      this.settingGroupTitleLabel2.ForeColor = Color.FromArgb(210, 210, 210);
      this.settingGroupTitleLabel2.Location = new Point(10, 516);
      this.settingGroupTitleLabel2.Name = "settingGroupTitleLabel2";
      this.settingGroupTitleLabel2.Size = new Size(238, 20);
      this.settingGroupTitleLabel2.TabIndex = 0;
      this.settingGroupTitleLabel2.Text = "CHECKOUT_API_SETTING";
      // 
      // checkOutSendBase64ImgCheckBox
      // 
      this.checkOutSendBase64ImgCheckBox.AutoSize = true;
      this.checkOutSendBase64ImgCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkOutSendBase64ImgCheckBox.Location = new Point(149, 966);
      this.checkOutSendBase64ImgCheckBox.Name = "checkOutSendBase64ImgCheckBox";
      this.checkOutSendBase64ImgCheckBox.Size = new Size(155, 20);
      this.checkOutSendBase64ImgCheckBox.TabIndex = 15;
      this.checkOutSendBase64ImgCheckBox.Text = "SEND_BASE64_IMG";
      this.checkOutSendBase64ImgCheckBox.UseVisualStyleBackColor = true;
      // 
      // settingGroupTitleLabel1
      // 
      this.settingGroupTitleLabel1.AutoSize = true;
      this.settingGroupTitleLabel1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
      this.settingGroupTitleLabel1.ForeColor = Color.FromArgb(210, 210, 210);
      this.settingGroupTitleLabel1.Location = new Point(10, 14);
      this.settingGroupTitleLabel1.Name = "settingGroupTitleLabel1";
      this.settingGroupTitleLabel1.Size = new Size(218, 20);
      this.settingGroupTitleLabel1.TabIndex = 0;
      this.settingGroupTitleLabel1.Text = "CHECKIN_API_SETTING";
      // 
      // settingSubGroupTitleLabel14
      // 
      this.settingSubGroupTitleLabel14.AutoSize = true;
      this.settingSubGroupTitleLabel14.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel14.Location = new Point(10, 547);
      this.settingSubGroupTitleLabel14.Name = "settingSubGroupTitleLabel14";
      this.settingSubGroupTitleLabel14.Size = new Size(153, 16);
      this.settingSubGroupTitleLabel14.TabIndex = 1;
      this.settingSubGroupTitleLabel14.Text = "CHECKOUT_API_DESC";
      // 
      // checkInSendBase64ImgCheckBox
      // 
      this.checkInSendBase64ImgCheckBox.AutoSize = true;
      this.checkInSendBase64ImgCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkInSendBase64ImgCheckBox.Location = new Point(149, 470);
      this.checkInSendBase64ImgCheckBox.Name = "checkInSendBase64ImgCheckBox";
      this.checkInSendBase64ImgCheckBox.Size = new Size(155, 20);
      this.checkInSendBase64ImgCheckBox.TabIndex = 7;
      this.checkInSendBase64ImgCheckBox.Text = "SEND_BASE64_IMG";
      this.checkInSendBase64ImgCheckBox.UseVisualStyleBackColor = true;
      // 
      // checkOutTrySendIfFailCheckBox
      // 
      this.checkOutTrySendIfFailCheckBox.AutoSize = true;
      this.checkOutTrySendIfFailCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkOutTrySendIfFailCheckBox.Location = new Point(149, 940);
      this.checkOutTrySendIfFailCheckBox.Name = "checkOutTrySendIfFailCheckBox";
      this.checkOutTrySendIfFailCheckBox.Size = new Size(154, 20);
      this.checkOutTrySendIfFailCheckBox.TabIndex = 14;
      this.checkOutTrySendIfFailCheckBox.Text = "TRY_SEND_IF_FAIL";
      this.checkOutTrySendIfFailCheckBox.UseVisualStyleBackColor = true;
      // 
      // settingSubGroupTitleLabel1
      // 
      this.settingSubGroupTitleLabel1.AutoSize = true;
      this.settingSubGroupTitleLabel1.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel1.Location = new Point(10, 45);
      this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
      this.settingSubGroupTitleLabel1.Size = new Size(137, 16);
      this.settingSubGroupTitleLabel1.TabIndex = 1;
      this.settingSubGroupTitleLabel1.Text = "CHECKIN_API_DESC";
      // 
      // settingSubGroupTitleLabel13
      // 
      this.settingSubGroupTitleLabel13.AutoSize = true;
      this.settingSubGroupTitleLabel13.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel13.Location = new Point(34, 582);
      this.settingSubGroupTitleLabel13.Name = "settingSubGroupTitleLabel13";
      this.settingSubGroupTitleLabel13.Size = new Size(63, 16);
      this.settingSubGroupTitleLabel13.TabIndex = 2;
      this.settingSubGroupTitleLabel13.Text = "API_LIST";
      // 
      // checkInTrySendIfFailCheckBox
      // 
      this.checkInTrySendIfFailCheckBox.AutoSize = true;
      this.checkInTrySendIfFailCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkInTrySendIfFailCheckBox.Location = new Point(149, 444);
      this.checkInTrySendIfFailCheckBox.Name = "checkInTrySendIfFailCheckBox";
      this.checkInTrySendIfFailCheckBox.Size = new Size(154, 20);
      this.checkInTrySendIfFailCheckBox.TabIndex = 6;
      this.checkInTrySendIfFailCheckBox.Text = "TRY_SEND_IF_FAIL";
      this.checkInTrySendIfFailCheckBox.UseVisualStyleBackColor = true;
      // 
      // checkOutSendIfDetectedCheckBox
      // 
      this.checkOutSendIfDetectedCheckBox.AutoSize = true;
      this.checkOutSendIfDetectedCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkOutSendIfDetectedCheckBox.Location = new Point(149, 914);
      this.checkOutSendIfDetectedCheckBox.Name = "checkOutSendIfDetectedCheckBox";
      this.checkOutSendIfDetectedCheckBox.Size = new Size(166, 20);
      this.checkOutSendIfDetectedCheckBox.TabIndex = 13;
      this.checkOutSendIfDetectedCheckBox.Text = "SEND_IF_DETECTED";
      this.checkOutSendIfDetectedCheckBox.UseVisualStyleBackColor = true;
      // 
      // settingSubGroupTitleLabel2
      // 
      this.settingSubGroupTitleLabel2.AutoSize = true;
      this.settingSubGroupTitleLabel2.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel2.Location = new Point(34, 80);
      this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
      this.settingSubGroupTitleLabel2.Size = new Size(63, 16);
      this.settingSubGroupTitleLabel2.TabIndex = 2;
      this.settingSubGroupTitleLabel2.Text = "API_LIST";
      // 
      // checkOutApiListTextBox
      // 
      this.checkOutApiListTextBox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkOutApiListTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.checkOutApiListTextBox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkOutApiListTextBox.IsFloat = false;
      this.checkOutApiListTextBox.IsNumeric = false;
      this.checkOutApiListTextBox.Location = new Point(146, 580);
      this.checkOutApiListTextBox.Multiline = true;
      this.checkOutApiListTextBox.Name = "checkOutApiListTextBox";
      this.checkOutApiListTextBox.PlaceHolder = "";
      this.checkOutApiListTextBox.Size = new Size(307, 107);
      this.checkOutApiListTextBox.TabIndex = 8;
      // 
      // checkInSendIfDetectedCheckBox
      // 
      this.checkInSendIfDetectedCheckBox.AutoSize = true;
      this.checkInSendIfDetectedCheckBox.ForeColor = Color.FromArgb(180, 180, 180);
      this.checkInSendIfDetectedCheckBox.Location = new Point(149, 418);
      this.checkInSendIfDetectedCheckBox.Name = "checkInSendIfDetectedCheckBox";
      this.checkInSendIfDetectedCheckBox.Size = new Size(166, 20);
      this.checkInSendIfDetectedCheckBox.TabIndex = 5;
      this.checkInSendIfDetectedCheckBox.Text = "SEND_IF_DETECTED";
      this.checkInSendIfDetectedCheckBox.UseVisualStyleBackColor = true;
      // 
      // checkOutHttpContentEncContainer
      // 
      this.checkOutHttpContentEncContainer.Controls.Add(this.settingSubGroupTitleLabel12);
      this.checkOutHttpContentEncContainer.Location = new Point(147, 875);
      this.checkOutHttpContentEncContainer.Name = "checkOutHttpContentEncContainer";
      this.checkOutHttpContentEncContainer.Size = new Size(306, 23);
      this.checkOutHttpContentEncContainer.TabIndex = 12;
      // 
      // settingSubGroupTitleLabel12
      // 
      this.settingSubGroupTitleLabel12.AutoSize = true;
      this.settingSubGroupTitleLabel12.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel12.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel12.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel12.Name = "settingSubGroupTitleLabel12";
      this.settingSubGroupTitleLabel12.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel12.Size = new Size(200, 19);
      this.settingSubGroupTitleLabel12.TabIndex = 0;
      this.settingSubGroupTitleLabel12.Text = "HTTP_CONTENT_ENCODING";
      // 
      // checkInApiListTextBox
      // 
      this.checkInApiListTextBox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkInApiListTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.checkInApiListTextBox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkInApiListTextBox.IsFloat = false;
      this.checkInApiListTextBox.IsNumeric = false;
      this.checkInApiListTextBox.Location = new Point(146, 78);
      this.checkInApiListTextBox.Multiline = true;
      this.checkInApiListTextBox.Name = "checkInApiListTextBox";
      this.checkInApiListTextBox.PlaceHolder = "";
      this.checkInApiListTextBox.Size = new Size(307, 107);
      this.checkInApiListTextBox.TabIndex = 0;
      // 
      // settingSubGroupTitleLabel11
      // 
      this.settingSubGroupTitleLabel11.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel11.Location = new Point(146, 696);
      this.settingSubGroupTitleLabel11.Name = "settingSubGroupTitleLabel11";
      this.settingSubGroupTitleLabel11.Size = new Size(307, 42);
      this.settingSubGroupTitleLabel11.TabIndex = 4;
      this.settingSubGroupTitleLabel11.Text = "API_LIST_DESC";
      // 
      // checkOutHttpContentTypeContainer
      // 
      this.checkOutHttpContentTypeContainer.Controls.Add(this.settingSubGroupTitleLabel10);
      this.checkOutHttpContentTypeContainer.Location = new Point(147, 841);
      this.checkOutHttpContentTypeContainer.Name = "checkOutHttpContentTypeContainer";
      this.checkOutHttpContentTypeContainer.Size = new Size(306, 23);
      this.checkOutHttpContentTypeContainer.TabIndex = 11;
      // 
      // settingSubGroupTitleLabel10
      // 
      this.settingSubGroupTitleLabel10.AutoSize = true;
      this.settingSubGroupTitleLabel10.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel10.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel10.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel10.Name = "settingSubGroupTitleLabel10";
      this.settingSubGroupTitleLabel10.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel10.Size = new Size(165, 19);
      this.settingSubGroupTitleLabel10.TabIndex = 0;
      this.settingSubGroupTitleLabel10.Text = "HTTP_CONTENT_TYPE";
      // 
      // settingSubGroupTitleLabel3
      // 
      this.settingSubGroupTitleLabel3.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel3.Location = new Point(146, 194);
      this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
      this.settingSubGroupTitleLabel3.Size = new Size(307, 42);
      this.settingSubGroupTitleLabel3.TabIndex = 4;
      this.settingSubGroupTitleLabel3.Text = "API_LIST_DESC";
      // 
      // panel7
      // 
      this.panel7.Controls.Add(this.checkOutNumOfImgSendToApiTextBox);
      this.panel7.Controls.Add(this.settingSubGroupTitleLabel9);
      this.panel7.Location = new Point(147, 744);
      this.panel7.Name = "panel7";
      this.panel7.Size = new Size(306, 28);
      this.panel7.TabIndex = 9;
      // 
      // checkOutNumOfImgSendToApiTextBox
      // 
      this.checkOutNumOfImgSendToApiTextBox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkOutNumOfImgSendToApiTextBox.BorderStyle = BorderStyle.FixedSingle;
      this.checkOutNumOfImgSendToApiTextBox.Dock = DockStyle.Fill;
      this.checkOutNumOfImgSendToApiTextBox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkOutNumOfImgSendToApiTextBox.IsFloat = false;
      this.checkOutNumOfImgSendToApiTextBox.IsNumeric = false;
      this.checkOutNumOfImgSendToApiTextBox.Location = new Point(198, 0);
      this.checkOutNumOfImgSendToApiTextBox.Name = "checkOutNumOfImgSendToApiTextBox";
      this.checkOutNumOfImgSendToApiTextBox.PlaceHolder = "";
      this.checkOutNumOfImgSendToApiTextBox.Size = new Size(108, 22);
      this.checkOutNumOfImgSendToApiTextBox.TabIndex = 1;
      // 
      // settingSubGroupTitleLabel9
      // 
      this.settingSubGroupTitleLabel9.AutoSize = true;
      this.settingSubGroupTitleLabel9.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel9.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel9.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel9.Name = "settingSubGroupTitleLabel9";
      this.settingSubGroupTitleLabel9.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel9.Size = new Size(198, 19);
      this.settingSubGroupTitleLabel9.TabIndex = 0;
      this.settingSubGroupTitleLabel9.Text = "NUM_OF_IMG_SEND_TO_API";
      // 
      // panel6
      // 
      this.panel6.Controls.Add(this.checkOutMinConfCheckbox);
      this.panel6.Controls.Add(this.settingSubGroupTitleLabel8);
      this.panel6.Location = new Point(147, 778);
      this.panel6.Name = "panel6";
      this.panel6.Size = new Size(306, 28);
      this.panel6.TabIndex = 10;
      // 
      // checkOutMinConfCheckbox
      // 
      this.checkOutMinConfCheckbox.BackColor = Color.FromArgb(32, 32, 32);
      this.checkOutMinConfCheckbox.BorderStyle = BorderStyle.FixedSingle;
      this.checkOutMinConfCheckbox.Dock = DockStyle.Fill;
      this.checkOutMinConfCheckbox.ForeColor = Color.FromArgb(210, 210, 210);
      this.checkOutMinConfCheckbox.IsFloat = false;
      this.checkOutMinConfCheckbox.IsNumeric = true;
      this.checkOutMinConfCheckbox.Location = new Point(130, 0);
      this.checkOutMinConfCheckbox.Name = "checkOutMinConfCheckbox";
      this.checkOutMinConfCheckbox.PlaceHolder = "";
      this.checkOutMinConfCheckbox.Size = new Size(176, 22);
      this.checkOutMinConfCheckbox.TabIndex = 1;
      // 
      // settingSubGroupTitleLabel8
      // 
      this.settingSubGroupTitleLabel8.AutoSize = true;
      this.settingSubGroupTitleLabel8.Dock = DockStyle.Left;
      this.settingSubGroupTitleLabel8.ForeColor = Color.FromArgb(180, 180, 180);
      this.settingSubGroupTitleLabel8.Location = new Point(0, 0);
      this.settingSubGroupTitleLabel8.Name = "settingSubGroupTitleLabel8";
      this.settingSubGroupTitleLabel8.Padding = new Padding(0, 3, 5, 0);
      this.settingSubGroupTitleLabel8.Size = new Size(130, 19);
      this.settingSubGroupTitleLabel8.TabIndex = 0;
      this.settingSubGroupTitleLabel8.Text = "MIN_CONFIDENCE";
      // 
      // ApiListSettingUserControl
      // 
      this.AutoScaleDimensions = new SizeF(8F, 16F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoScroll = true;
      this.AutoScrollMinSize = new Size(0, 400);
      this.Controls.Add(this.panel5);
      this.Name = "ApiListSettingUserControl";
      this.Size = new Size(500, 1048);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.checkInHttpContentTypeContainer.ResumeLayout(false);
      this.checkInHttpContentTypeContainer.PerformLayout();
      this.checkInHttpContentEncContainer.ResumeLayout(false);
      this.checkInHttpContentEncContainer.PerformLayout();
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.checkOutHttpContentEncContainer.ResumeLayout(false);
      this.checkOutHttpContentEncContainer.PerformLayout();
      this.checkOutHttpContentTypeContainer.ResumeLayout(false);
      this.checkOutHttpContentTypeContainer.PerformLayout();
      this.panel7.ResumeLayout(false);
      this.panel7.PerformLayout();
      this.panel6.ResumeLayout(false);
      this.panel6.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private SettingGroupTitleLabel settingGroupTitleLabel1;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
    private CustomTextBox checkInApiListTextBox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
    private Panel panel1;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel4;
    private CustomTextBox checkInNumOfImgSendToApiTextBox;
    private Panel panel2;
    private CustomTextBox checkInMinConfCheckbox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
    private Panel checkInHttpContentTypeContainer;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
    private Panel checkInHttpContentEncContainer;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
    private SettingCheckBox checkInSendIfDetectedCheckBox;
    private SettingCheckBox checkInTrySendIfFailCheckBox;
    private SettingCheckBox checkInSendBase64ImgCheckBox;
    private Panel panel5;
    private SettingGroupTitleLabel settingGroupTitleLabel2;
    private SettingCheckBox checkOutSendBase64ImgCheckBox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel14;
    private SettingCheckBox checkOutTrySendIfFailCheckBox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel13;
    private SettingCheckBox checkOutSendIfDetectedCheckBox;
    private CustomTextBox checkOutApiListTextBox;
    private Panel checkOutHttpContentEncContainer;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel12;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel11;
    private Panel checkOutHttpContentTypeContainer;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel10;
    private Panel panel7;
    private CustomTextBox checkOutNumOfImgSendToApiTextBox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel9;
    private Panel panel6;
    private CustomTextBox checkOutMinConfCheckbox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel8;
    private Panel panel3;
    private CustomTextBox checkInMinAreaConfCheckbox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel15;
    private Panel panel4;
    private CustomTextBox checkOutMinAreaConfCheckbox;
    private SettingSubGroupTitleLabel settingSubGroupTitleLabel16;
  }
}
