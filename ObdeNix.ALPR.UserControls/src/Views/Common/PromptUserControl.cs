/*
 * Shows one text box in a dialog and, on save, either checks the entry as a password or returns it
 * as a plain value. A fixed expected password passed to the constructor is checked first, then a
 * check through EnterPasswordViewModel. Otherwise the trimmed text goes into Value, with an
 * optional rule that it must not be empty. The constructors store these options, and InitializeAll
 * fills the box and sets its masking. Load and FormOpening then adjust the dialog, so Dialog must
 * be assigned before either runs. IsCorrect is set only in the two password modes.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Interfaces;

namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public partial class PromptUserControl:UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private string _title;
        private string _customPass;
        private bool _multiLine;
        /// <summary>
        /// Because this defaults to true, the parameterless constructor prompts for a password that
        /// EnterPasswordViewModel verifies.
        /// </summary>
        private bool _usePasswordTextBox = true;
        private bool _allowEmpty = true;
        /// <summary>
        /// The value -1 here and the second constructor's default of 0 both leave the dialog at
        /// DialogWidth and DialogHeight, because FormOpening resizes only when both values are
        /// positive.
        /// </summary>
        private int _dialogWidth = -1;
        private int _dialogHeight = -1;
        private bool _autoFocus = true;

        public bool IsCorrect { get; private set; }
        public string Value { get; private set; }

        public PromptUserControl(string title,string msg,string defaultVal = "",bool usePasswordTextBox = true,bool allowEmpty = true,bool autoFocus = true)
        {
            _title = title;
            _usePasswordTextBox = usePasswordTextBox;
            _allowEmpty = allowEmpty;
            _autoFocus = autoFocus;
            Dock = DockStyle.Fill;

            InitializeComponent();
            
            InitializeAll(msg, defaultVal);

            Load += EnterPasswordUserControl_Load;
        }
        public PromptUserControl(string title, string msg, string defaultVal = "", bool usePasswordTextBox = true, bool allowEmpty = true,int dialogWidth = 0,int dialogHeight = 0,bool multiLine = false,bool autoFocus = true)
        {
            _title = title;
            _usePasswordTextBox = usePasswordTextBox;
            _allowEmpty = allowEmpty;
            _dialogWidth = dialogWidth;
            _dialogHeight = dialogHeight;
            _multiLine = multiLine;
            _autoFocus = autoFocus;

            Dock = DockStyle.Fill;

            InitializeComponent();

            InitializeAll(msg, defaultVal);

            Load += EnterPasswordUserControl_Load;
        }
        public PromptUserControl(string customPass)
        {
            _usePasswordTextBox = false;
            _customPass = customPass;

            Dock = DockStyle.Fill;

            InitializeComponent();

            InitializeAll(null,"");

            Load += EnterPasswordUserControl_Load;
        }
        public PromptUserControl()
        {
            Dock = DockStyle.Fill;

            InitializeComponent();

            InitializeAll(null, "");

            Load += EnterPasswordUserControl_Load;
        }
        public void ClearText()
        {
            passwordTextBox.Text = string.Empty;
        }
        private void InitializeAll(string msg,string defaultVal)
        {
            passwordTextBox.Text = defaultVal;
            // The text is masked in both password modes and stays visible only in plain-value
            // mode.
            passwordTextBox.UseSystemPasswordChar = _usePasswordTextBox || _customPass != null;

            // A null or empty message keeps the label's designer text.
            if (!string.IsNullOrEmpty(msg))
            {
                msgLabel.Text = msg;
            }
        }
        private void EnterPasswordUserControl_Load(object sender, EventArgs e)
        {
            _dialog.SetTopMost(true);
            // This is reset on every load, so the control starts out unconfirmed each time it is
            // shown.
            IsCorrect = false;
            // Multi-line prompts are left without accept and cancel button bindings.
            if (!_multiLine)
            {
                Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
                Dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
            }

            if (_autoFocus)
            {
                this.BeginInvoker(() =>
                {
                    passwordTextBox.Focus();
                });
            }
            this.AsyncThread(() =>
            {
                Dialog.SetTopMost(false);
            },500);
        }
        

        public string DialogTitle => StringResources.Find("AUTHENTICATION_PASS");

        public int DialogWidth => 300;

        public int DialogHeight => 150;

        private IDialog _dialog;
        public IDialog Dialog { get=>_dialog; set=>_dialog=value; }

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
            if (_title != null)
            {
                _dialog.UpdateTitle(_title,false);
            }

            // For example, a width of 500 and a height of 300 resize the dialog and make the box
            // 430 wide.
            if (_dialogWidth > 0 && _dialogHeight > 0)
            {
                _dialog.UpdateSize(_dialogWidth, _dialogHeight);
                passwordTextBox.Width = _dialogWidth-70;
            }
            if (_multiLine)
            {
                passwordTextBox.Multiline = true;
                passwordTextBox.ScrollBars = ScrollBars.Both;
                // The height comes from the form's current height, so this step depends on
                // UpdateSize having run above.
                passwordTextBox.Height = _dialog.GetForm().Height - 130;
            }
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            // Cancelling clears any earlier value, so callers see null.
            Value = null;
            return true;
        }

        private bool CheckPass()
        {
            try
            {
                var pass = passwordTextBox.Text.Trim();
                return EnterPasswordViewModel.Instance.CheckPass(pass);
            }
            catch (Exception ex)
            {
                Notification.Error(ex,5000);
                return false;
            }
        }
        private bool CheckCustomPass()
        {
            try
            {
                var enter = passwordTextBox.Text.Trim();
                // The trimmed entry must match exactly. A mismatch throws, so the catch shows the
                // WRONG_PASS text as a notification and returns false.
                if (_customPass == enter)
                {
                    return true;
                }
                else
                {
                    throw new Exception(StringResources.Find("WRONG_PASS"));
                }
            }
            catch (Exception ex)
            {
                Notification.Error(ex,5000);
                return false;
            }
        }

        public bool SaveClicked()
        {
            // This check comes first, so a custom password takes precedence over every other
            // option.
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
            // For example, when allowEmpty is false, input of only spaces returns false and leaves
            // Value unchanged.
            if ((!_allowEmpty) && string.IsNullOrEmpty(passwordTextBox.Text.Trim()))
            {
                return false;
            }
            // An empty entry is accepted without touching Value, which keeps whatever it held
            // before.
            if (string.IsNullOrEmpty(passwordTextBox.Text.Trim()))
            {
                return true;
            }
            // The value is stored trimmed, and IsCorrect stays false in this mode.
            Value = passwordTextBox.Text.Trim();
            return true;
        }
    }
}
