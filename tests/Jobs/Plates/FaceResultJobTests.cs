/*
 * Checks the face path from the engine's detections to the live view's face sidebar and the
 * image-processing history. For each detection, PlayFaceCamera writes a .detect.txt naming the
 * zone Lobby and the FACE_DETECTOR behaviour plus the caller's lines, and a JPEG whose width grows
 * with its index. It then saves and plays a FILE camera with that zone, and RemoveCamera undoes
 * both steps. The first test follows two faces to the sidebar and the saved rows. The second pairs
 * a motion-record camera with one without, checking which track gets a clip and that History's
 * button hands it to the opener.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.FaceRecognition;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Tests.Jobs.History;
using Tests.Jobs.Live;
using Tests.Jobs.Settings;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// The engine's image processing finds faces in a camera's face zone; each reaches
    /// the live view's face sidebar with the frame and the face, and the image-processing history.
    /// </summary>
    [Collection("Program")]
    public class FaceResultJobTests
    {
        public FaceResultJobTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// A FILE camera with the face zone "Lobby" (id 21), playing in the live view; its source
        /// folder holds an image of 20+i by 30 for each detection's lines after the zone and the
        /// behaviour (the engine stand-in's .detect.txt); setUp, when given, sets the camera up
        /// before it is saved.
        /// </summary>
        internal static Camera PlayFaceCamera(string source, Action<Camera> setUp, params string[] detections)
        {
            // An existing folder is left as it is.
            Directory.CreateDirectory(source);
            for (int i = 0; i < detections.Length; i++)
            {
                // D2 pads the index to two digits, so face00, face01 and so on sort in detection
                // order.
                string name = Path.Combine(source, "face" + i.ToString("D2"));
                // The zone and behaviour lines are fixed, so the caller supplies only the track,
                // subject, name and conf lines it needs.
                File.WriteAllText(name + ".detect.txt", "zone=Lobby\nbehavior=FACE_DETECTOR\n" + detections[i]);
                // Width 20 + i tells the frames apart by size: detection 0 is 20 by 30 and
                // detection 1 is 21 by 30.
                using (var bitmap = new Bitmap(20 + i, 30))
                {
                    bitmap.Save(name + ".jpg", ImageFormat.Jpeg);
                }
            }
            var camera = new Camera { CameraName = Path.GetFileName(source), CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source };
            camera.VASetting.EnablePlateDetect = false;
            // Zone Id 21 named Lobby matches the zone=Lobby line written above; Lobby is later
            // checked in the sidebar text and in the saved AreaName.
            camera.VASetting.VaShapes = new List<VAShape> { new VAShape { Id = 21, Name = "Lobby", ShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE, Behaviors = new List<BEHAVIOR_ENUM> { BEHAVIOR_ENUM.FACE_DETECTOR } } };
            // setUp runs before InsertCamera, so the recording and motion settings it makes are
            // part of what is saved.
            setUp?.Invoke(camera);
            CameraSettingViewModel.Instance.InsertCamera(camera);
            // Adding to the live view starts the camera playing; the caller must call RemoveCamera
            // later to take it out of both the view and the settings.
            ALPRViewModel.Instance.GetViewUserControl().AddCamera(camera.Id);
            return camera;
        }

        internal static void RemoveCamera(Camera camera)
        {
            ALPRViewModel.Instance.GetViewUserControl().RemoveCamera(camera.Id);
            CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
            // A 300 ms pump lets the view finish removing the camera before the next test starts.
            ProgramFixture.Pump(() => false, 300);
        }

        [Fact]
        public void FacesFoundInAZoneAreShownInTheSidebarAndSaved()
        {
            FaceRecognitionResultUserControl sidebar = null;
            // Searches every control under the main form for up to 10 s, since the sidebar appears
            // only after the live view is built.
            Assert.True(ProgramFixture.Pump(() => (sidebar = PlateVisitTests.All((Control)Global.mainForm).OfType<FaceRecognitionResultUserControl>().FirstOrDefault()) != null, 10000));
            // The sidebar's private result count is read before the camera plays, so the expected
            // title counts just the two new faces on top of it.
            int before = LiveCameras.Field<int>(sidebar, "_numOfResults");
            string source = Path.Combine(Path.GetTempPath(), "face-cam-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // The first detection names subject C-01, called Lan, with conf 0.9; the second has
            // only a track, which makes it the unknown face.
            var camera = PlayFaceCamera(source, null, "track=" + source + "-1\nsubject=C-01\nname=Lan\nconf=0.9\n", "track=" + source + "-2\n");
            try
            {
                // The expected title is the resource string formatted with before + 2; for
                // example, with 3 earlier results it shows 5.
                string title = StringResources.Find("FACE_RECOGNITION_LIST", before + 2);
                Assert.True(ProgramFixture.Pump(() => PlateVisitTests.All((Control)Global.mainForm).OfType<TitleBoxLabel>().Any(t => t.Text == title), 10000), title);
                // The two newest items are the sidebar's last two controls.
                var items = sidebar.Controls.Cast<Control>().Skip(sidebar.Controls.Count - 2).ToList();
                // Exactly one item has a label starting with Lan, and its first control names the
                // camera and the zone as "name - Lobby".
                Assert.Single(items, i => i.Controls.OfType<Label>().Single().Text.StartsWith("Lan") && i.Controls[0].Text.Contains(camera.CameraName + " - Lobby"));
                // Each item holds two pictures, the frame and the face, both as wide as their
                // source, so face00 gives 20, 20 and face01 gives 21, 21.
                Assert.Equal(new[] { 20, 20, 21, 21 }, items.SelectMany(i => i.Controls.OfType<PictureBox>()).Select(p => p.Image.Width).OrderBy(w => w));

                // Both saved for the image-processing history, with the frame and the face stored;
                // the unknown face is the one to register.
                var rows = ImageProcessingHistoryViewModel.Instance.Search(new SearchImageProcessingHistoryParams { Cameras = new List<string> { camera.CameraName }, DetectedResult = DETECTED_RESULT_ENUM.ALL }, 0, 10).Items;
                // Rows come newest first, so the track ending -2 comes before -1; cutting off the
                // source prefix leaves only that suffix.
                Assert.Equal(new[] { "-2", "-1" }, rows.Select(r => r.ImageProcessingModel.TrackId.Substring(source.Length)));
                // Confidence is stored as a percentage: conf 0.9 becomes 90, and a missing conf
                // becomes 0.
                Assert.Equal(new[] { 0f, 90f }, rows.Select(r => r.ImageProcessingModel.Confidence));
                Assert.Equal("C-01", rows[1].ImageProcessingModel.CustomerCode);
                Assert.Equal("Lobby", rows[1].ImageProcessingModel.AreaName);
                // The stored face image is byte for byte the first source JPEG.
                Assert.Equal(File.ReadAllBytes(Path.Combine(source, "face00.jpg")), File.ReadAllBytes(WebServerHelper.GetAbsoluteFilePath(rows[1].ImageProcessingModel.FaceImg)));
                Assert.True(File.Exists(WebServerHelper.GetAbsoluteFilePath(rows[1].ImageProcessingModel.FullImg)));
            }
            finally
            {
                // Runs in finally, so the camera is stopped and deleted even when an assert fails.
                RemoveCamera(camera);
            }
        }

        /// <summary>
        /// Two recording face cameras: on the one with motion record on (5 s), the track's record
        /// gets the clip of its seconds from the detection, and History's check-in video button
        /// hands it to the desktop's opener; the one with motion record off gets no clip.
        /// </summary>
        [Fact]
        public void ATrackOnAMotionRecordCameraGetsItsClipAndTheHistoryOpensIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "face-clip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // opened names a file that is read at the end to see what the opener was started with;
            // restore undoes what RecordWithOpener set up and runs in finally.
            Action restore = VisitClipJobTests.RecordWithOpener(dir, out string opened);
            // A random customer code keeps this test's track names, clip name and History search
            // apart from other runs.
            string code = "C-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Action<Camera> recording = c =>
            {
                // Both cameras record with 24 as the end hour, so the only difference between them
                // is motion record.
                c.RecordSetting.EnableRecord = true;
                c.RecordSetting.RecordToHour = 24;
            };
            var clipCamera = PlayFaceCamera(Path.Combine(dir, code + "-on"), c =>
            {
                recording(c);
                c.VASetting.EnableMotionRecord = true;
                // Motion record of 5 s is set on the clip camera only.
                c.VASetting.MotionRecordTime = 5;
            }, "track=" + code + "-clip\nsubject=" + code + "\nname=Clip\n");
            var plainCamera = PlayFaceCamera(Path.Combine(dir, code + "-off"), recording, "track=" + code + "-plain\nsubject=" + code + "\nname=Plain\n");
            try
            {
                // Returns a camera's newest image-processing row, or null while it has none.
                Func<Camera, ImageProcessingHistoryModel> record = c => ImageProcessingHistoryViewModel.Instance.Search(new SearchImageProcessingHistoryParams { Cameras = new List<string> { c.CameraName }, DetectedResult = DETECTED_RESULT_ENUM.ALL }, 0, 1).Items.FirstOrDefault()?.ImageProcessingModel;
                // The clip path is filled in after the row itself exists, so this waits up to 20 s
                // for it to become non-empty.
                Assert.True(ProgramFixture.Pump(() => !string.IsNullOrEmpty(record(clipCamera)?.RecordVideoPath), 20000), "no clip");
                string clip = WebServerHelper.GetAbsoluteFilePath(record(clipCamera).RecordVideoPath);
                // The clip is named in_ plus the track id, here in_ followed by the code and
                // -clip.mp4.
                Assert.Equal("in_" + code + "-clip.mp4", Path.GetFileName(clip));
                // The clip's text names the clip camera's Id, tying it to that camera.
                Assert.Contains("camera " + clipCamera.Id + "\n", File.ReadAllText(clip));
                Assert.NotNull(record(plainCamera));
                // The camera without motion record still has a row, but the row carries no clip
                // path.
                Assert.True(string.IsNullOrEmpty(record(plainCamera).RecordVideoPath));

                VisitClipJobTests.WithHistoryDialog((Form)Global.mainForm, (dialog, history) =>
                {
                    var codeBox = SettingsKit.Find<Control>(history, "customerCodeTextBox");
                    codeBox.Text = code;
                    // Enter in the code box runs the search, which finds both tracks because they
                    // share the code.
                    HistoryJobTests.Call(codeBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                    var grid = SettingsKit.Find<MultiLineDataGridView>(history);
                    var rows = (List<ImageProcessingHistory>)grid.DataSource;
                    Assert.Equal(2, rows.Count);
                    foreach (var camera in new[] { plainCamera, clipCamera })
                    {
                        grid.ClearSelection();
                        // Selects each camera's row in turn; the play button must be visible only
                        // for the clip camera's row.
                        grid.Rows[rows.FindIndex(r => r.ImageProcessingModel.CameraName == camera.CameraName)].Selected = true;
                        Assert.Equal(camera == clipCamera, LiveCameras.Field<Button>(history, "playCheckInVideoButton").Visible);
                    }
                    // The loop ends on clipCamera, so its row is the selected one when the button
                    // is clicked.
                    var play = LiveCameras.Field<Button>(history, "playCheckInVideoButton");
                    HistoryJobTests.Call(history, "PlayCheckInVideoButton_Click", play, EventArgs.Empty);
                    // Passes once the opened file exists and contains the clip's full path, within
                    // 5 s.
                    Assert.True(ProgramFixture.Pump(() => File.Exists(opened) && File.ReadAllText(opened).Contains(clip), 5000), "the opener was not started with " + clip);
                });
            }
            finally
            {
                // Both cameras are removed before restore runs.
                RemoveCamera(clipCamera);
                RemoveCamera(plainCamera);
                restore();
            }
        }
    }
}
