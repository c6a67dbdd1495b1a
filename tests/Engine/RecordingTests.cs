/*
 * RecordedMinute is an xUnit class fixture that records a few seconds from an empty FILE camera
 * folder once; all the RecordingTests share its result. Its constructor waits out the last seconds
 * of a minute and builds the date, camera and hour folders and the vid_minute.nit name. It then
 * plays camera 86, runs RecordCamera on its own thread, stops the camera after three seconds and
 * joins that thread. The tests read the file back, export a range of it, show it through the
 * playback channel and serve it through PlaybackWrapper's run API. Their times are seconds since
 * midnight: startOfMinute plus the recorded startSec and endSec.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LanbeRio;
using Xunit;

namespace Tests.Engine
{
    /// <summary>
    /// One minute file recorded from a FILE camera, under records\dd_MM_yyyy\camera\hour.
    /// </summary>
    public sealed class RecordedMinute : IDisposable
    {
        public const int CameraId = 86;
        /// <summary>
        /// Unique to each fixture, so Dispose can delete the whole tree.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "engine-rec-" + Guid.NewGuid().ToString("N"));
        public readonly string RecordPath;
        public readonly string FilePath;
        public readonly DateTime Minute;
        public readonly RecordCameraResult Result;

        public RecordedMinute()
        {
            // Stay clear of a minute's end, so the few seconds recorded fall in one minute.
            while (DateTime.Now.Second > 50)
            {
                Thread.Sleep(500);
            }
            DateTime now = DateTime.Now;
            // The wall-clock minute with its seconds at zero; the tests add the recorded seconds
            // to it.
            Minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            // The day is formatted dd_MM_yyyy. Hour and minute are not padded, so 9:05 gives hour
            // folder "9" and file "vid_5.nit".
            RecordPath = Path.Combine(Root, "records", now.ToString("dd_MM_yyyy"), CameraId.ToString());
            Directory.CreateDirectory(Path.Combine(RecordPath, now.Hour.ToString()));
            FilePath = Path.Combine(RecordPath, now.Hour.ToString(), "vid_" + now.Minute + ".nit");

            string source = Path.Combine(Root, "source");
            Directory.CreateDirectory(source);
            using (EngineMessages messages = new EngineMessages())
            {
                // Unlike the live tests, the first flag is true and 1280x720 is configured; the
                // source folder is empty.
                CameraWrapper.Play(CameraId, source, 1280, 720, true, false, true, IntPtr.Zero, (short)CAMERA_VIEW_MODE_ENUM.LIVE);
                messages.WaitFor(m => m.P3 == CameraId && m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED);
                RecordCameraResult result = null;
                // RecordCamera runs on its own thread, and Join after Stop waits for it to return
                // its result.
                Thread recorder = new Thread(() => result = CameraWrapper.RecordCamera(CameraId, FilePath));
                recorder.Start();
                // About three seconds are recorded; the test checks for at least two seconds
                // between startSec and endSec.
                Thread.Sleep(3000);
                CameraWrapper.Stop(CameraId);
                recorder.Join();
                // Read only after Join, so the thread's write to result is visible here.
                Result = result;
            }
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    public class RecordingTests : IClassFixture<RecordedMinute>
    {
        private readonly RecordedMinute _recorded;

        public RecordingTests(RecordedMinute recorded)
        {
            _recorded = recorded;
        }

        [Fact]
        public void RecordedMinuteReadsBackWithItsCoveredSeconds()
        {
            RecordCameraResult result = _recorded.Result;
            Assert.True(result.writeOK);
            // The failure message shows both seconds.
            Assert.True(result.endSec - result.startSec >= 2, result.startSec + "-" + result.endSec);
            Assert.Empty(result.listTime);
            // The reported total size equals the file's length on disk.
            Assert.Equal(new FileInfo(_recorded.FilePath).Length, result.totalFileSize);

            Tuple<int, int> read = CameraWrapper.ReadRecordFile(_recorded.FilePath);
            // ReadRecordFile returns the first and last recorded second, the same pair
            // RecordCamera reported.
            Assert.Equal(Tuple.Create(result.startSec, result.endSec), read);

            string other = Path.Combine(_recorded.Root, "other.nit");
            File.WriteAllText(other, "not a recording");
            // A file that is not a recording and a file that does not exist both give -1 as the
            // first item.
            Assert.Equal(-1, CameraWrapper.ReadRecordFile(other).Item1);
            Assert.Equal(-1, CameraWrapper.ReadRecordFile(Path.Combine(_recorded.Root, "none.nit")).Item1);
        }

        [Fact]
        public void ExportOfARecordedRangeWritesItsFileAndReportsProgress()
        {
            DateTime minute = _recorded.Minute;
            // Seconds since midnight at the start of the recorded minute; 14:07 gives 14*3600 +
            // 7*60 = 50820.
            int startOfMinute = minute.Hour * 3600 + minute.Minute * 60;
            // An empty file for hour 23, minute 59 joins the export list; the export must still
            // succeed.
            string broken = Path.Combine(_recorded.RecordPath, "23", "vid_59.nit");
            Directory.CreateDirectory(Path.GetDirectoryName(broken));
            File.WriteAllText(broken, "");
            // The range starts one second after the first recorded second and runs to second 59,
            // past endSec.
            ExportVideoInfoCS info = new ExportVideoInfoCS
            {
                ExportId = Guid.NewGuid().ToString(),
                ExportPathList = new List<string> { _recorded.FilePath, broken },
                OutputVideoPath = Path.Combine(_recorded.Root, "export.mp4"),
                TimeStartSeconds = startOfMinute + _recorded.Result.startSec + 1,
                TimeEndSeconds = startOfMinute + 59,
                TimeEndDay = minute.Day,
                FPS = 25,
            };
            // The export checks this flag; clearing it later makes the same export id fail.
            GlobalProvider.cameraProvider.SetIsExporting(info.ExportId, true);
            using (EngineMessages messages = new EngineMessages())
            {
                ExportVideoResult result = CameraWrapper.ExportVideo(RecordedMinute.CameraId, info);

                Assert.True(result.IsSuccess, result.ErrMessage);
                string exported = File.ReadAllText(info.OutputVideoPath);
                // The output holds the recorded span, endSec minus startSec; with startSec 10 and
                // endSec 13 it contains "seconds 3".
                Assert.Contains("seconds " + (_recorded.Result.endSec - _recorded.Result.startSec), exported);
                List<EngineMessages.Message> progress = messages.All().FindAll(m => m.Msg == CS_MSG_ENUM.EXPORT_PROCESS);
                // One progress message per listed file. The first has null P1, the export id in
                // P2, and the hour and minute in P3 and P4. The second refers to minute 59, the
                // empty file.
                Assert.Equal(2, progress.Count);
                Assert.Null(progress[0].P1);
                Assert.Equal(info.ExportId, progress[0].P2);
                Assert.Equal(minute.Hour, progress[0].P3);
                Assert.Equal(minute.Minute, progress[0].P4);
                Assert.StartsWith("OPEN_VIDEO_FILE:", (string)progress[1].P1);
                Assert.Equal(59, progress[1].P4);
            }

            // A cleared exporting flag cancels; a range with no recorded second fails.
            GlobalProvider.cameraProvider.SetIsExporting(info.ExportId, false);
            Assert.False(CameraWrapper.ExportVideo(RecordedMinute.CameraId, info).IsSuccess);
            // With no export id and a start after the last recorded second, nothing falls in the
            // range: the export fails and writes no output file.
            info.ExportId = null;
            info.TimeStartSeconds = startOfMinute + _recorded.Result.endSec + 1;
            info.OutputVideoPath = Path.Combine(_recorded.Root, "empty.mp4");
            Assert.False(CameraWrapper.ExportVideo(RecordedMinute.CameraId, info).IsSuccess);
            Assert.False(File.Exists(info.OutputVideoPath));
        }

        [Fact]
        public void PlaybackChannelShowsOnlyRecordedSeconds()
        {
            DateTime minute = _recorded.Minute;
            int startOfMinute = minute.Hour * 3600 + minute.Minute * 60;
            // Playback starts one second after the first recorded second, at normal speed.
            PlaybackCameraInfoCS info = new PlaybackCameraInfoCS { recordPath = _recorded.RecordPath, speed = 1, playbackTimeSeconds = startOfMinute + _recorded.Result.startSec + 1 };
            using (EngineMessages messages = new EngineMessages())
            {
                CameraWrapper.UpdatePlayback(RecordedMinute.CameraId, info, true, IntPtr.Zero);
                var connected = messages.WaitFor(m => m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED);
                // P4 carries the view mode, here PLAY_BACK.
                Assert.Equal((int)CAMERA_VIEW_MODE_ENUM.PLAY_BACK, connected.P4);
                Assert.True(CameraWrapper.IsPlaybackRunning(RecordedMinute.CameraId));

                // A time past endSec leaves no recorded second to show, so the channel reports a
                // lost connection and stops running.
                info.playbackTimeSeconds = startOfMinute + _recorded.Result.endSec + 1;
                CameraWrapper.UpdatePlayback(RecordedMinute.CameraId, info, true, IntPtr.Zero);
                Assert.NotNull(messages.WaitFor(m => m.Msg == CS_MSG_ENUM.CAMERA_LOST_CONNECTION));
                Assert.False(CameraWrapper.IsPlaybackRunning(RecordedMinute.CameraId));
                CameraWrapper.ResetPlayback(RecordedMinute.CameraId);
            }
        }

        [Fact]
        public void PlaybackRunServesTheRecordedSecondsAsSegments()
        {
            DateTime minute = _recorded.Minute;
            int wallStart = minute.Hour * 3600 + minute.Minute * 60;
            // The probe reads the configured width of 1280 from the recording.
            PlaybackFileProbe probe = PlaybackWrapper.ProbeFile(_recorded.FilePath);
            Assert.Equal(1280, probe.Width);

            // The recording, plus a missing file one minute later. Only the first is used, and the
            // run is marked truncated.
            PlaybackOpenedRun opened = PlaybackWrapper.OpenRun(new[]
            {
                new PlaybackFileSpec { Path = _recorded.FilePath, WallStartSec = wallStart },
                new PlaybackFileSpec { Path = Path.Combine(_recorded.Root, "none.nit"), WallStartSec = wallStart + 60 },
            });
            using (opened.Handle)
            {
                // An inclusive count: startSec 10 to endSec 13 gives 4 seconds, and TotalTicks
                // 4000 at 1000 ticks per second.
                int seconds = _recorded.Result.endSec - _recorded.Result.startSec + 1;
                Assert.Equal(wallStart + _recorded.Result.startSec, opened.Info.FirstWallSec);
                Assert.Equal(seconds * 1000L, opened.Info.TotalTicks);
                Assert.Equal(1, opened.Info.FilesUsed);
                Assert.True(opened.Info.Truncated);
                Assert.Single(opened.Info.Segments);
                Assert.NotEmpty(PlaybackWrapper.BuildInit(opened.Handle));
                Assert.NotEmpty(PlaybackWrapper.BuildSegment(opened.Handle, 0));
                // There is one segment, so index 1 is out of range.
                Assert.Throws<ArgumentOutOfRangeException>(() => PlaybackWrapper.BuildSegment(opened.Handle, 1));
            }
            // The using block disposed the handle, so any later use throws.
            Assert.Throws<ObjectDisposedException>(() => PlaybackWrapper.BuildInit(opened.Handle));
        }
    }
}
