using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using ObdeNix.Common.Base;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Playback
{
    [Collection("Program")]
    public class WebApiJobTests
    {
        public WebApiJobTests(ProgramFixture program)
        {
        }

        private static HttpRequestMessage Post(string url, JObject body = null)
        {
            body = body ?? new JObject();
            body["username"] = Crypt.Encrypt("admin");
            body["password"] = Crypt.Encrypt("admin");
            return new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body.ToString(), Encoding.UTF8, "application/json") };
        }

        /// <summary>
        /// Through the program's own web server: another instance sees the app
        /// ready and gets the master setting with the cameras; a stream log client gets its id,
        /// turns camera debugging on, gets the engine's lines about a camera that starts playing,
        /// and its stop ends the stream and the debugging; an uploaded
        /// image is read by the plate reader (bytes carry no plate text for the stand-in) and an
        /// image that is not base64 is refused.
        /// </summary>
        [Fact]
        public void AnotherInstanceReadsTheMasterSettingAndStreamsTheLog()
        {
            var camera = RecordedCamera.Get();
            string server = PlaybackJobTests.StartWebServerOnFreePort();
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                Func<HttpRequestMessage, JObject> call = request => JObject.Parse(client.SendAsync(request).Result.Content.ReadAsStringAsync().Result);

                Assert.True(call(Post(server + "/api/app-ready")).Value<bool>("success"));
                var master = call(Post(server + "/api/master-setting"));
                Assert.True(master.Value<bool>("success"));
                Assert.Contains(camera.CameraName, master["message"].ToString());

                var stream = client.SendAsync(Post(server + "/api/start-stream-log"), HttpCompletionOption.ResponseHeadersRead).Result;
                Assert.Equal(HttpStatusCode.OK, stream.StatusCode);
                using (var reader = new StreamReader(stream.Content.ReadAsStreamAsync().Result))
                {
                    Assert.Equal("event: id", reader.ReadLine());
                    string id = reader.ReadLine().Substring("data: ".Length);
                    // turned on once the stream is open
                    Assert.True(ProgramFixture.Pump(() => GlobalProvider.DebugCamera && GlobalProvider.DebugCameraIds == "all", 2000));
                    // a camera that starts playing is logged by the engine
                    using (var cameras = new Live.LiveCameras())
                    {
                        var logged = cameras.Add("logged");
                        ObdeNix.ALPR.UserControls.ViewModels.ALPR.ALPRViewModel.Instance.GetViewUserControl().AddCamera(logged.Id);
                        var line = Task.Run(() => { string l; while ((l = reader.ReadLine()) != null && !l.StartsWith("data: camera " + logged.Id + ": connected")) { } return l; });
                        Assert.True(line.Wait(5000) && line.Result != null, "no connect line");
                    }

                    Assert.True(call(Post(server + "/api/stop-stream-log?id=" + id)).Value<bool>("success"));
                    var rest = Task.Run(() => reader.ReadToEnd());
                    Assert.True(rest.Wait(5000), "the stopped stream stays open");
                    Assert.False(GlobalProvider.DebugCamera);
                }

                string image;
                using (var bitmap = new Bitmap(64, 32))
                using (var png = new MemoryStream())
                {
                    bitmap.Save(png, ImageFormat.Png);
                    image = Convert.ToBase64String(png.ToArray());
                }
                var read = call(Post(server + "/api/recognition", new JObject { ["imgData"] = image, ["location"] = "VN" }));
                Assert.True(read.Value<bool>("success"));
                Assert.Empty(read["message"]);
                Assert.False(call(Post(server + "/api/recognition", new JObject { ["imgData"] = "not an image!", ["location"] = "VN" })).Value<bool>("success"));
            }
        }
    }
}
