/*
 * Dialog page for the automatic history-deletion settings. It builds its controls only when
 * FormOpening runs, filling them from the shared AppSettingViewModel setting, and a master
 * checkbox locks or unlocks the day count and the three remove options. SaveClicked validates the
 * day count, writes every field back and saves. It may then start an immediate deletion run
 * through WorkerService when the feature was just switched on or its day count changed. The host
 * reads the title and size properties and calls the button and lifecycle hooks; four of those
 * hooks are empty.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.VisitCustomer
{
    public partial class SettingAutoDeleteHistoryDataUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private IDialog dialog;

        /// <summary>
        /// These controls stay null until FormOpening calls Design; SaveClicked reads them without
        /// a null check, so the host must call FormOpening before SaveClicked.
        /// </summary>
        private SettingCheckBox enableAutoDeleteCheckbox;
        private CustomTextBox autoDeleteTimeTextBox;
        private SettingCheckBox removeHistoryCheckbox;
        private SettingCheckBox removeImageCheckbox;
        private SettingCheckBox removeVideoCheckbox;
        private Panel contentPanel;

        public SettingAutoDeleteHistoryDataUserControl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        public string DialogTitle
        {
            get
            {
                return StringResources.Find("AUTO_DELETE_HISTORY_DATA_SETTING");
            }
        }

        /// <summary>
        /// Fixed size the host uses for the dialog; Design places a 450-wide area at x=20, leaving
        /// a 30-pixel right margin within the 500.
        /// </summary>
        public int DialogWidth
        {
            get { return 500; }
        }
        public int DialogHeight
        {
            get { return 290; }
        }

        public IDialog Dialog
        {
            get
            {
                return dialog;
            }
            set
            {
                dialog = value;
            }
        }
        /// <summary>
        /// Apply, cancel and close hooks are empty: nothing is written to the settings before
        /// SaveClicked, so there is nothing to roll back.
        /// </summary>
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
            Panel formPanel = new Panel();
            formPanel.Dock = DockStyle.Fill;
            Controls.Add(formPanel);

            enableAutoDeleteCheckbox = new SettingCheckBox();
            enableAutoDeleteCheckbox.Text = "ENABLE_AUTO_DELETE_HISTORY";
            enableAutoDeleteCheckbox.Size = new System.Drawing.Size(450, 23);
            enableAutoDeleteCheckbox.Location = new System.Drawing.Point(20, 20);
            enableAutoDeleteCheckbox.CheckedChanged += EnableAutoDeleteCheckbox_CheckedChanged;
            // The handler is attached before Checked is set, so a stored true fires it while the
            // text box and other checkboxes are still null; the handler's early return covers
            // that, and the call at the end of Design applies the state once everything exists.
            enableAutoDeleteCheckbox.Checked = AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory;
            formPanel.Controls.Add(enableAutoDeleteCheckbox);

            contentPanel = new Panel();
            contentPanel.Size = new System.Drawing.Size(450, 140);
            contentPanel.Location = new System.Drawing.Point(20, 50);
            contentPanel.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);

            formPanel.Controls.Add(contentPanel);

            // All three children dock Left, and docking lays out the last-added control first, so
            // on screen the order is lbAutoDelete, the text box, then lbDay; in Controls they stay
            // in add order 0, 1, 2, which the CheckedChanged handler relies on.
            Panel autoDeleteTimePanel = new Panel();
            autoDeleteTimePanel.Size = new System.Drawing.Size(400, 23);
            autoDeleteTimePanel.Location = new System.Drawing.Point(10, 10);

            SettingSubGroupTitleLabel lbDay = new SettingSubGroupTitleLabel();
            lbDay.Text = "DAY";
            lbDay.Dock = DockStyle.Left;
            lbDay.AutoSize = true;
            lbDay.Padding = new Padding(3, 3, 10, 3);
            autoDeleteTimePanel.Controls.Add(lbDay);

            autoDeleteTimeTextBox = new CustomTextBox();
            autoDeleteTimeTextBox.Size = new System.Drawing.Size(100, 23);
            autoDeleteTimeTextBox.Dock = DockStyle.Left;
            autoDeleteTimeTextBox.IsNumeric = true;
            autoDeleteTimeTextBox.Text = AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay.ToString();
            autoDeleteTimePanel.Controls.Add(autoDeleteTimeTextBox);

            SettingSubGroupTitleLabel lbAutoDelete = new SettingSubGroupTitleLabel();
            lbAutoDelete.Text = "AUTO_DELETE_HISTORY_DAY";
            lbAutoDelete.Dock = DockStyle.Left;
            lbAutoDelete.AutoSize = true;
            lbAutoDelete.Padding = new Padding(3, 3, 3, 3);
            autoDeleteTimePanel.Controls.Add(lbAutoDelete);

            contentPanel.Controls.Add(autoDeleteTimePanel);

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

            EnableAutoDeleteCheckbox_CheckedChanged(null, null);
        }

        private void EnableAutoDeleteCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (removeImageCheckbox == null)
            {
                return;
            }

            // Controls[0] is lbDay and Controls[2] is lbAutoDelete because of the add order in
            // Design; reordering those Adds would recolour the wrong control or make the as-cast
            // return null.
            autoDeleteTimeTextBox.Enabled = enableAutoDeleteCheckbox.Checked;
            (autoDeleteTimeTextBox.Parent.Controls[0] as SettingSubGroupTitleLabel).ForeColor = enableAutoDeleteCheckbox.Checked ? StyleManager.CurrentStyle.ControlForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor;
            (autoDeleteTimeTextBox.Parent.Controls[2] as SettingSubGroupTitleLabel).ForeColor = enableAutoDeleteCheckbox.Checked ? StyleManager.CurrentStyle.ControlForeColor : StyleManager.CurrentStyle.ControlDisabledForeColor;

            // The remove checkboxes keep their Checked values while locked, and SaveClicked writes
            // those values whatever the master state, so turning the feature off still saves the
            // last choices.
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
                // int.Parse throws on empty text, non-digits or values beyond int range; e.g.
                // "abc" or "" goes to the catch below and returns false before any setting is
                // written.
                int day = int.Parse(autoDeleteTimeTextBox.Text.Trim());

                if (day <= 0)
                {
                    throw new Exception(StringResources.Find("INVALID_ACTIVITY_TIME"));
                }


                // Computed before the writes below because it compares with the stored values:
                // true when the feature goes from off to on, or is on with a different day count.
                // E.g. stored on with 30 days and new day 7 gives true; turning the feature off
                // gives false.
                bool canRemoveNow = (enableAutoDeleteCheckbox.Checked != AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory && enableAutoDeleteCheckbox.Checked) ||
                    (enableAutoDeleteCheckbox.Checked && AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay != day);

                AppSettingViewModel.Instance.Setting.EnableAutoDeleteHistory = enableAutoDeleteCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.AutoDeleteHistoryDay = day;
                AppSettingViewModel.Instance.Setting.DeleteHistoryData = removeHistoryCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.DeleteImageData = removeImageCheckbox.Checked;
                AppSettingViewModel.Instance.Setting.DeleteVideoData = removeVideoCheckbox.Checked;

                AppSettingViewModel.Instance.SaveSettingForce();

                if (canRemoveNow)
                {
                    // ofsetDate becomes midnight at the start of tomorrow, so the immediate run
                    // happens only when now is before 23:59 today; e.g. saving at 10:00 runs it,
                    // saving at 23:59:30 skips it.
                    DateTime now = DateTime.Now;
                    DateTime ofsetDate = DateTime.Now;
                    ofsetDate = ofsetDate.Date;
                    ofsetDate = ofsetDate.AddDays(1);

                    if (now < ofsetDate.AddMinutes(-1))
                    {
                        WorkerService.Instance.AutoDeleteHistoryData();
                    }
                }
                // If SaveSettingForce or the worker call throws, the error is shown and false is
                // returned, but the in-memory setting values were already changed above.
                return true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex);
                return false;
            }
        }
    }
}
