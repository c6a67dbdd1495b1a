/*
 * Opens the settings dialog's camera page with two live cameras, switches its tree to the group
 * tab and takes one group through add, edit and delete. Modal dialogs are answered by handlers
 * queued before the click that opens them, AnswerGroupDialog for the group form and
 * AnswerMessageBox for the confirmation. Each step is checked both in the saved group list and in
 * the group HierarchyControl. Buttons are clicked through Control.OnMouseClick by reflection, and
 * private handlers are called by name with LiveCameras.Call; the deleted flag proves the page
 * callback ran to its end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Setting;
using Tests.Jobs.Live;
using Tests.Jobs.Settings;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Vms
{
    /// <summary>
    /// Camera groups on the group tab of the settings dialog's camera page, which only a
    /// VMS licence shows — added with "+", edited from the right-click menu, deleted with "−".
    /// </summary>
    [Trait("Licence", "VMS")]
    [Collection("Program")]
    public class CameraGroupTests
    {
        public CameraGroupTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// Reads the group file from disk and returns an empty list when nothing is stored.
        /// </summary>
        private static List<CameraGroup> Saved()
        {
            return LocalConfigurationHelper.LoadConfigurationData<List<CameraGroup>>(LocalConfigurationHelper.CameraGroupConfigFileName, false) ?? new List<CameraGroup>();
        }

        /// <summary>
        /// OnMouseClick is protected and raises MouseClick, so this reaches buttons that handle
        /// MouseClick rather than Click.
        /// </summary>
        private static void LeftClick(Control button)
        {
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>
        /// Answers the group dialog: the name, and the cameras ticked by id.
        /// </summary>
        private static void AnswerGroupDialog(string name, params int[] cameraIds)
        {
            // The handler fires only for a DialogForm holding a CameraGroupInfoUserControl.
            SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<CameraGroupInfoUserControl>(f) != null, f =>
            {
                var info = SettingsKit.Find<CameraGroupInfoUserControl>(f);
                SettingsKit.Find<Control>(info, "groupNameTextBox").Text = name;
                // Each checkbox's Tag holds a camera id as text. A box is ticked exactly when its
                // id is listed, so editing to south alone also unticks north.
                foreach (SettingCheckBox box in SettingsKit.Find<Control>(info, "cameraListPanel").Controls)
                {
                    box.Checked = cameraIds.Contains(int.Parse(box.Tag.ToString()));
                }
                ((DialogForm)f).SaveClick();
            });
        }

        [Fact]
        public void GroupsAreAddedEditedAndDeletedOnTheGroupTab()
        {
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera north = cameras.Add("north");
                Camera south = cameras.Add("south");
                bool deleted = false;
                // The callback receives the open dialog and its camera page.
                SettingsKit.OnCameraPage(null, (dialog, page) =>
                {
                    var lists = LiveCameras.Field<CustomTreeViewUserControl>(page, "_cameraTreeView");
                    HierarchyControl groups = lists.TreeView2;

                    // The group tab, clicked where its title was painted.
                    Rectangle? tab = null;
                    // _title2Rect stays null until the tab title has been painted, so the loop
                    // pumps until it exists.
                    Assert.True(ProgramFixture.Pump(() => (tab = LiveCameras.Field<Rectangle?>(lists, "_title2Rect")) != null));
                    // The click lands at the centre of the painted title, and ActivedIndex 1 then
                    // marks the group tab as active.
                    LiveCameras.Call(lists, "TitleLabel_MouseClick", lists, new MouseEventArgs(MouseButtons.Left, 1, tab.Value.X + tab.Value.Width / 2, tab.Value.Y + tab.Value.Height / 2, 0));
                    Assert.Equal(1, lists.ActivedIndex);

                    // "+": a group of the north camera.
                    AnswerGroupDialog(" Entrances ", north.Id);
                    LeftClick(lists.AddButton);
                    Assert.True(ProgramFixture.Pump(() => groups.Items.Any(x => x.Text == "Entrances")));
                    CameraGroup group = Saved().Single(x => x.GroupName == "Entrances");
                    Assert.Equal(new[] { north.Id }, group.CameraIds);
                    // Group tree items are tagged with the group id as a string.
                    HierarchyItem item = groups.FindHierarchyItemByTag(group.Id.ToString());
                    Assert.Equal(new[] { north.CameraName }, item.GetSubItems().Select(x => x.Text));

                    // Right-click, Edit: renamed, the south camera instead of the north.
                    LiveCameras.Call(page, "TreeView2_ShowContextMenuStrip", item, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                    var menu = LiveCameras.Field<ContextMenuStrip>(page, "_cameraGroupContextMenu");
                    AnswerGroupDialog("Gates", south.Id);
                    // Item 0 of the menu is Edit; its dialog was queued on the line above.
                    menu.Items[0].PerformClick();
                    menu.Close();
                    Assert.True(ProgramFixture.Pump(() => groups.Items.Any(x => x.Text == "Gates")));
                    CameraGroup edited = Saved().Single(x => x.Id == group.Id);
                    Assert.Equal("Gates", edited.GroupName);
                    Assert.Equal(new[] { south.Id }, edited.CameraIds);
                    Assert.Equal(new[] { south.CameraName }, groups.FindHierarchyItemByTag(group.Id.ToString()).GetSubItems().Select(x => x.Text));

                    // "−" on the selected group, confirmed.
                    groups.SetSelectedItem((object)group.Id.ToString());
                    SettingsKit.AnswerMessageBox(DialogResult.Yes);
                    LeftClick(lists.RemoveButton);
                    Assert.DoesNotContain(Saved(), x => x.Id == group.Id);
                    Assert.Null(groups.FindHierarchyItemByTag(group.Id.ToString()));
                    deleted = true;
                });
                Assert.True(deleted);
            }
        }
    }
}
