/*
 * edits the automatic history deletion settings in a dialog: FormOpening builds every control and
 * loads it from AppSettingViewModel, the enable checkbox switches the day field and the three
 * data-type checkboxes on and off, and SaveClicked validates the day count, writes all five values
 * back and saves them. When a save turns auto deletion on, or changes the day count while it is
 * on, the worker service is asked to run the deletion at once. The controls exist only after
 * FormOpening, so the other members rely on it having run first.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;
using System.Windows.Forms;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.CustomControls.Base;

namespace ObdeNix.ALPR.UserControls.Views.VisitCustomer
{
    public class SettingAutoDeleteHistoryDataUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// the hosting dialog, set through the Dialog property; this class only stores and returns
        /// it.
        /// </summary>
        private IDialog dialog;

        private SettingCheckBox enableAutoDeleteCheckbox;
        private CustomTextBox autoDeleteTimeTextBox;
        private SettingCheckBox removeHistoryCheckbox;
        private SettingCheckBox removeImageCheckbox;
        private SettingCheckBox removeVideoCheckbox;
        private Panel contentPanel;

        /// <summary>
        /// the designer container; InitializeComponent creates it and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public SettingAutoDeleteHistoryDataUserControl()
        {
            // InitializeComponent only sets up the container and scaling; the visible controls are
            // built later by Design.
            InitializeComponent();            
            Dock = DockStyle.Fill;
        }

        public string DialogTitle => StringResources.Find("AUTO_DELETE_HISTORY_DATA_SETTING");

        public int DialogWidth => 500;

        public int DialogHeight => 290;

        public IDialog Dialog { set => dialog = value; get => dialog; }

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

        private void Design()
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);

            enableAutoDeleteCheckbox = new SettingCheckBox();
            enableAutoDeleteCheckbox.Text = "ENABLE_AUTO_DELETE_HISTORY";
            enableAutoDeleteCheckbox.Size = new System.Drawing.Size(450, 23);
            enableAutoDeleteCheckbox.Location = new System.Drawing.Point(20, 20);
            // the handler is attached before Checked is set, so loading the stored value can fire
            // it while the later controls are still null; the handler's null check covers that.
            enableAutoDeleteCheckbox.CheckedChanged += EnableAutoDeleteCheckbox_CheckedChanged;
            enableAutoDeleteCheckbox.Checked = AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory;
            panel.Controls.Add(enableAutoDeleteCheckbox);            

            // holds the day row and the three data-type checkboxes that the enable checkbox
            // governs.
            contentPanel = new Panel();            
            contentPanel.Size = new System.Drawing.Size(450, 140);
            contentPanel.Location = new System.Drawing.Point(20, 50);
            contentPanel.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            panel.Controls.Add(contentPanel);

            // the "DAY" label, the text box and the second label are added in that order, so they
            // sit at indices 0, 1 and 2 of this panel's Controls, which the CheckedChanged handler
            // relies on.
            Panel panel_1 = new Panel();
            panel_1.Size = new System.Drawing.Size(400, 23);
            panel_1.Location = new System.Drawing.Point(10, 10);
            SettingSubGroupTitleLabel label = new SettingSubGroupTitleLabel();
            label.Text = "DAY";
            label.Dock = DockStyle.Left;
            label.AutoSize = true;            
            label.Padding = new Padding(3, 3, 10, 3);
            panel_1.Controls.Add(label);
            autoDeleteTimeTextBox = new CustomTextBox();
            autoDeleteTimeTextBox.Size = new System.Drawing.Size(100, 23);
            autoDeleteTimeTextBox.Dock = DockStyle.Left;
            autoDeleteTimeTextBox.IsNumeric = true;
            autoDeleteTimeTextBox.Text = AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay.ToString();
            panel_1.Controls.Add(autoDeleteTimeTextBox);
            SettingSubGroupTitleLabel label2 = new SettingSubGroupTitleLabel();
            label2.Text = "AUTO_DELETE_HISTORY_DAY";
            label2.Dock = DockStyle.Left;
            label2.AutoSize = true;            
            label2.Padding = new Padding(3, 3, 3, 3);
            panel_1.Controls.Add(label2);

            contentPanel.Controls.Add(panel_1);

            removeHistoryCheckbox = new SettingCheckBox();
            removeHistoryCheckbox.Text = "REMOVE_HISTORY_DATA";
            removeHistoryCheckbox.Location = new System.Drawing.Point(20, 50);
            removeHistoryCheckbox.Size = new System.Drawing.Size(400, 23);
            removeHistoryCheckbox.Checked = AppSettingViewModel.Instance.Setting.DeleteHistoryData;
            contentPanel.Controls.Add(removeHistoryCheckbox);

            removeImageCheckbox = new SettingCheckBox();
            removeImageCheckbox.Text = "REMOVE_IMAGE_DATA";
            removeImageCheckbox.Location = new System.Drawing.Point(20, 80);
            removeImageCheckbox.Size = new System.Drawing.Size(400, 23);
            removeImageCheckbox.Checked = AppSettingViewModel.Instance.Setting.DeleteImageData;
            contentPanel.Controls.Add(removeImageCheckbox);

            removeVideoCheckbox = new SettingCheckBox();
            removeVideoCheckbox.Text = "REMOVE_VIDEO_DATA";
            removeVideoCheckbox.Location = new System.Drawing.Point(20, 110);
            removeVideoCheckbox.Size = new System.Drawing.Size(400, 23);
            removeVideoCheckbox.Checked = AppSettingViewModel.Instance.Setting.DeleteVideoData;
            contentPanel.Controls.Add(removeVideoCheckbox);

            // runs the handler once by hand so the enabled state and label colours match the
            // loaded setting even when setting Checked fired no change.
            EnableAutoDeleteCheckbox_CheckedChanged(null, null);
        }

        private void EnableAutoDeleteCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            // removeImageCheckbox is created after the enable checkbox, so null here means Design
            // is still building and the other controls may not exist yet; the call at the end of
            // Design applies the state instead.
            if (removeImageCheckbox == null)
            {
                return;
            }

            autoDeleteTimeTextBox.Enabled = enableAutoDeleteCheckbox.Checked;
            (autoDeleteTimeTextBox.Parent.Controls[0] as SettingSubGroupTitleLabel).ForeColor = enableAutoDeleteCheckbox.Checked ? StyleManager.CurrentStyle.ControlForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor;
            (autoDeleteTimeTextBox.Parent.Controls[2] as SettingSubGroupTitleLabel).ForeColor = enableAutoDeleteCheckbox.Checked ? StyleManager.CurrentStyle.ControlForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor;
            // with auto deletion off, AutoCheck false keeps clicks from toggling these checkboxes
            // while their stored values stay visible.
            removeHistoryCheckbox.AutoCheck = enableAutoDeleteCheckbox.Checked;
            removeImageCheckbox.AutoCheck = enableAutoDeleteCheckbox.Checked;
            removeVideoCheckbox.AutoCheck = enableAutoDeleteCheckbox.Checked;
        }

        public void FormOpening()
        {
            Design();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        public bool SaveClicked()
        {
            try
            {
                // int.Parse throws on an empty or non-numeric entry and a count of zero or less is
                // rejected; either way the catch passes the exception to CustomMessageBox.Error
                // and returns false before any setting is written.
                int autoDeleteTime = int.Parse(autoDeleteTimeTextBox.Text.Trim());
                if (autoDeleteTime <= 0)
                {
                    throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
                }

                // true when the box is now checked and either was off in the stored settings or
                // the day count differs; for example, stored on with 30 days and saved on with 7
                // gives true, while saving it off gives false whatever the days.
                bool isAssignWorkerTask = (enableAutoDeleteCheckbox.Checked != AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory && enableAutoDeleteCheckbox.Checked) || (enableAutoDeleteCheckbox.Checked && AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay != autoDeleteTime);

                // the stored values are compared above before they are overwritten here, so these
                // two steps must stay in this order.
                AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory = enableAutoDeleteCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay = autoDeleteTime;
                AppSettingViewModel.Instance.Setting.DeleteHistoryData = removeHistoryCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.DeleteImageData = removeImageCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.DeleteVideoData = removeVideoCheckbox.Checked;
                AppSettingViewModel.Instance.SaveSettingForce();

                if (isAssignWorkerTask)
                {
                    DateTime nowTime = DateTime.Now;
                    // runTime is one minute before the next midnight, 23:59 today; for example, a
                    // save at 14:00 starts the deletion now, while one at 23:59:30 does not.
                    DateTime runTime = DateTime.Now.Date.AddDays(1).AddMinutes(-1);

                    if (nowTime < runTime)
                    {
                        WorkerService.Instance.AutoDeleteHistoryData();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
