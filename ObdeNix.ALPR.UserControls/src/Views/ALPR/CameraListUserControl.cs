/*
 * Shows cameras for the sidebar in a HierarchyControl: camera items under one root and, when
 * Global.IsVMS is set, camera groups with their cameras as further top-level items. Each item's
 * tag is its lookup key: a camera id for plain cameras, a group Guid string for groups, and
 * "groupId_cameraId" for a camera inside a group. UpdateCameraStatus and the drag handler both
 * rely on that form. Icons come from GetCameraIcon, which overriding types steer through
 * IsPlaybackMode and HasMapingCamera. Height changes of the tree or the search box are passed on
 * through ContentChanged as the total content height.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ALPR
{
    public partial class CameraListUserControl : UserControl, ISideBarUserControl
    {
        /// <summary>
        /// Created during construction by InitializeCameraHierarchy, before any handler is attached
        /// to it.
        /// </summary>
        private HierarchyControl _cameraHierarchyControl;
        /// <summary>
        /// These are overridable sources. The base class reports live mode and reads cameras and
        /// groups from CameraSettingViewModel.
        /// </summary>
        protected virtual bool IsPlaybackMode => false;

        protected virtual List<Camera> Cameras => CameraSettingViewModel.Instance.Cameras;

        protected virtual List<CameraGroup> CameraGroups => CameraSettingViewModel.Instance.CameraGroups;

        public CameraListUserControl()
        {
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            InitializeCameraHierarchy();
            AssignEventHandle();
        }
        /// <summary>
        /// Takes the sidebar entry that hosts this control and wires its title box search icon to
        /// show and hide the search panel.
        /// </summary>
        public void InitializeSearchCameraBox(SidebarUserControl.SideBarControlItem sideBar)
        {
            searchPanel.BackColor = Styles.StyleManager.CurrentStyle.ToolBarBgColor;
            searchTextBox.PlaceHolder = "ENTER_SEARCH_TEXT";
            sideBar.TitleBox.SearchIcon = Resources.sidebar_search_icon;
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_SearchIconClick;
        }

        /// <summary>
        /// Refreshes one camera's icon under the root and under every group that contains it, using
        /// the composite tag. For example, camera 7 in group G is updated under tags 7 and "G_7".
        /// The groups walked here come from CameraSettingViewModel.Instance.
        /// </summary>
        public void UpdateCameraStatus(int cameraId, bool isConnected)
        {
            if (_cameraHierarchyControl == null) return;

            Image image = GetCameraIcon(cameraId, isConnected);
            _cameraHierarchyControl.UpdateItemIcon(cameraId, image);
            foreach (var cameraGroup in CameraSettingViewModel.Instance.CameraGroups)
            {
                if (cameraGroup.CameraIds.Contains(cameraId))
                {
                    _cameraHierarchyControl.UpdateItemIcon(cameraGroup.Id + "_" + cameraId, image);
                }
            }
        }

        /// <summary>
        /// The base class never reports a mapping. Only playback mode consults this method.
        /// </summary>
        protected virtual bool HasMapingCamera(int cameraId)
        {
            return false;
        }
        /// <summary>
        /// In playback mode the icon depends only on HasMapingCamera. In live mode a connected
        /// camera gets the connected icon, and a disconnected one that CameraService or
        /// ALPRServiceView still maps gets the lost-connection icon. Any other camera gets the
        /// plain icon.
        /// </summary>
        private Image GetCameraIcon(int cameraId, bool isConnected)
        {
            if (IsPlaybackMode)
            {
                if (!HasMapingCamera(cameraId))
                {
                    return Styles.StyleManager.CurrentStyle.HierarchyCameraIcon;
                }
                else
                {
                    return Styles.StyleManager.CurrentStyle.HierarchyConnectedCameraIcon;
                }
            }
            else
            {
                if (isConnected)
                {
                    return Styles.StyleManager.CurrentStyle.HierarchyConnectedCameraIcon;
                }
                if (CameraService.HasMappingCamera(cameraId) || ALPRServiceView.Instance.HasMappingCamera(cameraId))
                {
                    return Styles.StyleManager.CurrentStyle.HierarchyLostConnectCameraIcon;
                }
                else
                {
                    return Styles.StyleManager.CurrentStyle.HierarchyCameraIcon;
                }
            }
        }

        private void AssignEventHandle()
        {
            _cameraHierarchyControl.ItemDrag += _cameraHierarchyControl_ItemDrag;
            _cameraHierarchyControl.ContentChanged += _cameraHierarchyControl_ContentChanged;
            searchTextBox.KeyDown += SearchTextBox_KeyDown;
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The search runs only on Enter, using the trimmed text, not on each keystroke.
                _cameraHierarchyControl.SearchData(searchTextBox.Text.Trim(), -1);
            }
        }

        /// <summary>
        /// The height in the argument is ignored and recomputed, so that the search panel's height
        /// is included.
        /// </summary>
        private void _cameraHierarchyControl_ContentChanged(object sender, int e)
        {
            OnContentChange();
        }

        /// <summary>
        /// Carries the height from GetContentHeight. It is raised when the tree content changes and
        /// when the search panel is toggled.
        /// </summary>
        public event EventHandler<int> ContentChanged;
        public void OnContentChange()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }

        private void InitializeCameraHierarchy()
        {
            _cameraHierarchyControl = new HierarchyControl
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10, 5, 10, 5)
            };
            mainPanel.Controls.Add(_cameraHierarchyControl);
            // Fills the tree immediately, so the control is populated before the constructor
            // returns.
            ShowCameraHierarchy();
        }

        public void ShowCameraHierarchy()
        {
            // Expanded items are captured before ClearAll and restored after the groups are added.
            // The non-VMS path returns early and expands the root instead.
            List<object> expandItems = _cameraHierarchyControl.GetExpanedItems();
            _cameraHierarchyControl.ClearAll();
            HierarchyItem rootHierarchy = new HierarchyItem()
            {
                Text = "Cameras",
                Tag = "root",
                Icon = Styles.StyleManager.CurrentStyle.HierarchyFolderIcon,
                Type = HIERARCHY_MENU_TYPE.ROOT
            };
            _cameraHierarchyControl.AddItem(rootHierarchy);

            foreach (Camera camera in Cameras)
            {
                HierarchyItem hierarchyItem = new HierarchyItem()
                {
                    Text = camera.CameraName,
                    Tag = camera.Id,
                    Icon = GetCameraIcon(camera.Id, CameraService.IsCameraConnected(camera.Id)),
                    Type = HIERARCHY_MENU_TYPE.CAMERA
                };
                _cameraHierarchyControl.AddItem(hierarchyItem, rootHierarchy);
            }
            // Without VMS no groups are shown. The root is expanded and the tree focused later
            // through Global.AsyncThread.
            if (!Global.IsVMS)
            {
                Global.AsyncThread(() =>
                {
                    _cameraHierarchyControl.Expand("root");
                    _cameraHierarchyControl.Focus();
                }, 100);
                return;
            }
            ShowCameraGroups();
            _cameraHierarchyControl.SetExpanedItems(expandItems);
        }

        private void ShowCameraGroups()
        {
            // Groups are added with no parent, so they sit beside the root rather than under it.
            foreach (CameraGroup cameraGroup in CameraGroups)
            {
                HierarchyItem cameraGroupHierarchyItem = new HierarchyItem()
                {
                    Text = cameraGroup.GroupName,
                    Tag = cameraGroup.Id.ToString(),
                    Icon = Styles.StyleManager.CurrentStyle.HierarchyFolderIcon,
                    Type = HIERARCHY_MENU_TYPE.CAMERA_GROUP
                };
                _cameraHierarchyControl.AddItem(cameraGroupHierarchyItem);
                foreach (Camera camera in cameraGroup.Cameras)
                {
                    HierarchyItem hierarchyItem = new HierarchyItem()
                    {
                        Text = camera.CameraName,
                        Tag = cameraGroup.Id.ToString() + "_" + camera.Id,
                        Icon = GetCameraIcon(camera.Id, CameraService.IsCameraConnected(camera.Id)),
                        Type = HIERARCHY_MENU_TYPE.CAMERA_IN_GROUP
                    };
                    _cameraHierarchyControl.AddItem(hierarchyItem, cameraGroupHierarchyItem);
                }
            }

        }

        public Camera FindCameraById(int cameraId)
        {
            return Cameras.Find(x => x.Id == cameraId);
        }

        public CameraGroup FindCameraGroupById(Guid id)
        {
            return CameraGroups.Find(x => x.Id == id);
        }

        private void _cameraHierarchyControl_ItemDrag(object sender, HierarchyItemDragEventArgs e)
        {
            // Users without ALLOW_ADD_CAMERA_TO_CHANNEL can drag nothing.
            if (!LoginViewModel.Instance.CurrentUserLogin.HasPermission(USER_PERMISSION_ENUM.ALLOW_ADD_CAMERA_TO_CHANNEL))
            {
                return;
            }
            HierarchyItem hierarchyItem = e.Item as HierarchyItem;

            // Dispatches on item type. The root, a tag that fails to parse, or an id with no
            // matching object starts no drag. The drag data is the Camera or CameraGroup itself,
            // offered as a copy.
            if (hierarchyItem.Type == HIERARCHY_MENU_TYPE.CAMERA && int.TryParse(hierarchyItem.Tag.ToString(), out int cameraId))
            {
                Camera camera = FindCameraById(cameraId);
                if (camera == null)
                {
                    return;
                }
                _cameraHierarchyControl.DoDragDrop(camera, DragDropEffects.Copy);
            }
            else if (hierarchyItem.Type == HIERARCHY_MENU_TYPE.CAMERA_GROUP && Guid.TryParse(hierarchyItem.Tag.ToString(), out Guid cameraGroupId))
            {
                CameraGroup cameraGroup = FindCameraGroupById(cameraGroupId);
                if (cameraGroup == null)
                {
                    return;
                }
                _cameraHierarchyControl.DoDragDrop(cameraGroup, DragDropEffects.Copy);
            }
            else if (hierarchyItem.Type == HIERARCHY_MENU_TYPE.CAMERA_IN_GROUP && int.TryParse(hierarchyItem.Tag.ToString().Split('_')[1], out int cameraIdInGroup))
            {
                // The camera id is the part after the underscore. A default Guid string contains
                // only hyphens, so for a tag of the form groupGuid_12, index 1 is 12.
                Camera camera = FindCameraById(cameraIdInGroup);
                if (camera == null)
                {
                    return;
                }
                _cameraHierarchyControl.DoDragDrop(camera, DragDropEffects.Copy);
            }
        }

        private void TitleBoxLabel_SearchIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            // Hiding the panel clears any search text and resets the filter with an empty search.
            // An already empty box skips the reset.
            searchPanel.Visible = visible;
            if (!searchPanel.Visible)
            {
                if(searchTextBox.Text.Length > 0)
                {
                    searchTextBox.Text = string.Empty;
                    _cameraHierarchyControl.SearchData(string.Empty, -1);
                }
            }
            // The content height changes whichever way the panel toggles, so listeners are told in
            // both cases.
            OnContentChange();
            searchTextBox.Focus();
        }

        /// <summary>
        /// ISideBarUserControl Implementation
        /// </summary>
        public string Title { get => StringResources.Find("CAMERA_LIST"); set { } }

        /// <summary>
        /// Title, Icon and IsCollapse return fixed values and discard anything assigned to them.
        /// </summary>
        public Image Icon { get => Styles.StyleManager.CurrentStyle.HierarchyTitleCameraIcon; set { } }

        public bool IsCollapse { get => false; set { } }

        public int GetContentHeight()
        {
            // Adds the search panel height plus 5 only while the panel is visible. With the
            // designer height of 27, that is 32 plus the tree height.
            return (searchPanel.Visible? searchPanel.Height + 5 : 0) + _cameraHierarchyControl.GetHeight();
        }

        public Control GetThis() { return this; }
    }
}
