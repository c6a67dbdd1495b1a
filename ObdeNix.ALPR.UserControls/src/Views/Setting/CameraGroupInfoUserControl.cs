/*
 * Provides the dialog content for adding or editing a camera group: a group name box and a
 * scrollable list with one check box per camera. Dialog must be set before SetCameraGroupInfo,
 * which builds the check boxes from the hierarchy items, ticks the cameras already in the group
 * and sets the dialog title for add or edit mode. SaveClicked builds a new CameraGroup from the
 * name and the ticked boxes and passes it to the shared CameraSettingViewModel instance as an add
 * or an update. Any failure, including an empty name, is shown as an error notification and
 * reported by returning false.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.Common;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public class CameraGroupInfoUserControl : UserControl, IDialogContentUserControl, ObdeNix.ALPR.UserControls.Interfaces.ISettingFooterToolbarAction
    {
        #region Properties
        private IDialog _dialog;

        /// <summary>
        /// Null means add mode; otherwise this is the group being edited, used to pre-tick cameras,
        /// to choose update over add, and as the source copied into the saved result.
        /// </summary>
        CameraGroup _cameraGroup = null;

        private IContainer components = null;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel1;
        private Panel panel1;
        private CustomTextBox groupNameTextBox;
        private CustomGroupBox cameraListGroupBox;
        private SettingSubGroupTitleLabel settingSubGroupTitleLabel2;
        private Panel cameraListPanel;
        private CustomTextBox searchCameraTextBox;
        private SettingCheckBox selectAllCheckBox;

        public string DialogTitle => "Add";

        public int DialogWidth { get { return 495; } }
        public int DialogHeight { get { return 360; } }

        public IDialog Dialog { get => _dialog; set => _dialog = value; }

        /// <summary>
        /// True only after a successful save and reset to false by every SetCameraGroupInfo call,
        /// so the host can tell whether the group list changed during this session.
        /// </summary>
        public bool IsReload { get; private set; }
        #endregion

        public CameraGroupInfoUserControl()
        {
            InitializeComponent();
        }

        #region Set Data
        /// <summary>
        /// _cameraGroup must be assigned before both calls, since each one reads it to pick add or
        /// edit behaviour.
        /// </summary>
        public void SetCameraGroupInfo(CameraGroup cameraGroup, List<ObdeNix.ALPR.UserControls.CustomControls.FormControls.HierarchyItem> cameraTreeViews)
        {
            _cameraGroup = cameraGroup;
            LoadCameras(cameraTreeViews);
            SetGroupInfoToControl();
            IsReload = false;
        }

        void SetGroupInfoToControl()
        {
            if (_cameraGroup == null)
            {
                _dialog.UpdateTitle(StringResources.Find("ADD_CAMERA_GROUP"), false);
                groupNameTextBox.Text = string.Empty;
                return;
            }
            _dialog.UpdateTitle(StringResources.Find("EDIT_CAMERA_GROUP"), false);
            groupNameTextBox.Text = _cameraGroup.GroupName;
        }

        void LoadCameras(List<HierarchyItem> cameraTreeViews)
        {
            cameraListPanel.Controls.Clear();

            // Items are added in reverse because WinForms docks the last-added control first; with
            // Dock Top, item 0 ends up at the top, so the list appears in its original order.
            for (int i = cameraTreeViews.Count - 1; i >= 0; i--)
            {
                HierarchyItem item = cameraTreeViews[i];
                SettingCheckBox ckb = new SettingCheckBox()
                {
                    Dock = System.Windows.Forms.DockStyle.Top,
                    AutoSize = false,
                    Text = item.Text,
                    Tag = item.Tag,
                    BackColor = System.Drawing.Color.Transparent
                };

                int cameraId;
                // In add mode every box starts unticked, and so does any box whose tag does not
                // parse as an int.
                if (_cameraGroup != null && int.TryParse(item.Tag.ToString(), out cameraId))
                {
                    ckb.Checked = _cameraGroup.CameraIds.Contains(cameraId);
                }

                cameraListPanel.Controls.Add(ckb);
            }
        }


        #endregion

        #region ObdeNix.ALPR.UserControls.Interfaces.ISettingFooterToolbarAction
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
            searchCameraTextBox.SetPlaceHolder();
            groupNameTextBox.Focus();
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool IsCancel()
        {
            return true;
        }

        /// <summary>
        /// Any exception from building or saving the group is shown for 5000 and turned into false,
        /// leaving IsReload unchanged.
        /// </summary>
        bool SaveCameraGroup()
        {
            try
            {               
                CameraGroup cameraGroup = GetCameraGroupInfo();

                if (_cameraGroup == null)
                {
                    CameraSettingViewModel.Instance.AddCameraGroup(cameraGroup);
                }
                else
                {
                    CameraSettingViewModel.Instance.UpdateCameraGroup(cameraGroup);
                }

                IsReload = true;

                return true;
            }
            catch (Exception ex)
            {
                Notification.Error(ex, 5000);
                return false;
            }
        }

        CameraGroup GetCameraGroupInfo()
        {
            // Whitespace-only names count as empty, so "  " trims to length 0 and throws the
            // localized message that SaveCameraGroup displays.
            if (groupNameTextBox.Text.Trim().Length == 0)
            {
                throw new Exception(StringResources.Find("PLEASE_ENTER_CAMERA_GROUP_NAME"));
            }
            CameraGroup result = new CameraGroup();
            // Copies from _cameraGroup, which is null in add mode, and then overwrites the name
            // and the camera ids with the values from the form.
            result.CopyFrom(_cameraGroup);
            result.GroupName = groupNameTextBox.Text.Trim();
            // Cleared so that the saved ids come only from the boxes ticked now, not from the
            // copied list.
            result.CameraIds.Clear();

            // Boxes hidden by the search filter still count here if they are ticked.
            foreach (SettingCheckBox ckb in cameraListPanel.Controls)
            {
                if (ckb.Checked)
                {
                    int cameraId = int.Parse(ckb.Tag.ToString());
                    result.CameraIds.Add(cameraId);
                }
            }
            result.LoadCameras();
            return result;
        }

        public bool SaveClicked()
        {
            return SaveCameraGroup();
        }

        /// <summary>
        /// Applies to every box, including those hidden by the search filter.
        /// </summary>
        void SelectUnSelectAllCheckChanged(bool isChecked)
        {
            foreach (SettingCheckBox ckb in cameraListPanel.Controls)
            {
                ckb.Checked = isChecked;
            }
        }
        #endregion

        private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SelectUnSelectAllCheckChanged(selectAllCheckBox.Checked);
        }

        private void searchCameraTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Filtering runs only on Enter. All boxes are made visible first so each search starts
            // from the full list, and empty text leaves them all shown. For example, "cam" keeps
            // "Camera 1" and hides "Gate 2".
            if (e.KeyCode == Keys.Enter)
            {
                string searchTxt = searchCameraTextBox.Text.Trim().ToUnsignedLowerText();
                foreach (Control control in cameraListPanel.Controls)
                {
                    control.Visible = true;
                }
                if (searchTxt.Length > 0)
                {
                    foreach (SettingCheckBox control in cameraListPanel.Controls)
                    {
                        if (!control.Text.ToUnsignedLowerText().Contains(searchTxt))
                        {
                            control.Visible = false;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupNameTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel1 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.cameraListPanel = new System.Windows.Forms.Panel();
            this.selectAllCheckBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingCheckBox();
            this.searchCameraTextBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomTextBox();
            this.settingSubGroupTitleLabel2 = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.SettingSubGroupTitleLabel();
            this.cameraListGroupBox = new ObdeNix.ALPR.UserControls.CustomControls.FormControls.CustomGroupBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupNameTextBox);
            this.panel1.Controls.Add(this.settingSubGroupTitleLabel1);
            this.panel1.Location = new System.Drawing.Point(9, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 24);
            this.panel1.TabIndex = 1;
            // 
            // groupNameTextBox
            // 
            this.groupNameTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.groupNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupNameTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.groupNameTextBox.IsFloat = false;
            this.groupNameTextBox.IsNumeric = false;
            this.groupNameTextBox.Location = new System.Drawing.Point(139, 0);
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.PlaceHolder = "";
            this.groupNameTextBox.Size = new System.Drawing.Size(204, 20);
            this.groupNameTextBox.TabIndex = 1;
            // 
            // settingSubGroupTitleLabel1
            // 
            this.settingSubGroupTitleLabel1.AutoSize = true;
            this.settingSubGroupTitleLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.settingSubGroupTitleLabel1.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel1.Location = new System.Drawing.Point(0, 0);
            this.settingSubGroupTitleLabel1.Name = "settingSubGroupTitleLabel1";
            this.settingSubGroupTitleLabel1.Padding = new System.Windows.Forms.Padding(0, 2, 5, 0);
            this.settingSubGroupTitleLabel1.Size = new System.Drawing.Size(139, 15);
            this.settingSubGroupTitleLabel1.TabIndex = 0;
            this.settingSubGroupTitleLabel1.Text = "CAMERA_GROUP_NAME";
            // 
            // cameraListPanel
            // 
            this.cameraListPanel.AutoScroll = true;
            this.cameraListPanel.BackColor = System.Drawing.Color.Transparent;
            this.cameraListPanel.Location = new System.Drawing.Point(10, 50);
            this.cameraListPanel.Name = "cameraListPanel";
            this.cameraListPanel.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.cameraListPanel.Size = new System.Drawing.Size(341, 145);
            this.cameraListPanel.TabIndex = 5;
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.AutoSize = true;
            this.selectAllCheckBox.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.selectAllCheckBox.Location = new System.Drawing.Point(19, 204);
            this.selectAllCheckBox.Name = "selectAllCheckBox";
            this.selectAllCheckBox.Size = new System.Drawing.Size(92, 17);
            this.selectAllCheckBox.TabIndex = 7;
            this.selectAllCheckBox.Text = "SELECT_ALL";
            this.selectAllCheckBox.UseVisualStyleBackColor = true;
            this.selectAllCheckBox.CheckedChanged += new System.EventHandler(this.selectAllCheckBox_CheckedChanged);
            // 
            // searchCameraTextBox
            // 
            this.searchCameraTextBox.BackColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.searchCameraTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchCameraTextBox.ForeColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.searchCameraTextBox.IsFloat = false;
            this.searchCameraTextBox.IsNumeric = false;
            this.searchCameraTextBox.Location = new System.Drawing.Point(197, 202);
            this.searchCameraTextBox.Name = "searchCameraTextBox";
            this.searchCameraTextBox.PlaceHolder = "SEARCH_CAMERA";
            this.searchCameraTextBox.Size = new System.Drawing.Size(154, 20);
            this.searchCameraTextBox.TabIndex = 6;
            this.searchCameraTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchCameraTextBox_KeyDown);
            // 
            // settingSubGroupTitleLabel2
            // 
            this.settingSubGroupTitleLabel2.AutoSize = true;
            this.settingSubGroupTitleLabel2.ForeColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.settingSubGroupTitleLabel2.Location = new System.Drawing.Point(16, 42);
            this.settingSubGroupTitleLabel2.Name = "settingSubGroupTitleLabel2";
            this.settingSubGroupTitleLabel2.Size = new System.Drawing.Size(143, 13);
            this.settingSubGroupTitleLabel2.TabIndex = 4;
            this.settingSubGroupTitleLabel2.Text = "CAMERA_LIST_IN_GROUP";
            // 
            // cameraListGroupBox
            // 
            this.cameraListGroupBox.Location = new System.Drawing.Point(9, 49);
            this.cameraListGroupBox.Name = "cameraListGroupBox";
            this.cameraListGroupBox.Size = new System.Drawing.Size(343, 148);
            this.cameraListGroupBox.TabIndex = 3;
            this.cameraListGroupBox.Text = "CAMERA_LIST_IN_GROUP";
            // 
            // CameraGroupInfoUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectAllCheckBox);
            this.Controls.Add(this.searchCameraTextBox);
            this.Controls.Add(this.settingSubGroupTitleLabel2);
            this.Controls.Add(this.cameraListPanel);
            this.Controls.Add(this.cameraListGroupBox);
            this.Controls.Add(this.panel1);
            this.Name = "CameraGroupInfoUserControl";
            this.Size = new System.Drawing.Size(420, 242);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
