/*
 * Dialog content for entering a new name. It shows a caption and a text box prefilled with the
 * current name, and on save publishes the trimmed text as NewName when it differs from the
 * original. The host dialog reads DialogTitle, DialogWidth and DialogHeight, calls FormOpening
 * when shown and calls SaveClicked on save. The caller reads NewName after the dialog closes, and
 * null there means no change.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Đổi tên
    /// </summary>
    public partial class RenameUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// The original name, which SaveClicked compares against to decide whether NewName is set.
        /// </summary>
        private string _name;

        private IDialog _dialog;

        /// <summary>
        /// Stays null unless a save produced a different, non-empty name.
        /// </summary>
        public string NewName { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="name"></param>
        public RenameUserControl(string name, string labelText)
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            _name = name;
            settingSubGroupTitleLabel1.Text = labelText;
            customTextBox1.Text = name;
        }

        public string DialogTitle 
        {
            get
            {
                return StringResources.Find("RENAME");
            }
        }
        
        public int DialogWidth 
        {
            get
            {
                return 320;
            }
        }
        
        public int DialogHeight 
        {
            get
            {
                return 130;
            }
        }
        
        /// <summary>
        /// Must be set before the user presses Enter, because the key handler calls SaveClick on
        /// it.
        /// </summary>
        public IDialog Dialog
        {
            get { return _dialog; }
            set { _dialog = value; }
        }

        /// <summary>
        /// Apply
        /// </summary>
        public void ApplyButtonClicked()
        {
        }
        
        /// <summary>
        /// Cancel
        /// </summary>
        public void CancelClicked()
        {
        }

        /// <summary>
        /// Close
        /// </summary>
        public void CloseClicked()
        {
        }

        /// <summary>
        /// Close form
        /// </summary>
        public void FormClosing()
        {

        }
        
        /// <summary>
        /// Mở form
        /// </summary>
        public void FormOpening()
        {
            // Focus is deferred 100 ms through the main form instead of being set here directly.
            Global.AsyncMainFormProcess(new Action(() =>
            {
                customTextBox1.Focus();
            }), 100);
            customTextBox1.KeyDown += CustomTextBox1_KeyDown;
        }

        private void CustomTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter triggers the dialog's save action, the same as pressing its save button.
                _dialog.SaveClick();
            }
        }

        /// <summary>
        /// Get user control
        /// </summary>
        /// <returns></returns>
        public UserControl GetSelfControl()
        {
            return this;
        }
        
        /// <summary>
        /// Có cancel hay không
        /// </summary>
        /// <returns></returns>
        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Xử lý khi click save
        /// </summary>
        /// <returns></returns>
        public bool SaveClicked()
        {
            string text = customTextBox1.Text.Trim();

            if(text.Length == 0)
            {
                // Blank or whitespace-only input returns false and leaves NewName unchanged.
                return false;
            }

            // Unchanged text still returns true but leaves NewName null. For example, original
            // "Gate" and input " Gate " trim to equal strings.
            if (text != _name)
            {
                NewName = text;
            }

            return true;
        }
    }
}
