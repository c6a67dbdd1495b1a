/*
 * Builds a sidebar panel that lists the parking actions held by the shared ParkingActionViewModel
 * in a HierarchyControl and lets the user add, edit and delete them. InitializeAll wires the host
 * sidebar's title icon, creates the hierarchy and its context menu, fills the list, then
 * subscribes to hierarchy events. Each list item carries its action's Guid as a string in its Tag,
 * and the context menu copies that Tag so the edit and delete handlers know which action to use.
 * After every add, edit or delete, LoadActions rebuilds the list and raises ContentChanged with
 * the new content height so the host can resize the panel.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.ViewModels.Parking;
using static ObdeNix.ALPR.UserControls.Views.Common.SidebarUserControl;
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.Parking
{
    /// <summary>
    /// Parking Action Sidebar User Control
    /// </summary>
    public partial class ParkingActionSideBarUserControl : UserControl, ISideBarUserControl
    {
        #region private properties ------------------------------------

        /// <summary>
        /// Stays null until InitializeAll runs, which is why GetContentHeight checks it for null.
        /// </summary>
        private HierarchyControl _hierarchyControl;
        /// <summary>
        /// Its Tag holds the Guid string of the item last right-clicked, and both menu items read
        /// it.
        /// </summary>
        private ContextMenuStrip _hierarchyContextMenu;


        #endregion private properties ------------------------------------

        #region Constructors ------------------------------------

        public ParkingActionSideBarUserControl()
        {
            this.InitializeComponent();
        }

        #endregion Constructors ----------------------------------

        #region Methods ------------------------------------

        /// <summary>
        /// Order matters: the hierarchy must exist before LoadActions reads its expanded items, and
        /// the handlers are attached after the first fill, so the hierarchy's own ContentChanged
        /// during that fill is not forwarded; LoadActions raises the notification itself.
        /// </summary>
        public void InitializeAll(SideBarControlItem sideBar)
        {
            // The title box's search icon slot is reused as an add button, and collapsing is
            // turned off to match IsCollapse always returning false.
            sideBar.TitleBox.SearchIcon = Resources.add_icon;
            sideBar.TitleBox.SearchIconClick = TitleBoxLabel_AddIconClick;
            sideBar.TitleBox.AllowCollapse = false;

            this.InitializeHierachy();
            this.InitializeHierarchyContextMenu();
            this.LoadActions();
            this.AssignEventHandler();
        }

        private void InitializeHierarchyContextMenu()
        {
            this._hierarchyContextMenu = new ContextMenuStrip();
            ToolStripMenuItem item;
            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("EDIT");
            item.Click += this.EditActionMenuItem_Click;
            this._hierarchyContextMenu.Items.Add(item);
            item = new ToolStripMenuItem();
            item.Text = StringResources.Find("DELETE");
            item.Click += this.DeleteActionMenuItem_Click;
            this._hierarchyContextMenu.Items.Add(item);
        }

        private void AssignEventHandler()
        {
            this._hierarchyControl.ContentChanged += this._hierarchyControl_ContentChanged;
            this._hierarchyControl.ShowContextMenuStrip += this._hierarchyControl_ShowContextMenuStrip;
            this._hierarchyControl.ItemDblClick += this._hierarchyControl_ItemDblClick;
        }

        /// <summary>
        /// Rebuilds the whole list from the view model. The expanded state is captured before
        /// ClearAll and restored afterwards so a reload does not collapse nodes. With the default
        /// Guid.Empty nothing is selected; after saving an action with id X, LoadActions(X)
        /// reselects X.
        /// </summary>
        private void LoadActions(Guid selectedItemId = default(Guid))
        {
            var expanedInfo = this._hierarchyControl.GetExpanedItems();
            this._hierarchyControl.ClearAll();
            foreach (var info in ParkingActionViewModel.Instance.ParkingActions)
            {
                HierarchyItem item = new HierarchyItem();
                item.Text = info.Name;
                // Stored as a string; the handlers turn it back into a Guid with Guid.TryParse or
                // Guid.Parse.
                item.Tag = info.Id.ToString();
                // Types other than these three leave IconText unset.
                switch (info.Type)
                {
                    case PARKING_ACTION_TYPE_ENUM.ACTIVE_IO_CONTROL:
                        item.IconText = "IO";
                        break;

                    case PARKING_ACTION_TYPE_ENUM.DETECT_PLATE:
                        item.IconText = "P";
                        break;

                    case PARKING_ACTION_TYPE_ENUM.UPDATE_LED:
                        item.IconText = "LED";
                        break;
                }
                this._hierarchyControl.AddItem(item);
            }
            this._hierarchyControl.SetExpanedItems(expanedInfo);

            if (selectedItemId != Guid.Empty)
            {
                this._hierarchyControl.SetSelectedItem(selectedItemId.ToString());
            }
            // The host is always notified, since the item count, and so the height, may have
            // changed.
            this.OnContentChanged();
        }

        private void InitializeHierachy()
        {
            this._hierarchyControl = new HierarchyControl();
            this._hierarchyControl.Dock = DockStyle.Fill;
            this._hierarchyControl.Padding = new Padding(7, 3, 7, 2);
            this.Controls.Add(this._hierarchyControl);
        }

        /// <summary>
        /// Returns silently if the action is no longer in the view model. The action is edited in a
        /// modal DialogForm, and if the control's ActionModel is non-null once the dialog closes,
        /// the list is reloaded with that action selected.
        /// </summary>
        private void ShowActionSetting(Guid id)
        {
            var actionInfo = ParkingActionViewModel.Instance.FindAction(id);
            if (actionInfo == null) return;

            ActionInfoUserControl control = new ActionInfoUserControl(actionInfo);

            DialogForm dialog = new DialogForm(control, "SAVE", true);
            dialog.ShowDialog();

            control.Dispose();
            dialog.Dispose();

            if (control.ActionModel != null)
            {
                this.LoadActions(control.ActionModel.Id);
            }
        }

        #endregion Methods ---------------------------------

        #region Event Handler ---------------------------------

        /// <summary>
        /// Same flow as ShowActionSetting, but the control is built without an existing action. The
        /// title button is deactivated before the modal dialog opens.
        /// </summary>
        void TitleBoxLabel_AddIconClick(TitleBoxLabel titleBoxLabel, bool visible)
        {
            titleBoxLabel.UnActiveSearchButton();

            ActionInfoUserControl control = new ActionInfoUserControl();

            DialogForm dialog = new DialogForm(control, "SAVE", true);
            dialog.ShowDialog();

            control.Dispose();
            dialog.Dispose();

            if (control.ActionModel != null)
            {
                this.LoadActions(control.ActionModel.Id);
            }
        }

        /// <summary>
        /// The hierarchy's int argument is ignored; OnContentChanged recomputes the height through
        /// GetContentHeight.
        /// </summary>
        private void _hierarchyControl_ContentChanged(object sender, int e)
        {
            this.OnContentChanged();
        }

        /// <summary>
        /// The sender is the clicked HierarchyItem, not the control. The menu is shown only for
        /// items whose Tag parses as a Guid, at the mouse location relative to the hierarchy
        /// control.
        /// </summary>
        private void _hierarchyControl_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            HierarchyItem ct = sender as HierarchyItem;
            if (ct == null || ct.Tag == null) return;
            Guid id;
            if (Guid.TryParse(ct.Tag.ToString(), out id))
            {
                this._hierarchyContextMenu.Tag = ct.Tag;
                this._hierarchyContextMenu.Show(this._hierarchyControl, e.Location);
            }
        }

        private void _hierarchyControl_ItemDblClick(object sender, MouseEventArgs e)
        {
            HierarchyItem ct = sender as HierarchyItem;
            if (ct == null || ct.Tag == null) return;
            Guid id;
            if (Guid.TryParse(ct.Tag.ToString(), out id))
            {
                this.ShowActionSetting(id);
            }
        }

        /// <summary>
        /// Guid.Parse relies on the Tag having passed TryParse before the menu was shown. The user
        /// confirms with the action's name, and the list is then reloaded with nothing selected.
        /// </summary>
        private void DeleteActionMenuItem_Click(object sender, EventArgs e)
        {
            Guid id = Guid.Parse(this._hierarchyContextMenu.Tag.ToString());
            var actionInfo = ParkingActionViewModel.Instance.FindAction(id);
            if (actionInfo == null) return;
            if (CustomMessageBox.ConfirmYesNo(StringResources.Find("DELETE_ACTION_CONFIRM", actionInfo.Name)))
            {
                ParkingActionViewModel.Instance.DeleteAction(id);
                this.LoadActions();
            }
        }

        private void EditActionMenuItem_Click(object sender, EventArgs e)
        {
            Guid id = Guid.Parse(this._hierarchyContextMenu.Tag.ToString());
            this.ShowActionSetting(id);
        }
        #endregion Event Handler ---------------------------------

        #region ISideBarUserControl ---------------------------------

        /// <summary>
        /// These setters do nothing, so title, icon and collapse state are fixed.
        /// </summary>
        public string Title { get { return StringResources.Find("ACTION"); } set { } }

        public System.Drawing.Image Icon { get { return Resources.action_icon; } set { } }

        public bool IsCollapse { get { return false; } set { } }

        public event EventHandler<int> ContentChanged;
        private void OnContentChanged()
        {
            if (this.ContentChanged != null) this.ContentChanged(this, this.GetContentHeight());
        }

        /// <summary>
        /// Returns at least 20, including before the hierarchy exists; for example, a hierarchy
        /// height of 12 gives 20 and 150 gives 150.
        /// </summary>
        public int GetContentHeight()
        {
            var h = this._hierarchyControl == null ? 20 : this._hierarchyControl.GetHeight();
            if (h <= 20) h = 20;
            return h;
        }

        public System.Windows.Forms.Control GetThis()
        {
            return this;
        }

        #endregion ISideBarUserControl ---------------------------------
    }
}
