/*
 * Drives the native camera engine through CameraWrapper and checks what it reports, both through
 * EngineMessages and through GlobalProvider.cameraProvider. Each test instance gets its own
 * temporary folder and message capture. Dispose stops every camera id the tests use, then releases
 * the callback and deletes the folder. FILE cameras take a folder path as their URL and network
 * cameras an rtsp URL, so the tests steer connection by creating folders or by opening and closing
 * loopback ports. Every camera uses a distinct id, so one camera's messages cannot satisfy another
 * camera's wait.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LanbeRio;
using Xunit;

namespace Tests.Engine
{
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// The Guid makes the folder unique to each test instance, so repeated runs never share
        /// images.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        private readonly EngineMessages _messages = new EngineMessages();

        public EngineTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // Stops every id any test here may start, whether or not this test started it.
            foreach (int id in new[] { 80, 81, 82, 83, 84, 85 })
            {
                CameraWrapper.Stop(id);
            }
            _messages.Dispose();
            Directory.Delete(_dir, true);
        }

        private string SaveImage(string folder, string name, int width, int height)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            // Only the bitmap's size matters: the engine reports it as the FILE camera's
            // resolution.
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private void PlayLive(int cameraId, string url, bool detectPlate)
        {
            // Every live camera is configured as 1920x1080; detectPlate is the only setting these
            // tests vary.
            CameraWrapper.Play(cameraId, url, 1920, 1080, false, detectPlate, true, IntPtr.Zero, (short)CAMERA_VIEW_MODE_ENUM.LIVE);
        }

        [Fact]
        public void FileCameraConnectsWhenItsFolderExistsAndIsLostWhenMissing()
        {
            string folder = Path.Combine(_dir, "cam80");
            SaveImage(folder, "a.png", 64, 48);

            // Camera 80 gets an existing folder with one 64x48 image; camera 81 gets a folder that
            // does not exist yet.
            PlayLive(80, folder, false);
            PlayLive(81, Path.Combine(_dir, "missing"), false);

            Assert.NotNull(_messages.WaitFor(m => m.P3 == 80 && m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED));
            var resolution = _messages.WaitFor(m => m.P3 == 80 && m.Msg == CS_MSG_ENUM.UPDATE_CAMERA_RESOLUTION);
            // A FILE camera reports the image's width of 64, not the configured 1920, with P4 0.
            Assert.Equal(64, ((CameraResolution)resolution.P1).Width);
            Assert.Equal(0, resolution.P4);
            Assert.True(GlobalProvider.cameraProvider.GetIsConnected(80));
            Assert.True(GlobalProvider.cameraProvider.GetIsPlaying(80));

            Assert.NotNull(_messages.WaitFor(m => m.P3 == 81 && m.Msg == CS_MSG_ENUM.CAMERA_LOST_CONNECTION));
            // Camera 81 must not have reported a connection while its folder was missing.
            Assert.DoesNotContain(_messages.For(81), m => m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED);
            Assert.False(GlobalProvider.cameraProvider.GetIsConnected(81));

            // The folder appearing later connects the camera; stopping clears its state.
            Directory.CreateDirectory(Path.Combine(_dir, "missing"));
            Assert.NotNull(_messages.WaitFor(m => m.P3 == 81 && m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED));
            var configured = _messages.WaitFor(m => m.P3 == 81 && m.Msg == CS_MSG_ENUM.UPDATE_CAMERA_RESOLUTION);
            // The new folder holds no image, so the reported height is the configured 1080.
            Assert.Equal(1080, ((CameraResolution)configured.P1).Height);
            CameraWrapper.Stop(80);
            Assert.False(GlobalProvider.cameraProvider.GetIsConnected(80));
            Assert.False(GlobalProvider.cameraProvider.GetIsPlaying(80));
        }

        [Fact]
        public void NetworkCameraConnectsOnlyWhenItsPortAccepts()
        {
            // Port 0 lets the system choose a free port. This listener stays open, so connections
            // to it succeed.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int openPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            // Stopping at once leaves a port that was just free, so a connection to it is refused.
            closed.Stop();
            try
            {
                PlayLive(82, "rtsp://127.0.0.1:" + openPort + "/stream", false);
                PlayLive(83, "rtsp://127.0.0.1:" + closedPort + "/stream", false);

                Assert.NotNull(_messages.WaitFor(m => m.P3 == 82 && m.Msg == CS_MSG_ENUM.CAMERA_CONNECTED));
                // A network camera keeps the configured width of 1920.
                Assert.Equal(1920, GlobalProvider.cameraProvider.GetResolution(82).Width);
                Assert.NotNull(_messages.WaitFor(m => m.P3 == 83 && m.Msg == CS_MSG_ENUM.CAMERA_LOST_CONNECTION));
            }
            finally
            {
                CameraWrapper.Stop(82);
                listener.Stop();
            }
        }

        [Fact]
        public void ImageWithPlateTextBesideItBecomesAPlateResult()
        {
            string folder = Path.Combine(_dir, "cam84");
            string withPlate = SaveImage(folder, "1.png", 32, 24);
            // The text file beside the image gives the plate number, confidence and direction on
            // three lines. "out" comes back as inDirection false.
            File.WriteAllText(Path.Combine(folder, "1.txt"), "51A-123.45\n0.87\nout\n");
            // The second image has no text file, so its result carries notFoundPlate.
            string withoutPlate = SaveImage(folder, "2.png", 32, 24);

            PlayLive(84, folder, true);

            // Matched by image path, since the test does not assume which image is reported first.
            var first = _messages.WaitFor(m => m.Msg == CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED && ((LicensePlateRecognitionResult)m.P1).fullImgPath == withPlate);
            var result = (LicensePlateRecognitionResult)first.P1;
            Assert.Equal(84, result.cameraId);
            Assert.Equal("51A-123.45", result.licensePlateNumber);
            Assert.Equal(0.87f, result.confidence);
            Assert.False(result.inDirection);
            Assert.False(result.notFoundPlate);
            Assert.True(File.Exists(result.plateImgPath));
            Assert.True(result.time.HasValue);
            Assert.Single(result.analyzeResults);

            var second = _messages.WaitFor(m => m.Msg == CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED && ((LicensePlateRecognitionResult)m.P1).fullImgPath == withoutPlate);
            Assert.True(((LicensePlateRecognitionResult)second.P1).notFoundPlate);

            // Each image is read once, between a motion start (p4 0) and a motion stop (p4 < 0).
            Thread.Sleep(1200);
            var messages = _messages.For(84);
            // Two results, two motion starts and two motion stops: one of each per image.
            Assert.Equal(2, messages.FindAll(m => m.Msg == CS_MSG_ENUM.NEW_LICENSE_PLATE_DETECTED).Count);
            Assert.Equal(2, messages.FindAll(m => m.Msg == CS_MSG_ENUM.CAMERA_MOTIONING && m.P4 == 0).Count);
            Assert.Equal(2, messages.FindAll(m => m.Msg == CS_MSG_ENUM.CAMERA_MOTIONING && m.P4 < 0).Count);
        }
    }
}
