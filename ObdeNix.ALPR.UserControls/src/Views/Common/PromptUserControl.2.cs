/*
 * Shows a single text field in a host dialog, working in one of three modes chosen by the
 * constructor arguments. With a custom password, the typed text must equal that string. With
 * usePasswordTextBox true, which is the default and the parameterless case, the text is checked
 * through EnterPasswordViewModel. Otherwise the control is a plain prompt, and SaveClicked copies
 * the text into Value. The host must set Dialog before Load fires, since the Load handler sets the
 * accept and cancel buttons on it, and callers read IsCorrect or Value once the dialog is done.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class PromptUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private string _title;
        private string _customPass;
        private IDialog _dialog;
        /// <summary>
        /// Defaults to true, so the parameterless constructor uses the view-model check.
        /// </summary>
        private bool _usePasswordTextBox = true;
        /// <summary>
        /// Reset to false on every Load and set only by the two password modes; plain prompt mode
        /// never changes it.
        /// </summary>
        public bool IsCorrect { get; private set; }
        public string Value { get; private set; }

        public PromptUserControl(string title, string msg, string defaultVal = "", bool usePasswordTextBox = true)
        {
            _title = title;
            _usePasswordTextBox = usePasswordTextBox;
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll(msg, defaultVal);

            Load += EnterPasswordUserControl_Load;
        }

        /// <summary>
        /// Turning the text-box flag off lets _customPass select the mode. A null customPass
        /// therefore falls through to plain prompt mode with unmasked input.
        /// </summary>
        public PromptUserControl(string customPass)
        {
            _usePasswordTextBox = false;
            _customPass = customPass;
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll(null, "");

            Load += EnterPasswordUserControl_Load;
        }

        public PromptUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll(null, "");

            Load += EnterPasswordUserControl_Load;
        }

        private void InitializeAll(string msg, string defaultVal)
        {
            passwordTextBox.Text = defaultVal;
            // Masking applies in both password modes; only the plain prompt shows its text.
            passwordTextBox.UseSystemPasswordChar = _usePasswordTextBox || _customPass != null;

            // A null or empty msg keeps the label text set by the designer.
            if (!String.IsNullOrEmpty(msg))
            {
                msgLabel.Text = msg;
            }
        }

        private void EnterPasswordUserControl_Load(object sender, EventArgs e)
        {
            _dialog.SetTopMost(true);
            IsCorrect = false;
            Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            Dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
            Global.BeginInvoker(this, () =>
            {
                passwordTextBox.Focus();
            });

            // A custom title replaces the DialogTitle caption only inside this callback passed to
            // Global.AsyncThread, together with dropping top-most. With a null _title, as from the
            // second and third constructors, the dialog keeps the AUTHENTICATION_PASS caption.
            Global.AsyncThread(this, () =>
            {
                Dialog.SetTopMost(false);
                if (_title != null)
                {
                    _dialog.UpdateTitle(_title, false);
                }
            }, 500);

        }

        #region IDialogContentUserControl

        public string DialogTitle
        {
            get { return StringResources.Find("AUTHENTICATION_PASS"); }
        }
        public int DialogWidth
        {
            get { return 300; }
        }
        public int DialogHeight
        {
            get { return 150; }
        }

        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        public void ApplyButtonClicked() { }
        public void CancelClicked() { }
        public void CloseClicked() { }
        public void FormClosing() { }
        public void FormOpening() { }
        public UserControl GetSelfControl()
        {
            return this;
        }
        /// <summary>
        /// Cancelling clears Value, so after a cancel a caller sees null rather than an earlier
        /// entry.
        /// </summary>
        public bool IsCancel()
        {
            Value = null;
            return true;
        }

        private bool CheckPass()
        {
            try
            {
                string pass = passwordTextBox.Text.Trim();
                return EnterPasswordViewModel.Instance.CheckPass(pass);
            }
            catch (Exception ex)
            {
                Notification.Error(ex, 5000);
                return false;
            }
        }

        /// <summary>
        /// Compares the trimmed input to _customPass with ordinal string equality, so case matters.
        /// A mismatch throws with the WRONG_PASS text into the same catch, which shows it through
        /// Notification.Error and returns false.
        /// </summary>
        private bool CheckCustomPass()
        {
            try
            {
                string pass = passwordTextBox.Text.Trim();
                if (_customPass == pass)
                    return true;
                throw new Exception(StringResources.Find("WRONG_PASS"));
            }
            catch (Exception ex)
            {
                Notification.Error(ex, 5000);
                return false;
            }
        }

        /// <summary>
        /// A custom password takes precedence over the text-box flag. In plain prompt mode, save
        /// always succeeds. Blank or whitespace-only input leaves Value unchanged (null unless set
        /// earlier), while "  42 " stores "42".
        /// </summary>
        public bool SaveClicked()
        {
            if (_customPass != null)
            {
                IsCorrect = CheckCustomPass();
                return IsCorrect;
            }

            if (_usePasswordTextBox)
            {
                IsCorrect = CheckPass();
                return IsCorrect;
            }

            if (String.IsNullOrEmpty(passwordTextBox.Text.Trim()))
            {
                return true;
            }
            Value = passwordTextBox.Text.Trim();
            return true;
        }
        #endregion
    }
}
