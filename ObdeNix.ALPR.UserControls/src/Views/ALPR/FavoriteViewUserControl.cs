/*
 * Shows favorite views and view groups as a tree under two fixed root nodes, Private and Share,
 * built from the FavoriteViewViewModel singleton's list. InitializeAll sets up the toolbar,
 * creates the HierarchyControl inside the content panel, builds the shared context menu, makes
 * sure a default view exists, fills the tree and only then attaches the remaining event handlers.
 * Toolbar buttons and right-click menus open modal dialogs to add, edit or delete entries, then
 * either rebuild the whole tree or patch one node. Selecting a view stores its id in the app
 * settings and pushes it to the main view. UpdateDivision, UpdateChannelCameras and UpdateCamera
 * write layout and camera changes back into that stored view, and ContentChanged reports this
 * control's height to its host.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.Properties;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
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
    public partial class FavoriteViewUserControl : UserControl, IFavoriteUserControl
    {
        /// <summary>
        /// The tree shown inside hierachyContentPanel. It stays null until
        /// InitializeHierarchyControl runs, and InitializeAll uses that to tell whether setup has
        /// already happened.
        /// </summary>
        HierarchyControl _hierarchyControl = null;
        /// <summary>
        /// A single menu shared by every right click; its items are cleared and rebuilt each time
        /// it is shown.
        /// </summary>
        ContextMenuStrip _favoriteContextMenu = null;
        /// <summary>
        /// The favorite under the last right click. The Edit, Delete and screen menu handlers read
        /// it after the menu has been shown, so it must be set before any of those menus open.
        /// </summary>
        FavoriteViewModel _favoriteContextMenuSelected = null;
        /// <summary>
        /// Overlay window that marks a target screen while the screen submenu is open. A new one is
        /// made for each view context menu and it is closed when the menu closes.
        /// </summary>
        HighLightOverScreenWindown _highLightOverScreenWindown = null;

        public FavoriteViewUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
        }

        /// <summary>
        /// The favorite list keeps its own toolbar, so the sidebar item is not needed.
        /// </summary>
        public void InitializeAll(SidebarUserControl.SideBarControlItem sideBar)
        {
            InitializeAll();
        }

        public void InitializeAll()
        {
            // A non-null tree means setup already ran; running it again would add a second tree to
            // the panel and attach every handler twice.
            if (_hierarchyControl != null)
            {
                return;
            }

            // The tree and menu must exist before the fill below. The default view is created
            // before ShowFavoriteViews so SelectedToFavorite has something to fall back on.
            // Handlers are attached last, so events raised by the tree during this first fill are
            // not handled here.
            InitializeToolBar();
            InitializeHierarchyControl();
            InitializeFavoriteContextMenu();

            MakeDefaultFavoriteView();
            ShowFavoriteViews();

            AssignEventHandle();
        }

        private void InitializeToolBar()
        {
            toolBarPanel.BackColor = StyleManager.CurrentStyle.ToolBarBgColor;
            searchTextBox.PlaceHolder = "ENTER_SEARCH_TEXT";
            addFavoriteViewGroupButton.Icon = StyleManager.CurrentStyle.AddFavoriteViewGroupIcon;
            addFavoriteViewButton.Icon = StyleManager.CurrentStyle.AddFavoriteViewIcon;
            editFavoriteViewButton.Icon = StyleManager.CurrentStyle.EditFavoriteViewIcon;
            deleteFavoriteViewButton.Icon = StyleManager.CurrentStyle.DeleteFavoriteViewIcon;

            // Tooltip texts are looked up once at setup, so they keep the language active at that
            // moment.
            toolTip1.SetToolTip(this.addFavoriteViewGroupButton, StringResources.Find("ADD_FAVORITE_VIEW_GROUP"));
            toolTip1.SetToolTip(this.addFavoriteViewButton, StringResources.Find("ADD_FAVORITE_VIEW"));
            toolTip1.SetToolTip(this.editFavoriteViewButton, StringResources.Find("EDIT_FAVORITE_VIEW"));
            toolTip1.SetToolTip(this.deleteFavoriteViewButton, StringResources.Find("DELETE_FAVORITE_VIEW"));
        }
        private void InitializeHierarchyControl()
        {
            _hierarchyControl = new HierarchyControl();
            _hierarchyControl.Dock = DockStyle.Fill;
            _hierarchyControl.Padding = new Padding(7, 3, 7, 2);
            hierachyContentPanel.Controls.Add(_hierarchyControl);

            // Passing null turns all four toolbar buttons off, as GetIsEnableToolBarIcon does for
            // no selection, until the user picks an item.
            UpdateEnableToolbarIcon(null);

            // SelectionChanged is hooked here, before the first fill, unlike the handlers in
            // AssignEventHandle, so the selection made by SelectedToFavorite already updates the
            // toolbar and the main view.
            _hierarchyControl.SelectionChanged += _hierarchyControl_SelectionChanged;
        }

        private void InitializeFavoriteContextMenu()
        {
            _favoriteContextMenu = new ContextMenuStrip();
            // Closing the menu only closes the overlay; the instance is disposed the next time a
            // view menu opens.
            _favoriteContextMenu.Closed += _favoriteContextMenu_Closed;
        }

        private void ShowFavoriteViewContextMenu(Point location, FavoriteViewModel favoriteViewSelected)
        {
            // The previous overlay is disposed before a new one is created, so at most one overlay
            // exists at a time.
            if (_highLightOverScreenWindown != null)
            {
                _highLightOverScreenWindown.Dispose();
            }
            _highLightOverScreenWindown = new HighLightOverScreenWindown();
            _highLightOverScreenWindown.ShowCustom();

            // Leftover items from the last menu are removed because the menu is shared.
            _favoriteContextMenu.Items.Clear();

            #region ShowAtMenuContextMenu
            var showAtMenuMenuItem = new ToolStripMenuItem();
            showAtMenuMenuItem.Text = StringResources.Find("SHOW_VIEW_AT_SCREEN");
            showAtMenuMenuItem.Image = Resources.multi_screen_menu_item_icon;
            _favoriteContextMenu.Items.Add(showAtMenuMenuItem);

            //add screen
            var tab = FavoriteViewViewModel.Instance.GetScreens();
            // Each screen entry takes its text from Item1 and stores Item2 in Tag. The handlers
            // read Tag back as a Screen and do nothing when it is not one.
            foreach (var item in tab)
            {
                var screenMenuItem = new ToolStripMenuItem();
                screenMenuItem.Tag = item.Value.Item2;
                // Both opening the submenu and hovering an entry call ShowHighLightOverScreen, so
                // the overlay follows the pointer across the entries.
                screenMenuItem.DropDownOpened += RootMenuItem_DropDownOpened;
                screenMenuItem.MouseEnter += RootMenuItem_MouseEnter;
                screenMenuItem.Click += ScreenMenuItem_Click;
                screenMenuItem.Text = item.Value.Item1;

                showAtMenuMenuItem.DropDownItems.Add(screenMenuItem);
            }
            #endregion

            // Edit and Delete are appended after the screen submenu, so view menus and group menus
            // end with the same two items.
            ShowFavoriteContextMenu(favoriteViewSelected);

            // The location comes from the tree's mouse event, so the menu is placed relative to
            // _hierarchyControl.
            _favoriteContextMenu.Show(_hierarchyControl, location);
        }

        /// <summary>
        /// Used for items that resolve to a favorite but are not views, which means groups. No
        /// overlay is created here; the Closed handler still closes any overlay left from an
        /// earlier view menu.
        /// </summary>
        private void ShowFavoriteGroupContextMenu(Point location, FavoriteViewModel favoriteViewSelected)
        {
            _favoriteContextMenu.Items.Clear();

            var addFavoriteViewMenu = new ToolStripMenuItem();
            addFavoriteViewMenu.Text = StringResources.Find("ADD_FAVORITE_VIEW");
            addFavoriteViewMenu.Click += AddFavoriteViewMenuItemContextMenu_Click;
            _favoriteContextMenu.Items.Add(addFavoriteViewMenu);

            var addFavoriteViewGroupMenu = new ToolStripMenuItem();
            addFavoriteViewGroupMenu.Text = StringResources.Find("ADD_FAVORITE_VIEW_GROUP");
            addFavoriteViewGroupMenu.Click += AddGroupFavoriteViewMenuItemContextMenu_Click;
            _favoriteContextMenu.Items.Add(addFavoriteViewGroupMenu);

            ShowFavoriteContextMenu(favoriteViewSelected);

            _favoriteContextMenu.Show(_hierarchyControl, location);
        }

        private void AddGroupFavoriteViewMenuItemContextMenu_Click(object sender, EventArgs e)
        {
            bool isPrivate;
            // The parent comes from the control's SelectedRightItem, not from SelectedItem as on
            // the toolbar path. The new group then goes under that item, mapped the same way as in
            // GetSelectedFavoriteId.
            Guid parentId = GetSelectedFavoriteId(_hierarchyControl.SelectedRightItem, out isPrivate);
            AddFavoriteViewGroup(parentId, isPrivate);
        }

        private void AddFavoriteViewMenuItemContextMenu_Click(object sender, EventArgs e)
        {
            bool isPrivate;
            Guid parentId = GetSelectedFavoriteId(_hierarchyControl.SelectedRightItem, out isPrivate);
            AddFavoriteView(parentId, isPrivate);
        }

        private void ShowFavoriteContextMenu(FavoriteViewModel favoriteViewSelected)
        {
            var editMenuItem = new ToolStripMenuItem();
            editMenuItem.Text = StringResources.Find("EDIT");
            // The default view can be neither edited nor deleted, the same rule
            // GetIsEnableToolBarIcon applies to the toolbar.
            editMenuItem.Enabled = !favoriteViewSelected.IsDefault;
            editMenuItem.Click += EditMenuItemContextMenu_Click;
            _favoriteContextMenu.Items.Add(editMenuItem);

            var deleteMenuItem = new ToolStripMenuItem();
            deleteMenuItem.Text = StringResources.Find("DELETE");
            deleteMenuItem.Enabled = !favoriteViewSelected.IsDefault;
            deleteMenuItem.Click += DeleteMenuItemContextMenu_Click;
            _favoriteContextMenu.Items.Add(deleteMenuItem);
        }

        private void _favoriteContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (_highLightOverScreenWindown != null)
            {
                _highLightOverScreenWindown.Close();
            }
        }

        private void EditMenuItemContextMenu_Click(object sender, EventArgs e)
        {
            // The menu can be reached without a resolved favorite only if the field was never set,
            // in which case nothing happens.
            if (_favoriteContextMenuSelected == null)
            {
                return;
            }
            EditFavoriteView(_favoriteContextMenuSelected);
        }

        private void DeleteMenuItemContextMenu_Click(object sender, EventArgs e)
        {
            if (_favoriteContextMenuSelected == null)
            {
                return;
            }
            DeleteFavoriteView(_favoriteContextMenuSelected);
        }

        private void RootMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            var rootMenuItem = sender as ToolStripMenuItem;
            if (rootMenuItem == null)
            {
                return;
            }

            ShowHighLightOverScreen(rootMenuItem);
        }

        private void RootMenuItem_MouseEnter(object sender, EventArgs e)
        {
            var rootMenuItem = sender as ToolStripMenuItem;
            if (rootMenuItem == null)
            {
                return;
            }

            ShowHighLightOverScreen(rootMenuItem);
        }

        private void ShowHighLightOverScreen(ToolStripMenuItem menuItem)
        {
            // The overlay is hidden first, so moving between entries never leaves the old screen
            // marked. An entry without a screen, or for the screen the app is on, ends with no
            // overlay shown.
            _highLightOverScreenWindown.HideCustom();

            var screen = menuItem.Tag as Screen;
            if (screen == null)
            {
                return;
            }

            // The main form's screen is compared by Bounds, so no overlay is drawn on the screen
            // the user is already looking at.
            var currentScreen = Screen.FromControl(Global.mainForm.FormControl);
            if (currentScreen != null && currentScreen.Bounds == screen.Bounds)
            {
                return;
            }

            _highLightOverScreenWindown.ShowOnScreen(screen, menuItem.Text);
        }

        private void ScreenMenuItem_Click(object sender, EventArgs e)
        {
            var screenMenuItem = sender as ToolStripMenuItem;
            var screen = screenMenuItem.Tag as Screen;
            if (screen == null)
            {
                return;
            }
            // Sends the favorite captured when the menu opened to the chosen screen, not the item
            // currently selected in the tree.
            MultiScreenViewUserControl.ShowAtScreen(_favoriteContextMenuSelected, screen);
        }

        private void AssignEventHandle()
        {
            // The Load handler is added here, so the host gets the content height once the control
            // has loaded, on top of the report made during the first fill.
            _hierarchyControl.ContentChanged += _hierarchyControl_ContentChanged;
            _hierarchyControl.ShowContextMenuStrip += _hierarchyControl_ShowContextMenuStrip;
            addFavoriteViewButton.Click += AddFavoriteViewButton_Click;
            addFavoriteViewGroupButton.Click += AddFavoriteViewGroupButton_Click;
            editFavoriteViewButton.Click += EditFavoriteViewButton_Click;
            deleteFavoriteViewButton.Click += DeleteFavoriteViewButton_Click;
            searchTextBox.KeyDown += SearchTextBox_KeyDown;
            Load += FavoriteViewUserControl_Load;
        }

        private void _hierarchyControl_ShowContextMenuStrip(object sender, MouseEventArgs e)
        {
            // The sender is the HierarchyItem that was clicked. The Private and Share roots never
            // get a Tag, so right-clicking them shows no menu.
            var favoriteItem = sender as HierarchyItem;
            if (favoriteItem == null || favoriteItem.Tag == null)
            {
                return;
            }

            var favoriteViewSelected = FavoriteViewViewModel.Instance.FindFavoriteViewById(favoriteItem.Tag.ToString());
            if (favoriteViewSelected == null)
            {
                return;
            }

            _favoriteContextMenuSelected = favoriteViewSelected;
            // View items get the screen submenu; every other resolved item gets the add view and
            // add group entries. Both kinds also get Edit and Delete.
            if (favoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                ShowFavoriteViewContextMenu(e.Location, favoriteViewSelected);
            }
            else
            {
                ShowFavoriteGroupContextMenu(e.Location, favoriteViewSelected);
            }
        }

        private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Search runs only on Enter and uses the trimmed text, passing the VIEW type value
                // as the second argument. Items built with AllowSearch false, which are the two
                // roots and the default view, are marked in ShowFavoriteViews.
                _hierarchyControl.SearchData(searchTextBox.Text.Trim(), (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW);
            }
        }

        private void FavoriteViewUserControl_Load(object sender, EventArgs e)
        {
            // Reports the height again once the control is loaded, so the host can size it.
            OnContentChanged();
        }

        private void _hierarchyControl_ContentChanged(object sender, int e)
        {
            // Any content change inside the tree is passed on to the host with the new total
            // height.
            OnContentChanged();
        }

        /// <summary>
        /// After the modal dialog returns, AddNewFavoriteView decides whether
        /// userControl.FavoriteViewModel is stored. Only when it returns true is a five-second
        /// notification shown and the tree rebuilt with the new view selected.
        /// </summary>
        private void AddFavoriteView(Guid parentId, bool isPrivate)
        {
            var userControl = new AddFavoriteViewUserControl(null, parentId, isPrivate);
            var form = new DialogForm(userControl, "SAVE", true, false);
            form.ShowDialog();

            if (FavoriteViewViewModel.Instance.AddNewFavoriteView(userControl.FavoriteViewModel))
            {
                Notification.Success(StringResources.Find("CREATE_FAVORITE_VIEW_SUCCESSFULLY", userControl.FavoriteViewModel.Name), 5000);
                ShowFavoriteViews(userControl.FavoriteViewModel.Id);
            }

            // The form is disposed only after the user control's FavoriteViewModel has been read.
            form.Dispose();
        }

        private void AddFavoriteViewButton_Click(object sender, EventArgs e)
        {
            bool isPrivate;
            // The toolbar path takes the parent from the current selection. The Private root gives
            // (Guid.Empty, true) and the Share root gives (Guid.Empty, false), so a new entry
            // lands at the top level of that branch.
            Guid parentId = GetSelectedFavoriteId(out isPrivate);
            AddFavoriteView(parentId, isPrivate);
        }

        private void AddFavoriteViewGroup(Guid parentId, bool isPrivate)
        {
            // Groups are built with FavoriteViewInfoUserControl and the GROUP type and are stored
            // through SaveFavoriteView, whose isNew flag picks the create or update message.
            var userControl = new FavoriteViewInfoUserControl(parentId, isPrivate, FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP);
            var form = new DialogForm(userControl, "SAVE", true, false);
            form.ShowDialog();

            bool isNew;
            if (FavoriteViewViewModel.Instance.SaveFavoriteView(userControl.FavoriteViewModel, out isNew, false))
            {
                Notification.Success(StringResources.Find(isNew ? "CREATE_FAVORITE_VIEW_GROUP_SUCCESSFULLY" : "UPDATE_FAVORITE_VIEW_GROUP_SUCCESSFULLY", userControl.FavoriteViewModel.Name), 5000);
                ShowFavoriteViews(userControl.FavoriteViewModel.Id);
            }

            form.Dispose();
        }

        private void AddFavoriteViewGroupButton_Click(object sender, EventArgs e)
        {
            bool isPrivate;
            Guid parentId = GetSelectedFavoriteId(out isPrivate);
            AddFavoriteViewGroup(parentId, isPrivate);
        }

        private void EditFavoriteView(FavoriteViewModel favoriteView)
        {
            if (favoriteView == null)
            {
                return;
            }

            // On success only the node's text is changed instead of rebuilding the tree, so
            // expansion and selection stay as they were.
            var userControl = new FavoriteViewInfoUserControl(favoriteView);
            var form = new DialogForm(userControl, "SAVE", true, false);
            form.ShowDialog();

            bool isNew;
            if (FavoriteViewViewModel.Instance.SaveFavoriteView(userControl.FavoriteViewModel, out isNew, false))
            {
                // The message key follows the type of the original favoriteView, not the edited
                // copy.
                Notification.Success(StringResources.Find(favoriteView.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "UPDATE_FAVORITE_VIEW_SUCCESSFULLY" : "UPDATE_FAVORITE_VIEW_GROUP_SUCCESSFULLY", userControl.FavoriteViewModel.Name), 5000);
                //change item text trong hierarchy
                _hierarchyControl.UpdateItemTextByTag(userControl.FavoriteViewModel.Id.ToString(), userControl.FavoriteViewModel.Name);
            }

            form.Dispose();
        }

        private void EditFavoriteViewButton_Click(object sender, EventArgs e)
        {
            var favoriteView = GetSelectedFavoriteView();
            EditFavoriteView(favoriteView);
        }

        private void DeleteFavoriteView(FavoriteViewModel favoriteView)
        {
            if (favoriteView == null)
            {
                return;
            }

            // The dialog offers Yes, No and Cancel; only Yes deletes, and No and Cancel both leave
            // everything unchanged.
            var dr = MessageBox.Show(StringResources.Find(favoriteView.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "DELETE_FAVORITE_VIEW_CONFIRM" : "DELETE_FAVORITE_VIEW_GROUP_CONFIRM", favoriteView.Name), StringResources.Find("INFOMATION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                // On success the tree is rebuilt with Guid.Empty, so SelectedToFavorite falls back
                // on the default view instead of the deleted one.
                if (FavoriteViewViewModel.Instance.DeleteFavoriteView(favoriteView))
                {
                    Notification.Success(StringResources.Find(favoriteView.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW ? "DELETE_FAVORITE_VIEW_SUCCESSFULLY" : "DELETE_FAVORITE_VIEW_GROUP_SUCCESSFULLY", favoriteView.Name), 5000);

                    //load lại source list và set selected
                    ShowFavoriteViews(Guid.Empty);
                }
            }
        }

        private void DeleteFavoriteViewButton_Click(object sender, EventArgs e)
        {
            var favoriteView = GetSelectedFavoriteView();
            DeleteFavoriteView(favoriteView);
        }

        /// <summary>
        /// Returns null when nothing is selected, when a root is selected, or when the id is not in
        /// the model. The edit and delete methods return early on null.
        /// </summary>
        private FavoriteViewModel GetSelectedFavoriteView()
        {
            bool isPrivate;
            var favoriteViewId = GetSelectedFavoriteId(out isPrivate);
            if (favoriteViewId == Guid.Empty)
            {
                return null;
            }

            return FavoriteViewViewModel.Instance.FindFavoriteViewById(favoriteViewId.ToString());
        }

        /// <summary>
        /// Public form that drops the privacy flag and returns only the id of the current
        /// selection.
        /// </summary>
        public Guid GetSelectedFavoriteId()
        {
            bool isPrivate;
            return GetSelectedFavoriteId(out isPrivate);
        }

        /// <summary>
        /// Maps the selected tree item to an id and a privacy flag for use as a parent. Nothing
        /// selected or the Private root gives (Guid.Empty, true), and the Share root gives
        /// (Guid.Empty, false). A group or view gives its own Id and IsPrivate. Guid.Empty
        /// therefore means the top level.
        /// </summary>
        private Guid GetSelectedFavoriteId(out bool isPrivate)
        {
            isPrivate = true;
            var selectedFavoriteItem = _hierarchyControl.SelectedItem;
            if (selectedFavoriteItem == null)
            {
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE)
            {
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE)
            {
                isPrivate = false;
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP ||
                selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                // Matches by comparing strings, because ShowFavoriteViews stores Id.ToString() in
                // each item's Tag.
                var favoriteView = FavoriteViewViewModel.Instance.FavoriteViews.Find(x => x.Id.ToString() == selectedFavoriteItem.Tag.ToString());
                if (favoriteView == null)
                {
                    return Guid.Empty;
                }

                isPrivate = favoriteView.IsPrivate;
                return favoriteView.Id;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Same mapping as the overload above, but for an explicit item such as the right-clicked
        /// one instead of the current selection.
        /// </summary>
        private Guid GetSelectedFavoriteId(HierarchyItem selectedFavoriteItem, out bool isPrivate)
        {
            isPrivate = true;
            if (selectedFavoriteItem == null)
            {
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE)
            {
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE)
            {
                isPrivate = false;
                return Guid.Empty;
            }

            if (selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP ||
                selectedFavoriteItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                var favoriteView = FavoriteViewViewModel.Instance.FavoriteViews.Find(x => x.Id.ToString() == selectedFavoriteItem.Tag.ToString());
                if (favoriteView == null)
                {
                    return Guid.Empty;
                }

                isPrivate = favoriteView.IsPrivate;
                return favoriteView.Id;
            }

            return Guid.Empty;
        }

        private void _hierarchyControl_SelectionChanged(object sender, System.EventArgs e)
        {
            // The toolbar state is updated before the main view so the buttons match the new item
            // even when the view update returns early.
            var selectedItem = (sender as HierarchyControl).SelectedItem;
            UpdateEnableToolbarIcon(selectedItem);

            UpdateWhenViewChanged(selectedItem);
        }

        private void UpdateWhenViewChanged(HierarchyItem selectedItem)
        {
            // Only view items change what is displayed; selecting a group or a root leaves the
            // stored setting and the main view untouched.
            if (selectedItem == null || selectedItem.Type != (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                return;
            }

            var favoriteView = FavoriteViewViewModel.Instance.FindFavoriteViewById(selectedItem.Tag.ToString());
            if (favoriteView == null)
            {
                return;
            }

            //update setting
            AppSettingViewModel.Instance.Setting.SelectedFavoriteId = favoriteView.Id;
            ALPRViewModel.Instance.CloseMultiScreenView(favoriteView);

            // refresh media
            if (ALPRViewModel.Instance.GetViewUserControl() != null)
            {
                // The main view user control may not exist yet, so it is checked before being told
                // about the new view.
                ALPRViewModel.Instance.GetViewUserControl().UpdateFavoriteView(favoriteView);
            }
        }

        private void UpdateEnableToolbarIcon(HierarchyItem selectedItem)
        {
            #region get enable toolbar
            bool enableAddView, enableAddGroup, enableEdit, enableDelete;
            GetIsEnableToolBarIcon(selectedItem, out enableAddView, out enableAddGroup, out enableEdit, out enableDelete);
            #endregion

            #region update toolbar
            addFavoriteViewButton.Enabled = enableAddView;
            addFavoriteViewGroupButton.Enabled = enableAddGroup;
            editFavoriteViewButton.Enabled = enableEdit;
            deleteFavoriteViewButton.Enabled = enableDelete;
            #endregion
        }

        /// <summary>
        /// Enable table: no item or an unknown type turns all four off. The Private and Share roots
        /// allow only the two add buttons, and a group allows all four. A view allows no adds, and
        /// edit and delete only when it is found and is not the default view.
        /// </summary>
        private void GetIsEnableToolBarIcon(HierarchyItem selectedItem, out bool enableAddView, out bool enableAddGroup, out bool enableEdit, out bool enableDelete)
        {
            enableAddView = false;
            enableAddGroup = false;
            enableEdit = false;
            enableDelete = false;

            if (selectedItem == null)
            {
                return;
            }

            //private or shared
            if (selectedItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE ||
                selectedItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE)
            {
                enableAddView = true;
                enableAddGroup = true;
                enableEdit = false;
                enableDelete = false;

                return;
            }

            //group
            if (selectedItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP)
            {
                enableAddView = true;
                enableAddGroup = true;
                enableEdit = true;
                enableDelete = true;
                return;
            }

            //view
            if (selectedItem.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                var favoriteView = FavoriteViewViewModel.Instance.FindFavoriteViewById(selectedItem.Tag.ToString());
                enableAddView = false;
                enableAddGroup = false;
                enableEdit = favoriteView != null && !favoriteView.IsDefault;
                enableDelete = favoriteView != null && !favoriteView.IsDefault;
            }
        }

        public void ShowFavoriteViews()
        {
            // Rebuilds the tree and reselects the id stored in the app settings.
            ShowFavoriteViews(AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
        }

        /// <summary>
        /// Rebuilds the whole tree. It saves which items are expanded, clears the tree, re-adds the
        /// two roots, adds top-level entries in one pass and children in a second, restores
        /// expansion, reports the height and then selects an item.
        /// </summary>
        private void ShowFavoriteViews(Guid selectedFavoriteId)
        {
            //luu trang thai of trettview
            var tmpExpanedData = _hierarchyControl.GetExpanedItems();

            _hierarchyControl.ClearAll();

            #region create 2 default item private or public
            var defaultPrivateItem = new HierarchyItem();
            defaultPrivateItem.Text = StringResources.Find("PRIVATE");
            defaultPrivateItem.Type = (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.PRIVATE;
            defaultPrivateItem.Icon = StyleManager.CurrentStyle.HierarchyFolderIcon;
            defaultPrivateItem.AllowSearch = false;
            _hierarchyControl.AddItem(defaultPrivateItem);

            var defaultPublicItem = new HierarchyItem();
            defaultPublicItem.Text = StringResources.Find("SHARE");
            defaultPublicItem.Icon = StyleManager.CurrentStyle.HierarchyFolderIcon;
            defaultPublicItem.Type = (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE;
            defaultPublicItem.AllowSearch = false;
            _hierarchyControl.AddItem(defaultPublicItem);
            #endregion

            #region create fistfavoriteview and favoriteview
            var favoriteViews = FavoriteViewViewModel.Instance.FavoriteViews;

            // An entry is shown if it is the default view, if it is shared, or if it is private
            // and owned by the current user; another user's private view is skipped.
            foreach (var favoriteView in favoriteViews)
            {
                //neu la default or no default but public or no default and private but belong to current user
                if (favoriteView.IsDefault || !favoriteView.IsPrivate || favoriteView.UserId == LoginViewModel.Instance.CurrentUserLogin.Id)
                {
                    //if top folder
                    if (favoriteView.ParentId == Guid.Empty)
                    {
                        var hierachyItem = new HierarchyItem();
                        hierachyItem.Text = favoriteView.Name;
                        if (favoriteView.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP)
                        {
                            hierachyItem.Icon = StyleManager.CurrentStyle.HierarchyFolderIcon;
                        }
                        else
                        {
                            hierachyItem.IconText = favoriteView.GetIconText();
                        }
                        hierachyItem.Type = (int)favoriteView.Type;
                        hierachyItem.Tag = favoriteView.Id.ToString();
                        // Only top-level items set AllowSearch, and it is false just for the
                        // default view. Child items keep whatever HierarchyItem's own default is.
                        hierachyItem.AllowSearch = !favoriteView.IsDefault;

                        // A top-level entry hangs under the Private or Share root according to
                        // IsPrivate.
                        _hierarchyControl.AddItem(hierachyItem, (favoriteView.IsPrivate ? defaultPrivateItem : defaultPublicItem));
                    }
                }
            }

            // The parent lookup only sees items already in the tree, meaning all top-level entries
            // and children placed earlier in this pass. For example, if child C comes before its
            // group G in the list, C is placed under a root because G is not in the tree yet; the
            // same happens when G was filtered out.
            foreach (var favoriteView in favoriteViews)
            {
                if (favoriteView.IsDefault || !favoriteView.IsPrivate || favoriteView.UserId == LoginViewModel.Instance.CurrentUserLogin.Id)
                {
                    if (favoriteView.ParentId != Guid.Empty)
                    {
                        var hierachyItem = new HierarchyItem();
                        hierachyItem.Text = favoriteView.Name;
                        if (favoriteView.Type == FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP)
                        {
                            hierachyItem.Icon = StyleManager.CurrentStyle.HierarchyFolderIcon;
                        }
                        else
                        {
                            hierachyItem.IconText = favoriteView.GetIconText();
                        }
                        hierachyItem.Type = (int)favoriteView.Type;
                        hierachyItem.Tag = favoriteView.Id.ToString();

                        var parentHierachyItem = _hierarchyControl.FindHierarchyItemByTag(favoriteView.ParentId.ToString());
                        if (parentHierachyItem == null)
                        {
                            _hierarchyControl.AddItem(hierachyItem, (favoriteView.IsPrivate ? defaultPrivateItem : defaultPublicItem));
                        }
                        else
                        {
                            _hierarchyControl.AddItem(hierachyItem, parentHierachyItem);
                        }
                    }
                }
            }
            #endregion

            //tra lai trang thai cu
            _hierarchyControl.SetExpanedItems(tmpExpanedData);

            // The host gets the new height before the selection is made.
            OnContentChanged();

            SelectedToFavorite(selectedFavoriteId);
        }

        /// <summary>
        /// Keeps the requested id only if it exists both in the model and in the tree; otherwise it
        /// uses the default view. For example, the id of another user's private view is in the list
        /// but not in the tree, so the default view is selected instead.
        /// </summary>
        private void SelectedToFavorite(Guid selectedFavoriteId)
        {
            FavoriteViewModel favoriteView = null;
            if (selectedFavoriteId != Guid.Empty)
            {
                favoriteView = FavoriteViewViewModel.Instance.FavoriteViews.Find(x => x.Id == selectedFavoriteId);
            }

            if (favoriteView == null || _hierarchyControl.FindHierarchyItemByTag(selectedFavoriteId.ToString()) == null)
            {
                favoriteView = FavoriteViewViewModel.Instance.FavoriteViews.Find(x => x.IsDefault);
            }

            // The chosen item is selected and then expanded, both by the Id string used as its
            // Tag.
            _hierarchyControl.SetSelectedItem(favoriteView.Id.ToString());
            _hierarchyControl.Expand(favoriteView.Id.ToString());
        }

        private void MakeDefaultFavoriteView()
        {
            // A new default view is created only when no favorite has IsDefault set, so repeated
            // calls add at most one.
            var defaultFavoriteView = FavoriteViewViewModel.Instance.FavoriteViews.Find(x => x.IsDefault);
            if (defaultFavoriteView != null)
            {
                return;
            }

            // The new default is a private VIEW with a fresh Guid and the localized name. No
            // ParentId is set here, and AddNewFavoriteView decides whether it is stored.
            defaultFavoriteView = new FavoriteViewModel();
            defaultFavoriteView.Id = Guid.NewGuid();
            defaultFavoriteView.IsPrivate = true;
            defaultFavoriteView.IsDefault = true;
            defaultFavoriteView.Type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW;
            defaultFavoriteView.Name = StringResources.Find("DEFAULT");

            FavoriteViewViewModel.Instance.AddNewFavoriteView(defaultFavoriteView);
        }

        /// <summary>
        /// Applies only when the id stored in the settings resolves to a VIEW; groups and missing
        /// ids are ignored.
        /// </summary>
        public void UpdateDivision(DIVISION_ENUM division)
        {
            var selectedFavoriteView = FavoriteViewViewModel.Instance.FindFavoriteViewById(AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
            if (selectedFavoriteView == null || selectedFavoriteView.Type != FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                return;
            }

            // Sets the new division on the stored view and saves it, passing true as the third
            // argument where the dialogs pass false.
            selectedFavoriteView.Division = division;

            bool isNew;
            FavoriteViewViewModel.Instance.SaveFavoriteView(selectedFavoriteView, out isNew, true);

            //update toolbar icon
            ALPRViewModel.Instance.GetViewUserControl().UpdateFavoriteView(selectedFavoriteView);
            // The node's icon text is refreshed from GetIconText after the division change, so the
            // tree shows the new layout without a rebuild.
            _hierarchyControl.UpdateIconTextByTag(selectedFavoriteView.Id.ToString(), selectedFavoriteView.GetIconText());
        }

        /// <summary>
        /// Stores the cameras now shown (channel index => camera id) in the selected view; channels
        /// not in the map are cleared.
        /// </summary>
        public void UpdateChannelCameras(Dictionary<int, int> channelCameras)
        {
            var selectedFavoriteView = FavoriteViewViewModel.Instance.FindFavoriteViewById(AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
            if (channelCameras == null || selectedFavoriteView == null || selectedFavoriteView.Type != FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                return;
            }

            bool isChanged = false;
            // The keys are copied into a new list so the loop does not enumerate Cameras directly
            // while UpdateCamera runs on it. For example, with Cameras {0:5, 1:7} and a map of
            // {1:9}, channel 0 is set to -1 and channel 1 to 9.
            foreach (int channelIndex in new List<int>(selectedFavoriteView.Cameras.Keys))
            {
                if (!channelCameras.ContainsKey(channelIndex))
                {
                    isChanged |= selectedFavoriteView.UpdateCamera(channelIndex, -1);
                }
            }
            foreach (KeyValuePair<int, int> channelCamera in channelCameras)
            {
                isChanged |= selectedFavoriteView.UpdateCamera(channelCamera.Key, channelCamera.Value);
            }
            // Each UpdateCamera result is OR-ed into isChanged, so the config is saved once, and
            // only when at least one call reported a change.
            if (isChanged)
            {
                FavoriteViewViewModel.Instance.SaveFavoriteViewsConfig();
            }
        }

        public void UpdateCamera(ChannelCameraEventArgs args, bool isAddCamera)
        {
            // Channel index -1 is ignored here because it does not name a channel.
            if (args == null || args.channel.ChannelIndex == -1)
            {
                return;
            }

            var selectedFavoriteView = FavoriteViewViewModel.Instance.FindFavoriteViewById(AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
            if (selectedFavoriteView == null || selectedFavoriteView.Type != FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW)
            {
                return;
            }

            // Removing a camera writes -1, the same value UpdateChannelCameras writes for cleared
            // channels. The config is saved only when UpdateCamera reports a change.
            if (selectedFavoriteView.UpdateCamera(args.channel.ChannelIndex, isAddCamera ? args.camera.Id : -1))
            {
                FavoriteViewViewModel.Instance.SaveFavoriteViewsConfig();
            }
        }

        /// <summary>
        /// The setter does nothing; the title always comes from the string resources.
        /// </summary>
        public string Title
        {
            get
            {
                return StringResources.Find("FAVORITE_VIEW");
            }
            set { }
        }

        /// <summary>
        /// The setter does nothing; the icon always comes from the current style.
        /// </summary>
        public Image Icon
        {
            get
            {
                return StyleManager.CurrentStyle.HierarchyTitleFavoriteViewIcon;
            }
            set { }
        }

        /// <summary>
        /// Always reports false, and any value assigned to it is ignored.
        /// </summary>
        public bool IsCollapse
        {
            get
            {
                return false;
            }
            set { }
        }

        public event EventHandler<int> ContentChanged;
        /// <summary>
        /// Sends the current total height to subscribers; it does nothing when there are none.
        /// </summary>
        private void OnContentChanged()
        {
            ContentChanged?.Invoke(this, GetContentHeight());
        }

        public int GetContentHeight()
        {
            // The tree's height plus the toolbar's height, which is 32 in the designer layout.
            return _hierarchyControl.GetHeight() + toolBarPanel.Height;
        }

        /// <summary>
        /// Returns this control so callers can place it in their own layout.
        /// </summary>
        public Control GetThis()
        {
            return this;
        }
    }
}
