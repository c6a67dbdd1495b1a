/*
 * Dialog content that asks for a start and end time as hh:mm text and turns them into an
 * ActiveTime when saved. The hosting dialog takes its title and size from the properties and calls
 * FormOpening to focus the start box. SaveClicked validates the input and fills ActiveTime, which
 * the caller then reads. Cancel and close reset it to null.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;
namespace ObdeNix.ALPR.UserControls.Views.Common
{
    public class AddNewActiveTimeUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Backing store for the Dialog property; no other member of this class reads it.
        /// </summary>
        private IDialog _dialog;

        private System.ComponentModel.IContainer components;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox fromTimeTextBox;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox toTimeTextBox;

        public AddNewActiveTimeUserControl()
        {
            InitializeComponent();
            // Makes the control fill whatever container the dialog places it in.
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Set only by SaveClicked, and reset to null by CancelClicked and CloseClicked.
        /// </summary>
        public ActiveTime ActiveTime { get; private set; }

        #region ---IDialogContentUserControl---

        public string DialogTitle { get { return StringResources.Find("ADD_ACTIVE_TIME"); } }
        public int DialogWidth { get { return 310; } }
        public int DialogHeight { get { return 180; } }

        public IDialog Dialog { get { return _dialog; } set { _dialog = value; } }

        public void ApplyButtonClicked()
        {

        }

        public void CancelClicked()
        {
            ActiveTime = null;
        }

        public void CloseClicked()
        {
            ActiveTime = null;
        }

        public void FormClosing()
        {

        }

        public void FormOpening()
        {
            Global.BeginInvoker(this, () => { fromTimeTextBox.Focus(); });
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        /// <summary>
        /// Returns true unconditionally, so closing this dialog never triggers a change check or a
        /// prompt.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        #endregion IDialogContentUserControl

        #region ---Methods---

        /// <summary>
        /// Any exception from the format checks, the parsing or the range test is shown for five
        /// seconds by Notification.Error and becomes false; true means ActiveTime holds the parsed
        /// range.
        /// </summary>
        public bool SaveClicked()
        {
            try
            {
                string fromTime = fromTimeTextBox.Text.Trim();
                string toTime = toTimeTextBox.Text.Trim();

                AppSettingViewModel.Instance.CheckWorkingTime(fromTime);
                AppSettingViewModel.Instance.CheckWorkingTime(toTime);

                ActiveTime = new ActiveTime();
                // The text before the first colon is the hour and the text after it is the minute,
                // so "07:45" gives 7 and 45.
                ActiveTime.FromHour = int.Parse(fromTime.Split(':')[0]);
                ActiveTime.FromMinute = int.Parse(fromTime.Split(':')[1]);
                ActiveTime.ToHour = int.Parse(toTime.Split(':')[0]);
                ActiveTime.ToMinute = int.Parse(toTime.Split(':')[1]);

                TimeSpan fTime = new TimeSpan(ActiveTime.FromHour, ActiveTime.FromMinute, 0);
                // The end time gets 59 seconds so it covers its whole minute. From 08:00 to 08:00
                // compares 08:00:00 with 08:00:59 and passes, while 09:00 to 08:30 compares
                // 09:00:00 with 08:30:59 and is rejected.
                TimeSpan tTime = new TimeSpan(ActiveTime.ToHour, ActiveTime.ToMinute, 59);

                if (fTime >= tTime)
                    throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));

                return true;
            }
            catch (Exception ex)
            {
                Notification.Error(ex, 5000);
            }

            return false;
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
        /// The two boxes start as 00:00 and 23:59, covering the whole day.
        /// </summary>
        private void InitializeComponent()
        {
            this.toTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.fromTimeTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.SuspendLayout();
            // 
            // toTimeTextBox
            // 
            this.toTimeTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.toTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.toTimeTextBox.IsFloat = false;
            this.toTimeTextBox.IsNumeric = false;
            this.toTimeTextBox.Location = new System.Drawing.Point(123, 58);
            this.toTimeTextBox.Name = "toTimeTextBox";
            this.toTimeTextBox.PlaceHolder = "";
            this.toTimeTextBox.Size = new System.Drawing.Size(148, 22);
            this.toTimeTextBox.TabIndex = 2;
            this.toTimeTextBox.Text = "23:59";
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(18, 61);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(26, 16);
            this.settingSubGroupTitleLabel2.TabIndex = 0;
            this.settingSubGroupTitleLabel2.Text = "TO";
            // 
            // fromTimeTextBox
            // 
            this.fromTimeTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.fromTimeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fromTimeTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.fromTimeTextBox.IsFloat = false;
            this.fromTimeTextBox.IsNumeric = false;
            this.fromTimeTextBox.Location = new System.Drawing.Point(123, 21);
            this.fromTimeTextBox.Name = "fromTimeTextBox";
            this.fromTimeTextBox.PlaceHolder = "";
            this.fromTimeTextBox.Size = new System.Drawing.Size(148, 22);
            this.fromTimeTextBox.TabIndex = 1;
            this.fromTimeTextBox.Text = "00:00";
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(18, 24);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(85, 16);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "FROM_TIME";
            // 
            // AddNewActiveTimeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toTimeTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel2);
            this.Controls.Add(this.fromTimeTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel1);
            this.Name = "AddNewActiveTimeUserControl";
            this.Size = new System.Drawing.Size(293, 107);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
