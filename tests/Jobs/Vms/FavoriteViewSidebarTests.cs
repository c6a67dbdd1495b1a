/*
 * Drives the live view's favourite-view sidebar the way a user would, then checks both the tree on
 * screen and the favourite views saved on disk after each step. Sidebar opens the live view and
 * returns the sidebar, its tree and the main grid. Both tests share one running program with the
 * rest of the "Program" collection. Dialogs and message boxes are answered by arming a SettingsKit
 * helper before the click that opens them, because the dialog is modal and the click returns only
 * once it is answered. Each test removes what it added in a finally block, so the saved
 * configuration stays usable for the tests that follow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Jobs.Live;
using Tests.Jobs.Settings;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Vms
{
    /// <summary>
    /// Favourite views through the live view's favourite-view sidebar, which only a VMS licence
    /// builds: groups and views made, edited, searched and deleted from its toolbar, a view opened
    /// in the main grid and kept in sync with its channels, and a view shown on a screen from the
    /// right-click menu and restored there at start-up.
    /// </summary>
    [Trait("Licence", "VMS")]
    [Collection("Program")]
    public class FavoriteViewSidebarTests
    {
        /// <summary>
        /// The shared program; its MainForm holds the live view the sidebar is taken from.
        /// </summary>
        private readonly ProgramFixture _program;

        public FavoriteViewSidebarTests(ProgramFixture program)
        {
            _program = program;
        }

        private static List<FavoriteViewModel> Saved()
        {
            // Reads the saved favourite views back from the local configuration file. A null
            // result becomes an empty list, so Single and DoesNotContain still work when nothing
            // is saved.
            return LocalConfigurationHelper.LoadConfigurationData<List<FavoriteViewModel>>(LocalConfigurationHelper.FavoriteViewConfigFileName, false) ?? new List<FavoriteViewModel>();
        }

        private static IEnumerable<HierarchyItem> All(IEnumerable<HierarchyItem> items)
        {
            // Flattens the tree depth-first, each item followed by all its descendants. For
            // example, a group holding two views yields the group, then view, then view. This lets
            // a check cover nested items, not just the top level.
            return items.SelectMany(x => new[] { x }.Concat(All(x.GetSubItems())));
        }

        private FavoriteViewUserControl Sidebar(out HierarchyControl tree, out ViewUserControl grid)
        {
            // Opening the live view first makes MainContent the ALPR view, so the cast on the next
            // line holds.
            ALPRViewModel.Instance.Open();
            var live = (ALPRViewUserControl)_program.MainForm.MainContent;
            var sidebar = Assert.IsType<FavoriteViewUserControl>(live.FavoriteUserControl);
            // The tree is a private field of the sidebar, reached by reflection through
            // LiveCameras.Field.
            tree = LiveCameras.Field<HierarchyControl>(sidebar, "_hierarchyControl");
            grid = live.ViewUserControl;
            return sidebar;
        }

        [Fact]
        public void GroupsAndViewsAreMadeSearchedOpenedInTheGridEditedAndDeletedFromTheSidebar()
        {
            HierarchyControl tree;
            ViewUserControl grid;
            FavoriteViewUserControl sidebar = Sidebar(out tree, out grid);
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera gate = cameras.Add("gate");
                // The sidebar made the default view at start-up; it cannot be edited or deleted.
                FavoriteViewModel defaultView = Saved().Single(x => x.IsDefault);
                // Tree items are tagged with the view id as a string, so selection and the Tag
                // asserts use Id.ToString().
                tree.SetSelectedItem((object)defaultView.Id.ToString());
                // With the default view selected, the delete button is disabled.
                Assert.False(SettingsKit.Find<Control>(sidebar, "deleteFavoriteViewButton").Enabled);

                // Another user's private view is kept but not listed.
                var foreign = new FavoriteViewModel { Id = Guid.NewGuid(), Name = "foreign doors", Type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW, IsPrivate = true, UserId = LoginViewModel.Instance.CurrentUserLogin.Id + 100 };
                Assert.True(FavoriteViewViewModel.Instance.AddNewFavoriteView(foreign));
                // The foreign view goes into the shared saved configuration, so it is deleted in
                // finally even when an assertion fails.
                try
                {
                    // A shared group, and a 9-channel view in it picked from the division box.
                    tree.SetSelectedItem(tree.Items.Single(x => x.Type == (int)FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.SHARE));
                    // Armed before the click. The padded name is looked up below as "Gates", which
                    // checks that it is saved trimmed.
                    SettingsKit.AnswerDialog<FavoriteViewInfoUserControl>("favoriteNameTextBox", "  Gates ");
                    SettingsKit.Click(SettingsKit.Find<Control>(sidebar, "addFavoriteViewGroupButton"));
                    FavoriteViewModel group = Saved().Single(x => x.Name == "Gates");
                    Assert.Equal(group.Id.ToString(), tree.SelectedItem.Tag);

                    SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<AddFavoriteViewUserControl>(f) != null, f =>
                    {
                        var add = SettingsKit.Find<AddFavoriteViewUserControl>(f);
                        SettingsKit.Find<Control>(add, "favoriteNameTextBox").Text = "Doors";
                        SettingsKit.Click(LiveCameras.Field<DivisionButton>(add, "_divisionButton"));
                        var box = Application.OpenForms.OfType<DivisionBoxForm>().Single();
                        // The filter on a null DivisionText leaves exactly one 9-channel button
                        // for Single to find.
                        SettingsKit.Click(SettingsKit.Find<FlowLayoutPanel>(box).Controls.OfType<DivisionButton>().Single(b => b.Division == DIVISION_ENUM.DIVISION_9 && b.DivisionText == null));
                        ((DialogForm)f).SaveClick();
                    });
                    SettingsKit.Click(SettingsKit.Find<Control>(sidebar, "addFavoriteViewButton"));
                    FavoriteViewModel view = Saved().Single(x => x.Name == "Doors");
                    // The view lands under the group that was selected when the add button was
                    // pressed.
                    Assert.Equal(group.Id, view.ParentId);
                    Assert.False(view.IsPrivate);
                    // A shared view is saved with UserId -1.
                    Assert.Equal(-1, view.UserId);
                    Assert.Equal(DIVISION_ENUM.DIVISION_9, view.Division);
                    // The foreign view is in the saved list but nowhere in the tree, nested or
                    // not.
                    Assert.DoesNotContain(All(tree.Items), x => x.Text == foreign.Name);

                    // The new view is selected and shown in the main grid; a camera dropped in
                    // it and removed again is written to the view.
                    Assert.Equal(view.Id, AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
                    // Nine channels, matching DIVISION_9.
                    Assert.Equal(9, grid.Channels.Count);
                    // Calls the drop handler directly by reflection, with a DataObject carrying
                    // the camera dropped on channel index 2. The saved Cameras entry at key 2 then
                    // holds its id.
                    LiveCameras.Call(grid.Channels[2], "_cameraContainerPanel_DragDrop", grid.Channels[2], new DragEventArgs(new DataObject(gate), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    Assert.Equal(gate.Id, Saved().Single(x => x.Id == view.Id).Cameras[2]);

                    // Back on the default view, then the search (an exact name selects its view)
                    // opens the view again with its camera.
                    tree.SetSelectedItem((object)defaultView.Id.ToString());
                    // Switching to the default view takes the camera off the grid.
                    Assert.False(grid.HasCamera(gate.Id));
                    // The padded, lower-case text still selects "Doors", so the search trims and
                    // ignores case for an exact name.
                    SettingsKit.Find<Control>(sidebar, "searchTextBox").Text = " doors ";
                    LiveCameras.Call(sidebar, "SearchTextBox_KeyDown", sidebar, new KeyEventArgs(Keys.Enter));
                    Assert.Equal(view.Id.ToString(), tree.SelectedItem.Tag);
                    // Pumps the message loop, for up to the 5 s default, until the grid shows the
                    // view again.
                    Assert.True(ProgramFixture.Pump(() => grid.Channels.Count == 9 && grid.Channels[2].CameraId == gate.Id));
                    grid.RemoveCameraFromChannel(gate.Id);
                    // Removing the camera from the grid drops its entry from the saved view
                    // entirely, leaving Cameras empty.
                    Assert.Empty(Saved().Single(x => x.Id == view.Id).Cameras);

                    // The view renamed from the toolbar.
                    SettingsKit.AnswerDialog<FavoriteViewInfoUserControl>("favoriteNameTextBox", "Back doors");
                    // The edit button opens the same info dialog used to name the group.
                    SettingsKit.Click(SettingsKit.Find<Control>(sidebar, "editFavoriteViewButton"));
                    Assert.Equal("Back doors", Saved().Single(x => x.Id == view.Id).Name);
                    Assert.Equal("Back doors", tree.SelectedItem.Text);

                    // The group deleted with its view; the default view is shown again.
                    SettingsKit.Find<Control>(sidebar, "searchTextBox").Text = "";
                    // An empty search restores the full tree, so the group can be selected again.
                    LiveCameras.Call(sidebar, "SearchTextBox_KeyDown", sidebar, new KeyEventArgs(Keys.Enter));
                    tree.SetSelectedItem((object)group.Id.ToString());
                    // Delete asks for confirmation, so Yes is armed before the click.
                    SettingsKit.AnswerMessageBox(DialogResult.Yes);
                    SettingsKit.Click(SettingsKit.Find<Control>(sidebar, "deleteFavoriteViewButton"));
                    // Deleting the group also removes the view it holds from the saved list.
                    Assert.DoesNotContain(Saved(), x => x.Id == group.Id || x.Id == view.Id);
                    Assert.Equal(defaultView.Id.ToString(), tree.SelectedItem.Tag);
                    Assert.Equal(defaultView.Id, AppSettingViewModel.Instance.Setting.SelectedFavoriteId);
                }
                finally
                {
                    FavoriteViewViewModel.Instance.DeleteFavoriteView(foreign);
                    // Closes the notifications these steps raised, so they do not linger for later
                    // tests.
                    SettingsKit.TakeNotifications();
                }
            }
        }
        [Fact]
        public void AViewShownOnAScreenFromItsMenuClosesThereWhenOpenedInTheGridAndIsRestoredAtStart()
        {
            HierarchyControl tree;
            ViewUserControl grid;
            FavoriteViewUserControl sidebar = Sidebar(out tree, out grid);
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera yard = cameras.Add("yard");
                // Made directly through the view model with no division set, and with the yard
                // camera in channel 1.
                var view = new FavoriteViewModel { Id = Guid.NewGuid(), Name = "Yard", Type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW, IsPrivate = false };
                view.Cameras[1] = yard.Id;
                Assert.True(FavoriteViewViewModel.Instance.AddNewFavoriteView(view));
                // Reloads the tree so it lists the view just added.
                sidebar.ShowFavoriteViews();
                // The view the grid shows now, selected again later so the main grid leaves the
                // test view.
                Guid shownInGrid = AppSettingViewModel.Instance.Setting.SelectedFavoriteId;
                try
                {
                    // Right-click the view, "Show view at screen", the main screen.
                    LiveCameras.Call(sidebar, "_hierarchyControl_ShowContextMenuStrip", tree.FindHierarchyItemByTag(view.Id.ToString()), new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    // The menu items are read once the handler above has filled the menu.
                    var menu = LiveCameras.Field<ContextMenuStrip>(sidebar, "_favoriteContextMenu");
                    ((ToolStripMenuItem)menu.Items[0]).DropDownItems[0].PerformClick();
                    // Closed so the menu does not stay open after the click.
                    menu.Close();
                    MultiScreenViewUserControl shown = ALPRViewModel.Instance.GetMultiScreenViewUserControls().Single();
                    Assert.Equal(view.Id, shown.FavoriteView.Id);
                    // A view saved without a division shows four channels in its screen window.
                    Assert.True(ProgramFixture.Pump(() => shown.ViewUserControl != null && shown.ViewUserControl.Channels.Count == 4 && shown.ViewUserControl.Channels[1].CameraId == yard.Id));
                    // The chosen screen is saved on the view as the screen's device name.
                    Assert.Equal(Screen.PrimaryScreen.DeviceName, Saved().Single(x => x.Id == view.Id).ScreenName);

                    // Opened in the main grid, the view's window on the other screen closes.
                    tree.SetSelectedItem((object)view.Id.ToString());
                    // Waits until the screen window has closed, then checks that the saved screen
                    // name is cleared.
                    Assert.True(ProgramFixture.Pump(() => ALPRViewModel.Instance.GetMultiScreenViewUserControls().Count == 0));
                    Assert.Null(Saved().Single(x => x.Id == view.Id).ScreenName);
                    Assert.True(ProgramFixture.Pump(() => grid.Channels.Count == 4 && grid.Channels[1].CameraId == yard.Id));

                    // The screen kept from a previous run: the live view shows the view there once
                    // its sidebar has loaded (what it does when it is built at start-up).
                    tree.SetSelectedItem((object)shownInGrid.ToString());
                    // Writes the screen name directly, as a previous run would have left it,
                    // before calling the private start-up routine.
                    FavoriteViewViewModel.Instance.UpdateFavoriteViewScreen(view.Id, Screen.PrimaryScreen.DeviceName);
                    LiveCameras.Call(_program.MainForm.MainContent, "ShowFavoriteViewsAtScreen");
                    Assert.True(ProgramFixture.Pump(() => ALPRViewModel.Instance.GetMultiScreenViewUserControls().Any(x => x.FavoriteView.Id == view.Id), 5000));
                }
                finally
                {
                    // The list is copied first, so the loop does not enumerate a list that closing
                    // windows may change.
                    foreach (var window in ALPRViewModel.Instance.GetMultiScreenViewUserControls().ToArray())
                    {
                        ((Form)window.Dialog).Close();
                    }
                    FavoriteViewViewModel.Instance.DeleteFavoriteView(view);
                    // Reloads the tree so the deleted view is no longer listed.
                    sidebar.ShowFavoriteViews();
                    SettingsKit.TakeNotifications();
                }
            }
        }
    }
}
