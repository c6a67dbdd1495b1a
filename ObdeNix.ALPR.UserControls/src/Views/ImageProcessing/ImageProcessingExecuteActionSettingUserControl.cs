/*
 * Edits a shape's text-to-speech action settings in a dialog. The constructor keeps the caller's
 * settings object; FormOpening copies its values into the controls, syncs which controls can be
 * used, then hooks the enable checkbox. SaveClicked builds a new settings object from the controls
 * and copies it into the kept one; cancelling writes nothing.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Windows.Forms;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    public partial class ImageProcessingExecuteActionSettingUserControl : UserControl,IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private IDialog _dialog;
        /// <summary>
        /// The caller's object; it changes only when SaveChanged runs.
        /// </summary>
        private VAShapeExtActionSetting _actionSetting;

        public ImageProcessingExecuteActionSettingUserControl(VAShapeExtActionSetting actionSetting)            
        {
            _actionSetting = actionSetting;
            Dock = DockStyle.Fill;
            InitializeComponent();  
        }

        private void InitializeAll()
        {
            SetInfo();
            // Called explicitly because the CheckedChanged handler is not attached yet when
            // SetInfo sets the checkbox.
            UpdateEnableTTSControl();
            AssignEventHandle();
        }

        private void AssignEventHandle()
        {
            enableTTSServerCheckBox.CheckedChanged += EnableTTSServerCheckBox_CheckedChanged;

        }

        private void SetInfo()
        {
            enableTTSServerCheckBox.Checked = _actionSetting.EnableTTSServer;
            // Blank or whitespace content is replaced by a language default, so saving without
            // edits stores that default.
            speakContentTextBox.Text = GetTTSContent();
            speakWhenIdentifyngCustomerCheckBox.Checked = _actionSetting.SpeakOnlyIdenityfingCustomer;
        }
        private VAShapeExtActionSetting GetInfo()
        {
            return new VAShapeExtActionSetting()
            {
                EnableTTSServer = enableTTSServerCheckBox.Checked,
                SpeakContent = speakContentTextBox.Text,
                SpeakOnlyIdenityfingCustomer = speakWhenIdentifyngCustomerCheckBox.Checked
            };
        }

        private void UpdateEnableTTSControl()
        {
            speakContentTextBox.Enabled = enableTTSServerCheckBox.Checked;
            // With AutoCheck off, clicks no longer toggle the box, but its current Checked value
            // is kept and still saved by GetInfo.
            speakWhenIdentifyngCustomerCheckBox.AutoCheck = enableTTSServerCheckBox.Checked;
        }
        private string GetTTSContent()
        {
            if (!string.IsNullOrWhiteSpace(_actionSetting.SpeakContent))
            {
                return _actionSetting.SpeakContent;
            }

            // Chooses the default template by app language; any language not listed falls back to
            // the VN text.
            switch (AppSettingViewModel.Instance.Setting.Language)
            {
                case ObdeNix.Common.Base.LANGUAGE_ENUM.JP: return "[customer ? {customer}さま、: お客様], ショールームに到着しました";
                case ObdeNix.Common.Base.LANGUAGE_ENUM.VN: return "[customer ? Khách hàng {customer} : Khách hàng], vừa đến showroom";
                case ObdeNix.Common.Base.LANGUAGE_ENUM.EN: return "[customer ? Customer {customer} : Customer], just arrived at the showroom";
                default:
                    return "[customer ? Khách hàng {customer} : Khách hàng], vừa đến showroom";
            }
        }
        private bool SaveChanged()
        {
            var saveSetting = GetInfo();
            // Copies into the existing object so holders of that reference see the new values.
            _actionSetting.CopyFrom(saveSetting);

            return true;
        }
        private void EnableTTSServerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnableTTSControl();
        }

        #region dialog interface
        public string DialogTitle { get { return StringResources.Find("SETTING_ACTION"); } }

        public int DialogWidth { get { return 600; } }

        public int DialogHeight { get { return 400; } }
        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
        }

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
            InitializeAll();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Cancel is always allowed and writes nothing back.
            return true;
        }

        public bool SaveClicked()
        {
            // Always reports success; no input is validated.
            return SaveChanged();
        }
        #endregion dialog interface
    }
}
