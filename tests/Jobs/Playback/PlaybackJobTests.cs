/*
 * Tests the playback screen against one camera that RecordedCamera.Get records once per run and
 * shares across tests. Each test opens PlaybackViewModel, puts the camera in channel 0 of the
 * playback view, and waits with ProgramFixture.Pump until the timeline has loaded its records.
 * Private fields and event handlers are reached by reflection, so the tests drive the same code
 * paths as clicks. Each finally block takes the camera out of the channel and reopens the ALPR
 * view, so the next test in the "Program" collection starts from the live view.
 * StartWebServerOnFreePort is shared with the remote playback server test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LanbeRio;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Playback;
using ObdeNix.ALPR.WebServer;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Playback
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time and hands them the same ProgramFixture,
    /// so the program's singletons and main form carry over between tests.
    /// </summary>
    [Collection("Program")]
    public class PlaybackJobTests
    {
        private readonly ProgramFixture _program;

        public PlaybackJobTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// The program's web server on a free port of this machine, started the way the API
        /// setting starts it; returns its address.
        /// </summary>
        internal static string StartWebServerOnFreePort()
        {
            var setting = APIAndServerSettingViewModel.Instance;
            // A home URL that is already set, on any port but 8080, is returned without restarting
            // the server, so later calls get the same address.
            if (!string.IsNullOrEmpty(setting.GetWebServerHomeUrl()) && setting.Setting.WebServerPort != 8080)
            {
                return "http://127.0.0.1:" + setting.Setting.WebServerPort;
            }
            // The active flag and the free port are set between StopAllServer and StartAllServer,
            // so the start that follows uses the new port.
            setting.StopAllServer();
            setting.Setting.ActiveWebServer = true;
            setting.Setting.WebServerPort = Settings.SettingsKit.FreePort();
            setting.StartAllServer();
            return "http://127.0.0.1:" + setting.Setting.WebServerPort;
        }

        /// <summary>
        /// The camera recorded from the live view opens on the playback
        /// screen; its timeline lists the day's record, the calendar marks the day, a click in the
        /// record plays it and a click outside shows no record.
        /// </summary>
        [Fact]
        public void RecordedCameraPlaysBackFromItsTimeline()
        {
            var camera = RecordedCamera.Get();
            Assert.True(File.Exists(RecordedCamera.MinuteFile), RecordedCamera.MinuteFile);
            // The record must sit under the temporary partition, in the records folder named for
            // today in day_month_year form.
            Assert.StartsWith(Path.Combine(RecordedCamera.Root, "ObdeNix_ALPR_Data", "records", DateTime.Today.ToString("dd_MM_yyyy")), RecordedCamera.RecordPath);
            // At least two seconds are needed so that seeking one second past the start still
            // lands inside the record.
            Assert.True((RecordedCamera.Record.TimeEnd - RecordedCamera.Record.TimeStart).TotalSeconds >= 2);

            PlaybackViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is PlaybackUserControl));
            var playback = (PlaybackUserControl)_program.MainForm.MainContent;
            try
            {
                var calendar = (CustomMonthCalendar)typeof(PlaybackSettingUserControl).GetField("_playbackDateCalendar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(playback.PBSettingUserControl);
                // The calendar's WarningDates hold the days that have records, so today must be
                // among them.
                Assert.Contains(DateTime.Today, calendar.WarningDates);
                Assert.Equal(DateTime.Today, playback.PBTimeLineUserControl.PlaybackDate);

                playback.ViewUserControl.AddCamera(0, camera.Id);
                var timeline = playback.PBTimeLineUserControl;
                Assert.True(ProgramFixture.Pump(() => timeline.GetTimeLineTimeRecords().Count > 0));
                Assert.Equal(camera.Id, Assert.Single(timeline.PlaybackCameras).Id);
                var listed = Assert.Single(timeline.GetTimeLineTimeRecords());
                // Timeline seconds count from midnight, the same as StartSecond: a record starting
                // at 10:15:54 gives 10*3600 + 15*60 + 54 = 36954.
                Assert.Equal(RecordedCamera.StartSecond, listed.TimeStartSeconds);
                Assert.Equal(RecordedCamera.RecordPath, listed.TimeRecordDb.RecordPath);

                // A seek one second into the record starts the engine's playback of that camera.
                timeline.SetCurrentPlaybackSec(RecordedCamera.StartSecond + 1);
                Assert.True(ProgramFixture.Pump(() => CameraWrapper.IsPlaybackRunning(camera.Id)));

                // At 4X the engine's play time moves the marker, and at the end of the
                // minute file the play goes on in the next recorded minute.
                var speed = (CustomCombobox)typeof(PlaybackUserControl).GetField("speedCombobox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(playback);
                speed.SelectedIndex = 4;
                // StartSecond minus the record's own seconds is the first second of its minute,
                // and adding 60 gives the next minute: 36954 - 54 + 60 = 36960. The marker passing
                // that point within 8 s shows that playback moved into the next minute file.
                int nextMinute = RecordedCamera.StartSecond - RecordedCamera.Record.TimeStart.Second + 60;
                Assert.True(ProgramFixture.Pump(() => timeline.CurrentPlaybackSec > nextMinute, 8000), "marker at " + timeline.CurrentPlaybackSec);
                speed.SelectedIndex = 2;

                // Ten minutes before the record there is nothing to play, so playback must stop.
                timeline.SetCurrentPlaybackSec(RecordedCamera.StartSecond - 600);
                Assert.True(ProgramFixture.Pump(() => !CameraWrapper.IsPlaybackRunning(camera.Id)));

                // A time picked while its line is off screen: dragging the sheet brings the line
                // back where that second is.
                var content = LiveCameras.Field<Panel>(timeline, "contentContainerPanel");
                var line = LiveCameras.Field<Label>(timeline, "verticalLineSelectedTimeLabel");
                timeline.SetCurrentPlaybackSec(0);
                timeline.MoveTimeLineToCenter();
                // The second that sits 50 px past the panel's right edge, with the sheet centred
                // on second 0. For example, a width of 800 and a WidthSecond of 0.5 give 850 / 0.5
                // = 1700.
                int hiddenSecond = (int)((content.Width + 50) / timeline.WidthSecond);
                // The whole day has to be wider than the panel plus the 150 px used here;
                // otherwise hiddenSecond would not lie off screen.
                Assert.True(content.Width + 150 < 24 * 3600 * timeline.WidthSecond, "panel " + content.Width);
                timeline.SetCurrentPlaybackSec(hiddenSecond);
                Assert.False(line.Visible);
                // The mouse goes down at the centre, then moves and is released 100 px to the
                // left. This shifts the sheet by 100 px and brings the hidden second, at width +
                // 50, into view at width - 50.
                foreach (var (handler, x) in new[] { ("OnMouseDown", content.Width / 2), ("OnMouseMove", content.Width / 2 - 100), ("OnMouseUp", content.Width / 2 - 100) })
                {
                    Invoke(content, handler, new MouseEventArgs(MouseButtons.Left, 1, x, 40, 0));
                }
                Assert.True(line.Visible);
                int draggedX = line.Left;
                timeline.SetCurrentPlaybackSec(hiddenSecond);
                // Seeking the same second again must place the line within 2 px of where the drag
                // left it, so dragging and seeking agree on positions.
                Assert.InRange(line.Left, draggedX - 2, draggedX + 2);
            }
            finally
            {
                // Freeing the channel and going back to the ALPR view stops this camera's playback
                // from leaking into later tests.
                playback.ViewUserControl.RemoveCameraFromChannel(camera.Id);
                ALPRViewModel.Instance.Open();
            }
        }

        /// <summary>
        /// Finds a non-public instance method by name alone and calls it. A missing name makes
        /// GetMethod return null, and an exception thrown inside the method arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// The export panel exports the recorded range of the camera shown in playback,
        /// picked from the timeline, to an MP4 in the chosen folder, and logs its success.
        /// </summary>
        [Fact]
        public void ExportPanelWritesTheRecordedRangeToTheChosenFolder()
        {
            var camera = RecordedCamera.Get();
            // A fresh folder under Root for each run, so a file left by an earlier export cannot
            // satisfy the File.Exists check.
            string output = Path.Combine(RecordedCamera.Root, "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(output);
            PlaybackViewModel.Instance.Open();
            Assert.True(ProgramFixture.Pump(() => _program.MainForm.MainContent is PlaybackUserControl));
            var playback = (PlaybackUserControl)_program.MainForm.MainContent;
            try
            {
                playback.ViewUserControl.AddCamera(0, camera.Id);
                Assert.True(ProgramFixture.Pump(() => playback.PBTimeLineUserControl.GetTimeLineTimeRecords().Count > 0));
                var export = playback.PBExportUserControl;
                // the panel is on screen once the sidebar has built its items
                Assert.True(ProgramFixture.Pump(() => playback.SidebarUControl.IsLoaded && export.Created));
                // The range runs from the first to the last second of the record's minute.
                // StartSecond minus TimeStart.Second is second 0 of that minute, and adding 59
                // gives its end.
                playback.PBTimeLineUserControl.SetCurrentPlaybackSec(RecordedCamera.StartSecond - RecordedCamera.Record.TimeStart.Second);
                Invoke(export, "pickFromButton_Click", export, EventArgs.Empty);
                playback.PBTimeLineUserControl.SetCurrentPlaybackSec(RecordedCamera.StartSecond - RecordedCamera.Record.TimeStart.Second + 59);
                Invoke(export, "pickToButon_Click", export, EventArgs.Empty);
                // the folder the folder dialog hands back
                Invoke(typeof(PlaybackExportUserControl).GetField("_exportLocationsControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(export), "UpdateFolderPath", output);

                Invoke(export, "exportButton_Click", export, EventArgs.Empty);
                var minute = RecordedCamera.Record.TimeStart;
                // From and to fall in the same minute, so hour_minute appears twice and neither
                // part is zero-padded: camera 3 at 9:05 gives
                // video_playback_3_yyyy-MM-dd_9_5__9_5.mp4.
                string expected = Path.Combine(output, $"video_playback_{camera.Id}_{minute:yyyy-MM-dd}_{minute.Hour}_{minute.Minute}__{minute.Hour}_{minute.Minute}.mp4");
                // Waits up to 15 s until the file exists and the provider no longer reports this
                // export as running. On failure, the message carries the panel's log text.
                Assert.True(ProgramFixture.Pump(() => File.Exists(expected) && !GlobalProviderExporting(export), 15000), ExportLog(export) + expected);
                Assert.True(new FileInfo(expected).Length > 0);
            }
            finally
            {
                playback.ViewUserControl.RemoveCameraFromChannel(camera.Id);
                ALPRViewModel.Instance.Open();
            }
        }

        private static string ExportLog(PlaybackExportUserControl export)
        {
            // Joins the text of every control inside each log item, separated by " | ", to show in
            // a failed assertion.
            var panel = (System.Windows.Forms.Control)typeof(PlaybackExportUserControl).GetField("logContainerPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(export);
            var text = new System.Text.StringBuilder();
            foreach (System.Windows.Forms.Control item in panel.Controls)
                foreach (System.Windows.Forms.Control label in item.Controls)
                    text.Append(label.Text).Append(" | ");
            return text.ToString();
        }

        private static bool GlobalProviderExporting(PlaybackExportUserControl export)
        {
            // The export's private id is the key the global camera provider uses to track whether
            // that export is still running.
            var id = typeof(PlaybackExportUserControl).GetField("_exportID", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(export);
            return GlobalProvider.cameraProvider.GetIsExporting(id.ToString());
        }

        /// <summary>
        /// A playback server added in the settings (another instance: this
        /// program's own web server on a free port) lists its cameras, recorded days and records,
        /// and the record paths are read from the mapped drive.
        /// </summary>
        [Fact]
        public void RemotePlaybackServerListsItsCamerasAndRecords()
        {
            var camera = RecordedCamera.Get();
            // The "remote" server is this program's own web server, so it serves the camera and
            // records made by RecordedCamera.
            string address = StartWebServerOnFreePort();
            var server = new PlaybackServerInfoModel { Id = Guid.NewGuid(), ServerName = "other", ServerWebAddress = address, Username = "admin", Password = "admin", LocalDriveName = "Z:" };
            Assert.True(PlaybackServerSettingViewModel.Instance.InsertPBServer(server));
            var saved = PlaybackServerSettingViewModel.Instance.FindPbServerById(server.Id);
            try
            {
                Assert.Equal(address, saved.ServerWebAddress);
                var remote = PlaybackServerViewModel.Instance;

                var cameras = remote.GetPBServerCameras(saved).Key;
                var listed = Assert.Single(cameras, x => x.Id == camera.Id);
                Assert.Equal(camera.CameraName, listed.CameraName);
                // Cameras listed by a playback server come back with an empty MainStreamUrl.
                Assert.True(string.IsNullOrEmpty(listed.MainStreamUrl));

                Assert.Contains(DateTime.Today, remote.GetPBServerDayRecords(saved, new System.Collections.Generic.List<int> { camera.Id }, DateTime.Today.Year));
                // The range covers today from midnight to 23:59:59, and it must hold exactly the
                // one shared record.
                var records = remote.GetPBServerRecordDatas(saved, camera.Id, DateTime.Today, DateTime.Today.AddDays(1).AddSeconds(-1)).Key;
                Assert.Equal(RecordedCamera.Record.TimeStart, Assert.Single(records).TimeStart);

                remote.SelectedPBServer = saved;
                // For the selected server, the drive of a record path is replaced by the server's
                // LocalDriveName: "D:\records" becomes "Z:\records".
                Assert.Equal("Z:\\records", remote.GetRecordPathByServer("D:\\records"));

                // a wrong password gets nothing
                var wrong = saved.Clone();
                wrong.Password = "wrong";
                // A clone with a wrong password gets an empty camera list back, not an exception.
                Assert.Empty(remote.GetPBServerCameras(wrong).Key);
            }
            finally
            {
                // The selection is cleared and the server deleted, so the playback server settings
                // do not keep this test's entry.
                PlaybackServerViewModel.Instance.SelectedPBServer = null;
                PlaybackServerSettingViewModel.Instance.DeletePBServer(saved.Id);
            }
        }
    }
}
