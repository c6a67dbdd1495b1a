/*
 * Provides the dialog body for changing a user's password. The host assigns Dialog and calls
 * SetUser before the control loads. On load it sets up the Save and Cancel buttons and clears both
 * fields. SaveClicked then runs the validation and update.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Common {
    public partial class ChangePassUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction {
        /// <summary>
        /// ChangePass reads this, so SetUser must run before Save; if it is null, the exception is
        /// caught in ChangePass, reported as an error, and the result is false.
        /// </summary>
        User _user;
        public ChangePassUserControl() {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // The Load handler calls Dialog, so Dialog must be assigned before the control is
            // shown.
            this.Load += ChangePassUserControl_Load;
        }

        void ChangePassUserControl_Load(object sender, EventArgs e) {
            Dialog.SetAcceptButton(DIALOG_BUTTON_ENUM.SAVE);
            Dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
            oldPassTextBox.Text = "";
            newPassTextBox.Text = "";
            Global.BeginInvoker(this, () => {
                oldPassTextBox.Focus();
            });
        }

        public void SetUser(User user) {
            _user = user;
        }

        #region IDialogContentUserControl
        public string DialogTitle {
            get {
                return StringResources.Find("CHANGE_PASS");
            }
        }
        public int DialogWidth {
            get {
                return 350;
            }
        }
        public int DialogHeight {
            get {
                return 190;
            }
        }

        private IDialog _dialog;
        public IDialog Dialog {
            get {
                return _dialog;
            }
            set {
                _dialog = value;
            }
        }

        public void ApplyButtonClicked() {

        }
        public void CancelClicked() {

        }
        public void CloseClicked() {

        }
        public void FormClosing() {

        }
        public void FormOpening() {

        }
        public UserControl GetSelfControl() {
            return this;
        }

        public bool IsCancel() {
            return true;
        }
        #endregion

        /// <summary>
        /// Both inputs are trimmed first, so "  " counts as empty and " abc " is checked and saved
        /// as "abc". Checks run in order: empty old, empty new, then old not matching
        /// _user.Password. Each throws a localized message that the catch shows for 5000 ms before
        /// returning false.
        /// </summary>
        bool ChangePass() {            
            try {
                string oldPass = oldPassTextBox.Text.Trim();
                string newPass = newPassTextBox.Text.Trim();
                if (string.IsNullOrEmpty(oldPass)) {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_OLD_PASS"));
                }
                if (string.IsNullOrEmpty(newPass)) {
                    throw new Exception(StringResources.Find("PLEASE_ENTER_NEW_PASS"));
                }
                if (oldPass != _user.Password) {
                    throw new Exception(StringResources.Find("WRONG_OLD_PASS"));
                }

                // The update works on a copy, and _user's password changes only after UpdateUser
                // returns without throwing, so a failed update leaves _user as it was.
                User newUser = new User();
                newUser.CopyFrom(_user);
                newUser.Password = newPass;
                UserAndSecuritySettingViewModel.Instance.UpdateUser(newUser);
                _user.Password = newUser.Password;
                Notification.Success(StringResources.Find("CHANGE_PASS_SUCCESSFUL"), 5000);
                return true;                
            } catch (Exception ex) {
                Notification.Error(ex, 5000);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the password was validated and updated.
        /// </summary>
        public bool SaveClicked() {
            return ChangePass();
        }
    }
}
