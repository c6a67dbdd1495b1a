/*
 * Runs a plate visit end to end on a file camera with recording and motion record on. An image and
 * text file dropped in the camera's folder become a visit, the engine exports its check-in clip
 * into a temp record partition, and the visit history's play and statistics buttons are checked
 * through an xdg-open script that writes its arguments to a file. RecordWithOpener changes PATH
 * and the storage settings and returns the action that restores them, which runs in finally after
 * the camera is removed and deleted. WithHistoryDialog and FindVisit are shared: one runs checks
 * inside the modal History dialog, the other searches visits within an hour either side of now by
 * plate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.VisitCustomer;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.VisitCustomer;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using Tests.Jobs.Playback;
using Tests.Jobs.Plates;
using Tests.Jobs.Settings;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.History
{
    /// <summary>
    /// A plate visit on a recording camera with motion record on gets its check-in clip
    /// (exported by the engine from the camera's recording), and the visit history's play button
    /// hands that clip to the desktop's opener; so does its statistics button with the
    /// dashboard's address.
    /// </summary>
    [Collection("Program")]
    public class VisitClipJobTests : IDisposable
    {
        private readonly ProgramFixture _program;
        /// <summary>
        /// One temp folder serves as record partition, opener folder and camera source, and Dispose
        /// removes all of it.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "visit-clip-" + Guid.NewGuid().ToString("N"));

        public VisitClipJobTests(ProgramFixture program)
        {
            _program = program;
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            try
            {
                // An IOException, such as a file still held open, is ignored so cleanup cannot
                // fail the test.
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void AVisitOnAMotionRecordCameraGetsItsClipAndTheHistoryPlaysIt()
        {
            // Set up before the camera is added, so the clip is written under _dir and any open
            // request reaches the script; opened is the file the script appends to.
            Action restore = RecordWithOpener(_dir, out string opened);
            string source = Path.Combine(_dir, "cam");
            Directory.CreateDirectory(source);
            var camera = new Camera { CameraName = "clip-cam", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source };
            // Plate detection creates the visit, motion record time 5 sets the clip span, and
            // recording must be on so there is footage to export.
            camera.VASetting.EnablePlateDetect = true;
            camera.VASetting.EnableMotionRecord = true;
            camera.VASetting.MotionRecordTime = 5;
            camera.RecordSetting.EnableRecord = true;
            camera.RecordSetting.RecordToHour = 24;
            CameraSettingViewModel.Instance.InsertCamera(camera);
            var view = ALPRViewModel.Instance.GetViewUserControl();
            try
            {
                view.AddCamera(camera.Id);
                // The camera records a moment before the car comes.
                ProgramFixture.Pump(() => false, 1000);
                PlateVisitTests.SaveImage(Path.Combine(source, "1.jpg"), Color.Red);
                // The text beside the image carries the plate 88C12321 that FindVisit searches for
                // below.
                File.WriteAllText(Path.Combine(source, "1.txt"), "88C12321\n0.9\nin\n");

                // The clip is exported once the motion record time (5 s) after the detection is
                // recorded: in_<transaction>.mp4 under the record partition, the camera's seconds
                // from the detection on.
                VisitCustomerModel visit = null;
                // Polled for up to 15000 until the visit exists and InRecordFileName is set, since
                // the name appears only after the export; the assignment inside the lambda keeps
                // the found visit.
                Assert.True(ProgramFixture.Pump(() => (visit = FindVisit("88C12321")) != null && !string.IsNullOrEmpty(visit.InRecordFileName), 15000), "no clip");
                // Only a check-in happened, so there is no out clip.
                Assert.True(string.IsNullOrEmpty(visit.OutRecordFileName));
                // InRecordFileName is resolved to a full path, and the StartsWith check shows it
                // lies under the partition RecordWithOpener set.
                string clip = WebServerHelper.GetAbsoluteFilePath(visit.InRecordFileName);
                Assert.Equal("in_" + visit.TransactionId + ".mp4", Path.GetFileName(clip));
                Assert.StartsWith(_dir, clip);
                // The clip is read as text; it must name this camera and give a seconds count of 1
                // to 6, around the 5 s motion record time.
                string text = File.ReadAllText(clip);
                Assert.Contains("camera " + camera.Id + "\n", text);
                Assert.Matches(@"\nseconds [1-6]\n", text);
                // finally removes the camera again, so an early failure also detaches it.
                view.RemoveCamera(camera.Id);

                WithHistoryDialog(_program.MainForm, (dialog, history) =>
                {
                    var header = SettingsKit.Find<CustomHistoryTabHeader>(dialog);
                    SettingsKit.Click(LiveCameras.Field<Control>(header, "visitHistoryTabItem").Controls.OfType<Label>().First());
                    var plateBox = SettingsKit.Find<Control>(history, "licensePlateTextBox");
                    plateBox.Text = "88C12321";
                    HistoryJobTests.Call(plateBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    var grid = SettingsKit.Find<MultiLineDataGridView>(history);
                    // Exactly one visit matches the plate.
                    Assert.Single((List<VistCustomerHistory>)grid.DataSource);
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;

                    var play = LiveCameras.Field<Button>(history, "playCheckInVideoButton");
                    // With a clip the play-in button shows; the play-out button stays hidden since
                    // there is no check-out.
                    Assert.True(play.Visible);
                    Assert.False(LiveCameras.Field<Button>(history, "playCheckOutVideoButton").Visible);
                    HistoryJobTests.Call(history, "PlayCheckInVideoButton_Click", play, EventArgs.Empty);
                    // The script appends its arguments to opened, so the file must exist and
                    // contain the clip path.
                    Assert.True(ProgramFixture.Pump(() => File.Exists(opened) && File.ReadAllText(opened).Contains(clip), 5000), "the opener was not started with " + clip);

                    // The statistics button opens the web server's dashboard in the browser.
                    PlaybackJobTests.StartWebServerOnFreePort();
                    // TrimEnd drops a trailing slash so exactly one slash precedes dashboard.
                    string dashboard = APIAndServerSettingViewModel.Instance.GetWebServerHomeUrl().TrimEnd('/') + "/dashboard";
                    HistoryJobTests.Call(history, "StatisticalButton_Click", history, EventArgs.Empty);
                    // opened still holds the clip line; the dashboard line is appended after it.
                    Assert.True(ProgramFixture.Pump(() => File.ReadAllText(opened).Contains(dashboard), 5000), "the opener was not started with " + dashboard);
                });
            }
            finally
            {
                view.RemoveCamera(camera.Id);
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                restore();
                // The condition never holds, so Pump waits the full 300 before the next test.
                ProgramFixture.Pump(() => false, 300);
            }
        }

        /// <summary>
        /// Records to the local partition dir, with an opener that notes what it is asked to open
        /// in the file opened, found before any other on the PATH; the returned action undoes both.
        /// </summary>
        internal static Action RecordWithOpener(string dir, out string opened)
        {
            SettingsKit.UseProgramStandIns();
            string openerDir = Path.Combine(dir, "opener");
            opened = Path.Combine(dir, "opened.txt");
            Directory.CreateDirectory(openerDir);
            // Each run appends all its arguments as one line to opened, so every open request
            // leaves a line to search.
            File.WriteAllText(Path.Combine(openerDir, "xdg-open"), "#!/bin/bash\necho \"$*\" >> '" + opened + "'\n");
            // WaitForExit makes sure the script is executable before PATH points at its folder.
            Process.Start(new ProcessStartInfo("chmod", "+x xdg-open") { WorkingDirectory = openerDir, UseShellExecute = false }).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending puts this xdg-open ahead of any other on PATH for this process and the
            // processes it starts.
            Environment.SetEnvironmentVariable("PATH", openerDir + Path.PathSeparator + path);

            var storage = StorageRecordSettingViewModel.Instance.Setting;
            // The current values are kept so the returned action can put them back.
            bool recordLocal = storage.IsRecordLocalStorage;
            List<string> recordPartitions = storage.StorageLocalRecordDataPartitions;
            storage.IsRecordLocalStorage = true;
            // Local storage with dir as the only partition, which is why the clip path starts with
            // dir.
            storage.StorageLocalRecordDataPartitions = new List<string> { dir };
            // Restores PATH and both storage settings; the opener folder and opened file stay
            // until Dispose deletes dir.
            return () =>
            {
                Environment.SetEnvironmentVariable("PATH", path);
                storage.IsRecordLocalStorage = recordLocal;
                storage.StorageLocalRecordDataPartitions = recordPartitions;
            };
        }

        private static VisitCustomerModel FindVisit(string plate)
        {
            // Searches from an hour ago to an hour ahead, any direction and detection result,
            // first page of up to 10 items.
            var page = VisitCustomerViewModel.Instance.Search(new SearchVisitCustHistoryParams
            {
                FromTime = DateTime.Now.AddHours(-1),
                ToTime = DateTime.Now.AddHours(1),
                LicensePlate = plate,
                Direction = DIRECTION_ENUM.ALL,
                DetectedResult = DETECTED_RESULT_ENUM.ALL
            }, 0, 10);
            // A null page or an empty one gives null, which keeps the caller's Pump polling.
            return page == null ? null : page.Items.Select(x => x.VisitCust).FirstOrDefault();
        }

        /// <summary>
        /// Opens the history from the main window's History button and runs the check inside the
        /// modal dialog, which is closed afterwards.
        /// </summary>
        internal static void WithHistoryDialog(Form mainForm, Action<DialogForm, VisitCustHistoryUserControl> check)
        {
            Exception failure = null;
            bool shown = false;
            // The check runs from the shown callback because the modal dialog blocks the click
            // until it closes; a failure is stored, the dialog is closed regardless, and the
            // failure is rethrown with its stack trace once the click returns.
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
            // _historyButton is read by name through LiveCameras.Field, so the passed Form must
            // have that private field.
            SettingsKit.Click(LiveCameras.Field<Control>(mainForm, "_historyButton"));
            // If no matching dialog appeared the check never ran, so this fails instead of passing
            // with nothing checked.
            Assert.True(shown, "the history dialog was not shown");
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }
    }
}
