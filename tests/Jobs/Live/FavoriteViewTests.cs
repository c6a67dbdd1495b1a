/*
 * Builds a custom layout in the layout designer and stores it in a favourite view under a group
 * through FavoriteViewViewModel. The view is then shown on the primary screen, a camera is dropped
 * on it, and the test checks what is written to the favourite-view configuration file.
 * DesignLayout returns the designed model and adds the error text shown for a bad size to the list
 * the caller passes in. Persisted state is checked by reading the file back through
 * LocalConfigurationHelper. The camera and any view windows left open are removed by
 * LiveCameras.Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.Common;
using ObdeNix.ALPR.UserControls.Models.Favorite;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Live
{
    /// <summary>
    /// Custom layouts, and the part of favourite views that runs without the VMS licence (the
    /// favourite-view sidebar only exists with it): a custom layout is designed, kept in a
    /// favourite view inside a group, shown on a screen, and deleted with its group.
    /// </summary>
    [Collection("Program")]
    public class FavoriteViewTests
    {
        private readonly ProgramFixture _program;

        public FavoriteViewTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// Runs the layout dialog (shown modeless here, as ShowCustomDialog shows it modal): an
        /// out-of-range size is refused, then a 3 × 3 grid gets its top-left 2 × 2 cells merged
        /// and is saved.
        /// </summary>
        private static CustomLayoutModel DesignLayout(List<string> errors)
        {
            CustomLayoutUserControl designer = new CustomLayoutUserControl();
            DialogForm dialog = new DialogForm(designer, "SAVE", true, false);
            dialog.Show();
            // Controls are touched only after the designer sets _isLoaded, so that the grid
            // already exists.
            Assert.True(ProgramFixture.Pump(() => LiveCameras.Field<bool>(designer, "_isLoaded")));
            Control rows = designer.Controls.Find("layoutRowTextBox", true)[0];
            Control columns = designer.Controls.Find("layoutColumnTextBox", true)[0];
            Control error = designer.Controls.Find("errorMessageLabel", true)[0];
            // 11 is above the limit of 10 rows. The label's text is recorded only if the label
            // became visible, and null otherwise, so the caller's assertion fails both when no
            // error shows and when the wording differs.
            rows.Text = "11";
            errors.Add(error.Visible ? error.Text : null);
            rows.Text = "3";
            columns.Text = "3";
            TableLayoutPanel grid = LiveCameras.Field<TableLayoutPanel>(designer, "mainPanel");
            List<Panel> selected = LiveCameras.Field<List<Panel>>(designer, "_activedControls");
            // Of the nine panels of a 3 × 3 grid, the four with row and column below 2 are put
            // straight into the selection list, in place of clicks.
            selected.AddRange(grid.Controls.Cast<Panel>().Where(x => grid.GetRow(x) < 2 && grid.GetColumn(x) < 2));
            Assert.True((bool)LiveCameras.Call(designer, "IsMergeValid"));
            // The menu handler performs the merge. IsMergeValid is asserted first, so a refused
            // selection fails here rather than at the save.
            LiveCameras.Call(designer, "ToolStripMenuItem_Click", null, EventArgs.Empty);
            dialog.SaveClick();
            // The model is read only after the dialog has closed.
            Assert.True(ProgramFixture.Pump(() => !dialog.IsShowing));
            return designer.CustomLayoutModel;
        }

        [Fact]
        public void ACustomLayoutViewIsSavedShownOnAScreenAndDeletedWithItsGroup()
        {
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera lobby = cameras.Add("lobby");
                List<string> errors = new List<string>();
                CustomLayoutModel layout = DesignLayout(errors);
                Assert.Equal(new[] { "A layout can have at most 10 rows and 10 columns." }, errors);
                Assert.NotNull(layout);
                // Nine cells with the 2 × 2 block counted once gives 9 − 4 + 1 = 6 items. The
                // merged item sits at row 0, column 0 and spans 2 rows and 2 columns.
                Assert.Equal(6, layout.LayoutItems.Count);
                LayoutInfo merged = layout.LayoutItems.Single(x => x.Row == 0 && x.Column == 0);
                Assert.Equal(2, merged.MergeColumn);
                Assert.Equal(2, merged.MergeRow);

                // The group is added before the view whose ParentId points at it.
                FavoriteViewModel group = new FavoriteViewModel { Id = Guid.NewGuid(), Name = "entrance", Type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.GROUP };
                FavoriteViewModel view = new FavoriteViewModel { Id = Guid.NewGuid(), Name = "doors", Type = FAVORITE_VIEW_TREEVIEW_ITEM_TYPE_ENUM.VIEW, ParentId = group.Id, Layout = layout };
                Assert.True(FavoriteViewViewModel.Instance.AddNewFavoriteView(group));
                Assert.True(FavoriteViewViewModel.Instance.AddNewFavoriteView(view));
                // With a custom layout set, the view's division is expected to stay NONE.
                Assert.Equal(DIVISION_ENUM.NONE, view.Division);

                // The view opens in its own window on the screen; the screen is remembered
                // and a camera dropped in it is kept in the view.
                MultiScreenViewUserControl.ShowAtScreen(view, Screen.PrimaryScreen);
                MultiScreenViewUserControl shown = ALPRViewModel.Instance.GetMultiScreenViewUserControls().Single();
                Assert.True(ProgramFixture.Pump(() => shown.ViewUserControl != null));
                ViewUserControl grid = shown.ViewUserControl;
                // The window's grid follows the layout: six channels, and the first one spans two
                // columns and two rows of the table panel.
                Assert.Equal(6, grid.Channels.Count);
                TableLayoutPanel panel = LiveCameras.Field<TableLayoutPanel>(grid, "_mainContentPanel");
                Assert.Equal(2, panel.GetColumnSpan(grid.Channels[0]));
                Assert.Equal(2, panel.GetRowSpan(grid.Channels[0]));
                // The private drop handler is called directly, with a DataObject wrapping the
                // camera. The saved file is read right after, so the drop must already have saved
                // both the camera and the screen.
                LiveCameras.Call(grid.Channels[0], "_cameraContainerPanel_DragDrop", grid.Channels[0], new DragEventArgs(new DataObject(lobby), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                List<FavoriteViewModel> saved = LocalConfigurationHelper.LoadConfigurationData<List<FavoriteViewModel>>(LocalConfigurationHelper.FavoriteViewConfigFileName);
                FavoriteViewModel savedView = saved.Single(x => x.Id == view.Id);
                Assert.Equal(Screen.PrimaryScreen.DeviceName, savedView.ScreenName);
                Assert.Equal(lobby.Id, savedView.Cameras[0]);
                ((Form)shown.Dialog).Close();
                Assert.True(ProgramFixture.Pump(() => ALPRViewModel.Instance.GetMultiScreenViewUserControls().Count == 0));
                // Closing the window clears the screen remembered in the view.
                Assert.Null(FavoriteViewViewModel.Instance.FindFavoriteViewById(view.Id).ScreenName);

                // Deleting the group deletes the view in it.
                Assert.True(FavoriteViewViewModel.Instance.DeleteFavoriteView(group));
                // The file is read again after the delete, so the removal of both the group and
                // its view is checked as persisted.
                saved = LocalConfigurationHelper.LoadConfigurationData<List<FavoriteViewModel>>(LocalConfigurationHelper.FavoriteViewConfigFileName);
                Assert.DoesNotContain(saved, x => x.Id == group.Id || x.Id == view.Id);
            }
        }
    }
}
