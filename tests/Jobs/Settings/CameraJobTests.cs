/*
 * Adds an ONVIF camera, whose details come from a fake HTTP device on a free loopback port, and a
 * FILE camera that reads a temporary folder. It then edits the FILE camera and checks that a
 * device that does not answer adds nothing. Each step is verified by reading the camera list back
 * from its config file. The finally block deletes both cameras, closes the listener and removes
 * the folder; the final assertions check the removals on disk and in the view model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// Add (ONVIF against a device on 127.0.0.1, FILE), edit and
    /// delete cameras.
    /// </summary>
    [Collection("Program")]
    public class CameraJobTests
    {
        private readonly ProgramFixture _program;

        public CameraJobTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// A missing file loads as null; an empty list is returned instead so Find and Count still
        /// work.
        /// </summary>
        private static List<Camera> SavedCameras()
        {
            return LocalConfigurationHelper.LoadConfigurationData<List<Camera>>(LocalConfigurationHelper.CameraConfigFileName, false) ?? new List<Camera>();
        }

        [Fact]
        public void AddOnvifAndFileCamerasEditAndDeleteThem()
        {
            var viewModel = CameraSettingViewModel.Instance;
            int port = SettingsKit.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            // The listener must be running before InsertCamera, which queries the device during
            // the insert.
            listener.Start();
            var users = new List<string>();
            // The device offers two profiles, sub at 640x360 and main at 1920x1080; users collects
            // every user name the device was asked with.
            var device = SettingsKit.RunOnvifDevice(listener, port, () => new[] { ("sub", 640, 360), ("main", 1920, 1080) }, users);
            var folder = Path.Combine(Path.GetTempPath(), "cam-file-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var onvif = new Camera { CameraName = "Gate ONVIF", CameraType = CAMERA_TYPE_ENUM.ONVIF, IpDomain = "127.0.0.1", OnvifPort = port, UserName = "cam", PassWord = "secret" };
            var file = new Camera { CameraName = "Gate FILE", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = folder };
            try
            {
                // ONVIF: the profiles and the full-HD main stream come from the device, asked
                // with the camera's user.
                viewModel.InsertCamera(onvif);
                Assert.Contains("cam", users);
                var saved = SavedCameras().Find(x => x.Id == onvif.Id);
                Assert.NotNull(saved);
                // Of the two profiles, the 1920x1080 "main" one becomes the main profile, and its
                // RTSP URL is built on the device's host and port.
                Assert.Equal("rtsp://127.0.0.1:" + port + "/main", saved.MainStreamUrl);
                Assert.Equal(2, saved.OnvifProfiles.Count);
                Assert.Equal(1920, saved.MainProfileInfo.Width);

                viewModel.InsertCamera(file);
                // A FILE camera takes its folder as its main stream URL.
                Assert.Equal(folder, SavedCameras().Find(x => x.Id == file.Id).MainStreamUrl);
                Assert.NotEqual(onvif.Id, file.Id);

                // Edit: the name reaches camera.cfg; an unchanged camera is not saved again.
                var edited = new Camera();
                edited.CopyInfoFrom(viewModel.FindCameraById(file.Id));
                // Id is set explicitly so UpdateCamera targets the stored FILE camera rather than
                // adding a new one.
                edited.Id = file.Id;
                edited.CameraName = "Gate FILE 2";
                Assert.True(viewModel.UpdateCamera(edited, false));
                Assert.Equal("Gate FILE 2", SavedCameras().Find(x => x.Id == file.Id).CameraName);
                // The same values a second time make UpdateCamera return false and write nothing.
                Assert.False(viewModel.UpdateCamera(edited, false));

                // A device that does not answer: nothing is added.
                int count = SavedCameras().Count;
                // A fresh free port with nothing listening on it, so the ONVIF query fails and
                // InsertCamera throws before anything is saved.
                var dead = new Camera { CameraName = "Dead", CameraType = CAMERA_TYPE_ENUM.ONVIF, IpDomain = "127.0.0.1", OnvifPort = SettingsKit.FreePort() };
                Assert.ThrowsAny<Exception>(() => viewModel.InsertCamera(dead));
                Assert.Equal(count, SavedCameras().Count);
            }
            finally
            {
                // Both cameras are deleted even if a step above failed.
                viewModel.DeleteCamera(onvif.Id);
                viewModel.DeleteCamera(file.Id);
                listener.Close();
                Directory.Delete(folder, true);
            }
            Assert.Null(SavedCameras().Find(x => x.Id == onvif.Id || x.Id == file.Id));
            Assert.Null(viewModel.FindCameraById(file.Id));
        }
    }
}
