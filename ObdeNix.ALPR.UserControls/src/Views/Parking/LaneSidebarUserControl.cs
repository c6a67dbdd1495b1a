/*
 * Shows the parking lanes from ParkingSettingViewModel.Instance as a flat list in a sidebar item,
 * and lets the user add, rename, re-layout and delete lanes. InitializeAll turns the title box's
 * icon into an add button, builds the list and the right-click menu, then hooks the hierarchy
 * events. Each change goes through the view model, then ShowLaneList rebuilds the list and
 * OnLaneUpdated is raised. After an add, delete or layout edit it is raised with null, and
 * ParkingViewUserControl rebuilds its whole view. After a rename it carries the edited header, so
 * only channels with that Id are updated.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Lane sidebar
    /// </summary>
    public partial class LaneSidebarUserControl : UserControl, IFavoriteUserControl, ISideBarUserControl
    {
        /// <summary>
        /// Raised after each lane change. The argument is null when the set of lanes or a layout
        /// changed, and is the renamed lane's header when only that lane's info changed.
        /// </summary>
        public event EventHandler<Models.Parking.ParkingChannelInfoModel> OnLaneUpdated;

        private HierarchyControl _lanesHierarchyControl = new HierarchyControl();
        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// Sender of the last ShowContextMenuStrip event. The rename, layout and delete handlers
        /// cast it to HierarchyItem and read its Tag, which ShowLaneList sets to the lane Id.
        /// </summary>
        private object _selectedMenuItem;

        /// <summary>
        /// Ctor
        /// </summary>
        public LaneSidebarUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter discards its value, so the title always comes from the LANE_SETTING string
        /// resource.
        /// </summary>
        public string Title 
        {
            get
            {
                return StringResources.Find("LANE_SETTING");
            }
            set 
            {
            
            }
        }

        /// <summary>
        /// The icon is fixed and assignments are ignored.
        /// </summary>
        public Image Icon 
        {
            get
            {
                return Resources.lane_icon;
            }
            set 
            {

            }
        }

        /// <summary>
        /// Always reports the item as expanded, and assignments are ignored.
        /// </summary>
        public bool IsCollapse 
        { 
            get
            {
                return false;
            }
            set
            {
               
            }
        }

        public event EventHandler<int> ContentChanged;

        /// <summary>
        /// Trigger event
        /// </summary>
        private void OnContentChanged()
        {
            // Passes the current list height so the sidebar can size this item to fit it.
            ContentChanged?.Invoke(this, GetContentHeight());
        }

        /// <summary>
        /// Get chiều cao
        /// </summary>
        /// <returns></returns>
        public int GetContentHeight()
        {
            if (_lanesHierarchyControl != null)
            {
                return _lanesHierarchyControl.GetHeight();
            }

            // Fallback height in pixels, used when the hierarchy control reference is null.
            return 20;
        }

        /// <summary>
        /// Lấy user control lúc dùng trong side bar
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Control GetThis()
        {
            return this;
        }

        /// <summary>
        /// Khởi tạo
        /// </summary>
        /// <param name="sideBar"></param>
        public void InitializeAll(SideBarControlItem sideBar)
        {
            // title setting
            sideBar.TitleBox.SearchIcon = Resources.add_icon;
            // The title box's search icon is reused as an add button, and its click opens the
            // new-lane layout dialog.
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_AddIconClick;
            // The hierarchy is added and filled before AssignEventHandler runs. Any ContentChanged
            // the hierarchy raises during this first fill is not forwarded, but ShowLaneList
            // reports the height itself.
            InitializeCameraHierarchy();
            InitializeContextMenu();
            AssignEventHandler();
        }

        /// <summary>
        /// Tạo context menu
        /// </summary>
        private void InitializeContextMenu()
        {
            // Three items in a fixed order: rename, update layout, delete. Each handler acts on
            // _selectedMenuItem.
            _contextMenu = new ContextMenuStrip();
            //rename
            var menuItem = new ToolStripMenuItem();
            menuItem.Text = StringResources.Find("RENAME");
            menuItem.Click += RenameMenuItem_Click;
            _contextMenu.Items.Add(menuItem);

            //update layout
            menuItem = new ToolStripMenuItem();
            menuItem.Text = StringResources.Find("UPDATE_LAYOUT");
            menuItem.Click += UpdateLayoutMenuItem_Click;
            _contextMenu.Items.Add(menuItem);

            // delete
            menuItem = new ToolStripMenuItem();
            menuItem.Text = StringResources.Find("DELETE");
            menuItem.Click += DeleteMenuItem_Click;
            _contextMenu.Items.Add(menuItem);
        }

        /// <summary>
        /// Xử lý khi delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the lane by the Id in the item's Tag and rebuilds the list. It then raises
            // OnLaneUpdated with null, so the whole view is regenerated from the remaining lanes.
            string id = (_selectedMenuItem as HierarchyItem).Tag.ToString();
            ParkingSettingViewModel.Instance.Remove(id);
            ShowLaneList();
            OnLaneUpdate(null);
        }

        /// <summary>
        /// Xử lý khi Rename
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RenameMenuItem_Click(object sender, EventArgs e)
        {
            // Returns when no item was remembered, and further down when no header exists for the
            // Id.
            if (_selectedMenuItem == null)
            {
                return;
            }

            string id = (_selectedMenuItem as HierarchyItem).Tag.ToString();
            Models.Parking.ParkingChannelInfoModel header = ParkingSettingViewModel.Instance.FindLaneHeader(id);

            if (header == null)
            {
                return;
            }

            // Opens a modal dialog prefilled with the current NAME. ShowDialog blocks until it
            // closes, so NewName is final when it is read below.
            var userControl = new RenameUserControl(header.GetValue<string>("NAME").ToString(), StringResources.Find("LANE_NAME"));
            var dialog = new DialogForm(userControl, "SAVE", true);
            dialog.ShowDialog();
            dialog.Dispose();
            userControl.Dispose();
            
            // RenameUserControl.SaveClicked sets NewName only for a non-empty trimmed name that
            // differs from the original. A cancelled dialog or unchanged text therefore skips
            // saving.
            if (userControl.NewName != null)
            {
                // Writes the name into the header, persists the settings and refreshes the list
                // text. It then passes this header on, so only channels showing this lane's Id
                // receive the new info.
                header.SetValue("NAME", userControl.NewName);
                ParkingSettingViewModel.Instance.SaveSettingForce();
                ShowLaneList();
                OnLaneUpdate(header);
            }
        }

        /// <summary>
        /// Gắn event
        /// </summary>
        private void AssignEventHandler()
        {
            _lanesHierarchyControl.ContentChanged += _lanesHierarchyControl_ContentChanged;
            // A right-click in the hierarchy raises ShowContextMenuStrip, and its sender is kept
            // as the menu's target item.
            _lanesHierarchyControl.ShowContextMenuStrip += _lanesHierarchyControl_ShowContextMenuStrip;
        }

        /// <summary>
        /// Khởi tạo cameraHierachy
        /// </summary>
        private void InitializeCameraHierarchy()
        {
            _lanesHierarchyControl.Dock = DockStyle.Fill;
            _lanesHierarchyControl.Padding = new Padding(10, 5, 10, 5);
            Controls.Add(_lanesHierarchyControl);
            ShowLaneList();
        }

        /// <summary>
        /// Show lane list
        /// </summary>
        private void ShowLaneList()
        {
            // Rebuilds from scratch each time: clears everything, then adds one NODE item per lane
            // setting in stored order.
            _lanesHierarchyControl.ClearAll();

            int i = 1;
            foreach(var layout in ParkingSettingViewModel.Instance.Setting.LaneSettings)
            {
                var hierarchyItem = new HierarchyItem();
                Models.Parking.ParkingChannelInfoModel header = ParkingSettingViewModel.Instance.FindLaneHeader(layout.Id);
                // Shows the header's NAME when a header exists, otherwise the raw lane Id.
                hierarchyItem.Text = header != null ? header.GetValue<string>("NAME").ToString() : layout.Id;
                hierarchyItem.Tag = layout.Id;
                hierarchyItem.Type = RenderType.NODE;
                // A 1-based position badge, so the third lane shows "3". Numbers are recomputed on
                // every rebuild, so deleting lane 2 renumbers the old lane 3 as 2.
                hierarchyItem.IconText = i.ToString();
                hierarchyItem.IsCollapse = false;
                _lanesHierarchyControl.AddItem(hierarchyItem);

                i++;
            }

            // The list height follows the item count, so the sidebar is notified after every
            // rebuild.
            OnContentChanged();
        }

        #region event

        /// <summary>
        /// Xử lý showContextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _lanesHierarchyControl_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            _selectedMenuItem = sender;
            // The menu opens at the click position, in the hierarchy control's coordinates.
            _contextMenu.Show(_lanesHierarchyControl, e.Location);
        }

        private void _lanesHierarchyControl_ContentChanged(object sender, int e)
        {
            OnContentChanged();
        }

        #endregion event

        /// <summary>
        /// Xử lý khi thay đổi layout
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateLayoutMenuItem_Click(object sender, EventArgs e)
        {
            // Looks up both the lane setting and its header by the Tag Id. If either is missing,
            // the handler returns without opening the editor.
            string id = (_selectedMenuItem as HierarchyItem).Tag.ToString();
            var setting = ParkingSettingViewModel.Instance.FindLaneSetting(id);
            Models.Parking.ParkingChannelInfoModel header = ParkingSettingViewModel.Instance.FindLaneHeader(id);

            if (setting == null || header == null)
            {
                return;
            }

            // update header
            var layoutInfo = setting.Layout.Clone();
            // The editor receives the result of Clone() with the first layout item removed and
            // TotalRow reduced by one. Each remaining item moves up one row, so TotalRow 3 becomes
            // 2 and an item at row 2 ends at row 1.
            layoutInfo.TotalRow -= 1;
            layoutInfo.LayoutItems.RemoveAt(0);
            foreach (var item in layoutInfo.LayoutItems)
            {
                item.Row -= 1;
            }
            var uc = new CustomLayoutUserControl(layoutInfo, header.GetValue<string>("NAME").ToString());
            // Returns on cancel. A false result from UpdateLaneSetting also stops the handler
            // before any refresh.
            if (!uc.ShowCustomDialog(StringResources.Find("UPDATE_LANE_LAYOUT")))
            {
                return;
            }

            if (!ParkingSettingViewModel.Instance.UpdateLaneSetting(id, uc.CustomLayoutModel, uc.LaneName))
            {
                return;
            }

            // The layout changed, so subscribers get null and rebuild the whole view.
            ShowLaneList();
            OnLaneUpdate(null);
        }

        /// <summary>
        /// Xử lý thêm mới lane
        /// </summary>
        /// <param name="titleBoxLabel"></param>
        /// <param name="visible"></param>
        private void TitleBoxLabel_AddIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            titleBoxLabel.UnActiveSearchButton();
            var uc = new CustomLayoutUserControl();

            if (!uc.ShowCustomDialog(StringResources.Find("ADD_NEW_LANE_LAYOUT")))
            {
                return;
            }

            // Adds a lane from the dialog's layout and name. A cancelled dialog returns before
            // this, so no lane is added.
            ParkingSettingViewModel.Instance.AddLaneSetting(uc.CustomLayoutModel, uc.LaneName);
            ShowLaneList();
            OnLaneUpdate(null);
        }

        private void OnLaneUpdate(Models.Parking.ParkingChannelInfoModel info)
        {
            OnLaneUpdated?.Invoke(this, info);
        }

        public void ShowFavoriteViews()
        {

        }

        public Guid GetSelectedFavoriteId()
        {
            // No favorite selection exists in this sidebar, so an empty Guid is returned.
            return Guid.Empty;
        }

        public void UpdateCamera(ChannelCameraEventArgs args, bool isAddCamera)
        {
            
        }

        public void UpdateChannelCameras(Dictionary<int, int> channelCameraIds)
        {
        }

        public void UpdateDivision(DIVISION_ENUM division)
        {
        }
    }
}
