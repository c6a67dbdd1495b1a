using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.FaceRecognition;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// Job A-15: the engine's image processing finds faces in a camera's face zone; each reaches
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
        /// behaviour (the engine stand-in's .detect.txt).
        /// </summary>
        internal static Camera PlayFaceCamera(string source, params string[] detections)
        {
            Directory.CreateDirectory(source);
            for (int i = 0; i < detections.Length; i++)
            {
                string name = Path.Combine(source, "face" + i.ToString("D2"));
                File.WriteAllText(name + ".detect.txt", "zone=Lobby\nbehavior=FACE_DETECTOR\n" + detections[i]);
                using (var bitmap = new Bitmap(20 + i, 30))
                {
                    bitmap.Save(name + ".jpg", ImageFormat.Jpeg);
                }
            }
            var camera = new Camera { CameraName = Path.GetFileName(source), CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source };
            camera.VASetting.EnablePlateDetect = false;
            camera.VASetting.VaShapes = new List<VAShape> { new VAShape { Id = 21, Name = "Lobby", ShapeType = VA_SHAPE_TYPE_ENUM.RECTANGLE, Behaviors = new List<BEHAVIOR_ENUM> { BEHAVIOR_ENUM.FACE_DETECTOR } } };
            CameraSettingViewModel.Instance.InsertCamera(camera);
            ALPRViewModel.Instance.GetViewUserControl().AddCamera(camera.Id);
            return camera;
        }

        internal static void RemoveCamera(Camera camera)
        {
            ALPRViewModel.Instance.GetViewUserControl().RemoveCamera(camera.Id);
            CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
            ProgramFixture.Pump(() => false, 300);
        }

        [Fact]
        public void FacesFoundInAZoneAreShownInTheSidebarAndSaved()
        {
            FaceRecognitionResultUserControl sidebar = null;
            Assert.True(ProgramFixture.Pump(() => (sidebar = PlateVisitTests.All((Control)Global.mainForm).OfType<FaceRecognitionResultUserControl>().FirstOrDefault()) != null, 10000));
            int before = LiveCameras.Field<int>(sidebar, "_numOfResults");
            string source = Path.Combine(Path.GetTempPath(), "face-cam-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var camera = PlayFaceCamera(source, "track=" + source + "-1\nsubject=C-01\nname=Lan\nconf=0.9\n", "track=" + source + "-2\n");
            try
            {
                string title = StringResources.Find("FACE_RECOGNITION_LIST", before + 2);
                Assert.True(ProgramFixture.Pump(() => PlateVisitTests.All((Control)Global.mainForm).OfType<TitleBoxLabel>().Any(t => t.Text == title), 10000), title);
                var items = sidebar.Controls.Cast<Control>().Skip(sidebar.Controls.Count - 2).ToList();
                Assert.Single(items, i => i.Controls.OfType<Label>().Single().Text.StartsWith("Lan") && i.Controls[0].Text.Contains(camera.CameraName + " - Lobby"));
                Assert.Equal(new[] { 20, 20, 21, 21 }, items.SelectMany(i => i.Controls.OfType<PictureBox>()).Select(p => p.Image.Width).OrderBy(w => w));

                // Both saved for the image-processing history, with the frame and the face stored;
                // the unknown face is the one to register.
                var rows = ImageProcessingHistoryViewModel.Instance.Search(new SearchImageProcessingHistoryParams { Cameras = new List<string> { camera.CameraName }, DetectedResult = DETECTED_RESULT_ENUM.ALL }, 0, 10).Items;
                Assert.Equal(new[] { "-2", "-1" }, rows.Select(r => r.ImageProcessingModel.TrackId.Substring(source.Length)));
                Assert.Equal(new[] { 0f, 90f }, rows.Select(r => r.ImageProcessingModel.Confidence));
                Assert.Equal("C-01", rows[1].ImageProcessingModel.CustomerCode);
                Assert.Equal("Lobby", rows[1].ImageProcessingModel.AreaName);
                Assert.Equal(File.ReadAllBytes(Path.Combine(source, "face00.jpg")), File.ReadAllBytes(WebServerHelper.GetAbsoluteFilePath(rows[1].ImageProcessingModel.FaceImg)));
                Assert.True(File.Exists(WebServerHelper.GetAbsoluteFilePath(rows[1].ImageProcessingModel.FullImg)));
            }
            finally
            {
                RemoveCamera(camera);
            }
        }
    }
}
