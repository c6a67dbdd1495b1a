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
    /// Jobs B-14, B-16, B-17, B-20: add (ONVIF against a device on 127.0.0.1, FILE), edit and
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
        /// An ONVIF device answering GetCapabilities, GetProfiles and GetStreamUri; keeps the user
        /// names it was sent.
        /// </summary>
        private static Task RunOnvifDevice(HttpListener listener, int port, List<string> users)
        {
            const string env = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:tds=\"http://www.onvif.org/ver10/device/wsdl\" xmlns:trt=\"http://www.onvif.org/ver10/media/wsdl\" xmlns:tt=\"http://www.onvif.org/ver10/schema\"><s:Body>{0}</s:Body></s:Envelope>";
            return Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    int userStart = body.IndexOf("Username>");
                    if (userStart >= 0)
                    {
                        users.Add(body.Substring(userStart + 9, body.IndexOf('<', userStart) - userStart - 9));
                    }
                    string answer;
                    if (body.Contains("GetCapabilities"))
                        answer = "<tds:GetCapabilitiesResponse><tds:Capabilities><tt:Media><tt:XAddr>http://10.0.0.9/onvif/media</tt:XAddr></tt:Media></tds:Capabilities></tds:GetCapabilitiesResponse>";
                    else if (body.Contains("GetProfiles"))
                        answer = "<trt:GetProfilesResponse>"
                            + "<trt:Profiles token=\"sub\"><tt:Name>Sub</tt:Name><tt:VideoEncoderConfiguration><tt:Encoding>H264</tt:Encoding><tt:Resolution><tt:Width>640</tt:Width><tt:Height>360</tt:Height></tt:Resolution></tt:VideoEncoderConfiguration></trt:Profiles>"
                            + "<trt:Profiles token=\"main\"><tt:Name>Main</tt:Name><tt:VideoEncoderConfiguration><tt:Encoding>H264</tt:Encoding><tt:Resolution><tt:Width>1920</tt:Width><tt:Height>1080</tt:Height></tt:Resolution></tt:VideoEncoderConfiguration></trt:Profiles>"
                            + "</trt:GetProfilesResponse>";
                    else if (body.Contains("GetStreamUri") && context.Request.Url.AbsolutePath == "/onvif/media")
                        answer = "<trt:GetStreamUriResponse><trt:MediaUri><tt:Uri>rtsp://127.0.0.1:" + port + "/" + (body.Contains(">main<") ? "main" : "sub") + "</tt:Uri></trt:MediaUri></trt:GetStreamUriResponse>";
                    else
                        answer = "<s:Fault><s:Reason><s:Text>not supported</s:Text></s:Reason></s:Fault>";
                    byte[] bytes = Encoding.UTF8.GetBytes(string.Format(env, answer));
                    context.Response.ContentType = "application/soap+xml";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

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
            listener.Start();
            var users = new List<string>();
            var device = RunOnvifDevice(listener, port, users);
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
                Assert.Equal("rtsp://127.0.0.1:" + port + "/main", saved.MainStreamUrl);
                Assert.Equal(2, saved.OnvifProfiles.Count);
                Assert.Equal(1920, saved.MainProfileInfo.Width);

                viewModel.InsertCamera(file);
                Assert.Equal(folder, SavedCameras().Find(x => x.Id == file.Id).MainStreamUrl);
                Assert.NotEqual(onvif.Id, file.Id);

                // Edit: the name reaches camera.cfg; an unchanged camera is not saved again.
                var edited = new Camera();
                edited.CopyInfoFrom(viewModel.FindCameraById(file.Id));
                edited.Id = file.Id;
                edited.CameraName = "Gate FILE 2";
                Assert.True(viewModel.UpdateCamera(edited, false));
                Assert.Equal("Gate FILE 2", SavedCameras().Find(x => x.Id == file.Id).CameraName);
                Assert.False(viewModel.UpdateCamera(edited, false));

                // A device that does not answer: nothing is added.
                int count = SavedCameras().Count;
                var dead = new Camera { CameraName = "Dead", CameraType = CAMERA_TYPE_ENUM.ONVIF, IpDomain = "127.0.0.1", OnvifPort = SettingsKit.FreePort() };
                Assert.ThrowsAny<Exception>(() => viewModel.InsertCamera(dead));
                Assert.Equal(count, SavedCameras().Count);
            }
            finally
            {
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
