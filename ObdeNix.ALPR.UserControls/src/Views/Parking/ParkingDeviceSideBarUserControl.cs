/*
 * Shows the parking devices stored in ParkingDeviceViewModel.Instance.Setting as a sidebar tree,
 * with access-control devices and smart/IO-control devices under separate group nodes.
 * InitializeAll must be called once with the host sidebar item. It turns the title box's icon into
 * an add button, builds both context menus and the tree, loads the devices and then subscribes to
 * the tree's events. Creating or editing a device opens a modal DialogForm, after which
 * LoadDevices rebuilds the tree, keeps open groups expanded and selects the saved device. Height
 * changes are passed on through ContentChanged so the host can resize the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;

using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;
using ObdeNix.ALPR.UserControls.Views.Parking;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    public partial class ParkingDeviceSideBarUserControl : UserControl, ISideBarUserControl
    {
        #region Properties
        /// <summary>
        /// The getter looks up the localized "DEVICE" string on every read; assigned values are
        /// discarded.
        /// </summary>
        public string Title
        {
            get
            {
                return StringResources.Find("DEVICE");
            }
            set
            {

            }
        }

        /// <summary>
        /// Always returns the same resource image; the setter ignores its value.
        /// </summary>
        public Image Icon
        {
            get
            {
                return Resources.list_icon;
            }
            set
            {

            }
        }

        /// <summary>
        /// Always reports false and ignores assignments, so this panel never reports itself as
        /// collapsed.
        /// </summary>
        public bool IsCollapse
        {
            get { return false; }
            set { }
        } 
        #endregion

        #region Variables
        /// <summary>
        /// Menu of device types opened from the title box add icon; built by InitializeContextMenu.
        /// </summary>
        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// Edit/Delete menu for a device node; its Tag holds the clicked node's Guid string, set
        /// just before the menu is shown and read back by both handlers.
        /// </summary>
        private ContextMenuStrip _hierarchyContextMenu;
        /// <summary>
        /// Null until InitializeAll runs; GetContentHeight checks for this, but the other methods
        /// assume it exists.
        /// </summary>
        private HierarchyControl _hierarchyControl;
        #endregion

        #region Constructors
        public ParkingDeviceSideBarUserControl()
        {
            InitializeComponent();
        } 
        #endregion

        #region Events
        /// <summary>
        /// Carries the value of GetContentHeight, not a height reported by the sender.
        /// </summary>
        public event EventHandler<int> ContentChanged;
        #endregion

        #region Public Methods
        /// <summary>
        /// The order matters: the tree must exist before LoadDevices uses it, and handlers are
        /// attached last, so the first load reports its height only through LoadDevices' own
        /// OnContentChanged call.
        /// </summary>
        public void InitializeAll(SideBarControlItem sideBar)
        {
            // The search icon slot is reused as an add button, and its click opens _contextMenu
            // below the title.
            sideBar.TitleBox.SearchIcon = Resources.add_icon;
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_AddIconClick;

            InitializeContextMenu();
            InitializeHierarchyContextMenu();
            InitializeHierarchyControl();

            LoadDevices();

            AssignEventHandler();
        }

        /// <summary>
        /// Never returns less than 20. For example, before initialization the result is 20, a tree
        /// height of 0 gives 20, and 150 stays 150.
        /// </summary>
        public int GetContentHeight()
        {
            var height = _hierarchyControl == null ? 20 : _hierarchyControl.GetHeight();
            if (height <= 20)
                return 20;
            return height;
        }

        public Control GetThis()
        {
            return this;
        }
        
        #endregion

        #region Private Methods
        private void OnContentChanged()
        {
            // The delegate is copied to a local, so a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = ContentChanged;
            if (handler != null)
                handler(this, GetContentHeight());
        }

        private void AssignEventHandler()
        {
            _hierarchyControl.ContentChanged += _hierarchyControl_ContentChanged;
            _hierarchyControl.ShowContextMenuStrip += _hierarchyControl_ShowContextMenuStrip;
            _hierarchyControl.ItemDblClick += _hierarchyControl_ItemDblClick;
        }

        private void InitializeHierarchyControl()
        {
            _hierarchyControl = new HierarchyControl();
            _hierarchyControl.Dock = DockStyle.Fill;
            _hierarchyControl.Padding = new Padding(7, 3, 7, 2);
            hierachyContentPanel.Controls.Add(_hierarchyControl);
        }

        /// <summary>
        /// The default new Guid() equals Guid.Empty, which means "select nothing". The tree is
        /// fully rebuilt on each call.
        /// </summary>
        private void LoadDevices(Guid selectedItemId = new Guid())
        {
            // The expanded state is captured before ClearAll and restored after the rebuild, so
            // groups the user had opened stay open.
            var items = _hierarchyControl.GetExpanedItems();

            _hierarchyControl.ClearAll();

            // A group node is added only when its list is non-empty, and access controls always
            // come before smart controls.
            if (ParkingDeviceViewModel.Instance.Setting.AccessControls.Count > 0)
                LoadAccessControls();

            if (ParkingDeviceViewModel.Instance.Setting.IOControls.Count > 0)
                LoadIOControls();

            _hierarchyControl.SetExpanedItems(items);

            // Nodes are matched by their Tag, which holds the device Id as a string, so the Guid
            // is converted the same way here.
            if (selectedItemId != Guid.Empty)
                _hierarchyControl.SetSelectedItem(selectedItemId.ToString());

            OnContentChanged();
        }

        /// <summary>
        /// The group node's Tag "access_control" is not a Guid, so right-click and double-click
        /// ignore it. The group text is the localized label followed by the count, and children are
        /// numbered from 1, so the third device shows "3" as its icon text.
        /// </summary>
        private void LoadAccessControls()
        {
            var mainItem = new HierarchyItem();
            mainItem.Text = StringResources.Find("ACCESS_CONTROL") + " (" + ParkingDeviceViewModel.Instance.Setting.AccessControls.Count + ")";
            mainItem.IconText = "AC";
            mainItem.Tag = "access_control";
            _hierarchyControl.AddItem(mainItem);

            int ic = 1;
            foreach (var accessControl in ParkingDeviceViewModel.Instance.Setting.AccessControls)
            {
                var item = new HierarchyItem();
                item.Text = accessControl.Name;
                item.Tag = accessControl.Id.ToString();
                item.IconText = (ic++).ToString();
                item.Description = accessControl.GetDescription();
                _hierarchyControl.AddItem(item, mainItem);
            }
        }

        /// <summary>
        /// Mirrors LoadAccessControls for IOControls, with the group tag "smart_control" and icon
        /// text "IO".
        /// </summary>
        private void LoadIOControls()
        {
            var mainItem = new HierarchyItem();
            mainItem.Text = StringResources.Find("SMART_CONTROL") + " (" + ParkingDeviceViewModel.Instance.Setting.IOControls.Count + ")";
            mainItem.IconText = "IO";
            mainItem.Tag = "smart_control";
            _hierarchyControl.AddItem(mainItem);

            int ic = 1;
            foreach (var ioControl in ParkingDeviceViewModel.Instance.Setting.IOControls)
            {
                var item = new HierarchyItem();
                item.Text = ioControl.Name;
                item.Tag = ioControl.Id.ToString();
                item.IconText = (ic++).ToString();
                item.Description = ioControl.GetDescription();
                _hierarchyControl.AddItem(item, mainItem);
            }
        }

        /// <summary>
        /// Item Names reuse the same strings as the group node Tags. Only the first two items are
        /// given Click handlers here, and those open an empty editor for a new device.
        /// </summary>
        private void InitializeContextMenu()
        {
            _contextMenu = new ContextMenuStrip();
            var item = new ToolStripMenuItem();
            item.Text = StringResources.Find("ACCESS_CONTROL");
            item.Name = "access_control";
            item.Image = ParkingIconHelper.Instance.Get("access_control_icon.png");
            item.Click += AccessControlMenuItem_Click;
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("SMART_CONTROL");
            item.Name = "smart_control";
            item.Image = ParkingIconHelper.Instance.Get("smart_control_icon.png");
            item.Click += IOControlMenuItem_Click;
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("CARD_RENDER");
            item.Name = "card_render";
            item.Image = ParkingIconHelper.Instance.Get("card_2_icon.png");
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("CARD_DISPENSER_MACHINE");
            item.Name = "card_dispenser";
            item.Image = ParkingIconHelper.Instance.Get("card_dispenser_icon.png");
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("LED_TABLE");
            item.Name = "led_table";
            item.Image = ParkingIconHelper.Instance.Get("led_table_icon.png");
            _contextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("PRINTER");
            item.Name = "printer";
            item.Image = ParkingIconHelper.Instance.Get("print_invoice_2_icon.png");
            _contextMenu.Items.Add(item);
        }

        /// <summary>
        /// Both items act on the id stored in _hierarchyContextMenu.Tag rather than on the sender.
        /// </summary>
        private void InitializeHierarchyContextMenu()
        {
            _hierarchyContextMenu = new ContextMenuStrip();
            var item = new ToolStripMenuItem();
            item.Text = StringResources.Find("EDIT");
            item.Click += EditDeviceMenuItem_Click;
            _hierarchyContextMenu.Items.Add(item);

            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("DELETE");
            item.Click += DeleteDeviceMenuItem_Click;
            _hierarchyContextMenu.Items.Add(item);
        }

        /// <summary>
        /// A null device means a new one is being created. The dialog blocks until it closes, and
        /// the content is disposed before AccessControlDevice is read, so that property must stay
        /// readable after disposal.
        /// </summary>
        private void ShowAccessControlSetting(AccessControlModel device)
        {
            var content = new AccessControlInfoUserControl(device);
            var form = new DialogForm(content);
            form.ShowDialog();
            content.Dispose();
            form.Dispose();

            // When the dialog leaves a device, the tree reloads and selects it; when it is null,
            // the tree is left unchanged.
            if (content.AccessControlDevice != null)
                LoadDevices(content.AccessControlDevice.Id);
        }

        /// <summary>
        /// Same flow as ShowAccessControlSetting, using IOControlInfoUserControl and its
        /// IOControlDevice.
        /// </summary>
        private void ShowIOControlSetting(SmartControlModel device)
        {
            var content = new IOControlInfoUserControl(device);
            var form = new DialogForm(content);
            form.ShowDialog();
            content.Dispose();
            form.Dispose();

            if (content.IOControlDevice != null)
                LoadDevices(content.IOControlDevice.Id);
        }

        /// <summary>
        /// The device is routed to an editor by its runtime type. An unknown id, or a type other
        /// than these two, does nothing.
        /// </summary>
        private void ShowDeviceSetting(Guid deviceId)
        {
            var device = ParkingDeviceViewModel.Instance.FindDevice(deviceId);
            if (device == null)
                return;

            if (device is AccessControlModel)
            {
                ShowAccessControlSetting(device as AccessControlModel);
                return;
            }

            if (device is SmartControlModel)
            {
                ShowIOControlSetting(device as SmartControlModel);
                return;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Guid.Parse relies on the Tag having passed Guid.TryParse in
        /// _hierarchyControl_ShowContextMenuStrip before the menu was shown.
        /// </summary>
        private void EditDeviceMenuItem_Click(object sender, EventArgs e)
        {
            var id = Guid.Parse(_hierarchyContextMenu.Tag.ToString());
            ShowDeviceSetting(id);
        }

        private void DeleteDeviceMenuItem_Click(object sender, EventArgs e)
        {
            var id = Guid.Parse(_hierarchyContextMenu.Tag.ToString());
            var device = ParkingDeviceViewModel.Instance.FindDevice(id);
            if (device == null)
                return;

            // The confirmation text includes the device name. Nothing changes on "No".
            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_DEVICE_CONFIRM", device.Name)))
            {
                ParkingDeviceViewModel.Instance.DeleteDevice(id);
                // Reloads with no id, so after a delete no node is selected.
                LoadDevices();
            }
                
        }

        private void IOControlMenuItem_Click(object sender, EventArgs e)
        {
            ShowIOControlSetting(null);
        }

        private void AccessControlMenuItem_Click(object sender, EventArgs e)
        {
            ShowAccessControlSetting(null);
        }

        /// <summary>
        /// Places the menu near the bottom-right of the title label. The label's location is mapped
        /// from its parent to screen coordinates and then into the main form's FormControl client
        /// coordinates. For example, a 200×30 label mapped to (10,40) gives (10+200−45, 40+30−5) =
        /// (165,65).
        /// </summary>
        private void TitleBoxLabel_AddIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            titleBoxLabel.UnActiveSearchButton();
            var formPosition = Global.mainForm.FormControl.PointToClient(titleBoxLabel.Parent.PointToScreen(titleBoxLabel.Location));
            formPosition.X += titleBoxLabel.Width - 45;
            formPosition.Y += titleBoxLabel.Height - 5;
            _contextMenu.Show(formPosition);
        }

        private void _hierarchyControl_ContentChanged(object sender, int e)
        {
            OnContentChanged();
        }

        /// <summary>
        /// Only nodes whose Tag parses as a Guid (device nodes) get the menu; group nodes tagged
        /// "access_control" or "smart_control" are skipped.
        /// </summary>
        private void _hierarchyControl_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            var item = sender as HierarchyItem;
            if (item == null)
                return;

            if (item.Tag == null)
                return;

            Guid id;
            if (Guid.TryParse(item.Tag.ToString(), out id))
            {
                // Stores the Tag for the Edit/Delete handlers, which run after the menu closes and
                // no longer know the clicked node.
                _hierarchyContextMenu.Tag = item.Tag;
                _hierarchyContextMenu.Show(_hierarchyControl, e.Location);
            }
        }

        /// <summary>
        /// Applies the same Guid filter as the context menu, so double-clicking a group node does
        /// nothing.
        /// </summary>
        private void _hierarchyControl_ItemDblClick(object sender, MouseEventArgs e)
        {
            var item = sender as HierarchyItem;
            if (item == null)
                return;

            if (item.Tag == null)
                return;

            Guid id;
            if (Guid.TryParse(item.Tag.ToString(), out id))
            {
                ShowDeviceSetting(id);
            }
        }
        #endregion
    }
}
