/*
 * Drives the running program's screens from xUnit tests that share one ProgramFixture. The export
 * test starts a web server and registers it as a playback server, then picks a one-minute range on
 * the playback timeline and waits for the downloaded MP4. The history test saves twelve visits
 * through VisitCustomerViewModel, then searches and pages them inside the modal History dialog.
 * Private handlers are reached through Call, which invokes a non-public instance method by name,
 * and Pump is polled after each step so the UI catches up before the next assertion. Each test
 * undoes what it registers in finally, so later tests in the collection do not see an added
 * server, camera or screen.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using LanbeRio;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.VisitCustomer;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.Views.Playback;
using Tests.Jobs.Playback;
using Tests.Jobs.Plates;
using Tests.Jobs.Settings;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.History
{
    /// <summary>
    /// With a playback server selected on the playback screen (another instance: this
    /// program's own web server on a free port), the export panel has the server export the
    /// picked range and downloads the MP4 into the chosen folder.
    /// </summary>
    [Collection("Program")]
    public class RemoteExportJobTests
    {
        private readonly ProgramFixture _program;

        public RemoteExportJobTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void ExportPanelDownloadsTheRangeTheServerExported()
        {
            // The camera whose recording holds the minute exported below; its Record and
            // MinuteFile give the range and the content expected in the download.
            var camera = RecordedCamera.Get();
            // The returned address becomes the server's web address, so the playback server the
            // export talks to is this process's own web server.
            string address = PlaybackJobTests.StartWebServerOnFreePort();
            var server = new PlaybackServerInfoModel { Id = Guid.NewGuid(), ServerName = "remote-export", ServerWebAddress = address, Username = "admin", Password = "admin", LocalDriveName = "Z:" };
            // The server has to be in the list before LoadPlaybackServerCombobox can pick it by
            // Id; finally deletes it again.
            Assert.True(PlaybackServerSettingViewModel.Instance.InsertPBServer(server));
            // A fresh folder for each run, so a file left by an earlier run cannot satisfy the
            // existence check below.
            string output = Path.Combine(RecordedCamera.Root, "remote-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            PlaybackViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is PlaybackUserControl));
            var playback = (PlaybackUserControl)_program.MainForm.MainContent;
            try
            {
                // The server picked in the playback settings' server list.
                HistoryJobTests.Call(playback.PBSettingUserControl, "LoadPlaybackServerCombobox", server.Id);
                // The wait is for this server's Id, not just any selection, before cameras are
                // added.
                Assert.True(ProgramFixture.Pump(() => PlaybackServerViewModel.Instance.SelectedPBServer != null && PlaybackServerViewModel.Instance.SelectedPBServer.Id == server.Id));
                // The camera has to appear in the playback camera list before it can be placed in
                // channel 0.
                Assert.True(ProgramFixture.Pump(() => playback.CameraListUserControl.FindCameraById(camera.Id) != null));

                playback.ViewUserControl.AddCamera(0, camera.Id);
                // Timeline records appear only once the recording is loaded; picking a range
                // before that would have nothing to point at.
                Assert.True(ProgramFixture.Pump(() => playback.PBTimeLineUserControl.GetTimeLineTimeRecords().Count > 0));
                var export = playback.PBExportUserControl;
                // Both the sidebar and the export panel must exist before their private click
                // handlers are invoked.
                Assert.True(ProgramFixture.Pump(() => playback.SidebarUControl.IsLoaded && export.Created));
                // The from and to marks are set 59 seconds apart starting at minuteStart, so both
                // ends share one hour and minute, which the file name below repeats.
                int minuteStart = RecordedCamera.StartSecond - RecordedCamera.Record.TimeStart.Second;
                playback.PBTimeLineUserControl.SetCurrentPlaybackSec(minuteStart);
                // Each pick button takes the current playback second, so it is clicked right after
                // SetCurrentPlaybackSec moves the timeline.
                HistoryJobTests.Call(export, "pickFromButton_Click", export, EventArgs.Empty);
                playback.PBTimeLineUserControl.SetCurrentPlaybackSec(minuteStart + 59);
                HistoryJobTests.Call(export, "pickToButon_Click", export, EventArgs.Empty);
                // Sets the output folder through the panel's private locations control, with no
                // folder dialog involved.
                HistoryJobTests.Call(LiveCameras.Field<object>(export, "_exportLocationsControl"), "UpdateFolderPath", output);

                HistoryJobTests.Call(export, "exportButton_Click", export, EventArgs.Empty);
                var minute = RecordedCamera.Record.TimeStart;
                // Hour and Minute are formatted as plain integers, so 9:05 gives _9_5__9_5 with no
                // zero padding, while the date part uses yyyy-MM-dd.
                string expected = Path.Combine(output, $"video_playback_{camera.Id}_{minute:yyyy-MM-dd}_{minute.Hour}_{minute.Minute}__{minute.Hour}_{minute.Minute}.mp4");
                // The success line names the output once the download has finished.
                Assert.True(ProgramFixture.Pump(() => ExportLog(export).Contains(expected), 18000), ExportLog(export) + expected);
                // The server's export of the camera's minute file, whose copy on the server is
                // dropped once downloaded.
                Assert.Contains(RecordedCamera.MinuteFile, File.ReadAllText(expected));
                string serverFolder = StorageRecordSettingViewModel.Instance.GetExportVideoPath(camera.Id);
                // Polled as well, since the server's copy may be removed after the success line
                // appears.
                Assert.True(ProgramFixture.Pump(() => Directory.GetFiles(serverFolder, "*.mp4").Length == 0), serverFolder);
            }
            finally
            {
                // Cleanup resets the combobox with Guid.Empty and clears the selected server
                // before deleting it, so no later test finds it selected.
                playback.ViewUserControl.RemoveCameraFromChannel(camera.Id);
                HistoryJobTests.Call(playback.PBSettingUserControl, "LoadPlaybackServerCombobox", Guid.Empty);
                PlaybackServerViewModel.Instance.SelectedPBServer = null;
                PlaybackServerSettingViewModel.Instance.DeletePBServer(server.Id);
                // Switches the main content away from the playback control before the next test in
                // the shared collection runs.
                ALPRViewModel.Instance.Open();
            }
        }

        /// <summary>
        /// Joins the text of every label in every row of the panel's private log panel with " | ",
        /// giving one string that is both searched and shown when the wait fails; an empty log
        /// gives an empty string.
        /// </summary>
        private static string ExportLog(PlaybackExportUserControl export)
        {
            var text = new System.Text.StringBuilder();
            foreach (Control item in LiveCameras.Field<Control>(export, "logContainerPanel").Controls)
                foreach (Control label in item.Controls)
                    text.Append(label.Text).Append(" | ");
            return text.ToString();
        }
    }

    /// <summary>
    /// The visit history that the main window's History button opens.
    /// </summary>
    [Collection("Program")]
    public class HistoryJobTests : IDisposable
    {
        private readonly ProgramFixture _program;
        /// <summary>
        /// A fresh temp folder per test instance holds the images SaveVisit writes; xUnit creates a
        /// new instance for each test, so tests do not share it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N"));

        public HistoryJobTests(ProgramFixture program)
        {
            _program = program;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            try
            {
                // Deletes the folder and its images; an IOException, such as a file still held
                // open, is ignored so cleanup cannot fail the test.
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// A visit saved the way the plate path saves it (VisitCustomerViewModel), with its images.
        /// </summary>
        private VisitCustomerModel SaveVisit(Camera camera, string plate, DateTime time, bool inDirection, VisitCustomerModel checkedIn = null)
        {
            // Names come from plate and direction, so the in and out captures of one plate get
            // separate files, for example 30H911-in.jpg and 30H911-out.jpg.
            string full = Path.Combine(_dir, plate + (inDirection ? "-in" : "-out") + ".jpg");
            string plateImage = Path.Combine(_dir, plate + (inDirection ? "-in" : "-out") + "-plate.jpg");
            // Check-in images are red, check-out images blue, plate crops white.
            PlateVisitTests.SaveImage(full, inDirection ? Color.Red : Color.Blue);
            PlateVisitTests.SaveImage(plateImage, Color.White);
            var result = new LicensePlateRecognitionResult
            {
                cameraId = camera.Id,
                licensePlateNumber = plate,
                confidence = 0.9f,
                time = time,
                inDirection = inDirection,
                fullImgPath = full,
                plateImgPath = plateImage,
                analyzeResults = new System.Collections.Generic.List<AnalyzeResultCS>()
            };
            // Given an existing visit, the result is applied to it as its check-out and the same
            // model is returned; otherwise a new visit is built from the result and must save.
            if (checkedIn != null)
            {
                VisitCustomerViewModel.Instance.UpdateVisitCustomerByTransaction(checkedIn, result);
                return checkedIn;
            }
            var visit = VisitCustomerViewModel.Instance.GetVisitCustInfo(result);
            Assert.True(VisitCustomerViewModel.Instance.SaveVisitCust(visit));
            return visit;
        }

        /// <summary>
        /// Opens the history from the main window's History button and runs the check inside the
        /// modal dialog; the dialog is closed afterwards.
        /// </summary>
        private void WithHistoryDialog(Action<DialogForm, VisitCustHistoryUserControl> check)
        {
            Exception failure = null;
            bool shown = false;
            // The handler is registered before the click because the dialog is modal: the click
            // does not return until it closes, so the check runs from the shown callback.
            // Exceptions are kept, not thrown, so finally always closes the dialog and lets the
            // click return.
            SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<VisitCustHistoryUserControl>(f) != null, f =>
            {
                shown = true;
                try
                {
                    check((DialogForm)f, SettingsKit.Find<VisitCustHistoryUserControl>(f));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    f.Close();
                }
            });
            // The History button is a private field of MainForm, read by reflection.
            var historyButton = (Control)typeof(MainForm).GetField("_historyButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_program.MainForm);
            SettingsKit.Click(historyButton);
            // If no matching dialog appeared the check never ran, so this fails instead of the
            // test passing with nothing checked.
            Assert.True(shown, "the history dialog was not shown");
            if (failure != null)
            {
                // Rethrows the stored exception with its original stack trace, now that the dialog
                // has closed.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>
        /// A screenshot of the grid: the height of the text painted in the cell (the rows of pixels
        /// that differ from the cell's background), 0 when none shows.
        /// </summary>
        internal static int CellTextHeight(DataGridView grid, int row, int column)
        {
            // With cutOverflow false the rectangle covers the whole cell even when part of it is
            // scrolled out.
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            int first = -1, last = -1;
            using (var shot = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(shot, new Rectangle(Point.Empty, grid.Size));
                // The background is sampled just inside the top-left corner; the scan skips one
                // pixel row at top and bottom and two columns at each side so borders and grid
                // lines do not count as text.
                Color background = shot.GetPixel(cell.X + 1, cell.Y + 1);
                for (int y = cell.Top + 1; y < cell.Bottom - 1; y++)
                    for (int x = cell.Left + 2; x < cell.Right - 2; x++)
                        if (shot.GetPixel(x, y) != background)
                        {
                            // first keeps the first row with a differing pixel and last the latest
                            // one; rows 6 through 19 give 19 - 6 + 1 = 14, and with no differing
                            // pixel first stays -1 and 0 is returned.
                            first = first < 0 ? y : first;
                            last = y;
                        }
            }
            return first < 0 ? 0 : last - first + 1;
        }

        /// <summary>
        /// Finds a non-public instance method by name to fire private handlers and OnKeyDown;
        /// GetMethod throws on an overloaded name, a missing name yields null, and an exception
        /// inside the method arrives wrapped in TargetInvocationException.
        /// </summary>
        internal static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// Twelve visits of one plate series; the History button's dialog, on its visit tab,
        /// finds them by plate (Enter in the plate box), ten on the first page and two on the
        /// next, and a selected visit shows its check-in and check-out images.
        /// </summary>
        [Fact]
        public void HistorySearchesVisitsByPlateAndPages()
        {
            // A file camera on the temp folder; the saved visits only need its Id, and finally
            // deletes it.
            var camera = new Camera { CameraName = "history-cam", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = _dir };
            CameraSettingViewModel.Instance.InsertCamera(camera);
            try
            {
                DateTime now = DateTime.Now;
                VisitCustomerModel last = null;
                // Plates 30H900 to 30H911, one second apart from 60 s to 49 s ago, so last ends as
                // 30H911, the newest.
                for (int i = 0; i < 12; i++)
                {
                    last = SaveVisit(camera, "30H9" + i.ToString("00"), now.AddSeconds(-60 + i), true);
                }
                // Checks out 30H911 one second after now, giving it an out image and HasOut.
                SaveVisit(camera, last.LicensePlate, now.AddSeconds(1), false, last);
                // A plate outside the series, which the 30H9 search must not return, keeping the
                // total at 12.
                SaveVisit(camera, "51K777", now, true);

                WithHistoryDialog((dialog, history) =>
                {
                    // With image processing licensed the dialog opens on that tab; its header
                    // switches to the visit history.
                    var header = SettingsKit.Find<CustomHistoryTabHeader>(dialog);
                    Assert.NotNull(header);
                    SettingsKit.Click(LiveCameras.Field<Control>(header, "visitHistoryTabItem").Controls.OfType<Label>().First());
                    Assert.Equal(CustomHistoryTabHeader.TabItemEnum.VISIT_HISTORY, header.ActivateTabItem);

                    var plateBox = SettingsKit.Find<Control>(history, "licensePlateTextBox");
                    Assert.True(plateBox.Visible);
                    plateBox.Text = "30H9";
                    // Enter in the plate box starts the search through its OnKeyDown.
                    Call(plateBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));

                    var grid = SettingsKit.Find<MultiLineDataGridView>(history);
                    var pagination = SettingsKit.Find<CustomPagination>(dialog);
                    // Twelve in total at ten per page: 10 here and 2 on the next.
                    Assert.Equal(12, pagination.TotalItem);
                    var firstPage = (System.Collections.Generic.List<VistCustomerHistory>)grid.DataSource;
                    Assert.Equal(10, firstPage.Count);
                    Assert.All(firstPage, x => Assert.StartsWith("30H9", x.VisitCust.LicensePlate));
                    // The plate and the two lines of the check-in (time, camera) are painted.
                    Assert.True(CellTextHeight(grid, 0, 1) > 0);
                    // Taller than one line of the grid's font means the check-in cell paints two
                    // lines.
                    Assert.True(CellTextHeight(grid, 0, 3) > grid.Font.Height, "two lines: " + CellTextHeight(grid, 0, 3));

                    // The checked-out visit (the newest of the series) shows its in and out images.
                    int row = firstPage.FindIndex(x => x.VisitCust.TransactionId == last.TransactionId);
                    Assert.NotEqual(-1, row);
                    grid.ClearSelection();
                    grid.Rows[row].Selected = true;
                    Assert.True(firstPage[row].VisitCust.HasOut);
                    Assert.Equal(firstPage[row].VisitCust.InFullImgPath, LiveCameras.Field<SlideBox>(history, "fullImg1Pic").ImagePath);
                    Assert.Equal(firstPage[row].VisitCust.OutFullImgPath, LiveCameras.Field<SlideBox>(history, "fullImg2Pic").ImagePath);
                    Assert.NotNull(LiveCameras.Field<PictureBox>(history, "imagePic").Image);
                    // No clip was recorded for these visits, so the play button is hidden and the
                    // no-video label shown.
                    Assert.False(LiveCameras.Field<Button>(history, "playCheckInVideoButton").Visible);
                    Assert.True(LiveCameras.Field<Label>(history, "noVideoInDescLabel").Visible);

                    // The next page holds the last two, numbered on from the first page.
                    Call(pagination, "nextPaginationButton_MouseClick", pagination, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    // Polled because the grid's DataSource is replaced after the click.
                    Assert.True(ProgramFixture.Pump(() => ((System.Collections.Generic.List<VistCustomerHistory>)grid.DataSource).Count == 2));
                    var secondPage = (System.Collections.Generic.List<VistCustomerHistory>)grid.DataSource;
                    // Action.Index keeps counting, so the second page's rows are 11 and 12, not 1
                    // and 2, and no visit Id appears on both pages.
                    Assert.Equal(new[] { 11, 12 }, secondPage.Select(x => x.Action.Index));
                    Assert.Empty(secondPage.Select(x => x.VisitCust.Id).Intersect(firstPage.Select(x => x.VisitCust.Id)));
                });
            }
            finally
            {
                // Runs even when the dialog check fails, so the camera never outlives the test.
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
            }
        }
    }
}
