/*
 * Runs the camera settings page: a left tree lists cameras (and, on VMS builds, camera groups),
 * and the right side edits the selected camera's connection, video-analysis and recording options
 * next to a live preview with a shape-drawing overlay and a PTZ box. Selecting a tree row calls
 * SetCameraInfoToControls to load the stored Camera into the controls and ReloadViewUserControl to
 * reconnect the preview. GetCameraInfoFromControls validates the controls and builds a fresh
 * Camera, which SaveChanged inserts in add mode or updates otherwise. Values edited in popup
 * dialogs wait in private fields until the next save reads them, and _inAddCameraMode switches
 * most toolbar actions between inserting and updating.
 */
using GlobalUlti;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Setting
{
	public partial class CameraSettingUserControl : UserControl, ISettingPageUserControl, ISettingFooterToolbarAction, ICameraViewUserControl
	{
		/// <summary>
		/// Holds two trees: TreeView lists cameras tagged with their int Id, and TreeView2 (VMS
		/// only) lists groups tagged with their Guid and camera rows tagged as the group Guid, an
		/// underscore and the camera Id.
		/// </summary>
		private CustomTreeViewUserControl _cameraTreeView;

		/// <summary>
		/// Single-channel preview in SETTING view mode; channel 0 is the only channel this page
		/// reads or writes.
		/// </summary>
		private ViewUserControl _viewUserControl;

		/// <summary>
		/// True while a new camera is being entered; save then inserts instead of updating, the
		/// tree is disabled and the preview stays disconnected.
		/// </summary>
		private bool _inAddCameraMode = false;

		/// <summary>
		/// Built in code and placed beside enableMotionDirectionCheckBox; its selection decides
		/// InMotionDirection when the camera is saved.
		/// </summary>
		private CustomCombobox _motionDerectionCombobox;

		private IconButton _settingDirectionIconButton;

		/// <summary>
		/// Overlay over the preview where VA shapes are drawn; it is bound to one camera Id at a
		/// time, and ExportVAShapes is only trusted when that Id equals _selectedCameraId.
		/// </summary>
		private VAShapeDrawControl _vashapeDrawControl;

		private VAShapeButton _vaRectangleButton, _vaMaskButton, _vaPolygonButton, _vaCrossLineButton, _fullScreenDrawViewerButton;

		private PTZBoxControl _ptzBoxControl;

		/// <summary>
		/// Created on first use and reused, so its user control can carry a pending another-server
		/// result into the next GetCameraInfoFromControls.
		/// </summary>
		private DialogForm _settingUseVAFromAnotherServerForm;

		private SettingUseVAFromAnotherServerUserControl _settingUseVAFromAnotherServerUserControl;

		/// <summary>
		/// Created on first use and reused for both adding and editing camera groups.
		/// </summary>
		private DialogForm _cameraGroupInfoForm;

		private CameraGroupInfoUserControl _cameraGroupInfoUserControl;

		/// <summary>
		/// Started after a camera is selected; when it elapses, the selected camera is connected to
		/// the preview and the PTZ box.
		/// </summary>
		private MyTimer _connectCameraTimer;

		/// <summary>
		/// Re-enables Save and Apply after CAMERA_CONNECTED disables them.
		/// </summary>
		private MyTimer _enableSaveButtonTimer;

		private ContextMenuStrip _cameraGroupContextMenu;

		/// <summary>
		/// API setting returned by the API dialog and not yet saved; GetCameraInfoFromControls
		/// copies it into the new Camera and sets this back to null.
		/// </summary>
		private APIAndServerSetting _cameraApiSetting;

		/// <summary>
		/// This and the following fields mirror values edited in the direction and LPR dialogs;
		/// SetCameraInfoToControls loads them from the stored camera, ClearValue restores the
		/// declared defaults and GetCameraInfoFromControls writes them back.
		/// </summary>
		private short _steep = 0;

		private bool _verifyBadPlate = false;

		private string _provincePriority = null,
			_fromVerifyTime = "19:00:00",
			_toVerifyTime = "06:00:00",
			_fromSaveDebugTime = "00:00:00",
			_toSaveDebugTime = "23:59:59";

		private bool _priorityEnter = true;

		private bool _saveDebugImg = false;

		private bool _enableDetectPlateSize = false;

		private int _detectPWidth = 640, _detectPHeight = 480;

		private short _minNumResult = 6, _maxNumResult = 40;

		private short _minDetectionMovement = 0;

		private bool _enableVehicleAttributeRecognition = false;

		private short _cameraPosision = 157;

		/// <summary>
		/// ONVIF profiles of the shown camera, passed to GetCameraResolutions to build the
		/// resolution list; null after ClearValue.
		/// </summary>
		private List<OnvifProfile> _camOnvifProfiles = null;

		/// <summary>
		/// The designer code sets properties on cameraNameTextBox and ipDomainTextBox but never
		/// constructs them, so they must exist before InitializeComponent runs or it would throw a
		/// NullReferenceException.
		/// </summary>
		public CameraSettingUserControl()
		{
			Dock = DockStyle.Fill;
			cameraNameTextBox = new CustomValidTextBox();
			ipDomainTextBox = new CustomValidTextBox();

			InitializeComponent();

			// The heavy setup waits for Load so styles, tree and preview are built once the
			// control is part of a form.
			Load += CameraSettingUserControl_Load;
		}

		private void CameraSettingUserControl_Load(object sender, EventArgs e)
		{
			InitializeAll();
			// Unsubscribing makes this handler run InitializeAll at most once.
			Load -= CameraSettingUserControl_Load;
		}

		/// <summary>
		/// The order matters: the shape buttons exist before PTZ layout moves their panel, the tree
		/// exists before groups and permissions use it, comboboxes are filled before ClearValue
		/// selects indexes, and handlers are attached last so the default values set here raise no
		/// change events.
		/// </summary>
		private void InitializeAll()
		{
			InitializeStyles();
			InitializeVAShapeControl();
			InitializePTZBoxControl();
			InitializeViewUserControl();
			InitializeMotionDirectionCombobox();
			InitializeTimer();
			InitializeCameraTreeView();
			InitializeCameraGroups();
			SetComboboxData();

			ShowCamerasInTreeView();
			ShowCameraGroupsInTreeView();

			// ClearValue runs before AssignLicense, so it reads
			// motionDirectionContainerPanel.Visible before the license checks may hide it.
			ClearValue();
			AssignUserPermission();
			AssignLicense();
			AssignEventHandler();
		}

		private void InitializeStyles()
		{
			mainContentPanel.BackColor = StyleManager.CurrentStyle.DialogBorderColor;
			mainContentPanel.Panel2.BackColor = StyleManager.CurrentStyle.DialogContentColor;

			infoTitleLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
			videoAnalysisTitleLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
			cameraPreviewTitleLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
		}

		private void InitializeCameraTreeView()
		{
			// The left tree keeps its width when the control is resized, and the splitter cannot
			// make it narrower than 220 pixels.
			mainContentPanel.FixedPanel = FixedPanel.Panel1;
			mainContentPanel.Panel1MinSize = 220;
			_cameraTreeView = new CustomTreeViewUserControl();
			_cameraTreeView.Dock = DockStyle.Fill;
			// Starts at zero; ShowCamerasInTreeView and UpdateCameraGroups later write the real
			// count.
			_cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), "0");
			_cameraTreeView.Title2 = Global.IsVMS ? "GROUP_CAMERA_LIST" : null;
			_cameraTreeView.TreeView.HideCollapseIcon = true;
			cameraTreeViewContainerPanel.Controls.Add(_cameraTreeView);
		}

		/// <summary>
		/// Group editing exists only on VMS builds; otherwise no context menu is made and no
		/// TreeView2 events are attached.
		/// </summary>
		private void InitializeCameraGroups()
		{
			if (!Global.IsVMS)
			{
				return;
			}

			_cameraGroupContextMenu = new ContextMenuStrip();

			// The Edit and Delete items read the clicked row from _cameraGroupContextMenu.Tag,
			// which TreeView2_ShowContextMenuStrip sets just before showing the menu.
			ToolStripMenuItem mi;

			mi = new ToolStripMenuItem();
			mi.Text = StringResources.Find("EDIT");
			mi.Click += EditCameraGroupMenuItem_Click;
			_cameraGroupContextMenu.Items.Add(mi);

			mi = new ToolStripMenuItem();
			mi.Text = StringResources.Find("DELETE");
			mi.Click += DeleteCameraGroupMenuItem_Click;
			_cameraGroupContextMenu.Items.Add(mi);

			_cameraTreeView.TreeView2.SelectionChanged += TreeView2_SelectionChanged;
			_cameraTreeView.TreeView2.ShowContextMenuStrip += TreeView2_ShowContextMenuStrip;
			_cameraTreeView.TreeView2.ContentChanged += TreeView2_ContentChanged;
		}

		/// <summary>
		/// Also attached to the camera tree's ContentChanged, so either tree changing its rows
		/// makes the host recompute its height.
		/// </summary>
		private void TreeView2_ContentChanged(object sender, int e)
		{
			_cameraTreeView.UpdateHeight();
		}

		private void EditCameraGroupMenuItem_Click(object sender, EventArgs e)
		{
			// Split('_')[0] gives the group Guid for both a group row (tag is only the Guid) and a
			// camera row inside a group (Guid, underscore, camera Id); rows whose first part is
			// not a Guid are ignored.
			HierarchyItem item = _cameraGroupContextMenu.Tag as HierarchyItem;
			if (item != null)
			{
				Guid id;
				if (Guid.TryParse(item.Tag.ToString().Split('_')[0], out id))
				{
					EditCameraGroup(id);
				}
			}
		}

		private void DeleteCameraGroupMenuItem_Click(object sender, EventArgs e)
		{
			HierarchyItem item = _cameraGroupContextMenu.Tag as HierarchyItem;
			if (item != null)
			{
				Guid id;
				if (Guid.TryParse(item.Tag.ToString().Split('_')[0], out id))
				{
					DeleteCameraGroup(id);
				}
			}
		}

		private void InitializeTimer()
		{
			// Interval 2000 ms gives the preview time to be cleared before ConnectCameraTimer_Tick
			// adds the camera again.
			_connectCameraTimer = new MyTimer();
			_connectCameraTimer.Interval = 2000;
			_connectCameraTimer.Elapsed += ConnectCameraTimer_Tick;

			_enableSaveButtonTimer = new MyTimer();
			// After a camera connects, Save and Apply stay disabled for 500 ms before this timer
			// re-enables them.
			_enableSaveButtonTimer.Interval = 500;
			_enableSaveButtonTimer.Elapsed += EnableSaveButtonTimer_Elapsed;
		}

		private void InitializeMotionDirectionCombobox()
		{
			// Replaces the designer's in/out radio buttons in the layout: Controls.Clear removes
			// the radio container, and the combobox and a settings icon are added instead.
			_motionDerectionCombobox = new CustomCombobox();
			_motionDerectionCombobox.DataSource = null;
			_motionDerectionCombobox.Dock = DockStyle.Left;
			_motionDerectionCombobox.Location = new System.Drawing.Point(167, 0);
			_motionDerectionCombobox.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			_motionDerectionCombobox.MaximumSize = new System.Drawing.Size(140, 24);
			_motionDerectionCombobox.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			_motionDerectionCombobox.Size = new System.Drawing.Size(90, 24);
			_motionDerectionCombobox.TabIndex = 9;

			_settingDirectionIconButton = new IconButton();
			_settingDirectionIconButton.MarginIcon = 2;
			_settingDirectionIconButton.Dock = DockStyle.Left;
			_settingDirectionIconButton.Icon = Resources.setting2_icon;
			_settingDirectionIconButton.IconSize = 20;
			_settingDirectionIconButton.Width = 25;

			// Docked-left controls are laid out starting from the last one added, so the row
			// reads, left to right, checkbox, combobox, icon button.
			motionDirectionContainerPanel.Controls.Clear();
			motionDirectionContainerPanel.Controls.Add(_settingDirectionIconButton);
			motionDirectionContainerPanel.Controls.Add(_motionDerectionCombobox);
			motionDirectionContainerPanel.Controls.Add(enableMotionDirectionCheckBox);
		}

		/// <summary>
		/// Rebuilds the camera tree from CameraSettingViewModel.Instance.Cameras and restores a
		/// selection; with the default -1 the Id is taken from the row selected before the rebuild,
		/// and a tag that is not an int counts as no selection.
		/// </summary>
		private void ShowCamerasInTreeView(int selectedCameraId = -1)
		{
			int lastSelectedCameraId = selectedCameraId;
			if (lastSelectedCameraId == -1 && _cameraTreeView.TreeView != null && _cameraTreeView.TreeView.SelectedItem != null && _cameraTreeView.TreeView.SelectedItem.Tag != null)
			{
				if (!int.TryParse(_cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out lastSelectedCameraId))
				{
					lastSelectedCameraId = -1;
				}
			}

			_cameraTreeView.TreeView.ClearAll();
			_cameraTreeView.TreeView.IconSize = 20;
			List<Camera> cameras = CameraSettingViewModel.Instance.Cameras;

			foreach (Camera cam in cameras)
			{
				HierarchyItem hierarchyItem = new HierarchyItem()
				{
					Text = cam.CameraName,
					IconText = cam.GetIconText(),
					Type = 1,
					Tag = cam.Id
				};

				// Each row is tagged with the camera Id, which TreeView_SelectionChanged and the
				// delete button parse back with int.TryParse.
				_cameraTreeView.TreeView.AddItem(hierarchyItem);
			}

			// Selecting an item raises SelectionChanged, which loads the camera; it is handed to
			// Global.AsyncThread with a delay of 0 so it runs after the tree has been rebuilt.
			if (cameras.Count > 0 && lastSelectedCameraId != -1)
			{
				Global.AsyncThread(() =>
				{
					_cameraTreeView.TreeView.SetSelectedItem(lastSelectedCameraId);
				}, 0);
			}
			else
			{
				// With no cameras, or no remembered selection, the edit panel is hidden until a
				// row is picked.
				cameraInfoContainerPanel.Visible = false;
			}

			_cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), _cameraTreeView.TreeView.Items.Count);
		}

		/// <summary>
		/// Rebuilds the group tree: each group is a Type 1 parent row and each of its cameras a
		/// Type 3 child row; returns at once when there is no second tree.
		/// </summary>
		private void ShowCameraGroupsInTreeView()
		{
			if (_cameraTreeView.TreeView2 == null)
			{
				return;
			}

			_cameraTreeView.TreeView2.ClearAll();
			_cameraTreeView.TreeView2.IconSize = 20;

			foreach (CameraGroup cameraGroup in CameraSettingViewModel.Instance.CameraGroups)
			{
				HierarchyItem parentItem = new HierarchyItem()
				{
					Text = cameraGroup.GroupName,
					Icon = StyleManager.CurrentStyle.HierarchyFolderIcon,
					Type = 1,
					Tag = cameraGroup.Id
				};

				_cameraTreeView.TreeView2.AddItem(parentItem);

				foreach (Camera cam in cameraGroup.Cameras)
				{
					HierarchyItem childItem = new HierarchyItem()
					{
						Text = cam.CameraName,
						IconText = cam.GetIconText(),
						Type = 3,
						Tag = cameraGroup.Id.ToString() + "_" + cam.Id.ToString()
					};

					_cameraTreeView.TreeView2.AddItem(childItem, parentItem);
				}
			}
		}

		/// <summary>
		/// Sets the starting selections: the first item of each list, recording up to index 24, and
		/// resolution index 5; later code stores the record and resolution indexes directly as hour
		/// and enum value.
		/// </summary>
		private void SetComboboxData()
		{
			cameraTypeCombobox.DataSource = CameraSettingViewModel.Instance.GetCameraTypes();
			cameraTypeCombobox.SelectedIndex = 0;
			_motionDerectionCombobox.DataSource = CameraSettingViewModel.Instance.GetMotionDerections();
			_motionDerectionCombobox.SelectedIndex = 0;
			motionRecordTimeCombobox.DataSource = CameraSettingViewModel.Instance.GetMotionRecordTimes();
			motionRecordTimeCombobox.SelectedIndex = 0;
			recordCameraFromHourCombobox.DataSource = CameraSettingViewModel.Instance.GetRecordTimes();
			recordCameraFromHourCombobox.SelectedIndex = 0;
			recordCameraToHourCombobox.DataSource = CameraSettingViewModel.Instance.GetRecordTimes();
			recordCameraToHourCombobox.SelectedIndex = 24;
			// _camOnvifProfiles is still null here, so the first list is built without camera
			// profiles.
			cameraResolutionCombobox.DataSource = CameraSettingViewModel.Instance.GetCameraResolutions(_camOnvifProfiles);
			cameraResolutionCombobox.SelectedIndex = 5;
		}

		private void InitializeViewUserControl()
		{
			_viewUserControl = new ViewUserControl(DIVISION_ENUM.DIVISION_1, VIEW_MODE_ENUM.SETTING);
			_viewUserControl.Dock = DockStyle.Fill;
			cameraViewContainerPanel.Controls.Add(_viewUserControl);
		}

		/// <summary>
		/// Buttons sit 40 pixels apart in a vertical column; polygon, cross-line and full-screen
		/// buttons are created always but added to the panel only when image processing is
		/// supported, and SetVAShapeButtonEnable and SetVAShapeButtonActive only reach buttons in
		/// the panel.
		/// </summary>
		private void InitializeVAShapeControl()
		{
			_vaRectangleButton = new VAShapeButton();
			_vaRectangleButton.IsActived = false;
			_vaRectangleButton.ShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE;
			_vaRectangleButton.Location = new Point(5, 0);
			bufferPanel2.Controls.Add(_vaRectangleButton);

			_vaMaskButton = new VAShapeButton();
			_vaMaskButton.IsActived = false;
			_vaMaskButton.ShapeType = VA_SHAPE_TYPE_ENUM.MASK;
			_vaMaskButton.Location = new Point(5, 40);
			bufferPanel2.Controls.Add(_vaMaskButton);

			_vaPolygonButton = new VAShapeButton();
			_vaPolygonButton.IsActived = false;
			_vaPolygonButton.ShapeType = VA_SHAPE_TYPE_ENUM.POLYGON;
			_vaPolygonButton.Location = new Point(5, 80);
			if (GlobalProvider.IsSupportImageProcessing) bufferPanel2.Controls.Add(_vaPolygonButton);

			_vaCrossLineButton = new VAShapeButton();
			_vaCrossLineButton.IsActived = false;
			_vaCrossLineButton.ShapeType = VA_SHAPE_TYPE_ENUM.CROSS_LINE;
			_vaCrossLineButton.Location = new Point(5, 120);
			if (GlobalProvider.IsSupportImageProcessing) bufferPanel2.Controls.Add(_vaCrossLineButton);

			_fullScreenDrawViewerButton = new VAShapeButton();
			_fullScreenDrawViewerButton.IsActived = false;
			_fullScreenDrawViewerButton.ShapeType = VA_SHAPE_TYPE_ENUM.NONE;
			_fullScreenDrawViewerButton.Size = new Size(40, 28);
			_fullScreenDrawViewerButton.Location = new Point(5, 177);
			if (GlobalProvider.IsSupportImageProcessing) bufferPanel2.Controls.Add(_fullScreenDrawViewerButton);

			// Every change finished in the drawing overlay calls SaveChanged(true), so shapes are
			// stored as soon as they are drawn.
			_vashapeDrawControl = new VAShapeDrawControl(() => { SaveChanged(true); });
			cameraViewContainerPanel.Controls.Add(_vashapeDrawControl);

			// 220 pixels fits all five buttons, the last at y 177 and 28 high; 80 fits the two
			// always present.
			bufferPanel2.Height = GlobalProvider.IsSupportImageProcessing ? 220 : 80;
		}

		private void InitializePTZBoxControl()
		{
			_ptzBoxControl = new PTZBoxControl();
			_ptzBoxControl.Dock = DockStyle.Fill;
			ptzBoxControlContainerPanel.Controls.Add(_ptzBoxControl);

			// With image processing, the shape buttons form a 150-pixel column at the left and the
			// PTZ box fills the rest; otherwise bufferPanel2 keeps its designer Top dock above the
			// PTZ box.
			if (GlobalProvider.IsSupportImageProcessing)
			{
				bufferPanel2.Dock = DockStyle.Left;
				bufferPanel2.Width = 150;
				ptzBoxControlContainerPanel.Dock = DockStyle.Fill;
			}
		}

		private void AssignUserPermission()
		{
			// A slave server can never add or remove cameras, whatever the user's permissions.
			_cameraTreeView.AddButton.Enabled = !Global.IsSlaveServer && LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_CREATE_CAMERA_IN_SETTING_PAGE);
			_cameraTreeView.RemoveButton.Enabled = !Global.IsSlaveServer && LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_DELETE_CAMERA_IN_SETTING_PAGE);
		}

		private void AssignLicense()
		{
			// Without the motion-record license feature the checkbox stops toggling on click and
			// the duration combobox is disabled, while its stored value is still shown.
			if (!Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(LicenseKey.Core.ALPR_FEATURE_SUPPORT_ENUM.MOTION_RECORD))
			{
				enableMotionRecordCheckBox.AutoCheck = false;
				motionRecordTimeCombobox.Enabled = false;
			}

			if (Global.LicenseKeyInfo.LicenseKeyInfo.HasALPRFeatureSupport(LicenseKey.Core.ALPR_FEATURE_SUPPORT_ENUM.JAPANESE_LPR))
			{
				motionDirectionContainerPanel.Visible = false;
				motionDirectionRbContainerPanel.Visible = false;
			}

			// Without LPR, or in parking mode, every video-analysis row is hidden, the recording
			// row moves up to row 2 just under the group title, and that title is renamed to a
			// recording heading.
			if (!GlobalProvider.IsSupportLPR || Global.IsParking)
			{
				enableDetectPlateCheckBox.Visible = false;
				panel3.Visible = false;
				enableDetectPlateByAnotherServerCheckBox.Visible = false;
				motionRecordContainerPanel.Visible = false;
				settingVAFromAnotherServerButton.Visible = false;
				motionDirectionContainerPanel.Visible = false;
				motionDirectionRbContainerPanel.Visible = false;
				panel1.Visible = false;
				panel2.Visible = false;

				cameraInfoContainerPanel.SetRow(recordCameraContainerPanel, 2);

				videoAnalysisTitleLabel.Text = StringResources.Find("SETTING_RECORD");
			}

			if (!GlobalProvider.IsSupportRecord)
			{
				enableMotionRecordCheckBox.Enabled = false;
				enableRecordCameraCheckBox.Enabled = false;
			}

			// The settings icon on the detect-plate checkbox, which opens the LPR dialog, shows
			// only for LPR with a Japanese country code.
			enableDetectPlateCheckBox.VisibleIcon = GlobalProvider.IsSupportLPR && GlobalProvider.IsJapaneseCountryCode;
		}


		private void AssignEventHandler()
		{
			_cameraTreeView.TreeView.SelectionChanged += new EventHandler(TreeView_SelectionChanged);
			// Reuses the group tree's handler, which only updates the tree view height.
			_cameraTreeView.TreeView.ContentChanged += TreeView2_ContentChanged;
			_cameraTreeView.AddNewButtonClicked += _cameraTreeView_AddNewButtonClicked;
			_cameraTreeView.DeleteButtonClicked += _cameraTreeView_DeleteButtonClicked;
			_cameraTreeView.TitleTabClick += _cameraTreeView_TitleTabClick;

			_vaRectangleButton.Click += VaRectangleButton_Click;
			_vaMaskButton.Click += VaMaskButton_Click;
			_vaPolygonButton.Click += _vaPolygonButton_Click;
			_vaCrossLineButton.Click += _vaCrossLineButton_Click;
			_fullScreenDrawViewerButton.Click += _fullScreenDrawViewerButton_Click;
			_vashapeDrawControl.Ready += _vashapeDrawControl_Ready;
			_vashapeDrawControl.NoReady += _vashapeDrawControl_NoReady;
			_vashapeDrawControl.EndDrawing += _vashapeDrawControl_EndDrawing;

			_viewUserControl.ViewEvent += _viewUserControl_ViewEvent;

			enableDetectPlateCheckBox.CheckBox.CheckedChanged += EnableDetectPlateCheckBox_CheckedChanged;
			enableMotionDirectionCheckBox.CheckedChanged += EnableMotionDirectionCheckBox_CheckedChanged;
			cameraTypeCombobox.SelectedIndexChanged += CameraTypeCombobox_SelectedIndexChanged;

			mainContentPanel.Panel1.SizeChanged += Panel1_SizeChanged;

			// The two radio buttons sit in different panels (panel3 and the hidden panel4), so
			// WinForms does not group them; UseRadioButton_CheckedChanged keeps them mutually
			// exclusive.
			useLocalVARadioButton.CheckedChanged += UseRadioButton_CheckedChanged;
			useCameraVARadioButton.CheckedChanged += UseRadioButton_CheckedChanged;

			updateOnvifCameraButton.Click += UpdateOnvifCameraButton_Click;
			settingVAFromAnotherServerButton.Click += SettingVAFromAnotherServerButton_Click;
			cameraApiSettingButton.Click += CameraApiSettingButton_Click;

			_settingDirectionIconButton.Click += _settingDirectionIconButton_Click;
			enableDetectPlateCheckBox.IconClick += EnableDetectPlateCheckBox_IconClick;
		}


		/// <summary>
		/// Moves the preview and the shape-button strip straight into the right split panel; adding
		/// a control to a new parent removes it from the old one. Rendering is paused during the
		/// move so no frame is drawn with a half-built layout.
		/// </summary>
		private void SwitchFullScreenMode(bool isFullScreen)
		{
			UltiFunctions.IsPauseRender = true;
			if (isFullScreen)
			{
				mainContentPanel.Panel2.Controls.Clear();
				mainContentPanel.Panel2.Controls.Add(cameraViewContainerPanel);
				mainContentPanel.Panel2.Controls.Add(bufferPanel2);

				bufferPanel2.Dock = DockStyle.Bottom;
				bufferPanel2.Height = 35;
				cameraViewContainerPanel.Padding = new Padding(5, 5, 5, 0);
				_vaRectangleButton.Location = new Point(5, 7);
				_vaMaskButton.Location = new Point(55, 7);
				_vaPolygonButton.Location = new Point(105, 7);
				_vaCrossLineButton.Location = new Point(155, 7);
				_fullScreenDrawViewerButton.Location = new Point(mainContentPanel.Panel2.Width - 45, 3);

				// The channel and overlay recompute their sizes now, rather than waiting for a
				// later resize, so the shapes line up with the new video rectangle.
				_viewUserControl.GetChannel(0).UpdateWhenSizeChangedSync();
				_vashapeDrawControl.UpdateDisplayRectSync();
			}
			else
			{
				mainContentPanel.Panel2.Controls.Clear();
				mainContentPanel.Panel2.Controls.Add(cameraInfoContainerPanel);

				cameraViewContainerPanel.Padding = new Padding(8, 0, 0, 0);
				// Puts the preview back in cell (1, 11) with the same four-column span the
				// designer gives it.
				cameraInfoContainerPanel.Controls.Add(cameraViewContainerPanel, 1, 11);
				cameraInfoContainerPanel.SetColumnSpan(cameraViewContainerPanel, 4);
				cameraInfoContainerPanel.SetRowSpan(cameraViewContainerPanel, 1);

				bufferPanel3.Controls.Add(bufferPanel2);
				// The full-screen button is only in the strip when image processing is supported,
				// and in that case the normal layout is this 150-pixel left column.
				bufferPanel2.Dock = DockStyle.Left;
				bufferPanel2.Width = 150;
				bufferPanel2.Height = 220;

				_vaRectangleButton.Location = new Point(5, 0);
				_vaMaskButton.Location = new Point(5, 40);
				_vaPolygonButton.Location = new Point(5, 80);
				_vaCrossLineButton.Location = new Point(5, 120);
				_fullScreenDrawViewerButton.Location = new Point(5, 177);

				_viewUserControl.GetChannel(0).UpdateWhenSizeChangedSync();
				_vashapeDrawControl.UpdateDisplayRectSync();
			}
			UltiFunctions.IsPauseRender = false;
		}

		/// <summary>
		/// The list is rebuilt from the current _camOnvifProfiles and the stored resolution is used
		/// as an index; if that index is out of range for the new list the catch selects the first
		/// entry instead.
		/// </summary>
		private void UpdateCameraProfiles(int resolution)
		{
			try
			{
				cameraResolutionCombobox.DataSource = CameraSettingViewModel.Instance.GetCameraResolutions(_camOnvifProfiles);
				cameraResolutionCombobox.SelectedIndex = resolution;
			}
			catch
			{
				cameraResolutionCombobox.SelectedIndex = 0;
			}
		}


		private void TreeView2_ShowContextMenuStrip(object sender, MouseEventArgs e)
		{
			if (!Global.IsVMS)
			{
				return;
			}

			// Only group rows (Type 1) get the Edit/Delete menu; the row is stored in the menu's
			// Tag for the click handlers, and the menu opens at the click point moved 35 pixels
			// down.
			HierarchyItem item = sender as HierarchyItem;
			if (item.Type == 1 && _cameraGroupContextMenu != null)
			{
				_cameraGroupContextMenu.Tag = item;
				_cameraGroupContextMenu.Show(_cameraTreeView, new Point(e.Location.X, e.Location.Y + 35));
			}
		}

		private void _cameraTreeView_TitleTabClick(object sender, bool e)
		{

		}	

		/// <summary>
		/// The update is forced, and then the profiles and Id are read back from the stored camera,
		/// since SaveChanged builds and saves a Camera object of its own.
		/// </summary>
		private void UpdateOnvifCameraButton_Click(object sender, EventArgs e)
		{
			if (_inAddCameraMode)
			{
				return;
			}

			Camera cam = GetCameraInfoFromControls();
			if (cam == null)
			{
				return;
			}
			// Only ONVIF and AXIS_PTZ cameras have profiles to refresh; other types leave this
			// button with nothing to do.
			if (cam.CameraType != CAMERA_TYPE_ENUM.ONVIF && cam.CameraType != CAMERA_TYPE_ENUM.AXIS_PTZ)
			{
				return;
			}

			if (SaveChanged(true))
			{
				cam = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
				_camOnvifProfiles = cam.OnvifProfiles;
				UpdateCameraProfiles((int)cam.CameraResolution);
				_ptzBoxControl.SetCamera(cam.Id);
			}
		}
		

		private void SettingVAFromAnotherServerButton_Click(object sender, EventArgs e)
		{
			// Needs a selected Id even in add mode; with no camera in the list it is -1 and the
			// button does nothing.
			if (_selectedCameraId == -1)
			{
				return;
			}

			Camera camera = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
			if (camera == null && !_inAddCameraMode)
			{
				return;
			}

			if (_settingUseVAFromAnotherServerForm == null)
			{
				_settingUseVAFromAnotherServerUserControl = new SettingUseVAFromAnotherServerUserControl();
				_settingUseVAFromAnotherServerForm = new DialogForm(_settingUseVAFromAnotherServerUserControl, "OK", true);
			}
			// In add mode the dialog starts empty; its result stays in the reused user control,
			// and GetCameraInfoFromControls copies it into the new camera.
			_settingUseVAFromAnotherServerUserControl.SetCamera(_inAddCameraMode ? null : camera);
			_settingUseVAFromAnotherServerForm.ShowDialog();

			// For an existing camera a changed result is saved immediately through SaveClicked
			// instead of waiting for the footer Save.
			if (_settingUseVAFromAnotherServerUserControl.AnotherServerVASetting != null && !_inAddCameraMode && camera != null && camera.VASetting.anotherServerVASetting.IsChanged(_settingUseVAFromAnotherServerUserControl.AnotherServerVASetting))
			{
				SaveClicked();
			}
		}

		private void CameraApiSettingButton_Click(object sender, EventArgs e)
		{
			// A new dialog is built and disposed on every click; in add mode or with no selection
			// it starts without a camera.
			ApiListSettingUserControl userControl = new ApiListSettingUserControl(_selectedCameraId == -1 || _inAddCameraMode ? null : CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId));
			DialogForm dialog = new DialogForm(userControl, "SAVE", true);
			dialog.ShowDialog();
			// The result is kept in _cameraApiSetting until the next GetCameraInfoFromControls
			// consumes it.
			if (userControl.ApiSetting != null)
			{
				_cameraApiSetting = userControl.ApiSetting;
			}
			dialog.Dispose();
			userControl.Dispose();
		}

		private void _settingDirectionIconButton_Click(object sender, EventArgs e)
		{
			// Opens with the current direction values; they are copied back into the fields only
			// if the dialog's save was clicked, and reach the camera on the next save.
			SettingDirectionUserControl userControl = new SettingDirectionUserControl(_cameraPosision, _steep, _priorityEnter);
			DialogForm dialog = new DialogForm(userControl, "SAVE", true);
			dialog.ShowDialog();
			userControl.Dispose();
			dialog.Dispose();
			if (userControl.IsSaveClick)
			{
				_cameraPosision = userControl.CameraPosition;
				_steep = userControl.Steep;
				_priorityEnter = userControl.PriorityEnter;
			}
		}

		private void EnableDetectPlateCheckBox_IconClick(object sender, EventArgs e)
		{
			// Passes the fourteen held LPR values in, and on save copies all of them back so
			// GetCameraInfoFromControls writes them to VASetting.
			SettingLPRUserControl userControl = new SettingLPRUserControl(_verifyBadPlate,
				_fromVerifyTime,
				_toVerifyTime,
				_provincePriority,
				_saveDebugImg,
				_fromSaveDebugTime,
				_toSaveDebugTime,
				_enableDetectPlateSize,
				_detectPWidth,
				_detectPHeight,
				_minNumResult,
				_maxNumResult,
				_minDetectionMovement,
				_enableVehicleAttributeRecognition);
			DialogForm dialog = new DialogForm(userControl, "SAVE", true);
			dialog.ShowDialog();
			userControl.Dispose();
			dialog.Dispose();
			if (userControl.IsSaveClick)
			{
				_verifyBadPlate = userControl.VerifyBadPlate;
				_fromVerifyTime = userControl.FromVerifyTime;
				_toVerifyTime = userControl.ToVerifyTime;
				_provincePriority = userControl.ProvincePriority;
				_saveDebugImg = userControl.SaveDebugImg;
				_fromSaveDebugTime = userControl.FromSaveDebugTime;
				_toSaveDebugTime = userControl.ToSaveDebugTime;
				_enableDetectPlateSize = userControl.EnableDetectPlateSize;
				_detectPWidth = userControl.DetectPlateWidth;
				_detectPHeight = userControl.DetectPlateHeight;
				_minNumResult = userControl.MinNumResult;
				_maxNumResult = userControl.MaxNumResult;
				_minDetectionMovement = userControl.MinDistanceMovement;
				_enableVehicleAttributeRecognition = userControl.EnableVehicleAttributeRecognition;
			}
		}

		/// <summary>
		/// Enables or disables every shape button in the strip, the full-screen button included.
		/// </summary>
		private void SetVAShapeButtonEnable(bool isEnable)
		{
			foreach (Control c in bufferPanel2.Controls)
			{
				if (c is VAShapeButton)
				{
					c.Enabled = isEnable;
				}
			}
		}

		/// <summary>
		/// Full-screen is skipped because its active flag records the layout mode, not a drawing
		/// tool.
		/// </summary>
		private void SetVAShapeButtonActive(bool isActive)
		{
			foreach (Control c in bufferPanel2.Controls)
			{
				if (c is VAShapeButton && c != _fullScreenDrawViewerButton)
				{
					((VAShapeButton)c).IsActived = isActive;
				}
			}
		}

		/// <summary>
		/// Called with false, the given button becomes active and every other drawing button
		/// inactive, so at most one tool is on at a time.
		/// </summary>
		private void SetVAShapeButtonActive(bool isActive, VAShapeButton activeButton)
		{
			foreach (Control c in bufferPanel2.Controls)
			{
				if (c is VAShapeButton && c != _fullScreenDrawViewerButton)
				{
					if (c == activeButton)
					{
						activeButton.IsActived = !isActive;
					}
					else
					{
						((VAShapeButton)c).IsActived = isActive;
					}
				}
			}
		}

		private void _vashapeDrawControl_NoReady(object sender, EventArgs e)
		{
			SetVAShapeButtonEnable(false);
		}

		private void _vashapeDrawControl_Ready(object sender, EventArgs e)
		{
			SetVAShapeButtonEnable(true);
		}

		/// <summary>
		/// When a shape is finished all drawing tools turn off, so the next shape needs a fresh
		/// click.
		/// </summary>
		private void _vashapeDrawControl_EndDrawing(object sender, EventArgs e)
		{
			SetVAShapeButtonActive(false);
		}

		/// <summary>
		/// A second click on the active tool turns it off and sets the drawing type to NONE;
		/// otherwise this tool becomes the only active one.
		/// </summary>
		private void VaMaskButton_Click(object sender, EventArgs e)
		{
			if (_vaMaskButton.IsActived)
			{
				_vaMaskButton.IsActived = false;
				_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
				return;
			}

			SetVAShapeButtonActive(false, _vaMaskButton);
			_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.MASK;
		}

		private void VaRectangleButton_Click(object sender, EventArgs e)
		{
			if (_vaRectangleButton.IsActived)
			{
				_vaRectangleButton.IsActived = false;
				_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
				return;
			}

			SetVAShapeButtonActive(false, _vaRectangleButton);
			_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE;
		}

		private void _vaPolygonButton_Click(object sender, EventArgs e)
		{
			if (_vaPolygonButton.IsActived)
			{
				_vaPolygonButton.IsActived = false;
				_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
				return;
			}

			SetVAShapeButtonActive(false, _vaPolygonButton);
			_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.POLYGON;
		}

		private void _vaCrossLineButton_Click(object sender, EventArgs e)
		{
			if (_vaCrossLineButton.IsActived)
			{
				_vaCrossLineButton.IsActived = false;
				_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.NONE;
				return;
			}

			SetVAShapeButtonActive(false, _vaCrossLineButton);
			_vashapeDrawControl.DrawingShapeType = VA_SHAPE_TYPE_ENUM.CROSS_LINE;
		}

		private void _fullScreenDrawViewerButton_Click(object sender, EventArgs e)
		{
			// The button's active flag is the full-screen state; SwitchFullScreenMode rearranges
			// the layout from it.
			_fullScreenDrawViewerButton.IsActived = !_fullScreenDrawViewerButton.IsActived;
			SwitchFullScreenMode(_fullScreenDrawViewerButton.IsActived);
		}

		private void _viewUserControl_ViewEvent(object sender, VIEW_EVENT_TYPE_ENUM e)
		{
			// Events from a view that is not in the current global view mode are ignored, so a
			// live-view page in the background cannot change this page.
			if (Global.ViewMode != _viewUserControl.ViewMode)
			{
				return;
			}

			if (_vashapeDrawControl == null)
			{
				return;
			}

			switch (e)
			{
				// The sender is the camera Id. Save and Apply are disabled when a camera connects
				// and re-enabled by the 500 ms timer, and the overlay is told the connection
				// state.
				case VIEW_EVENT_TYPE_ENUM.CAMERA_CONNECTED:
					SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, false);
					SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, false);
					_vashapeDrawControl.CameraStatusChanged((int)sender, true);
					_enableSaveButtonTimer.Start();
					break;
				case VIEW_EVENT_TYPE_ENUM.CAMERA_LOST_CONNECT:
					_vashapeDrawControl.CameraStatusChanged((int)sender, false);
					break;
			}
		}

		private void UseRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Sets the other button to the opposite value; that raises this handler again, but it
			// writes the same value back, and setting Checked to its current value raises no
			// further event.
			if (useLocalVARadioButton == sender)
			{
				useCameraVARadioButton.Checked = !useLocalVARadioButton.Checked;
			}
			else
			{
				useLocalVARadioButton.Checked = !useCameraVARadioButton.Checked;
			}
		}

		private void _cameraTreeView_DeleteButtonClicked(object sender, EventArgs e)
		{
			// ActivedIndex 0 is the camera list; any other tab is the group list.
			if (_cameraTreeView.ActivedIndex == 0)
			{
				if (_cameraTreeView.TreeView.SelectedItem == null || _cameraTreeView.TreeView.SelectedItem.Tag == null)
				{
					return;
				}

				int camId;
				if (!int.TryParse(_cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out camId))
				{
					return;
				}

				DeleteCamera(camId);
			}
			else
			{
				if (_cameraTreeView.TreeView2.SelectedItem == null || _cameraTreeView.TreeView2.SelectedItem.Tag == null)
				{
					return;
				}

				Guid id = Guid.Empty;
				// A group row's tag is the Guid itself; for a camera row inside a group the Guid
				// is taken from before the underscore, so deleting such a row deletes its whole
				// group.
				if (_cameraTreeView.TreeView2.SelectedItem.Type == 1)
				{
					id = Guid.Parse(_cameraTreeView.TreeView2.SelectedItem.Tag.ToString());
				}
				else
				{
					string[] s = _cameraTreeView.TreeView2.SelectedItem.Tag.ToString().Split('_');
					if (s.Length != 2)
					{
						return;
					}
					if (!Guid.TryParse(s[0], out id))
					{
						return;
					}
				}

				DeleteCameraGroup(id);
			}
		}

		private void DeleteCamera(int camId)
		{
			try
			{
				Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
				if (cam == null)
				{
					return;
				}

				// Nothing changes unless the user confirms the prompt that names the camera.
				if (!CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CAMERA_CONFIRM", cam.CameraName)))
				{
					return;
				}

				CameraSettingViewModel.Instance.DeleteCamera(cam.Id);
				_cameraTreeView.TreeView.RemoveItem(cam.Id);

				// Group membership is reloaded and saved after the delete, so the removed camera
				// also leaves every group.
				UpdateCameraGroups();

				Global.AsyncThread(_cameraTreeView.TreeView.SelectFirst, 0);

				RestartLPRServerIfVehicleAttributeSettingChanged();
			}
			catch (Exception ex)
			{
				Notification.Error(ex, 5000);
			}
		}

		/// <summary>
		/// Everything is enabled first so that switching from a restrictive type restores the
		/// fields: RTSP disables port and resolution and relabels the address, FILE also disables
		/// user and password, AXIS_URL disables only resolution.
		/// </summary>
		private void UpdateGUIWhenCameraTypeChanged(CAMERA_TYPE_ENUM cameraType)
		{
			ipDomainLabel.Text = StringResources.Find("CAMERA_ADDRESS");
			onvifPortTextBox.Enabled = true;
			usernameTextBox.Enabled = true;
			passwordTextBox.Enabled = true;
			cameraResolutionCombobox.Enabled = true;
			switch (cameraType)
			{
				case CAMERA_TYPE_ENUM.ONVIF:
					break;
				case CAMERA_TYPE_ENUM.RTSP:
					ipDomainLabel.Text = StringResources.Find("RTSP_URL");
					onvifPortTextBox.Enabled = false;
					cameraResolutionCombobox.Enabled = false;
					break;
				case CAMERA_TYPE_ENUM.FILE:
					ipDomainLabel.Text = StringResources.Find("FILE_PATH");
					onvifPortTextBox.Enabled = false;
					usernameTextBox.Enabled = false;
					passwordTextBox.Enabled = false;
					cameraResolutionCombobox.Enabled = false;
					break;
				case CAMERA_TYPE_ENUM.AXIS_URL:
					cameraResolutionCombobox.Enabled = false;
					break;
			}
		}

		private void CameraTypeCombobox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Items not typed as ComboboxItem of CAMERA_TYPE_ENUM, such as no selection, leave the
			// fields unchanged.
			ComboboxItem<CAMERA_TYPE_ENUM> item = cameraTypeCombobox.SelectedItem as ComboboxItem<CAMERA_TYPE_ENUM>;
			if (item == null)
			{
				return;
			}

			UpdateGUIWhenCameraTypeChanged(item.Value);
		}

		private void EnableMotionDirectionCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Counts as enabled only when the box is checked and AutoCheck is on.
			SetEnableMotionDirection(enableMotionDirectionCheckBox.Checked && enableMotionDirectionCheckBox.AutoCheck);
		}

		private void EnableDetectPlateCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Counts as enabled only when the box is checked and AutoCheck is on.
			SetEnableDetectPlate(enableDetectPlateCheckBox.CheckBox.Checked && enableDetectPlateCheckBox.CheckBox.AutoCheck);
		}

		private void TreeView_SelectionChanged(object sender, EventArgs e)
		{
			if (_cameraTreeView.TreeView.SelectedItem == null || _cameraTreeView.TreeView.SelectedItem.Tag == null)
			{
				return;
			}

			int camId;
			if (!int.TryParse(_cameraTreeView.TreeView.SelectedItem.Tag.ToString(), out camId))
			{
				return;
			}

			CameraSelectionChange(camId);
		}

		private void TreeView2_SelectionChanged(object sender, EventArgs e)
		{
			// Only camera rows (Type 3) inside a group select a camera; group rows are ignored.
			if (_cameraTreeView.TreeView2.SelectedItem == null ||
				_cameraTreeView.TreeView2.SelectedItem.Tag == null ||
				_cameraTreeView.TreeView2.SelectedItem.Type != 3)
			{
				return;
			}

			string[] s = _cameraTreeView.TreeView2.SelectedItem.Tag.ToString().Split('_');
			if (s.Length != 2)
				return;

			int camId;
			// The second part of the tag, after the underscore, is the camera Id.
			if (!int.TryParse(s[1], out camId))
			{
				return;
			}

			CameraSelectionChange(camId);
		}

		private void CameraSelectionChange(int camId)
		{
			// Clearing the pending another-server result stops it from being copied into the newly
			// selected camera.
			if (_settingUseVAFromAnotherServerUserControl != null)
			{
				_settingUseVAFromAnotherServerUserControl.Reset();
			}

			if (!cameraInfoContainerPanel.Visible)
			{
				cameraInfoContainerPanel.Visible = true;
			}
			// Both are hidden until SetCameraInfoToControls decides from the stored camera whether
			// to show them again.
			updateOnvifCameraButton.Visible = false;
			_ptzBoxControl.Visible = false;

			ReloadViewUserControl(camId);
		}

		/// <summary>
		/// Loads the camera's values and rebinds the preview; if channel 0 already shows this
		/// camera only the overlay is rebound, otherwise the preview is cleared and the connect
		/// timer does the connection later.
		/// </summary>
		private void ReloadViewUserControl(int camId)
		{
			_selectedCameraId = camId;
			SetCameraInfoToControls(_selectedCameraId);
			_connectCameraTimer.Stop();

			if (_viewUserControl.GetCameraId(0) == camId)
			{
				if (!_inAddCameraMode)
				{
					if (_vashapeDrawControl.CameraId != camId)
					{
						_vashapeDrawControl.SetCamera(camId, _viewUserControl);
					}
				}
				return;
			}

			_viewUserControl.ClearAllCamera();
			// Unbinding the overlay first ensures shapes of the old camera cannot be exported for
			// the new one.
			_vashapeDrawControl.SetCamera(-1, _viewUserControl);
			_ptzBoxControl.SetCamera(-1);

			// In add mode the preview stays empty because there is no stored camera to connect to.
			if (_inAddCameraMode)
			{
				return;
			}

			_vashapeDrawControl.SetCamera(_selectedCameraId, _viewUserControl);
			_viewUserControl.SetChannelName(_selectedCameraId, -1);
			_connectCameraTimer.Start();
		}

		private void ConnectCameraTimer_Tick(object sender, EventArgs e)
		{
			// Uses the Id current when the timer elapses and does nothing once the page has left
			// SETTING view mode.
			if (_selectedCameraId != -1 && Global.ViewMode == VIEW_MODE_ENUM.SETTING)
			{
				int camId = _selectedCameraId;
				if (_vashapeDrawControl.CameraId != camId)
				{
					_vashapeDrawControl.SetCamera(camId, _viewUserControl);
				}
				_viewUserControl.AddCamera(camId);
				_ptzBoxControl.SetCamera(camId);
			}
		}

		private void EnableSaveButtonTimer_Elapsed(object sender, EventArgs e)
		{
			SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true);
			SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, true);
		}

		/// <summary>
		/// Set to false by the first Panel1 resize, which arrives during initial layout; later
		/// resizes update the preview channels.
		/// </summary>
		bool isTheFirstRaiseSizeChangedEvent = true;
		private void Panel1_SizeChanged(object sender, EventArgs e)
		{
			if (isTheFirstRaiseSizeChangedEvent)
			{
				isTheFirstRaiseSizeChangedEvent = false;
				return;
			}
			_viewUserControl.UpdateChannelsWhenSizeChanged();
		}

		private void SetEnableDetectPlate(bool enable)
		{
			
		}

		private void SetEnableMotionDirection(bool enable)
		{
			// With AutoCheck off, clicks no longer toggle the in/out radio buttons.
			inMotionDetectionRadio.AutoCheck = enable;
			outMotionDetectionRadio.AutoCheck = enable;
		}

		#region ISettingPageUserControl Members

		public string Title
		{
			get { return StringResources.Find("CAMERA_SETTING"); }
		}

		/// <summary>
		/// False, so the host does not save this page automatically on close.
		/// </summary>
		public bool SaveChangedOnClose
		{
			get { return false; }
		}

		/// <summary>
		/// Releases the preview and the overlay and leaves add mode without asking to confirm;
		/// IsLeavePage is the path that asks first.
		/// </summary>
		public void ExitPage()
		{
			_selectedCameraId = -1;
			_connectCameraTimer.Stop();
			_vashapeDrawControl.ClearCamera();
			_vashapeDrawControl.Release();
			ExitAddMode();

			SetVAShapeButtonEnable(false);

			if (_viewUserControl != null)
			{
				_viewUserControl.ClearAllCamera();
			}
		}

		/// <summary>
		/// Releases the preview only if IsCancel allows leaving, either because nothing changed or
		/// because the user confirmed.
		/// </summary>
		public bool IsLeavePage()
		{
			if (IsCancel())
			{
				_selectedCameraId = -1;
				_connectCameraTimer.Stop();
				_vashapeDrawControl.ClearCamera();
				_vashapeDrawControl.Release();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Starts the overlay again (ExitPage and IsLeavePage release it) and rebuilds the camera
		/// tree.
		/// </summary>
		public void EnterPage()
		{
			this.Top = 0;
			this.Left = 0;
			_vashapeDrawControl.Start();
			ReloadPage();
		}

		/// <summary>
		/// Returns false after showing the error when inserting fails; on success it leaves add
		/// mode and selects the new camera.
		/// </summary>
		public bool InsertCamera(Camera cam)
		{
			try
			{
				InsertCameraWaitingProc(cam);
				InsertCameraSuccess(cam);
				return true;
			}
			catch (Exception ex)
			{
				Notification.ErrorInvoke(ex);
				return false;
			}
		}

		private void InsertCameraWaitingProc(Camera cam)
		{
			string errMsg = null;
			// The insert runs inside the waiting spinner; its error, using the inner exception's
			// message when there is one, is captured and rethrown afterwards so InsertCamera's
			// catch reports it.
			Global.ShowWaittingSpinner(() =>
			{
				try
				{
					CameraSettingViewModel.Instance.InsertCamera(cam);
				}
				catch (Exception ex)
				{
					if (ex.InnerException != null)
						errMsg = ex.InnerException.Message;
					else
						errMsg = ex.Message;
					Global.WriteLog("InsertCameraWaitingProc Error: " + errMsg);
				}
			}, "PLEASE_WAIT");
			if (errMsg != null)
			{
				throw new Exception(errMsg);
			}
		}

		private void InsertCameraSuccess(Camera cam)
		{
			Notification.Success(StringResources.Find("ADD_CAMERA_SUCCESSFUL", cam.CameraName), 5000);

			ExitAddMode();

			// Uses the Id of the inserted camera so the rebuilt tree selects it.
			ShowCamerasInTreeView(cam.Id);

			RestartLPRServerIfVehicleAttributeSettingChanged();
		}

		private void EnterAddCameraMode()
		{
			if (_inAddCameraMode)
			{
				return;
			}

			// Full-screen mode must be left first, because the edit panel is only present in the
			// normal layout.
			if (_fullScreenDrawViewerButton.IsActived)
			{
				_fullScreenDrawViewerButton.IsActived = false;
				SwitchFullScreenMode(_fullScreenDrawViewerButton.IsActived);
			}

			// Save and Apply may still be disabled by a recent camera connection.
			SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true);
			SettingViewModel.Instance.GetDialogForm().SetEnableButton(DIALOG_BUTTON_ENUM.APPLY, true);

			_inAddCameraMode = true;
			_cameraTreeView.Enabled = false;
			cameraInfoContainerPanel.Visible = true;
			updateOnvifCameraButton.Visible = false;
			_ptzBoxControl.Visible = false;
			// The third argument is the label for the Apply button, which ApplyButtonClicked turns
			// into an ONVIF search while in add mode.
			SettingViewModel.Instance.EnterAddMode(StringResources.Find("ADD_NEW_CAMERA"), true, StringResources.Find("SEARCH_ONVIF_CAMERA_BUTTON"));

			ClearValue();

			if (_viewUserControl != null)
			{
				_viewUserControl.ClearAllCamera();
			}
			_connectCameraTimer.Stop();
			_vashapeDrawControl.Release();

			// The name box is focused after 100 ms, once the panel and values have been reset.
			Global.AsyncThread(() => cameraNameTextBox.Focus(), 100);
		}

		private void ExitAddMode()
		{
			if (!_inAddCameraMode)
			{
				return;
			}

			_inAddCameraMode = false;
			_cameraTreeView.Enabled = true;
			// With no cameras left there is nothing to show, so the edit panel is hidden again.
			if (_cameraTreeView.TreeView.Items == null || _cameraTreeView.TreeView.Items.Count == 0)
			{
				cameraInfoContainerPanel.Visible = false;
			}

			SettingViewModel.Instance.ExitAddMode();
			_vashapeDrawControl.Start();
		}

		/// <summary>
		/// Resets every control and held field to the values a new camera starts from; detect-plate
		/// is checked only without image processing, and plate detection by another server only
		/// when the license country is Japan.
		/// </summary>
		private void ClearValue()
		{
			cameraNameTextBox.Text = "";
			ipDomainTextBox.Text = "";
			onvifPortTextBox.Text = "80";
			usernameTextBox.Text = "admin";
			passwordTextBox.Text = "";
			inMotionDetectionRadio.Checked = true;
			enableDetectPlateCheckBox.CheckBox.Checked = !GlobalProvider.IsSupportImageProcessing;
			enableMotionDirectionCheckBox.Checked = motionDirectionContainerPanel.Visible;
			enableMotionRecordCheckBox.Checked = false;
			enableDetectPlateByAnotherServerCheckBox.Checked = Global.LicenseKeyInfo.LicenseKeyInfo.ALPRCountryCode == LicenseKey.Core.ALPR_COUNTRY_ENUM.JAPAN;
			enableAutoLightBalanceCheckBox.Checked = false;
			_motionDerectionCombobox.SelectedIndex = 0;
			motionRecordTimeCombobox.SelectedIndex = 0;
			recordCameraFromHourCombobox.SelectedIndex = 0;
			// Index 24 is stored directly as RecordToHour, so the default range is hour 0 to hour
			// 24.
			recordCameraToHourCombobox.SelectedIndex = 24;
			vaProcessingTimeTextBox.Text = "100";
			useLocalVARadioButton.Checked = true;
			updateOnvifCameraButton.Visible = false;
			_ptzBoxControl.Visible = false;
			enableSendApiCheckBox.Checked = false;

			// Drops any unsaved API dialog result so it is not applied to the next camera.
			_cameraApiSetting = null;

			if (_settingUseVAFromAnotherServerUserControl != null)
			{
				_settingUseVAFromAnotherServerUserControl.Reset();
			}

			_cameraPosision = 157;
			_steep = 0;
			_priorityEnter = true;

			_verifyBadPlate = false;
			_fromVerifyTime = "19:00:00";
			_toVerifyTime = "06:00:00";
			_provincePriority = null;
			_saveDebugImg = false;
			_fromSaveDebugTime = "00:00:00";
			_toSaveDebugTime = "23:59:59";

			_enableDetectPlateSize = false;
			_detectPWidth = 640;
			_detectPHeight = 480;
			_minNumResult = 6;
			_maxNumResult = 40;

			_minDetectionMovement = 0;

			_enableVehicleAttributeRecognition = false;

			_camOnvifProfiles = null;
		}

		private void _cameraTreeView_AddNewButtonClicked(object sender, EventArgs e)
		{
			if (_cameraTreeView.ActivedIndex == 0)
			{
				EnterAddCameraMode();
			}
			else
			{
				AddCameraGroup();
			}
		}

		/// <summary>
		/// Without the update permission this returns true and stores nothing, which callers treat
		/// the same as a completed save.
		/// </summary>
		private bool UpdateCamera(Camera cam, bool isForceUpdate)
		{
			if (!HasUpdatePermission())
			{
				return true;
			}

			if (_selectedCameraId == -1)
			{
				throw new Exception(StringResources.Find("ERR_NO_CAMERA_SELECTED"));
			}

			return UpdateCameraProc(cam, isForceUpdate);
		}

		private bool UpdateCameraProc(Camera cam, bool isForceUpdate)
		{
			try
			{

				// On success the tree is rebuilt with the same selection and the follow-up for
				// Japanese LPR runs; on failure the error is shown and false returned.
				if (!UpdateCameraProcWaitingProc(cam, isForceUpdate))
				{
					return false;
				}

				Notification.SuccessInvoke(StringResources.Find("UPDATE_CAMERA_SUCCESSFUL", cam.CameraName), 5000);

				ShowCamerasInTreeView();
				CallWhenCameraSettingChanged(cam);

				return true;
			}
			catch (Exception ex)
			{
				Notification.ErrorInvoke(ex);
				return false;
			}
		}

		private bool UpdateCameraProcWaitingProc(Camera cam, bool isForceUpdate)
		{
			bool result = true;
			string errMsg = null;
			// The Id is copied before the spinner starts, so the update uses the camera selected
			// when save was clicked.
			int cameraId = _selectedCameraId;
			Global.ShowWaittingSpinner(new Action(() =>
			{
				try
				{
					cam.Id = cameraId;
					CameraSettingViewModel.Instance.UpdateCamera(cam, isForceUpdate);
				}
				catch (Exception ex)
				{
					if (ex.InnerException != null)
						errMsg = ex.InnerException.Message;
					else
						errMsg = ex.Message;
				}
			}), "PLEASE_WAIT");
			if (errMsg != null)
			{
				throw new Exception(errMsg);
			}
			return result;
		}

		private void CallWhenCameraSettingChanged(Camera cam)
		{
			// Only for LPR with a Japanese country code is the service that uses another server's
			// VA told about the changed camera.
			if (GlobalProvider.IsSupportLPR && GlobalProvider.IsJapaneseCountryCode)
			{
				OtherServerVAService.Instance.UpdateWhenCameraSettingChanged(cam.Id);
			}

			RestartLPRServerIfVehicleAttributeSettingChanged();
		}

		private void RestartLPRServerIfVehicleAttributeSettingChanged()
		{
			if (GlobalProvider.IsSupportLPR && GlobalProvider.IsJapaneseCountryCode)
			{
				// The restart check runs on a background thread so the page does not wait; errors
				// are only logged.
				new BackgroundThread(() =>
				{
					try
					{
						JPLPRServerViewModel.Instance.RestartIfVehicleAttributeSettingChanged();
					}
					catch (Exception ex)
					{
						Global.WriteLog(ex);
					}
				}).Start();
			}
		}

		/// <summary>
		/// With no camera selected outside add mode there is nothing to build, and this returns
		/// true.
		/// </summary>
		private bool SaveChanged(bool isForceUpdate = false)
		{
			try
			{
				// The throw is caught below, so on a slave server the user sees the message and
				// the result is false.
				if (Global.IsSlaveServer)
				{
					throw new Exception("This function is not supported in slave server");
				}

				Camera cam = GetCameraInfoFromControls();
				if (cam == null)
				{
					return true;
				}

				// In add mode InsertCamera reports its own outcome and this returns false either
				// way, so SaveClicked and ApplyButtonClicked skip the library download after an
				// insert.
				if (_inAddCameraMode)
				{
					InsertCamera(cam);
					return false;
				}
				else
				{
					return UpdateCamera(cam, isForceUpdate);
				}
			}
			catch (Exception ex)
			{
				Notification.Error(ex, 5000);
				return false;
			}
		}

		private void SaveForce()
		{
			SaveChanged(true);
		}

		/// <summary>
		/// Validates in a fixed order and throws on the first problem: camera type, name, port,
		/// processing time, then address. The name and address boxes are also marked with IsError.
		/// </summary>
		private Camera GetCameraInfoFromControls()
		{
			if (!_inAddCameraMode && _selectedCameraId == -1)
			{
				return null;
			}

			ComboboxItem<CAMERA_TYPE_ENUM> cameraTypeItem = cameraTypeCombobox.SelectedItem as ComboboxItem<CAMERA_TYPE_ENUM>;
			if (cameraTypeItem == null)
			{
				throw new Exception("Error");
			}
			if (string.IsNullOrEmpty(cameraNameTextBox.Text.Trim()))
			{
				cameraNameTextBox.IsError = true;
				throw new Exception(StringResources.Find("PLEASE_ENTER_CAM_NAME"));
			}
			int onvifPort;
			if (!int.TryParse(onvifPortTextBox.Text.Trim(), out onvifPort))
			{
				throw new Exception(StringResources.Find("PLEASE_ENTER_ONVIF_PORT"));
			}
			int vaProcessingTimeMs;
			// The time must be a whole number of milliseconds and at least 30: "100" passes, "25"
			// and "abc" throw.
			if (!int.TryParse(vaProcessingTimeTextBox.Text.Trim(), out vaProcessingTimeMs))
			{
				throw new Exception("Please enter processing time");
			}
			if (vaProcessingTimeMs < 30)
			{
				throw new Exception("Processing time too fast");
			}
			// The message matches the camera type, since the same box holds a host, a file path or
			// an RTSP URL.
			if (string.IsNullOrEmpty(ipDomainTextBox.Text.Trim()))
			{
				ipDomainTextBox.IsError = true;
				switch (cameraTypeItem.Value)
				{
					case CAMERA_TYPE_ENUM.ONVIF:
					case CAMERA_TYPE_ENUM.AXIS_PTZ:
					case CAMERA_TYPE_ENUM.AXIS_URL:
						throw new Exception(StringResources.Find("PLEASE_ENTER_IP_DOMAIN"));
					case CAMERA_TYPE_ENUM.FILE:
						throw new Exception(StringResources.Find("PLEASE_ENTER_FILE_PATH"));
					case CAMERA_TYPE_ENUM.RTSP:
						throw new Exception(StringResources.Find("PLEASE_ENTER_RTSP_URL"));
				}
			}

			ComboboxItem<int> motionRecordTimeItem = motionRecordTimeCombobox.SelectedItem as ComboboxItem<int>;
			ComboboxItem<MOTION_DIRECTION_ENUM> directionItem = _motionDerectionCombobox.SelectedItem as ComboboxItem<MOTION_DIRECTION_ENUM>;

			Camera cam = new Camera();
			cam.CameraType = cameraTypeItem.Value;
			cam.CameraName = cameraNameTextBox.Text.Trim();
			cam.IpDomain = ipDomainTextBox.Text.Trim();
			cam.OnvifPort = onvifPort;
			cam.UserName = usernameTextBox.Text.Trim();
			cam.PassWord = passwordTextBox.Text.Trim();
			cam.IsEnableSendCameraApi = enableSendApiCheckBox.Checked;
			// The resolution index is cast directly to CAMERA_RESOLUTION_ENUM, so the list order
			// must follow the enum order.
			cam.CameraResolution = (CAMERA_RESOLUTION_ENUM)cameraResolutionCombobox.SelectedIndex;
			cam.VASetting.EnablePlateDetect = enableDetectPlateCheckBox.CheckBox.Checked;
			cam.VASetting.EnableMotionDirectionDetect = enableMotionDirectionCheckBox.Checked;
			cam.VASetting.EnableMotionRecord = enableMotionRecordCheckBox.Checked;
			cam.VASetting.AutoLightBalance = enableAutoLightBalanceCheckBox.Checked;
			cam.VASetting.InMotionDirection = directionItem == null || directionItem.Value == MOTION_DIRECTION_ENUM.IN;
			// When no duration item is selected, the Camera's own default is kept.
			cam.VASetting.MotionRecordTime = motionRecordTimeItem == null ? cam.VASetting.MotionRecordTime : motionRecordTimeItem.Value;
			cam.VASetting.MotionDirection = MOTION_DIRECTION_ENUM.IN;
			cam.VASetting.VAProcessingTimeMS = vaProcessingTimeMs;
			cam.VASetting.UseLocalVA = useLocalVARadioButton.Checked;
			cam.VASetting.CameraVAFTPUserName = cameraVAFTPUserNameTextBox.Text.Trim();

			// A result from the another-server dialog wins. Otherwise an edited camera keeps its
			// stored setting and VAIndex; a new camera takes neither from the camera selected before.
			if (_settingUseVAFromAnotherServerUserControl != null && _settingUseVAFromAnotherServerUserControl.AnotherServerVASetting != null)
			{
				cam.VASetting.anotherServerVASetting.CopyFrom(_settingUseVAFromAnotherServerUserControl.AnotherServerVASetting);
			}
			else if (_selectedCameraId != -1 && !_inAddCameraMode)
			{
				Camera bc = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
				if (bc != null)
				{
					cam.VASetting.anotherServerVASetting.CopyFrom(bc.VASetting.anotherServerVASetting);
					cam.VASetting.VAIndex = bc.VASetting.VAIndex;
				}
			}
			// The checkbox always overrides whatever was copied above.
			cam.VASetting.anotherServerVASetting.DetectPlateByAnotherServer = enableDetectPlateByAnotherServerCheckBox.Checked;
			// If no API dialog result is pending, the API setting is copied from the stored camera
			// found under _selectedCameraId.
			if (_cameraApiSetting != null)
			{
				if (cam.ApiSetting == null)
				{
					cam.ApiSetting = new APIAndServerSetting();
				}

				cam.ApiSetting.CopyAPISetting(_cameraApiSetting);
				_cameraApiSetting = null;
			}
			else if (_selectedCameraId != -1)
			{
				Camera bc = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
				if (bc != null)
				{
					if (cam.ApiSetting == null)
					{
						cam.ApiSetting = new APIAndServerSetting();
					}
					if (bc.ApiSetting != null)
					{
						cam.ApiSetting.CopyAPISetting(bc.ApiSetting);
					}
				}
			}

			if (cam.VASetting.EnableMotionDirectionDetect && cam.VASetting.MotionDirection == MOTION_DIRECTION_ENUM.NONE)
			{
				throw new Exception(StringResources.Find("PLEASE_CHOOSE_DIRECTION"));
			}
			if (!cam.VASetting.UseLocalVA && cam.VASetting.CameraVAFTPUserName.Length == 0)
			{
				throw new Exception(StringResources.Find("PLEASE_ENTER_CAMERA_VA_FTP_USER"));
			}
			// Shapes are exported only when the overlay is bound to the selected camera; otherwise
			// they stay null and an edited camera keeps its stored shapes further down.
			List<VAShape> vaShapes = null;
			if (_vashapeDrawControl.CameraId == _selectedCameraId)
			{
				vaShapes = _vashapeDrawControl.ExportVAShapes();
			}
			else
			{
				if(!_inAddCameraMode)
					Global.WriteLog("Skip exporting VA shapes because selected camera and VA shape camera do not match. Selected camera: " + _selectedCameraId + ", VA shape camera: " + _vashapeDrawControl.CameraId);
			}
			if (vaShapes != null)
			{
				cam.VASetting.VaShapes = vaShapes;
			}

			cam.RecordSetting.EnableRecord = enableRecordCameraCheckBox.Checked;
			// The selected indexes are stored as hours and minutes are always 0, e.g. index 8
			// saves 08:00.
			cam.RecordSetting.RecordFromHour = (short)recordCameraFromHourCombobox.SelectedIndex;
			cam.RecordSetting.RecordFromMinute = 0;
			cam.RecordSetting.RecordToHour = (short)recordCameraToHourCombobox.SelectedIndex;
			cam.RecordSetting.RecordToMinute = 0;

			// Only for an existing camera: it keeps the stored PTZ support flag and, when channel
			// 0 shows it, takes the audio flag from the preview channel.
			if (_selectedCameraId != -1 && !_inAddCameraMode)
			{
				Camera bc = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
				if (bc != null)
				{
					if (vaShapes == null)
					{
						cam.VASetting.VaShapes = bc.VASetting.VaShapes;
					}
					cam.IsSupportPTZ = bc.IsSupportPTZ;
				}

				Channel ch = _viewUserControl.GetChannel(0);
				if (ch != null && ch.CameraId == _selectedCameraId)
				{
					cam.EnableAudio = ch.GetIsEnableAudio();
				}
			}

			cam.VASetting.CameraPosition = _cameraPosision;
			cam.VASetting.Steep = _steep;
			cam.VASetting.PriorityEnter = _priorityEnter;

			cam.VASetting.VerifyBadPlate = _verifyBadPlate;
			cam.VASetting.FromVerifyTime = _fromVerifyTime;
			cam.VASetting.ToVerifyTime = _toVerifyTime;
			cam.VASetting.ProvincePriority = _provincePriority;
			cam.VASetting.SaveDebugImg = _saveDebugImg;
			cam.VASetting.FromSaveDebugImgTime = _fromSaveDebugTime;
			cam.VASetting.ToSaveDebugImgTime = _toSaveDebugTime;

			cam.VASetting.EnableDtPSize = _enableDetectPlateSize;
			cam.VASetting.DtPWidth = _detectPWidth;
			cam.VASetting.DtPHeight = _detectPHeight;
			cam.VASetting.minNRes = _minNumResult;
			cam.VASetting.maxNRes = _maxNumResult;

			cam.VASetting.minDMove = _minDetectionMovement;

			cam.VASetting.EnableVehicleAttributeRecognition = _enableVehicleAttributeRecognition;

			return cam;
		}

		/// <summary>
		/// Does nothing when the Id is not found, such as -1; otherwise it fills every control and
		/// held field from the stored camera.
		/// </summary>
		private void SetCameraInfoToControls(int camId)
		{
			Camera cam = CameraSettingViewModel.Instance.FindCameraById(camId);
			if (cam == null)
			{
				return;
			}

			// Set before UpdateCameraProfiles, which builds the resolution list from it.
			_camOnvifProfiles = cam.OnvifProfiles;

			// Changing the type index raises SelectedIndexChanged, which enables or disables the
			// type-dependent fields.
			cameraTypeCombobox.SelectedIndex = FindCameraTypeIndexByValue((int)cam.CameraType);
			cameraNameTextBox.Text = cam.CameraName;
			ipDomainTextBox.Text = cam.IpDomain;
			onvifPortTextBox.Text = cam.OnvifPort.ToString();
			usernameTextBox.Text = cam.UserName;
			passwordTextBox.Text = cam.PassWord;
			UpdateCameraProfiles((int)cam.CameraResolution);
			enableSendApiCheckBox.Checked = cam.IsEnableSendCameraApi;
			updateOnvifCameraButton.Visible = (cam.CameraType == CAMERA_TYPE_ENUM.ONVIF || cam.CameraType == CAMERA_TYPE_ENUM.AXIS_PTZ);
			// The PTZ box shows only when both the camera and the application support PTZ.
			_ptzBoxControl.Visible = (cam.IsSupportPTZ && Global.IsSupportPTZ);

			enableDetectPlateCheckBox.CheckBox.Checked = cam.VASetting.EnablePlateDetect;
			vaProcessingTimeTextBox.Text = cam.VASetting.VAProcessingTimeMS.ToString();
			useLocalVARadioButton.Checked = cam.VASetting.UseLocalVA;
			cameraVAFTPUserNameTextBox.Text = cam.VASetting.CameraVAFTPUserName;
			enableDetectPlateByAnotherServerCheckBox.Checked = cam.VASetting.anotherServerVASetting.DetectPlateByAnotherServer;

			enableMotionDirectionCheckBox.Checked = cam.VASetting.EnableMotionDirectionDetect;
			enableMotionRecordCheckBox.Checked = cam.VASetting.EnableMotionRecord;
			enableAutoLightBalanceCheckBox.Checked = cam.VASetting.AutoLightBalance;
			inMotionDetectionRadio.Checked = cam.VASetting.InMotionDirection;
			// The radio pair is set explicitly both ways because it is not grouped automatically.
			outMotionDetectionRadio.Checked = !cam.VASetting.InMotionDirection;
			motionRecordTimeCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindMotionRecordTimeIndex(cam.VASetting.MotionRecordTime);
			_motionDerectionCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindMotionDirectionIndex(cam.VASetting.InMotionDirection);

			enableRecordCameraCheckBox.Checked = cam.RecordSetting.EnableRecord;
			recordCameraFromHourCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindRecordCameraTime(cam.RecordSetting.RecordFromHour);
			recordCameraToHourCombobox.SelectedIndex = CameraSettingViewModel.Instance.FindRecordCameraTime(cam.RecordSetting.RecordToHour);

			_cameraPosision = cam.VASetting.CameraPosition;
			_steep = cam.VASetting.Steep;
			_priorityEnter = cam.VASetting.PriorityEnter;

			_verifyBadPlate = cam.VASetting.VerifyBadPlate;
			_fromVerifyTime = cam.VASetting.FromVerifyTime;
			_toVerifyTime = cam.VASetting.ToVerifyTime;
			_provincePriority = cam.VASetting.ProvincePriority;
			_saveDebugImg = cam.VASetting.SaveDebugImg;
			_fromSaveDebugTime = cam.VASetting.FromSaveDebugImgTime;
			_toSaveDebugTime = cam.VASetting.ToSaveDebugImgTime;

			_enableDetectPlateSize = cam.VASetting.EnableDtPSize;
			_detectPWidth = cam.VASetting.DtPWidth;
			_detectPHeight = cam.VASetting.DtPHeight;
			_minNumResult = (short)cam.VASetting.minNRes;
			_maxNumResult = (short)cam.VASetting.maxNRes;

			_minDetectionMovement = (short)cam.VASetting.minDMove;

			_enableVehicleAttributeRecognition = cam.VASetting.EnableVehicleAttributeRecognition;
		}

		/// <summary>
		/// Linear search of the type list; returns -1 when the type is not listed, which leaves no
		/// type selected.
		/// </summary>
		private int FindCameraTypeIndexByValue(int _cameraType)
		{
			CAMERA_TYPE_ENUM cameraType = (CAMERA_TYPE_ENUM)_cameraType;
			List<ComboboxItem<CAMERA_TYPE_ENUM>> items = cameraTypeCombobox.DataSource as List<ComboboxItem<CAMERA_TYPE_ENUM>>;
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i].Value == cameraType)
				{
					return i;
				}
			}
			return -1;
		}

		#region Camera Group
		private void AddCameraGroup()
		{
			// On first use the dialog is created and opened on the main form after 100 ms; later
			// calls open it at once.
			if (_cameraGroupInfoForm == null)
			{
				_cameraGroupInfoUserControl = new CameraGroupInfoUserControl();
				_cameraGroupInfoForm = new DialogForm(_cameraGroupInfoUserControl, "SAVE", true);
				Global.AsyncMainFormProcess(() => ShowCameraGroupInfoDialog(null), 100);
			}
			else
			{
				ShowCameraGroupInfoDialog(null);
			}
		}

		private void ShowCameraGroupInfoDialog(CameraGroup cameraGroup)
		{
			// The camera tree's rows are passed so the dialog can offer them as group members.
			List<HierarchyItem> rootItems = _cameraTreeView.TreeView.Items;
			_cameraGroupInfoUserControl.SetCameraGroupInfo(cameraGroup, rootItems);
			_cameraGroupInfoForm.ShowDialog();
			// The group tree is rebuilt only when the dialog reports that groups changed.
			if (_cameraGroupInfoUserControl.IsReload)
			{
				ShowCameraGroupsInTreeView();
			}
		}

		private void EditCameraGroup(Guid id)
		{
			CameraGroup cameraGroup = CameraSettingViewModel.Instance.FindCameraGroupById(id);
			if (cameraGroup == null)
			{
				return;
			}

			if (_cameraGroupInfoForm == null)
			{
				_cameraGroupInfoUserControl = new CameraGroupInfoUserControl();
				_cameraGroupInfoForm = new DialogForm(_cameraGroupInfoUserControl, "SAVE", true);
				Global.AsyncMainFormProcess(() => ShowCameraGroupInfoDialog(cameraGroup), 100);
			}
			else
			{
				ShowCameraGroupInfoDialog(cameraGroup);
			}
		}

		private void DeleteCameraGroup(Guid id)
		{
			try
			{
				CameraGroup cameraGroup = CameraSettingViewModel.Instance.FindCameraGroupById(id);
				if (cameraGroup == null)
				{
					return;
				}

				if (!CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_CAMERA_GROUP_CONFIRM", cameraGroup.GroupName)))
				{
					return;
				}

				CameraSettingViewModel.Instance.DeleteCameraGroup(id);
				_cameraTreeView.TreeView2.RemoveItem(id.ToString());

				// After removal the first remaining group is selected, handed to
				// Global.AsyncThread with a delay of 0.
				Global.AsyncThread(_cameraTreeView.TreeView2.SelectFirst, 0);
			}
			catch (Exception ex)
			{
				Notification.Error(ex, 5000);
			}
		}

		/// <summary>
		/// Updates the camera count in the title, reloads every group's camera list, saves the
		/// group configuration and redraws the group tree.
		/// </summary>
		private void UpdateCameraGroups()
		{
			_cameraTreeView.Title = string.Format("{0} ({1})", StringResources.Find("CAMERA_LIST"), _cameraTreeView.TreeView.Items.Count);

			foreach (CameraGroup cg in CameraSettingViewModel.Instance.CameraGroups)
			{
				cg.LoadCameras();
			}

			CameraSettingViewModel.Instance.SaveCameraGroupsConfig();
			ShowCameraGroupsInTreeView();
		}
		#endregion

		#endregion


		#region ISettingFooterToolbarAction Members

		public bool SaveClicked()
		{
			bool result = SaveChanged();

			// After a successful save with Japanese LPR, the recognition library download is
			// started.
			if (result && GlobalProvider.IsJapaneseCountryCode && GlobalProvider.IsSupportLPR)
			{
				JPLPRServerViewModel.Instance.DownloadLib();
			}

			return result;
		}

		public void CloseClicked()
		{
			ExitAddMode();
		}

		public void CancelClicked()
		{
			ExitAddMode();

			// Reloads the stored camera into the controls and the preview, dropping unsaved edits.
			SetCameraInfoToControls(_selectedCameraId);
			ReloadViewUserControl(_selectedCameraId);
		}

		public void ReloadPage()
		{
			// Clears the selection first, so ShowCamerasInTreeView has no selected Id to restore
			// and hides the edit panel until a camera is picked.
			_cameraTreeView.TreeView.SetSelectedItem(null);
			ShowCamerasInTreeView();
		}

		/// <summary>
		/// Returns true when leaving needs no confirmation; otherwise asks. In add mode any typed
		/// name or address counts as a change; in edit mode the Camera built from the controls is
		/// compared with the stored one using IsChange.
		/// </summary>
		public bool IsCancel()
		{
			string confirmMessage = null;
			try
			{
				if (_inAddCameraMode)
				{
					if (!string.IsNullOrWhiteSpace(cameraNameTextBox.Text) || !string.IsNullOrWhiteSpace(ipDomainTextBox.Text))
					{
						confirmMessage = StringResources.Find("CANCEL_NEW_CONFIRM");
					}
				}
				else if (_selectedCameraId != -1)
				{
					Camera cam = GetCameraInfoFromControls();
					Camera cam2 = CameraSettingViewModel.Instance.FindCameraById(_selectedCameraId);
					if (cam2 != null && cam2.IsChange(cam))
					{
						confirmMessage = StringResources.Find("CANCEL_SAVE_CONFIRM");
					}
				}
			}
			catch (Exception ex)
			{
				// Validation errors in add mode are silent, since empty fields are normal there;
				// in either case confirmMessage stays null and leaving is allowed.
				if (!_inAddCameraMode)
				{
					Notification.Error(ex, 5000);
				}
			}

			if (confirmMessage == null)
			{
				return true;
			}

			return CustomMessageBox.ConfirmYesNo(confirmMessage);
		}
		#endregion



		private void SearchOnvifCameraButtonClicked()
		{
			// The search control receives this page so it can pass cameras back to it.
			DialogForm dialog = new DialogForm(new SearchOnvifCameraUserControl(this), "SEARCHING", true);
			dialog.ShowDialog();
		}

		public void ApplyButtonClicked()
		{
			// In add mode the Apply button searches for ONVIF cameras instead of saving.
			if (_inAddCameraMode)
			{
				SearchOnvifCameraButtonClicked();
				return;
			}

			if (SaveChanged())
			{
				if (GlobalProvider.IsJapaneseCountryCode && GlobalProvider.IsSupportLPR)
				{
					JPLPRServerViewModel.Instance.DownloadLib();
				}
			}
		}


		public bool HasUpdatePermission()
		{
			return LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_UPDATE_CAMERA_IN_SETTING_PAGE);
		}


		/// <summary>
		/// Exposes the preview for ICameraViewUserControl.
		/// </summary>
		public ViewUserControl GetViewUserControl()
		{
			return _viewUserControl;
		}
	}
}
