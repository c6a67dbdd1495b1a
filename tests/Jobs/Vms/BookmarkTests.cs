/*
 * Adds a second recorded camera next to the shared one, opens the playback screen with the two
 * cameras in channels 0 and 1, and drives the bookmark panel through private fields and handlers
 * reached by name with LiveCameras.Field and Call. A bookmark is added from two timeline positions
 * and then checked in three places: the saved bookmark list, a folder per bookmark under the
 * recording root, and the time records. It is then searched for, opened, renamed and deleted
 * through the context menu. The finally block removes every bookmark, both channels and the extra
 * camera, then returns to the live view, so later tests in the Program collection start from the
 * usual state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Repositories;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Playback;
using Tests.Jobs.Live;
using Tests.Jobs.Playback;
using Tests.Jobs.Settings;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Vms
{
    /// <summary>
    /// The bookmark panel of the playback screen, which only a VMS licence
    /// fills — a minute of the recorded camera bookmarked from the timeline (its footage copied to
    /// the bookmark storage with its time record), found and opened from the list, renamed and
    /// deleted with its footage.
    /// </summary>
    [Trait("Licence", "VMS")]
    [Collection("Program")]
    public class BookmarkTests
    {
        /// <summary>
        /// Kept to reach MainForm and its current screen.
        /// </summary>
        private readonly ProgramFixture _program;

        public BookmarkTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// Reads the bookmark file straight from disk and returns an empty list when nothing is
        /// stored, so count checks work both before the first save and after the last delete.
        /// </summary>
        private static List<PlaybackBookmarkModel> Saved()
        {
            return LocalConfigurationHelper.LoadConfigurationData<List<PlaybackBookmarkModel>>(LocalConfigurationHelper.BookmarkConfigFileName, true) ?? new List<PlaybackBookmarkModel>();
        }

        [Fact]
        public void AMinuteBookmarkedFromTheTimelineKeepsItsFootageIsOpenedRenamedAndDeleted()
        {
            var camera = RecordedCamera.Get();
            // Make also hands back the second camera's time record, whose start gives the
            // bookmark's end minute.
            var second = RecordedCamera.Make("Bookmark yard", out var secondRecord);
            PlaybackViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is PlaybackUserControl));
            var playback = (PlaybackUserControl)_program.MainForm.MainContent;
            var timeline = playback.PBTimeLineUserControl;
            // The panel, list, tree and menu are private fields, reached by field name through
            // reflection.
            var panel = LiveCameras.Field<PlaybackBookmarkUserControl>(playback, "_pbBookmarkUserControl");
            var list = LiveCameras.Field<PlaybackBookmarkListUserControl>(panel, "_playbackBookmarkListUserControl");
            var tree = LiveCameras.Field<HierarchyControl>(list, "_bookmarkListHierarchyControl");
            var menu = LiveCameras.Field<ContextMenuStrip>(list, "_contextMenu");
            var timeRecords = new TimeRecordRepository();
            // This is the timeline second at which the recorded minute begins. For example, a
            // StartSecond of 37230 for a record starting at second 30 gives 37200, so the from
            // time falls at the start of that minute, as asserted below.
            int minuteStart = RecordedCamera.StartSecond - RecordedCamera.Record.TimeStart.Second;
            try
            {
                playback.ViewUserControl.AddCamera(0, camera.Id);
                playback.ViewUserControl.AddCamera(1, second.Id);
                // The test waits for the timeline to hold time records before picking times from
                // it.
                Assert.True(ProgramFixture.Pump(() => timeline.GetTimeLineTimeRecords().Count > 0));

                // ADD, from and to (the end of the second camera's minute) picked on the
                // timeline, a text, save.
                SettingsKit.Click(SettingsKit.Find<Control>(panel, "addButton"));
                var info = LiveCameras.Field<PlaybackBookmarkInfoUserControl>(panel, "_playbackBookmarkInfoUserControl");
                // Each pick reads the timeline's current second, so the position is set before
                // each pick handler is called.
                timeline.SetCurrentPlaybackSec(minuteStart);
                LiveCameras.Call(info, "pickFromButton_Click", info, EventArgs.Empty);
                // Hour times 3600, plus minute times 60, plus 59 is the last second of the second
                // camera's start minute; a 10:21 start gives 37319.
                timeline.SetCurrentPlaybackSec(secondRecord.TimeStart.Hour * 3600 + secondRecord.TimeStart.Minute * 60 + 59);
                LiveCameras.Call(info, "pickToButon_Click", info, EventArgs.Empty);
                // The text is typed with spaces, and the saved content is expected trimmed.
                SettingsKit.Find<Control>(info, "contentTextBox").Text = " Delivery van ";
                LiveCameras.Call(info, "saveButton_Click", info, EventArgs.Empty);
                // The notifications are passed as the failure message, so any error toast from the
                // save shows up in the test output.
                Assert.True(Saved().Count == 1, SettingsKit.TakeNotifications());
                PlaybackBookmarkModel bookmark = Saved().Single();
                Assert.Equal("Delivery van", bookmark.Content);
                // Camera ids are saved in channel order, 0 then 1.
                Assert.Equal(new[] { camera.Id, second.Id }, bookmark.CameraIds);
                Assert.Equal(RecordedCamera.Record.TimeStart.AddSeconds(-RecordedCamera.Record.TimeStart.Second), bookmark.FromTime);
                // The end time is the second record's start minute at second 59, matching the pick
                // above.
                Assert.Equal(secondRecord.TimeStart.AddSeconds(59 - secondRecord.TimeStart.Second), bookmark.ToTime);
                // Each camera's footage in its own folder of the bookmark.
                string kept = Path.Combine(RecordedCamera.Root, "ObdeNix_ALPR_Data", "bookmarks", DateTime.Today.ToString("dd_MM_yyyy"), bookmark.Id.ToString());
                foreach (var (id, start) in new[] { (camera.Id, RecordedCamera.Record.TimeStart), (second.Id, secondRecord.TimeStart) })
                {
                    // Inside the bookmark folder, the path is camera id, then hour, then vid_ plus
                    // the unpadded minute; a 10:05 start gives 10/vid_5.nit.
                    Assert.True(File.Exists(Path.Combine(kept, id.ToString(), start.Hour.ToString(), "vid_" + start.Minute + ".nit")), kept);
                    // Each camera gets a time record pointing at its folder inside the bookmark,
                    // so the copied footage can be played.
                    Assert.Contains(timeRecords.GetTimeRecords(id, DateTime.Today, DateTime.Today.AddDays(1)), x => x.RecordPath == Path.Combine(kept, id.ToString()));
                }

                // Found by the search and opened: the camera and the day on the timeline.
                playback.ViewUserControl.RemoveCameraFromChannel(camera.Id);
                SettingsKit.Find<Control>(panel, "searchTextBox").Text = "delivery";
                // A Return key press runs the search. The lower-case "delivery" finding "Delivery
                // van" shows the match ignores case.
                LiveCameras.Call(panel, "SearchTextBox_KeyDown", panel, new KeyEventArgs(Keys.Return));
                // Tree items are tagged with the bookmark id, which is how the item is found here
                // and after the rename.
                HierarchyItem item = tree.FindHierarchyItemByTag(bookmark.Id);
                Assert.Equal("Delivery van", item.Text);
                tree.SetSelectedItem(item);
                Assert.True(ProgramFixture.Pump(() => playback.ViewUserControl.HasCamera(camera.Id)));
                Assert.Equal(DateTime.Today, timeline.PlaybackDate);

                // Renamed from the right-click menu, then deleted with its footage.
                LiveCameras.Call(list, "_bookmarkListHierarchyControl_ShowContextMenuStrip", item, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                // The edit dialog is modal, so its answer is queued before the menu item that
                // opens it is clicked.
                SettingsKit.AnswerDialog<PlaybackBookmarkEditUserControl>("contentTextBox", "Delivery truck");
                // Menu item 0 edits the bookmark; item 1, below, deletes it after a Yes
                // confirmation.
                menu.Items[0].PerformClick();
                menu.Close();
                Assert.Equal("Delivery truck", Saved().Single().Content);
                Assert.Equal("Delivery truck", tree.FindHierarchyItemByTag(bookmark.Id).Text);

                LiveCameras.Call(list, "_bookmarkListHierarchyControl_ShowContextMenuStrip", tree.FindHierarchyItemByTag(bookmark.Id), new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                SettingsKit.AnswerMessageBox(DialogResult.Yes);
                menu.Items[1].PerformClick();
                menu.Close();
                Assert.Empty(Saved());
                Assert.False(Directory.Exists(kept));
                Assert.DoesNotContain(timeRecords.GetTimeRecords(camera.Id, DateTime.Today, DateTime.Today.AddDays(1)), x => x.RecordPath.StartsWith(kept));
                // The camera's own minute file remains, so the delete removed only the bookmark's
                // copy.
                Assert.True(File.Exists(RecordedCamera.MinuteFile));
            }
            finally
            {
                // ToList takes a copy, so deleting bookmarks does not change the collection being
                // walked.
                foreach (var left in PlaybackBookmarkViewModel.Instance.Bookmarks.ToList())
                {
                    PlaybackBookmarkViewModel.Instance.DeleteBookmarkById(left.Id);
                }
                playback.ViewUserControl.RemoveCameraFromChannel(camera.Id);
                playback.ViewUserControl.RemoveCameraFromChannel(second.Id);
                CameraSettingViewModel.Instance.DeleteCamera(second.Id);
                SettingsKit.TakeNotifications();
                ALPRViewModel.Instance.Open();
            }
        }
    }
}
