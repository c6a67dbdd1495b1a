/*
 * Runs the camera settings page as a split view. The left side holds a camera list and, when
 * Global.IsVMS is set, a camera-group list. The right side holds an edit form, a live preview, VA
 * shape drawing buttons and a PTZ box. Selecting a tree item loads the stored camera into the form
 * and, once the connect timer elapses, into the preview. Saving reads the form back into a new
 * Camera, validates it, and hands it to CameraSettingViewModel to insert or update.
 * _selectedCameraId and _inAddCameraMode are the shared state that every save, cancel, reload and
 * timer path checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObdeNix.Common.Internationalization;
using ObdeNix.LicenseKey.Core;

using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.CustomControls.Renderers;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
    public partial class CameraSettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction, ICameraViewUserControl
    {
        /// <summary>
        /// Left-hand list control. TreeView has one item per camera, tagged with its int id.
        /// TreeView2 has group items tagged with the group id, and camera children tagged
        /// "groupId_cameraId".
        /// </summary>
        private CustomTreeViewUserControl _cameraTreeView;
        /// <summary>
        /// Preview with one division in SETTING mode. Slot 0 holds the camera being edited, and
        /// ReloadViewUserControl reads it through GetCameraId(0) to avoid reconnecting the same
        /// camera.
        /// </summary>
        private Views.Common.ViewUserControl _viewUserControl;
        /// <summary>
        /// Id of the camera shown in the form, or -1 when none is selected. Save, cancel, the VA
        /// dialog and the timer tick all read it.
        /// </summary>
        private int _selectedCameraId = -1;
        /// <summary>
        /// True between EnterAddCameraMode and ExitAddMode. While it is set, the tree is disabled,
        /// saving inserts instead of updating, and the connect timer is not started.
        /// </summary>
        private bool _inAddCameraMode;
        /// <summary>
        /// Built in code rather than the designer, and placed into motionDirectionContainerPanel by
        /// InitializeMotionDirectionCombobox.
        /// </summary>
        private CustomCombobox _motionDerectionCombobox;
        /// <summary>
        /// Drawing overlay for VA shapes on the preview. The rectangle and mask buttons below act
        /// as a toggle pair that sets its DrawingShapeType.
        /// </summary>
        VAShapeDrawControl _vashapeDrawControl;
        VAShapeButton _vaRectangleButton;
        VAShapeButton _vaMaskButton;
        /// <summary>
        /// Lets Panel1_SizeChanged skip the first size change of the left panel, so the preview
        /// rebuilds its channels only on later resizes.
        /// </summary>
        bool isTheFirstRaiseSizeChangedEvent = true;

        /// <summary>
        /// PTZ controls for the selected camera. They are bound in ConnectCameraTimer_Tick, unbound
        /// with id -1 in ReloadViewUserControl, and shown only when the stored camera has
        /// IsSupportPTZ.
        /// </summary>
        PTZBoxControl _ptzBoxControl;

        /// <summary>
        /// Dialog and content for the another-server VA setting. Both are created on first use and
        /// then reused. The content's AnotherServerVASetting is copied into each camera built from
        /// the form.
        /// </summary>
        DialogForm _settingUseVAFromAnotherServerForm;
        Views.Common.SettingUseVAFromAnotherServerUserControl _settingUseVAFromAnotherServerUserControl;

        /// <summary>
        /// Group edit dialog and its content, created on first use by AddCameraGroup or
        /// EditCameraGroup and reused afterwards.
        /// </summary>
        DialogForm _cameraGroupInfoForm;
        CameraGroupInfoUserControl _cameraGroupInfoUserControl;

        /// <summary>
        /// Attaches the selected camera to the preview, draw control and PTZ box.
        /// ReloadViewUserControl stops and restarts it on each new selection. Add mode and leaving
        /// the page stop it.
        /// </summary>
        MyTimer _connectCameraTimer;

        /// <summary>
        /// Edit/Delete menu for group items. It exists only in VMS mode. Its Tag carries the group
        /// item that was right-clicked.
        /// </summary>
        ContextMenuStrip _cameraGroupContextMenu;

        /// <summary>
        /// Only docks the control and builds the designer controls. Everything else waits for the
        /// Load event, because InitializeAll needs the data from the view models and the designer
        /// controls in place.
        /// </summary>
        public CameraSettingUserControl()
        {
            this.Dock = DockStyle.Fill;
            this.InitializeComponent();
            this.Load += new EventHandler(this.CameraSettingUserControl_Load);
        }

        private void CameraSettingUserControl_Load(object sender, EventArgs e)
        {
            this.InitializeAll();
            // Unsubscribing makes InitializeAll run only once, so a later Load cannot add a second
            // set of child controls and event subscriptions.
            this.Load -= new EventHandler(this.CameraSettingUserControl_Load);
        }

        /// <summary>
        /// The order matters. Child controls are created first. Combobox data is loaded before
        /// ShowCamerasInTreeView and ClearValue, which set SelectedIndex on those comboboxes.
        /// License and permission rules are applied after ClearValue so they can hide or lock what
        /// it filled. Event handlers are attached last, so none of the setup assignments trigger
        /// selection or checkbox handlers.
        /// </summary>
        private void InitializeAll()
        {
            this.InitializeStyles();
            this.InitializeVAShapeControl();
            this.InitializePTZBoxControl();

            this.InitializeViewUserControl();
            this.InitializeMotionDirectionCombobox();
            this.InitializeConnectCameraTimer();
            this.InitializeCameraTreeView();
            this.InitializeCameraGroups();

            this.SetComboboxData();
            this.ShowCamerasInTreeView();
            this.ShowCameraGroupsInTreeView();
            this.ClearValue();
            this.AssignUserPermission();
            this.AssignLicense();
            this.AssignEventHandler();
        }

        private void InitializeStyles()
        {
            // Borders take the dialog border color and the form side takes the dialog content
            // color from the current style.
            this.mainContentPanel.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
            this.mainContentPanel.Panel2.BackColor = StyleManager.CurrentStyle.DialogContentColor;

            // The title fonts are rebuilt from this control's own family and size in bold,
            // replacing the fixed 10 pt font set in the designer.
            this.infoTitleLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
            this.videoAnalysisTitleLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
            this.cameraPreviewTitleLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold);
        }

        private void InitializeCameraTreeView()
        {
            // Panel1 keeps its width when the page is resized and cannot be dragged below 220 px.
            this.mainContentPanel.FixedPanel = FixedPanel.Panel1;
            this.mainContentPanel.Panel1MinSize = 220;

            this._cameraTreeView = new CustomTreeViewUserControl();
            this._cameraTreeView.Dock = DockStyle.Fill;
            // The title starts with a count of 0. ShowCamerasInTreeView and UpdateCameraGroups
            // rewrite it with the real number of tree items.
            this._cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), "0");
            // Title2 is set only in VMS mode. Outside it, InitializeCameraGroups returns early and
            // no TreeView2 handlers or context menu are created.
            this._cameraTreeView.Title2 = Global.IsVMS ? "GROUP_CAMERA_LIST" : null;
            this._cameraTreeView.TreeView.HideCollapseIcon = true;

            this.cameraTreeViewContainerPanel.Controls.Add(this._cameraTreeView);
        }

        /// <summary>
        /// Builds the Edit and Delete menu for group items and hooks the three TreeView2 events.
        /// Outside VMS, _cameraGroupContextMenu stays null, which TreeView2_ShowContextMenuStrip
        /// checks before showing it.
        /// </summary>
        private void InitializeCameraGroups()
        {
            if (!Global.IsVMS)
                return;

            this._cameraGroupContextMenu = new ContextMenuStrip();
            ToolStripMenuItem editItem = new ToolStripMenuItem();
            editItem.Text = StringResources.Find("EDIT");
            editItem.Click += this.EditCameraGroupMenuItem_Click;
            this._cameraGroupContextMenu.Items.Add(editItem);

            ToolStripMenuItem deleteItem = new ToolStripMenuItem();
            deleteItem.Text = StringResources.Find("DELETE");
            deleteItem.Click += this.DeleteCameraGroupMenuItem_Click;
            this._cameraGroupContextMenu.Items.Add(deleteItem);

            this._cameraTreeView.TreeView2.SelectionChanged += this.TreeView2_SelectionChanged;
            this._cameraTreeView.TreeView2.ShowContextMenuStrip += this.TreeView2_ShowContextMenuStrip;
            this._cameraTreeView.TreeView2.ContentChanged += this.TreeView2_ContentChanged;
        }

        /// <summary>
        /// Both trees' ContentChanged events use this handler. The int argument is ignored, and
        /// only the container height is recomputed.
        /// </summary>
        private void TreeView2_ContentChanged(object sender, int e)
        {
            this._cameraTreeView.UpdateHeight();
        }

        private void EditCameraGroupMenuItem_Click(object sender, EventArgs e)
        {
            // The menu's Tag holds the right-clicked item. The text before the first '_' is parsed
            // as a Guid, so a group tag "{guid}" resolves to that group. If parsing fails, nothing
            // happens.
            HierarchyItem tag = this._cameraGroupContextMenu.Tag as HierarchyItem;
            Guid id;
            if (tag != null && Guid.TryParse(tag.Tag.ToString().Split('_')[0], out id))
                this.EditCameraGroup(id);
        }

        private void DeleteCameraGroupMenuItem_Click(object sender, EventArgs e)
        {
            // Same tag parsing as the Edit item. DeleteCameraGroup still asks for confirmation
            // before anything is removed.
            HierarchyItem tag = this._cameraGroupContextMenu.Tag as HierarchyItem;
            Guid id;
            if (tag != null && Guid.TryParse(tag.Tag.ToString().Split('_')[0], out id))
                this.DeleteCameraGroup(id);
        }

        private void InitializeConnectCameraTimer()
        {
            this._connectCameraTimer = new MyTimer();
            // Each selection restarts this timer, so the newly selected camera is attached on an
            // Elapsed event about 2000 ms later, not immediately.
            this._connectCameraTimer.Interval = 2000;
            this._connectCameraTimer.Elapsed += new EventHandler(this.ConnectCameraTimer_Tick);
        }

        /// <summary>
        /// The combobox is built here with the same size and padding rules as the designer
        /// comboboxes and then docked left inside the direction panel.
        /// </summary>
        private void InitializeMotionDirectionCombobox()
        {
            this._motionDerectionCombobox = new CustomCombobox();
            this._motionDerectionCombobox.DataSource = null;
            this._motionDerectionCombobox.Dock = DockStyle.Left;
            this._motionDerectionCombobox.Location = new Point(167, 0);
            this._motionDerectionCombobox.Margin = new Padding(0, 5, 0, 0);
            this._motionDerectionCombobox.MaximumSize = new Size(140, 24);
            this._motionDerectionCombobox.Padding = new Padding(3, 0, 3, 0);
            this._motionDerectionCombobox.Size = new Size(121, 24);
            this._motionDerectionCombobox.TabIndex = 9;

            // The panel is emptied and refilled so the combobox is added before the checkbox. With
            // Dock.Left, the control added last docks first, so the checkbox lands on the left and
            // the combobox at x 167 to its right.
            this.motionDirectionContainerPanel.Controls.Clear();
            this.motionDirectionContainerPanel.Controls.Add(this._motionDerectionCombobox);
            this.motionDirectionContainerPanel.Controls.Add(this.enableMotionDirectionCheckBox);
        }

        /// <summary>
        /// Rebuilds the camera list. A selectedCameraId other than -1 chooses the item to reselect.
        /// For example, after inserting camera 12, ShowCamerasInTreeView(12) selects it
        /// asynchronously. With the default -1, the current selection is kept. If there are no
        /// cameras or nothing to reselect, the info panel is hidden.
        /// </summary>
        private void ShowCamerasInTreeView(int selectedCameraId = -1)
        {
            int lastSelectedCameraId = selectedCameraId;
            // The current selection is remembered by parsing its int tag. A tag that does not
            // parse counts as no selection (-1).
            if (lastSelectedCameraId == -1 && this._cameraTreeView.TreeView != null && this._cameraTreeView.TreeView.SelectedItem != null && this._cameraTreeView.TreeView.SelectedItem.Tag != null)
            {
                if (!int.TryParse(this._cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out lastSelectedCameraId))
                    lastSelectedCameraId = -1;
            }

            // The whole list is rebuilt from CameraSettingViewModel.Instance.Cameras. Each item is
            // type 1 and tagged with the camera's int id, which the selection and delete handlers
            // parse back.
            this._cameraTreeView.TreeView.ClearAll();
            this._cameraTreeView.TreeView.IconSize = 20;

            List<Camera> cameras = CameraSettingViewModel.Instance.Cameras;
            foreach (Camera cam in cameras)
            {
                this._cameraTreeView.TreeView.AddItem(new HierarchyItem()
                {
                    Text = cam.CameraName,
                    IconText = cam.GetIconText(),
                    Type = 1,
                    Tag = cam.Id
                });
            }

            // when add new, do not select item.
            if (cameras.Count > 0 && lastSelectedCameraId != -1)
                Global.AsyncThread(() => this._cameraTreeView.TreeView.SetSelectedItem(lastSelectedCameraId));

            else
                this.cameraInfoContainerPanel.Visible = false;

            // The count comes from the tree items after the rebuild, not from the cameras list.
            this._cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), this._cameraTreeView.TreeView.Items.Count);
        }

        /// <summary>
        /// Rebuilds the group tree. It returns early when TreeView2 is null.
        /// </summary>
        private void ShowCameraGroupsInTreeView()
        {
            if (this._cameraTreeView.TreeView2 == null)
                return;

            this._cameraTreeView.TreeView2.ClearAll();
            this._cameraTreeView.TreeView2.IconSize = 20;

            List<CameraGroup> groups = CameraSettingViewModel.Instance.CameraGroups;
            foreach (CameraGroup group in groups)
            {
                // Each group becomes a type 1 folder item tagged with its id. Its cameras follow
                // as type 3 children tagged "groupId_cameraId", for example "{guid}_7".
                // TreeView2_SelectionChanged and _cameraTreeView_DeleteButtonClicked split on '_'
                // to read these back.
                HierarchyItem groupItem = new HierarchyItem()
                {
                    Text = group.GroupName,
                    Icon = StyleManager.CurrentStyle.HierarchyFolderIcon,
                    Type = 1,
                    Tag = group.Id
                };
                this._cameraTreeView.TreeView2.AddItem(groupItem);

                foreach (Camera cam in group.Cameras)
                {
                    this._cameraTreeView.TreeView2.AddItem(new HierarchyItem()
                    {
                        Text = cam.CameraName,
                        IconText = cam.GetIconText(),
                        Type = 3,
                        Tag = group.Id.ToString() + "_" + cam.Id.ToString()
                    }, groupItem);
                }
            }
        }

        private void SetComboboxData()
        {
            // Each combobox gets fresh data and starts at index 0. GetCameraInfoFromControls
            // stores the record comboboxes' SelectedIndex directly as an hour, so the defaults 0
            // and 24 mean recording from hour 0 to hour 24.
            this.cameraTypeCombobox.DataSource = CameraSettingViewModel.Instance.GetCameraTypes();
            this.cameraTypeCombobox.SelectedIndex = 0;

            this._motionDerectionCombobox.DataSource = CameraSettingViewModel.Instance.GetMotionDerections();
            this._motionDerectionCombobox.SelectedIndex = 0;

            this.motionRecordTimeCombobox.DataSource = CameraSettingViewModel.Instance.GetMotionRecordTimes();
            this.motionRecordTimeCombobox.SelectedIndex = 0;

            this.recordCameraFromHourCombobox.DataSource = CameraSettingViewModel.Instance.GetRecordTimes();
            this.recordCameraFromHourCombobox.SelectedIndex = 0;
            this.recordCameraToHourCombobox.DataSource = CameraSettingViewModel.Instance.GetRecordTimes();
            this.recordCameraToHourCombobox.SelectedIndex = 24;
        }

        private void InitializeViewUserControl()
        {
            // A single division in SETTING view mode. _viewUserControl_ViewEvent ignores events
            // whenever Global.ViewMode differs from this mode.
            this._viewUserControl = new Views.Common.ViewUserControl(DIVISION_ENUM.DIVISION_1, VIEW_MODE_ENUM.SETTING);
            this._viewUserControl.Dock = DockStyle.Fill;
            this.cameraViewContainerPanel.Controls.Add(this._viewUserControl);
        }

        private void InitializeVAShapeControl()
        {
            // The two buttons sit 40 px apart in bufferPanel2 and start inactive. They are
            // disabled and enabled by the draw control's NoReady and Ready events.
            this._vaRectangleButton = new VAShapeButton();
            this._vaRectangleButton.IsActived = false;
            this._vaRectangleButton.ShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE;
            this._vaRectangleButton.Location = new Point(5, 0);
            this.bufferPanel2.Controls.Add(this._vaRectangleButton);

            this._vaMaskButton = new VAShapeButton();
            this._vaMaskButton.IsActived = false;
            this._vaMaskButton.ShapeType = VA_SHAPE_TYPE_ENUM.MASK;
            this._vaMaskButton.Location = new Point(5, 40);
            this.bufferPanel2.Controls.Add(this._vaMaskButton);

            // Added to cameraViewContainerPanel before InitializeViewUserControl adds the preview.
            // This gives it the lower index in the Controls collection, which WinForms draws in
            // front.
            this._vashapeDrawControl = new VAShapeDrawControl();
            this.cameraViewContainerPanel.Controls.Add(this._vashapeDrawControl);
        }

        private void InitializePTZBoxControl()
        {
            // Fills ptzBoxControlContainerPanel. It stays hidden until SetCameraInfoToControls
            // shows it for a camera with IsSupportPTZ.
            this._ptzBoxControl = new PTZBoxControl();
            this._ptzBoxControl.Dock = DockStyle.Fill;
            this.ptzBoxControlContainerPanel.Controls.Add(this._ptzBoxControl);
        }

        /// <summary>
        /// The Add and Remove buttons follow the logged-in user's create and delete camera
        /// permissions. Update permission is checked separately at save time through
        /// HasUpdatePermission.
        /// </summary>
        private void AssignUserPermission()
        {
            this._cameraTreeView.AddButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE);
            this._cameraTreeView.RemoveButton.Enabled = LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE);
        }

        private void AssignLicense()
        {
            // Without the MOTION_RECORD feature, the motion-record checkbox stops toggling
            // (AutoCheck false) and its time combobox is disabled. SetEnableDetectPlate applies
            // the same license check again whenever plate detection changes.
            if (!Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.MOTION_RECORD))
            {
                this.enableMotionRecordCheckBox.AutoCheck = false;
                this.motionRecordTimeCombobox.Enabled = false;
            }

            if (Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.DIRECTION_VEHICLE_DETECTION))
            {
                this.motionDirectionContainerPanel.Visible = false;
                this.motionDirectionRbContainerPanel.Visible = false;
            }

            // Without LPR support, the plate, VA, another-server and motion rows are hidden. The
            // record row moves from form row 6 up to row 2, where the hidden plate checkbox sat.
            // The section title changes to the record title.
            if (!GlobalProvider.IsSupportLPR)
            {
                this.enableDetectPlateCheckBox.Visible = false;
                this.panel3.Visible = false;
                this.enableDetectPlateByAnotherServerCheckBox.Visible = false;
                this.motionRecordContainerPanel.Visible = false;
                this.settingVAFromAnotherServerButton.Visible = false;
                this.motionDirectionContainerPanel.Visible = false;
                this.motionDirectionRbContainerPanel.Visible = false;
                this.cameraInfoContainerPanel.SetRow(this.recordCameraContainerPanel, 2);
                this.videoAnalysisTitleLabel.Text = StringResources.Find("SETTING_RECORD");
            }
        }

        /// <summary>
        /// Attached only after InitializeAll has set every starting value. The camera tree's
        /// ContentChanged reuses TreeView2_ContentChanged. Both VA radio buttons share one handler
        /// that keeps them exclusive.
        /// </summary>
        private void AssignEventHandler()
        {
            this._cameraTreeView.TreeView.SelectionChanged += this.TreeView_SelectionChanged;
            this._cameraTreeView.TreeView.ContentChanged += this.TreeView2_ContentChanged;
            this._cameraTreeView.AddNewButtonClicked += this._cameraTreeView_AddNewButtonClicked;
            this._cameraTreeView.DeleteButtonClicked += this._cameraTreeView_DeleteButtonClicked;
            this._cameraTreeView.TitleTabClick += this._cameraTreeView_TitleTabClick;

            this._vaRectangleButton.Click += this.VaRectangleButton_Click;
            this._vaMaskButton.Click += this.VaMaskButton_Click;
            this._vashapeDrawControl.Ready += this._vashapeDrawControl_Ready;
            this._vashapeDrawControl.NoReady += this._vashapeDrawControl_NoReady;
            this._vashapeDrawControl.EndDrawing += this._vashapeDrawControl_EndDrawing;

            this._viewUserControl.ViewEvent += this._viewUserControl_ViewEvent;

            this.enableDetectPlateCheckBox.CheckedChanged += this.EnableDetectPlateCheckBox_CheckedChanged;
            this.enableMotionDirectionCheckBox.CheckedChanged += this.EnableMotionDirectionCheckBox_CheckedChanged;
            this.cameraTypeCombobox.SelectedIndexChanged += this.CameraTypeCombobox_SelectedIndexChanged;
            this.mainContentPanel.Panel1.SizeChanged += this.Panel1_SizeChanged;

            this.useLocalVARadioButton.CheckedChanged += UseRadioButton_CheckedChanged;
            this.useCameraVARadioButton.CheckedChanged += UseRadioButton_CheckedChanged;

            this.updateOnvifCameraButton.Click += UpdateOnvifCameraButton_Click;
            this.settingVAFromAnotherServerButton.Click += SettingVAFromAnotherServerButton_Click;
        }

        /// <summary>
        /// Opens only for type 1 items, which are group folders. The item arrives as sender and is
        /// stored in the menu Tag for the Edit and Delete handlers. The menu opens at the mouse
        /// point moved 35 px down, relative to _cameraTreeView.
        /// </summary>
        private void TreeView2_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            if (!Global.IsVMS)
                return;

            HierarchyItem item = sender as HierarchyItem;
            if (item.Type == 1 && this._cameraGroupContextMenu != null)
            {
                this._cameraGroupContextMenu.Tag = item;
                this._cameraGroupContextMenu.Show(this._cameraTreeView, new Point(e.Location.X, e.Location.Y + 35));
            }
        }

        private void _cameraTreeView_TitleTabClick(object sender, bool e)
        {

        }

        /// <summary>
        /// Ignored in add mode or when no camera is selected. For ONVIF and AXIS_URL cameras, the
        /// form is saved with isForceUpdate set to true. The PTZ box is rebound only when
        /// SaveChanged reports success.
        /// </summary>
        private void UpdateOnvifCameraButton_Click(object sender, EventArgs e)
        {
            if (this._inAddCameraMode)
                return;

            Camera cam = this.GetCameraInfoFromControls();
            if (cam == null)
                return;

            if (cam.CameraType == (int)CAMERA_TYPE_ENUM.ONVIF ||
                cam.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_URL)
            {
                if (this.SaveChanged(true))
                {
                    this._ptzBoxControl.SetCamera(cam.Id);
                }                
            }
        }

        /// <summary>
        /// Needs a selected camera id. In add mode, the dialog gets null instead of the stored
        /// camera. After the modal dialog closes, the whole form is saved only outside add mode,
        /// and only when the dialog's setting differs from the stored camera's according to
        /// IsChanged.
        /// </summary>
        private void SettingVAFromAnotherServerButton_Click(object sender, EventArgs e)
        {
            if (this._selectedCameraId == -1)
                return;

            Camera cam = CameraSettingViewModel.Instance.FindCameraById(this._selectedCameraId);
            if (cam == null && this._inAddCameraMode == false)
                return;

            if (this._settingUseVAFromAnotherServerForm == null)
            {
                this._settingUseVAFromAnotherServerUserControl = new SettingUseVAFromAnotherServerUserControl();
                this._settingUseVAFromAnotherServerForm = new DialogForm(this._settingUseVAFromAnotherServerUserControl, "OK", true, false);
            }

            this._settingUseVAFromAnotherServerUserControl.SetCamera(this._inAddCameraMode ? null : cam);
            this._settingUseVAFromAnotherServerForm.ShowDialog();

            if (this._settingUseVAFromAnotherServerUserControl.AnotherServerVASetting != null && 
                this._inAddCameraMode == false && cam != null && 
                cam.VASetting.anotherServerVASetting.IsChanged(this._settingUseVAFromAnotherServerUserControl.AnotherServerVASetting))
            {
                // when change VA from another server, we should save to update server immmediately.
                this.SaveClicked();
            }
        }

        /// <summary>
        /// The shape buttons are usable only while the draw control reports it is ready.
        /// </summary>
        private void _vashapeDrawControl_NoReady(object sender, EventArgs e)
        {
            this._vaRectangleButton.Enabled = false;
            this._vaMaskButton.Enabled = false;
        }

        private void _vashapeDrawControl_Ready(object sender, EventArgs e)
        {
            this._vaRectangleButton.Enabled = true;
            this._vaMaskButton.Enabled = true;
        }

        /// <summary>
        /// When a shape is finished, both buttons return to inactive, so the next shape needs
        /// another button click.
        /// </summary>
        private void _vashapeDrawControl_EndDrawing(object sender, EventArgs e)
        {
            this._vaRectangleButton.IsActived = false;
            this._vaMaskButton.IsActived = false;
        }

        /// <summary>
        /// Clicking the active mask button turns drawing off (NONE). Clicking it while inactive
        /// deactivates the rectangle button and selects MASK. This keeps at most one of the pair
        /// active.
        /// </summary>
        private void VaMaskButton_Click(object sender, EventArgs e)
        {
            if (this._vaMaskButton.IsActived)
            {
                this._vaMaskButton.IsActived = false;
                this._vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
            }
            else
            {
                this._vaRectangleButton.IsActived = false;
                this._vaMaskButton.IsActived = true;
                this._vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.MASK;
            }
        }

        /// <summary>
        /// Mirror of VaMaskButton_Click for RECTANGLE. Together they keep DrawingShapeType matching
        /// whichever button is active.
        /// </summary>
        private void VaRectangleButton_Click(object sender, EventArgs e)
        {
            if (this._vaRectangleButton.IsActived)
            {
                this._vaRectangleButton.IsActived = false;
                this._vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
            }
            else
            {
                this._vaMaskButton.IsActived = false;
                this._vaRectangleButton.IsActived = true;
                this._vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE;
            }
        }

        /// <summary>
        /// Preview events are ignored while Global.ViewMode is not this view's mode, or before the
        /// draw control exists. Sender is cast to int as the camera id whose connection changed.
        /// </summary>
        private void _viewUserControl_ViewEvent(object sender, VIEW_EVENT_TYPE_ENUM e)
        {
            if (Global.ViewMode != this._viewUserControl.ViewMode)
                return;

            if (this._vashapeDrawControl == null)
                return;

            switch(e)
            {
                case VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED:
                    this._vashapeDrawControl.CameraStatusChanged((int)sender, true);
                    break;

                case VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT:
                    this._vashapeDrawControl.CameraStatusChanged((int)sender, false);
                    break;
            }
        }

        /// <summary>
        /// The two radio buttons sit in different panels (panel3 and panel4), so WinForms does not
        /// group them. Setting the partner raises this handler once more for the partner, which
        /// sets the first button to the value it already has, and the chain stops there.
        /// </summary>
        private void UseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Auto check only one radio button.
            if (this.useLocalVARadioButton == sender)
                this.useCameraVARadioButton.Checked = !this.useLocalVARadioButton.Checked;
            else
                this.useLocalVARadioButton.Checked = !this.useCameraVARadioButton.Checked;
        }

        /// <summary>
        /// ActivedIndex 0 is the camera list, and anything else is the group list. A group item's
        /// tag is parsed whole. A camera child's tag "{guid}_7" gives its group id from arr[0], so
        /// deleting from a child removes the whole group after confirmation.
        /// </summary>
        private void _cameraTreeView_DeleteButtonClicked(object sender, EventArgs e)
        {
            int camId;

            if (this._cameraTreeView.ActivedIndex == 0)
            {
                // camera list
                if (this._cameraTreeView.TreeView.SelectedItem == null || this._cameraTreeView.TreeView.SelectedItem.Tag == null)
                    return;

                if (!int.TryParse(this._cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out camId))
                    return;

                this.DeleteCamera(camId);
            }
            else
            {
                if (this._cameraTreeView.TreeView2.SelectedItem == null || this._cameraTreeView.TreeView2.SelectedItem.Tag == null)
                    return;

                Guid id = Guid.Empty;
                if (this._cameraTreeView.TreeView2.SelectedItem.Type == 1)
                    id = Guid.Parse(this._cameraTreeView.TreeView2.SelectedItem.Tag.ToString());
                else
                {
                    string[] arr = this._cameraTreeView.TreeView2.SelectedItem.Tag.ToString().Split('_');
                    if (arr.Length != 2 || !Guid.TryParse(arr[0], out id))
                        return;
                }

                this.DeleteCameraGroup(id);
            }         
        }

        /// <summary>
        /// Asks for confirmation with the camera name, deletes through the view model and removes
        /// the tree item. UpdateCameraGroups then reloads each group's cameras and saves the group
        /// config, and the first list item is selected asynchronously. Any error is shown as a
        /// notification.
        /// </summary>
        private void DeleteCamera(int camId)
        {
            try
            {
                Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
                if (cam == null)
                    return;

                if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CAMERA_CONFIRM", cam.CameraName)) == false)
                    return;

                CameraSettingViewModel.Instance.DeleteCamera(cam.Id);
                this._cameraTreeView.TreeView.RemoveItem(cam.Id);
                this.UpdateCameraGroups();

                Global.AsyncThread(this._cameraTreeView.TreeView.SelectFirst);
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
            }
        }

        /// <summary>
        /// First resets the address label and enables the port, user and password boxes. RTSP then
        /// relabels the address as a URL and disables the port. FILE relabels it as a path and
        /// disables port, user and password. Other types keep the reset state.
        /// </summary>
        private void UpdateGUIWhenCameraTypeChanged(CAMERA_TYPE_ENUM cameraType)
        {
            this.ipDomainLabel.Text = StringResources.Find("CAMERA_ADDRESS");

            this.onvifPortTextBox.Enabled = true;
            this.usernameTextBox.Enabled = true;
            this.passwordTextBox.Enabled = true;

            switch(cameraType)
            {
                case CAMERA_TYPE_ENUM.RTSP:
                    this.ipDomainLabel.Text = StringResources.Find("RTSP_URL");
                    this.onvifPortTextBox.Enabled = false;
                    break;

                case CAMERA_TYPE_ENUM.FILE:
                    this.ipDomainLabel.Text = StringResources.Find("FILE_PATH");
                    this.onvifPortTextBox.Enabled = false;
                    this.usernameTextBox.Enabled = false;
                    this.passwordTextBox.Enabled = false;
                    break;
            }
        }

        private void CameraTypeCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem can be null, for example while data is being assigned. In that case the
            // layout is left unchanged.
            ComboboxItem<CAMERA_TYPE_ENUM> cameraType = this.cameraTypeCombobox.SelectedItem as ComboboxItem<CAMERA_TYPE_ENUM>;

            if (cameraType == null)
                return;

            this.UpdateGUIWhenCameraTypeChanged(cameraType.Value);
        }

        private void EnableMotionDirectionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Passing Checked && AutoCheck means a checkbox whose AutoCheck was turned off counts
            // as disabled even while it shows a tick.
            this.SetEnableMotionDirection(
                this.enableMotionDirectionCheckBox.Checked && this.enableMotionDirectionCheckBox.AutoCheck);
        }

        private void EnableDetectPlateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetEnableDetectPlate(this.enableDetectPlateCheckBox.Checked && this.enableDetectPlateCheckBox.AutoCheck);
        }

        /// <summary>
        /// Camera list items carry an int tag. A missing selection or a tag that does not parse is
        /// ignored.
        /// </summary>
        private void TreeView_SelectionChanged(object sender, EventArgs e)
        {
            if (this._cameraTreeView.TreeView.SelectedItem == null || this._cameraTreeView.TreeView.SelectedItem.Tag == null)
                return;

            int camId;
            if (!int.TryParse(this._cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out camId))
                return;

            this.CameraSelectionChange(camId);
        }

        private void TreeView2_SelectionChanged(object sender, EventArgs e)
        {
            // Only type 3 items, which are cameras inside a group, change the form. Clicking a
            // group folder does nothing.
            if (this._cameraTreeView.TreeView2.SelectedItem == null || this._cameraTreeView.TreeView2.SelectedItem.Tag == null || this._cameraTreeView.TreeView2.SelectedItem.Type != 3)
                return;

            // For a tag "{guid}_7", arr[1] is "7", giving camId 7. Tags without exactly one '_'
            // are ignored.
            string[] arr = this._cameraTreeView.TreeView2.SelectedItem.Tag.ToString().Split('_');
            if (arr.Length != 2)
                return;

            int camId;
            if (!int.TryParse(arr[1], out camId))
                return;

            this.CameraSelectionChange(camId);
        }

        /// <summary>
        /// Any pending another-server VA edit is reset before another camera loads. The ONVIF
        /// button and PTZ box are hidden here, and SetCameraInfoToControls shows them again
        /// according to the stored camera.
        /// </summary>
        private void CameraSelectionChange(int camId)
        {
            if (this._settingUseVAFromAnotherServerUserControl != null)
                this._settingUseVAFromAnotherServerUserControl.Reset();

            if (this.cameraInfoContainerPanel.Visible == false)
                this.cameraInfoContainerPanel.Visible = true;

            this.updateOnvifCameraButton.Visible = false;
            this._ptzBoxControl.Visible = false;

            this.ReloadViewUserControl(camId);
        }

        /// <summary>
        /// The form is always refilled. When preview slot 0 already shows this camera, the
        /// connection is kept. Otherwise the preview, draw control and PTZ box are detached with id
        /// -1, and the timer is restarted so ConnectCameraTimer_Tick attaches the new camera. In
        /// add mode the timer stays stopped.
        /// </summary>
        private void ReloadViewUserControl(int camId)
        {
            this._selectedCameraId = camId;
            this.SetCameraInfoToControls(this._selectedCameraId);
            if (this._viewUserControl.GetCameraId(0) == camId)
                return;

            this._viewUserControl.ClearAllCamera();
            this._connectCameraTimer.Stop();

            this._vashapeDrawControl.SetCamera(-1, this._viewUserControl);
            this._ptzBoxControl.SetCamera(-1);
            if (!this._inAddCameraMode)
            {
                this._connectCameraTimer.Start();
            }
        }

        private void ConnectCameraTimer_Tick(object sender, EventArgs e)
        {
            // The guard makes a tick do nothing when no camera is selected or the app has left
            // SETTING mode. The camera is added to the view before the draw control is given that
            // view.
            if (this._selectedCameraId != -1 && Global.ViewMode == VIEW_MODE_ENUM.SETTING)
            {
                this._viewUserControl.AddCamera(this._selectedCameraId);
                this._vashapeDrawControl.SetCamera(this._selectedCameraId, this._viewUserControl);
                this._ptzBoxControl.SetCamera(this._selectedCameraId);
            }
        }

        private void Panel1_SizeChanged(object sender, EventArgs e)
        {
            // The first SizeChanged of Panel1 is skipped, and every later one asks the preview to
            // refit its channels.
            if (this.isTheFirstRaiseSizeChangedEvent)
            {
                this.isTheFirstRaiseSizeChangedEvent = false;
                return;
            }

            this._viewUserControl.UpdateChannelsWhenSizeChanged();
        }

        private void SetEnableDetectPlate(bool enable)
        {
            // Motion-record controls are usable only when plate detection is enabled and the
            // license has MOTION_RECORD. For example, enable = true without the feature still
            // yields false.
            bool isValidP = enable && 
                Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM.MOTION_RECORD);

            this.enableMotionRecordCheckBox.AutoCheck = isValidP;
            this.motionRecordTimeCombobox.Enabled = isValidP;
        }

        private void SetEnableMotionDirection(bool enable)
        {
            // AutoCheck false stops the direction radios from toggling on click while leaving them
            // visible. The direction combobox is disabled at the same time.
            this.inMotionDetectionRadio.AutoCheck = enable;
            this.outMotionDetectionRadio.AutoCheck = enable;
            this._motionDerectionCombobox.Enabled = enable;
        }

        #region Manage camera

        public string Title
        {
            get { return StringResources.Find("CAMERA_SETTING"); }
        }

        public bool SaveChangedOnClose
        {
            get { return false; }
        }

        /// <summary>
        /// Stops the connect timer and the draw control (the counterpart of Start in EnterPage),
        /// leaves add mode and clears the preview.
        /// </summary>
        public void ExitPage()
        {
            this._connectCameraTimer.Stop();
            this._vashapeDrawControl.Stop();

            this.ExitAddMode();

            if (this._viewUserControl != null)
                this._viewUserControl.ClearAllCamera();
        }

        public bool IsLeavePage()
        {
            // Leaving is allowed when IsCancel returns true, meaning nothing changed or the user
            // confirmed. Only then is the connect timer stopped.
            if (this.IsCancel())
            {
                this._connectCameraTimer.Stop();
                return true;
            }
            else
                return false;
        }

        public void EnterPage()
        {
            // The draw control is started before ReloadPage rebuilds the list, so it is running by
            // the time a camera is attached.
            this._vashapeDrawControl.Start();
            this.ReloadPage();
        }

        /// <summary>
        /// On success, shows a message, leaves add mode and rebuilds the list with cam.Id selected.
        /// On failure, shows the error through Notification.ErrorInvoke and returns false.
        /// </summary>
        public bool InsertCamera(Camera cam)
        {
            try
            {
                this.InsertCameraWaitingProc(cam);
                this.InsertCameraSuccess(cam);
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);
                return false;
            }

            return true;
        }

        private void InsertCameraWaitingProc(Camera cam)
        {
            // The view-model insert runs inside the waiting spinner. An exception there is
            // captured as its message and rethrown as a new Exception once the spinner returns, so
            // InsertCamera's catch sees it.
            string errMsg = null;
            Global.ShowWaittingSpinner(() =>
            {
                try
                {
                    CameraSettingViewModel.Instance.InsertCamera(cam);
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                }
            });

            if (errMsg != null)
                throw new Exception(errMsg);
        }

        private void InsertCameraSuccess(Camera cam)
        {
            Notification.Success(StringResources.Find("ADD_CAMERA_SUCCESSFUL", cam.CameraName));
            // ExitAddMode runs before the list rebuild, so the tree is enabled again when
            // ShowCamerasInTreeView selects the new camera.
            this.ExitAddMode();

            this.ShowCamerasInTreeView(cam.Id);
        }

        private void EnterAddCameraMode()
        {
            // Repeated calls while already adding are ignored.
            if (this._inAddCameraMode)
                return;

            this._inAddCameraMode = true;
            // The tree is disabled so the selection cannot change while a new camera is being
            // entered.
            this._cameraTreeView.Enabled = false;
            this.cameraInfoContainerPanel.Visible = true;
            this.updateOnvifCameraButton.Visible = false;
            this._ptzBoxControl.Visible = false;

            // Switches the settings footer into add mode with the add title and the ONVIF search
            // button text. ApplyButtonClicked then opens the search dialog instead of saving.
            SettingViewModel.Instance.EnterAddMode(StringResources.Find("ADD_NEW_CAMERA"), true, StringResources.Find("SEARCH_ONVIF_CAMERA_BUTTON"));

            // The form returns to its defaults, and the preview and draw control are detached. The
            // timer is stopped so no tick reattaches the previously selected camera.
            this.ClearValue();
            if (this._viewUserControl != null)
                this._viewUserControl.ClearAllCamera();

            this._connectCameraTimer.Stop();
            this._vashapeDrawControl.SetCamera(-1, this._viewUserControl);

            // Focus is moved to the name box 100 ms later through Global.AsyncThread.
            Global.AsyncThread(() => this.cameraNameTextBox.Focus(), 100);
        }

        private void ExitAddMode()
        {
            // Does nothing outside add mode, so ExitPage, CloseClicked and CancelClicked can call
            // it unconditionally.
            if (!this._inAddCameraMode)
                return;

            this._inAddCameraMode = false;
            this._cameraTreeView.Enabled = true;
            // After cancelling an add on an empty list, the info panel is hidden again because no
            // camera can be shown.
            if (this._cameraTreeView.TreeView.Items == null || this._cameraTreeView.TreeView.Items.Count == 0)
                this.cameraInfoContainerPanel.Visible = false;

            SettingViewModel.Instance.ExitAddMode();
        }

        private void ClearValue()
        {
            // Defaults are port 80, user "admin", inbound direction and plate detection on. Motion
            // direction is checked only when its panel is visible. The another-server checkbox is
            // checked only for the PAKISTAN country code.
            this.cameraNameTextBox.Text = "";
            this.ipDomainTextBox.Text = "";
            this.onvifPortTextBox.Text = "80";
            this.usernameTextBox.Text = "admin";
            this.passwordTextBox.Text = "";
            this.inMotionDetectionRadio.Checked = true;
            this.enableDetectPlateCheckBox.Checked = true;
            this.enableMotionDirectionCheckBox.Checked = this.motionDirectionContainerPanel.Visible;
            this.enableMotionRecordCheckBox.Checked = false;
            this.enableDetectPlateByAnotherServerCheckBox.Checked = Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == ALPR_COUNTRY_ENUM.PAKISTAN;

            this._motionDerectionCombobox.SelectedIndex = 0;
            this.motionRecordTimeCombobox.SelectedIndex = 0;
            this.recordCameraFromHourCombobox.SelectedIndex = 0;
            this.recordCameraToHourCombobox.SelectedIndex = 24;
            // 100 ms is the default processing time, above the 30 ms minimum that
            // GetCameraInfoFromControls enforces.
            this.vaProcessingTimeTextBox.Text = "100";

            this.useLocalVARadioButton.Checked = true;

            this.updateOnvifCameraButton.Visible = false;
            this._ptzBoxControl.Visible = false;

            if (this._settingUseVAFromAnotherServerUserControl != null)
                this._settingUseVAFromAnotherServerUserControl.Reset();
        }

        /// <summary>
        /// Tab 0 (cameras) enters add mode, and the group tab opens the new-group dialog.
        /// </summary>
        private void _cameraTreeView_AddNewButtonClicked(object sender, EventArgs e)
        {
            if (this._cameraTreeView.ActivedIndex == 0)
                this.EnterAddCameraMode();
            else
                this.AddCameraGroup();
        }

        private bool UpdateCamera(Camera cam, bool isForceUpdate)
        {
            // Without update permission, this returns true without saving, so callers treat it as
            // success. Having no selection throws instead, and SaveChanged turns that into an
            // error notification.
            if (!this.HasUpdatePermission())
                return true;

            if (this._selectedCameraId == -1)
                throw new Exception(StringResources.Find("ERR_NO_CAMERA_SELECTED"));

            return this.UpdateCameraProc(cam, isForceUpdate);
        }

        /// <summary>
        /// The success message and a list rebuild that keeps the current selection happen only
        /// after the update returns. Any exception is shown and false is returned.
        /// </summary>
        private bool UpdateCameraProc(Camera cam, bool isForceUpdate)
        {
            try
            {
                if (!this.UpdateCameraProcWaitingProc(cam, isForceUpdate))
                    return false;

                Notification.SuccessInvoke(StringResources.Find("UPDATE_CAMERA_SUCCESSFUL", cam.CameraName));
                this.ShowCamerasInTreeView();
            }
            catch (Exception ex)
            {
                Notification.ErrorInvoke(ex);
                return false;
            }

            return true;
        }

        private bool UpdateCameraProcWaitingProc(Camera cam, bool isForceUpdate)
        {
            bool result = true;

            string errMsg = null;
            Global.ShowWaittingSpinner(() =>
            {
                try
                {
                    // The id comes from _selectedCameraId because GetCameraInfoFromControls builds
                    // a new Camera and does not set Id. Errors leave the spinner as a message and
                    // are rethrown, as in InsertCameraWaitingProc.
                    cam.Id = this._selectedCameraId;
                    CameraSettingViewModel.Instance.UpdateCamera(cam, isForceUpdate);
                }
                catch (Exception ex)
                {
                    errMsg = ex.Message;
                }
            });

            if (errMsg != null)
                throw new Exception(errMsg);
            return result;
        }

        /// <summary>
        /// Returns true when there is nothing to save, because no camera is selected outside add
        /// mode. In edit mode it returns UpdateCamera's result. In add mode it calls InsertCamera,
        /// which reports its own outcome, and returns false. Validation exceptions become an error
        /// notification and false.
        /// </summary>
        private bool SaveChanged(bool isForceUpdate = false)
        {
            try
            {
                Camera cam = this.GetCameraInfoFromControls();
                if (cam == null)
                    return true;

                if (!this._inAddCameraMode)
                    return this.UpdateCamera(cam, isForceUpdate);

                this.InsertCamera(cam);
                return false;
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Builds a new Camera from the form, or returns null when no camera is selected outside
        /// add mode. Checks run in order: camera type, name, port, processing time, address, then
        /// direction and FTP user. The first failure throws with a message, which callers show.
        /// Values that are not on the form are taken from the stored camera.
        /// </summary>
        private Camera GetCameraInfoFromControls()
        {
            if(!this._inAddCameraMode && this._selectedCameraId == -1)
                return null;

            var cameraType = this.cameraTypeCombobox.SelectedItem as ComboboxItem<CAMERA_TYPE_ENUM>;

            if (cameraType == null)
                throw new Exception("Error");

            // Whitespace-only names count as empty. Name, address, user, password and FTP user are
            // stored trimmed.
            if (string.IsNullOrEmpty(this.cameraNameTextBox.Text.Trim()))
                throw new Exception(StringResources.Find("PLEASE_ENTER_CAM_NAME"));

            int onvifPort;
            if (!int.TryParse(this.onvifPortTextBox.Text.Trim(), out onvifPort))
                throw new Exception(StringResources.Find("PLEASE_ENTER_ONVIF_PORT"));

            int vaProcessingTimeMs;
            if (!int.TryParse(this.vaProcessingTimeTextBox.Text.Trim(), out vaProcessingTimeMs))
                throw new Exception("Please enter processing time");

            // Processing time must be at least 30 ms. For example, "25" throws, and "30" or the
            // default "100" pass.
            if (vaProcessingTimeMs < 30)
                throw new Exception("Processing time too fast");

            // An empty address is rejected with a message for each of the five listed types. Any
            // other camera type passes with an empty address.
            if (string.IsNullOrEmpty(this.ipDomainTextBox.Text.Trim()))
            {
                switch(cameraType.Value)
                {
                    case CAMERA_TYPE_ENUM.ONVIF: throw new Exception(StringResources.Find("PLEASE_ENTER_IP_DOMAIN"));
                    case CAMERA_TYPE_ENUM.FILE: throw new Exception(StringResources.Find("PLEASE_ENTER_FILE_PATH"));
                    case CAMERA_TYPE_ENUM.RTSP: throw new Exception(StringResources.Find("PLEASE_ENTER_RTSP_URL"));
                    case CAMERA_TYPE_ENUM.AXIS_URL: throw new Exception(StringResources.Find("PLEASE_ENTER_IP_DOMAIN"));
                    case CAMERA_TYPE_ENUM.AXIS_PTZ: throw new Exception(StringResources.Find("PLEASE_ENTER_IP_DOMAIN"));
                }
            }

            var motionRecordTime = this.motionRecordTimeCombobox.SelectedItem as ComboboxItem<int>;
            var motionDirectionItem = this._motionDerectionCombobox.SelectedItem as ComboboxItem<MOTION_DIRECTION_ENUM>;

            Camera cam = new Camera();
            cam.CameraType = (int)cameraType.Value;
            cam.CameraName = this.cameraNameTextBox.Text.Trim();
            cam.IpDomain = this.ipDomainTextBox.Text.Trim();
            cam.OnvifPort = onvifPort;
            cam.UserName = this.usernameTextBox.Text.Trim();
            cam.PassWord = this.passwordTextBox.Text.Trim();

            cam.VASetting.EnablePlateDetect = this.enableDetectPlateCheckBox.Checked;
            cam.VASetting.EnableMotionDirectionDetect = this.enableMotionDirectionCheckBox.Checked;
            cam.VASetting.EnableMotionRecord = this.enableMotionRecordCheckBox.Checked;
            
            cam.VASetting.InMotionDirection = this.inMotionDetectionRadio.Checked;            
            // When no record-time item is selected, MotionRecordTime keeps the value a new Camera
            // starts with. A missing direction item becomes NONE, which the check further down
            // rejects if direction detection is on.
            cam.VASetting.MotionRecordTime = motionRecordTime == null ? cam.VASetting.MotionRecordTime : motionRecordTime.Value;
            cam.VASetting.MotionDirection = motionDirectionItem == null ? MOTION_DIRECTION_ENUM.NONE : motionDirectionItem.Value;
            cam.VASetting.VAProcessingTimeMS = vaProcessingTimeMs;
            cam.VASetting.UseLocalVA = this.useLocalVARadioButton.Checked;
            cam.VASetting.CameraVAFTPUserName = this.cameraVAFTPUserNameTextBox.Text.Trim();

            // Another-server settings come from the dialog content when it holds a setting.
            // Otherwise, in edit mode, they are copied from the stored camera along with its
            // VAIndex, so an edit without the dialog keeps them.
            if (this._settingUseVAFromAnotherServerUserControl != null && this._settingUseVAFromAnotherServerUserControl.AnotherServerVASetting != null)
                cam.VASetting.anotherServerVASetting.CopyFrom(this._settingUseVAFromAnotherServerUserControl.AnotherServerVASetting);
            else if (this._selectedCameraId != -1 && this._inAddCameraMode == false)
            {
                Camera dbCam = CameraSettingViewModel.Instance.FindCameraById(this._selectedCameraId);
                if (dbCam != null)
                {
                    cam.VASetting.anotherServerVASetting.CopyFrom(dbCam.VASetting.anotherServerVASetting);
                    cam.VASetting.VAIndex = dbCam.VASetting.VAIndex;
                }
            }
            // The checkbox is applied after the copy, so it always wins over the copied
            // DetectPlateByAnotherServer.
            cam.VASetting.anotherServerVASetting.DetectPlateByAnotherServer = this.enableDetectPlateByAnotherServerCheckBox.Checked;

            // Direction detection needs a direction other than NONE. Using camera VA instead of
            // local VA needs an FTP user name.
            if (cam.VASetting.EnableMotionDirectionDetect && cam.VASetting.MotionDirection == MOTION_DIRECTION_ENUM.NONE)
                throw new Exception(StringResources.Find("PLEASE_CHOOSE_DIRECTION"));

            if (!cam.VASetting.UseLocalVA && cam.VASetting.CameraVAFTPUserName.Length == 0)
                throw new Exception(StringResources.Find("PLEASE_ENTER_CAMERA_VA_FTP_USER"));

            // Export vashapes
            List<VAShape> vashapes = this._vashapeDrawControl.ExportVAShapes();
            // When the draw control has no shapes to export (null), VaShapes is left unset here
            // and the stored camera's shapes are filled in below.
            if (vashapes != null)
                cam.VASetting.VaShapes = vashapes;

            cam.RecordSetting.EnableRecord = this.enableRecordCameraCheckBox.Checked;
            // Hours are the combobox indexes cast to short, and minutes are always 0. For example,
            // index 8 to index 18 records from 8:00 to 18:00.
            cam.RecordSetting.RecordFromHour = (short)this.recordCameraFromHourCombobox.SelectedIndex;
            cam.RecordSetting.RecordFromMinute = 0;
            cam.RecordSetting.RecordToHour = (short)this.recordCameraToHourCombobox.SelectedIndex;
            cam.RecordSetting.RecordToMinute = 0;

            // Edit mode only. It restores what the form cannot show: the stored shapes when none
            // were exported, and the stored PTZ support flag.
            if (this._selectedCameraId != -1 && this._inAddCameraMode == false)
            {
                Camera dbCam = CameraSettingViewModel.Instance.FindCameraById(this._selectedCameraId);
                if (dbCam != null)
                {
                    if (vashapes == null)
                        cam.VASetting.VaShapes = dbCam.VASetting.VaShapes;
                    // restore ptz support flag
                    cam.IsSupportPTZ = dbCam.IsSupportPTZ;
                }
            }

            return cam;
        }

        /// <summary>
        /// An unknown id leaves the controls unchanged. Setting the type index raises
        /// CameraTypeCombobox_SelectedIndexChanged, which relabels the address row before the
        /// address text is filled.
        /// </summary>
        private void SetCameraInfoToControls(int camId)
        {
            Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
            if (cam == null)
                return;

            this.cameraTypeCombobox.SelectedIndex = this.FindCameraTypeIndexByValue(cam.CameraType);
            this.cameraNameTextBox.Text = cam.CameraName;
            this.ipDomainTextBox.Text = cam.IpDomain;
            this.onvifPortTextBox.Text = cam.OnvifPort.ToString();
            this.usernameTextBox.Text = cam.UserName;
            this.passwordTextBox.Text = cam.PassWord;
            // The ONVIF update button is shown only for ONVIF and AXIS_URL cameras, the same two
            // types UpdateOnvifCameraButton_Click accepts.
            this.updateOnvifCameraButton.Visible = (cam.CameraType == (int)CAMERA_TYPE_ENUM.ONVIF || cam.CameraType == (int)CAMERA_TYPE_ENUM.AXIS_URL);
            this._ptzBoxControl.Visible = cam.IsSupportPTZ;
            this.enableDetectPlateCheckBox.Checked = cam.VASetting.EnablePlateDetect;
            this.vaProcessingTimeTextBox.Text = cam.VASetting.VAProcessingTimeMS.ToString();

            this.useLocalVARadioButton.Checked = cam.VASetting.UseLocalVA;
            this.cameraVAFTPUserNameTextBox.Text = cam.VASetting.CameraVAFTPUserName;
            this.enableDetectPlateByAnotherServerCheckBox.Checked = cam.VASetting.anotherServerVASetting.DetectPlateByAnotherServer;
            
            this.enableMotionDirectionCheckBox.Checked = cam.VASetting.EnableMotionDirectionDetect;
            this.enableMotionRecordCheckBox.Checked = cam.VASetting.EnableMotionRecord;
            this.inMotionDetectionRadio.Checked = cam.VASetting.InMotionDirection;
            this.outMotionDetectionRadio.Checked = !cam.VASetting.InMotionDirection;
            // The combobox indexes are looked up through the view model from the stored values.
            // The record hours go through FindRecordCameraTime, mirroring the index-as-hour rule
            // used on save.
            this.motionRecordTimeCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindMotionRecordTimeIndex(cam.VASetting.MotionRecordTime);
            this._motionDerectionCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindMotionDirectionIndex(cam.VASetting.MotionDirection);

            this.enableRecordCameraCheckBox.Checked = cam.RecordSetting.EnableRecord;
            this.recordCameraFromHourCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindRecordCameraTime(cam.RecordSetting.RecordFromHour);
            this.recordCameraToHourCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindRecordCameraTime(cam.RecordSetting.RecordToHour);
        }

        /// <summary>
        /// Casts the stored int to CAMERA_TYPE_ENUM and searches the combobox's data list in order.
        /// Returns the first matching index, or -1 when the type is not in the list.
        /// </summary>
        private int FindCameraTypeIndexByValue(int _cameraType)
        {
            CAMERA_TYPE_ENUM cameraType = (CAMERA_TYPE_ENUM)_cameraType;
            List<ComboboxItem<CAMERA_TYPE_ENUM>> items = this.cameraTypeCombobox.DataSource as List<ComboboxItem<CAMERA_TYPE_ENUM>>;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].Value == cameraType)
                    return i;
            }

            return -1;
        }

        #endregion

        #region Manage camera group

        private void AddCameraGroup()
        {
            // The dialog is built on first use, and that first time it is shown through
            // Global.AsyncMainFormProcess. Later calls show it directly. A null group means a new
            // group.
            if (this._cameraGroupInfoForm == null)
            {
                this._cameraGroupInfoUserControl = new CameraGroupInfoUserControl();
                this._cameraGroupInfoForm = new DialogForm(this._cameraGroupInfoUserControl, "SAVE", true, false);

                Global.AsyncMainFormProcess(() =>
                {
                    this.ShowCameraGroupInfoDialog(null);
                });
            }
            else
                this.ShowCameraGroupInfoDialog(null);
        }

        private void ShowCameraGroupInfoDialog(CameraGroup cameraGroup)
        {
            // The dialog gets the group (null when adding) and the current camera list items to
            // choose from. After the modal dialog closes, the group tree is rebuilt only when the
            // content's IsReload is true.
            var cameras = this._cameraTreeView.TreeView.Items;
            this._cameraGroupInfoUserControl.SetCameraGroupInfo(cameraGroup, cameras);

            this._cameraGroupInfoForm.ShowDialog();

            if (this._cameraGroupInfoUserControl.IsReload)
                this.ShowCameraGroupsInTreeView();
        }

        private void EditCameraGroup(Guid id)
        {
            // An unknown group id does nothing. Dialog creation and the deferred first show follow
            // AddCameraGroup.
            CameraGroup cameraGroup = CameraSettingViewModel.Instance.FindCameraGroupById(id);
            if (cameraGroup == null)
                return;

            if (this._cameraGroupInfoForm == null)
            {
                this._cameraGroupInfoUserControl = new CameraGroupInfoUserControl();
                this._cameraGroupInfoForm = new DialogForm(this._cameraGroupInfoUserControl, "SAVE", true, false);

                Global.AsyncMainFormProcess(() =>
                {
                    this.ShowCameraGroupInfoDialog(cameraGroup);
                });
            }
            else
                this.ShowCameraGroupInfoDialog(cameraGroup);
        }

        private void DeleteCameraGroup(Guid id)
        {
            try
            {
                // Asks for confirmation with the group name, deletes through the view model and
                // removes the tree item. The first remaining group item is selected asynchronously
                // afterwards.
                CameraGroup group = CameraSettingViewModel.Instance.FindCameraGroupById(id);
                if (group == null)
                    return;

                if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CAMERA_GROUP_CONFIRM", group.GroupName)) == false)
                    return;

                CameraSettingViewModel.Instance.DeleteCameraGroup(id);
                this._cameraTreeView.TreeView2.RemoveItem(id.ToString());

                Global.AsyncThread(this._cameraTreeView.TreeView2.SelectFirst);
            }
            catch (Exception ex)
            {
                Notification.Error(ex);
            }
        }

        private void UpdateCameraGroups()
        {
            // Called after a camera is deleted. It refreshes the list count, reloads each group's
            // cameras, saves the group config and rebuilds the group tree.
            this._cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), this._cameraTreeView.TreeView.Items.Count);

            var groups = CameraSettingViewModel.Instance.CameraGroups;
            foreach (var group in groups)
                group.LoadCameras();

            CameraSettingViewModel.Instance.SaveCameraGroupsConfig();
            this.ShowCameraGroupsInTreeView();
        }

        #endregion

        #region ISettingPageUserControl, ISettingFooterToolbarAction

        public bool SaveClicked()
        {
            return this.SaveChanged();
        }

        public void CloseClicked()
        {
            this.ExitAddMode();
        }

        /// <summary>
        /// Leaves add mode and reloads the selected camera's stored values into the form and
        /// preview, dropping unsaved edits.
        /// </summary>
        public void CancelClicked()
        {
            this.ExitAddMode();
            this.SetCameraInfoToControls(this._selectedCameraId);
            this.ReloadViewUserControl(this._selectedCameraId);
        }

        public void ReloadPage()
        {
            // The selection is cleared first, so ShowCamerasInTreeView finds nothing to reselect
            // and hides the info panel until the user picks a camera.
            this._cameraTreeView.TreeView.SetSelectedItem((HierarchyItem)null);
            this.ShowCamerasInTreeView();
        }

        /// <summary>
        /// Returns true when there is nothing to lose. In add mode, that means the name and address
        /// are blank. In edit mode, it means the form matches the stored camera according to
        /// IsChange. Otherwise the user is asked to confirm. A form that fails validation in edit
        /// mode shows the error and counts as nothing to lose.
        /// </summary>
        public bool IsCancel()
        {
            string msg = null;
            try
            {
                if (this._inAddCameraMode)
                {
                    if (!string.IsNullOrWhiteSpace(this.cameraNameTextBox.Text) || !string.IsNullOrWhiteSpace(this.ipDomainTextBox.Text))
                        msg = StringResources.Find("CANCEL_NEW_CONFIRM");
                }
                else
                {
                    if (this._selectedCameraId != -1)
                    {
                        Camera cam = this.GetCameraInfoFromControls();
                        Camera realCamera = CameraSettingViewModel.Instance.FindCameraById(this._selectedCameraId);

                        if (realCamera != null && realCamera.IsChange(cam))
                            msg = StringResources.Find("CANCEL_SAVE_CONFIRM");
                    }
                }
            }
            catch (Exception ex)
            {
                // cannot get camera info in Edit mode.
                if (!this._inAddCameraMode)
                    Notification.Error(ex);
            }

            if (msg == null)
                return true;
            else
                return CustomMessageBox.ConfirmYesNo(msg);
        }

        private void SearchOnvifCameraButtonClicked()
        {
            // A new search dialog is created on each call and given this page.
            DialogForm form = new DialogForm(new SearchOnvifCameraUserControl(this), "SEARCHING", true, false);
            form.ShowDialog();
        }

        public void ApplyButtonClicked()
        {
            // In add mode the footer's apply button opens the ONVIF search. Otherwise it saves
            // with isForceUpdate set to false.
            if (this._inAddCameraMode)
                this.SearchOnvifCameraButtonClicked();
            else
                this.SaveChanged(false);
        }

        #endregion

        /// <summary>
        /// Checked by UpdateCamera before each update is sent.
        /// </summary>
        public bool HasUpdatePermission()
        {
            return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE);
        }

        public Views.Common.ViewUserControl GetViewUserControl()
        {
            return this._viewUserControl;
        }
    }
}
