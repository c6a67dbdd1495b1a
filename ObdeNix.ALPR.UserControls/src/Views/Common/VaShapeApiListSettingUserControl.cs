/*
 * Dialog content for editing the HTTP send settings of a VAShape: the API list, content type and
 * encoding, minimum confidence, and the enter, leave, base64 and proxy flags. The constructor
 * builds a VaShapeSendApi from the shape as the baseline. FormOpening then creates the two
 * comboboxes and the proxy checkbox at runtime and fills every control from that baseline. It must
 * run before anything reads the controls, because InitializeComponent does not create those three.
 * SaveClicked and IsCancel both rebuild a fresh VaShapeSendApi from the controls and compare it
 * with the baseline through IsChanged.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class VaShapeApiListSettingUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Baseline values. They fill the controls when the dialog opens, and every edit is
        /// compared against them; they are never overwritten.
        /// </summary>
        private VaShapeSendApi _apiSetting;
        /// <summary>
        /// These three controls are created by InitializeComboboxs and InitializeUseProxyCheckBox,
        /// not by InitializeComponent, so they stay null until FormOpening has run.
        /// </summary>
        private CustomCombobox checkInHttpContentTypeCombobox;
        private CustomCombobox checkInHttpContentEncodingCombobox;
        private SettingCheckBox useProxyCheckBox;

        private System.ComponentModel.IContainer components;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private CustomTextBox checkInApiListTextBox;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel3;
        private System.Windows.Forms.Panel checkInHttpContentTypeContainer;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel6;
        private System.Windows.Forms.Panel checkInHttpContentEncContainer;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel7;
        private SettingCheckBox checkInSendBase64ImgCheckBox;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private CustomTextBox minConfTextBox;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel5;
        private SettingCheckBox sendObjOutCheckBox;
        private SettingCheckBox sendObjInCheckBox;

        #region ---Constructors---

        public VaShapeApiListSettingUserControl(VAShape vaShape)
        {
            _apiSetting = new VaShapeSendApi(vaShape);
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: the comboboxes and the proxy checkbox must exist before
        /// SetInfoToControls writes to them.
        /// </summary>
        private void InitializeAll()
        {
            InitializeComboboxs();
            InitializeUseProxyCheckBox();
            SetInfoToControls();
        }

        private void InitializeComboboxs()
        {
            List<ComboboxItem<HTTP_CONTENT_TYPE>> httpContentTypes = APIAndServerSettingViewModel.Instance.GetHttpContentTypes();
            this.checkInHttpContentTypeCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.checkInHttpContentTypeCombobox.DataSource = httpContentTypes;
            this.checkInHttpContentTypeCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInHttpContentTypeContainer.Controls.Add(this.checkInHttpContentTypeCombobox);
            // Docked controls are laid out in reverse z-order. Bringing the Fill combobox to the
            // front docks it after the left-docked label in the same panel, so it takes the
            // remaining width instead of covering the label.
            this.checkInHttpContentTypeCombobox.BringToFront();

            List<ComboboxItem<HTTP_CONTENT_ENCODING>> httpContentEncodings = APIAndServerSettingViewModel.Instance.GetHttpContentEncodings();
            this.checkInHttpContentEncodingCombobox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomCombobox();
            this.checkInHttpContentEncodingCombobox.DataSource = httpContentEncodings;
            this.checkInHttpContentEncodingCombobox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkInHttpContentEncContainer.Controls.Add(this.checkInHttpContentEncodingCombobox);
            this.checkInHttpContentEncodingCombobox.BringToFront();
        }

        private void SetInfoToControls()
        {
            checkInApiListTextBox.Text = _apiSetting.SendApiList;
            checkInSendBase64ImgCheckBox.Checked = _apiSetting.SendBase64;
            sendObjInCheckBox.Checked = _apiSetting.SendWhenObjEnter;
            sendObjOutCheckBox.Checked = _apiSetting.SendWhenObjLeave;
            // A stored value that is not in the list gives -1, which leaves the combobox with no
            // selection.
            checkInHttpContentTypeCombobox.SelectedIndex = GetHttpContentTypeSelectedIndex(_apiSetting.HttpContentType);
            checkInHttpContentEncodingCombobox.SelectedIndex = GetHttpContentEncodingSelectedIndex(_apiSetting.HttpContentEncoding);
            minConfTextBox.Text = _apiSetting.MinConf.ToString();
            useProxyCheckBox.Checked = _apiSetting.UseProxy;
        }

        /// <summary>
        /// Throws when the minimum confidence is out of range. An empty combobox selection also
        /// ends in an exception, because the as-cast yields null before .Value. Both callers catch
        /// these.
        /// </summary>
        private VaShapeSendApi GetInfoFromControls()
        {
            VaShapeSendApi setting = new VaShapeSendApi();

            String apiList = checkInApiListTextBox.Text.Trim();
            // A blank or whitespace-only list is stored as an empty string. Any other text is
            // normalised by ParseUrlList.
            if (String.IsNullOrEmpty(apiList))
            {
                setting.SendApiList = string.Empty;
            }
            else
            {
                setting.SendApiList = APIAndServerSettingViewModel.Instance.ParseUrlList(apiList);
            }

            setting.SendBase64 = checkInSendBase64ImgCheckBox.Checked;
            setting.SendWhenObjEnter = sendObjInCheckBox.Checked;
            setting.SendWhenObjLeave = sendObjOutCheckBox.Checked;
            setting.UseProxy = useProxyCheckBox.Checked;
            setting.HttpContentType = (checkInHttpContentTypeCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_TYPE>).Value;
            setting.HttpContentEncoding = (checkInHttpContentEncodingCombobox.SelectedItem as ComboboxItem<HTTP_CONTENT_ENCODING>).Value;
            setting.MinConf = Utils.ParseInt(minConfTextBox.Text, 0);
            
            // Accepts only 1 to 100. "0", "150" and any text that Utils.ParseInt turns into its
            // fallback of 0 are rejected with the MIN_CONFIDENCE message.
            if (setting.MinConf < 1 || setting.MinConf > 100)
                throw new Exception(StringResources.Find("MIN_CONFIDENCE"));

            return setting;
        }

        private int GetHttpContentTypeSelectedIndex(HTTP_CONTENT_TYPE value)
        {
            List<ComboboxItem<HTTP_CONTENT_TYPE>> source = (List<ComboboxItem<HTTP_CONTENT_TYPE>>)checkInHttpContentTypeCombobox.DataSource;
            // FindIndex returns the position of the first item whose Value matches, or -1 if none
            // does.
            return source.FindIndex(x => x.Value == value);
        }

        private int GetHttpContentEncodingSelectedIndex(HTTP_CONTENT_ENCODING value)
        {
            List<ComboboxItem<HTTP_CONTENT_ENCODING>> source = (List<ComboboxItem<HTTP_CONTENT_ENCODING>>)checkInHttpContentEncodingCombobox.DataSource;
            return source.FindIndex(x => x.Value == value);
        }

        private void InitializeUseProxyCheckBox()
        {
            this.useProxyCheckBox = new SettingCheckBox();
            this.useProxyCheckBox.AutoSize = true;
            this.useProxyCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            // This position is replaced by UpdateUseProxyLocation once the dialog opens.
            this.useProxyCheckBox.Location = new System.Drawing.Point(144, 383);
            this.useProxyCheckBox.Name = "useProxyCheckBox";
            this.useProxyCheckBox.Size = new System.Drawing.Size(155, 20);
            this.useProxyCheckBox.TabIndex = 7;
            this.useProxyCheckBox.Text = "USE_PROXY";
            this.useProxyCheckBox.UseVisualStyleBackColor = true;
            this.panel5.Controls.Add(this.useProxyCheckBox);
        }

        private void UpdateUseProxyLocation()
        {
            // Keeps the proxy checkbox 23 pixels below the base64 checkbox; with the base64 box at
            // (144, 360) this gives (144, 383).
            this.useProxyCheckBox.Location = new Point(this.checkInSendBase64ImgCheckBox.Location.X, this.checkInSendBase64ImgCheckBox.Location.Y + 23);
        }

        #endregion Constructors

        #region ---Properties---

        /// <summary>
        /// Set only by a save that found a difference, and set to null when a save fails; a save
        /// with no changes leaves it as it was.
        /// </summary>
        public VaShapeSendApi ApiSetting { get; private set; }

        #endregion Properties

        #region ---IDialogContentUserControl---

        public string DialogTitle { get { return StringResources.Find("CAMERA_API_SETTING"); } }
        public int DialogWidth { get { return 500; } }
        public int DialogHeight { get { return 489; } }

        private IDialog _dialog;

        public IDialog Dialog { get { return _dialog; } set { _dialog = value; } }

        public void ApplyButtonClicked()
        {

        }

        public void CancelClicked()
        {

        }

        public void CloseClicked()
        {

        }

        public void FormClosing()
        {

        }

        public void FormOpening()
        {
            // These sizes override the designer values of 479 and 483 by 436 before the runtime
            // controls are added.
            this.Height = 440;
            this.panel5.Width = 480;
            this.panel5.Height = 420;

            InitializeAll();
            UpdateUseProxyLocation();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// True lets the dialog cancel: either nothing changed, or the user confirmed discarding
        /// the edits.
        /// </summary>
        public bool IsCancel()
        {
            return CheckChanged();
        }

        #endregion IDialogContentUserControl

        #region ---Methods---

        public bool SaveClicked()
        {
            return SaveChanged();
        }

        /// <summary>
        /// If the controls match the baseline, it returns true without touching ApiSetting.
        /// Otherwise the new object is exposed through ApiSetting.
        /// </summary>
        private bool SaveChanged()
        {
            try
            {
                VaShapeSendApi setting = GetInfoFromControls();
                if (!setting.IsChanged(_apiSetting))
                    return true;

                this.ApiSetting = setting;

                return true;
            }
            catch (Exception ex)
            {
                // A validation failure shows a message box, clears ApiSetting and makes the save
                // report false.
                CustomMessageBox.Error(ex);
                this.ApiSetting = null;
            }

            return false;
        }

        /// <summary>
        /// If the controls cannot be read, for example because the confidence is out of range, it
        /// returns true and allows cancelling without a confirmation prompt.
        /// </summary>
        private bool CheckChanged()
        {
            try
            {
                VaShapeSendApi setting = GetInfoFromControls();

                if (setting.IsChanged(_apiSetting))
                    return CustomMessageBox.ConfirmYesNo(StringResources.Find("CANCEL_SAVE_CONFIRM"));
                else
                    return true;
            }
            catch (Exception)
            {
                return true;
            }
        }

        #endregion Methodss

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The HTTP content type and encoding panels hold only their labels here; the matching
        /// comboboxes are added into them by InitializeComboboxs.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkInHttpContentTypeContainer = new System.Windows.Forms.Panel();
            this.checkInHttpContentEncContainer = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.minConfTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel5 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.sendObjOutCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.sendObjInCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.checkInSendBase64ImgCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkInApiListTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel7 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel3 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.settingSubGroupTitleLabel6 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.checkInHttpContentTypeContainer.SuspendLayout();
            this.checkInHttpContentEncContainer.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkInHttpContentTypeContainer
            // 
            this.checkInHttpContentTypeContainer.Controls.Add(this.settingSubGroupTitleLabel6);
            this.checkInHttpContentTypeContainer.Location = new System.Drawing.Point(142, 232);
            this.checkInHttpContentTypeContainer.Name = "checkInHttpContentTypeContainer";
            this.checkInHttpContentTypeContainer.Size = new System.Drawing.Size(306, 23);
            this.checkInHttpContentTypeContainer.TabIndex = 3;
            // 
            // checkInHttpContentEncContainer
            // 
            this.checkInHttpContentEncContainer.Controls.Add(this.settingSubGroupTitleLabel7);
            this.checkInHttpContentEncContainer.Location = new System.Drawing.Point(142, 266);
            this.checkInHttpContentEncContainer.Name = "checkInHttpContentEncContainer";
            this.checkInHttpContentEncContainer.Size = new System.Drawing.Size(306, 23);
            this.checkInHttpContentEncContainer.TabIndex = 4;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel2);
            this.panel5.Controls.Add(this.sendObjOutCheckBox);
            this.panel5.Controls.Add(this.sendObjInCheckBox);
            this.panel5.Controls.Add(this.checkInSendBase64ImgCheckBox);
            this.panel5.Controls.Add(this.settingSubGroupTitleLabel2);
            this.panel5.Controls.Add(this.checkInApiListTextBox);
            this.panel5.Controls.Add(this.checkInHttpContentEncContainer);
            this.panel5.Controls.Add(this.settingSubGroupTitleLabel3);
            this.panel5.Controls.Add(this.checkInHttpContentTypeContainer);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(483, 436);
            this.panel5.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.minConfTextBox);
            this.panel2.Controls.Add(this.settingSubGroupTitleLabel5);
            this.panel2.Location = new System.Drawing.Point(142, 195);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(306, 28);
            this.panel2.TabIndex = 1;
            // 
            // minConfTextBox
            // 
            this.minConfTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.minConfTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minConfTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.minConfTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.minConfTextBox.IsFloat = false;
            this.minConfTextBox.IsNumeric = true;
            this.minConfTextBox.Location = new System.Drawing.Point(130, 0);
            this.minConfTextBox.Name = "minConfTextBox";
            this.minConfTextBox.PlaceHolder = "";
            this.minConfTextBox.Size = new System.Drawing.Size(176, 22);
            this.minConfTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel5
            // 
            this.settingSubGroupTitleLabel5.AutoSize = true;
            this.settingSubGroupTitleLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel5.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel5.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel5.Name = "settingSubGroupTitleLabel5";
            this.settingSubGroupTitleLabel5.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.settingSubGroupTitleLabel5.Size = new System.Drawing.Size(130, 19);
            this.settingSubGroupTitleLabel5.TabIndex = 0;
            this.settingSubGroupTitleLabel5.Text = "MIN_CONFIDENCE";
            // 
            // sendObjOutCheckBox
            // 
            this.sendObjOutCheckBox.AutoSize = true;
            this.sendObjOutCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.sendObjOutCheckBox.Location = new System.Drawing.Point(144, 332);
            this.sendObjOutCheckBox.Name = "sendObjOutCheckBox";
            this.sendObjOutCheckBox.Size = new System.Drawing.Size(177, 20);
            this.sendObjOutCheckBox.TabIndex = 7;
            this.sendObjOutCheckBox.Text = "SEND_OBJECT_LEAVE";
            this.sendObjOutCheckBox.UseVisualStyleBackColor = true;
            // 
            // sendObjInCheckBox
            // 
            this.sendObjInCheckBox.AutoSize = true;
            this.sendObjInCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.sendObjInCheckBox.Location = new System.Drawing.Point(144, 305);
            this.sendObjInCheckBox.Name = "sendObjInCheckBox";
            this.sendObjInCheckBox.Size = new System.Drawing.Size(181, 20);
            this.sendObjInCheckBox.TabIndex = 7;
            this.sendObjInCheckBox.Text = "SEND_OBJECT_ENTER";
            this.sendObjInCheckBox.UseVisualStyleBackColor = true;
            // 
            // checkInSendBase64ImgCheckBox
            // 
            this.checkInSendBase64ImgCheckBox.AutoSize = true;
            this.checkInSendBase64ImgCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.checkInSendBase64ImgCheckBox.Location = new System.Drawing.Point(144, 360);
            this.checkInSendBase64ImgCheckBox.Name = "checkInSendBase64ImgCheckBox";
            this.checkInSendBase64ImgCheckBox.Size = new System.Drawing.Size(155, 20);
            this.checkInSendBase64ImgCheckBox.TabIndex = 7;
            this.checkInSendBase64ImgCheckBox.Text = "SEND_BASE64_IMG";
            this.checkInSendBase64ImgCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(29, 26);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(63, 16);
            this.settingSubGroupTitleLabel2.TabIndex = 2;
            this.settingSubGroupTitleLabel2.Text = "API_LIST";
            // 
            // checkInApiListTextBox
            // 
            this.checkInApiListTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.checkInApiListTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkInApiListTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.checkInApiListTextBox.IsFloat = false;
            this.checkInApiListTextBox.IsNumeric = false;
            this.checkInApiListTextBox.Location = new System.Drawing.Point(141, 24);
            this.checkInApiListTextBox.Multiline = true;
            this.checkInApiListTextBox.Name = "checkInApiListTextBox";
            this.checkInApiListTextBox.PlaceHolder = "";
            this.checkInApiListTextBox.Size = new System.Drawing.Size(307, 107);
            this.checkInApiListTextBox.TabIndex = 0;
            // 
            // settingSubGroupTitleLabel7
            // 
            this.settingSubGroupTitleLabel7.AutoSize = true;
            this.settingSubGroupTitleLabel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel7.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel7.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel7.Name = "settingSubGroupTitleLabel7";
            this.settingSubGroupTitleLabel7.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.settingSubGroupTitleLabel7.Size = new System.Drawing.Size(200, 19);
            this.settingSubGroupTitleLabel7.TabIndex = 0;
            this.settingSubGroupTitleLabel7.Text = "HTTP_CONTENT_ENCODING";
            // 
            // settingSubGroupTitleLabel3
            // 
            this.settingSubGroupTitleLabel3.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel3.Location = new System.Drawing.Point(141, 140);
            this.settingSubGroupTitleLabel3.Name = "settingSubGroupTitleLabel3";
            this.settingSubGroupTitleLabel3.Size = new System.Drawing.Size(307, 42);
            this.settingSubGroupTitleLabel3.TabIndex = 4;
            this.settingSubGroupTitleLabel3.Text = "API_LIST_DESC";
            // 
            // settingSubGroupTitleLabel6
            // 
            this.settingSubGroupTitleLabel6.AutoSize = true;
            this.settingSubGroupTitleLabel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel6.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel6.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel6.Name = "settingSubGroupTitleLabel6";
            this.settingSubGroupTitleLabel6.Padding = new System.Windows.Forms.Padding(0, 3, 5, 0);
            this.settingSubGroupTitleLabel6.Size = new System.Drawing.Size(165, 19);
            this.settingSubGroupTitleLabel6.TabIndex = 0;
            this.settingSubGroupTitleLabel6.Text = "HTTP_CONTENT_TYPE";
            // 
            // VaShapeApiListSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(0, 400);
            this.Controls.Add(this.panel5);
            this.Name = "VaShapeApiListSettingUserControl";
            this.Size = new System.Drawing.Size(500, 479);
            this.checkInHttpContentTypeContainer.ResumeLayout(false);
            this.checkInHttpContentTypeContainer.PerformLayout();
            this.checkInHttpContentEncContainer.ResumeLayout(false);
            this.checkInHttpContentEncContainer.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
