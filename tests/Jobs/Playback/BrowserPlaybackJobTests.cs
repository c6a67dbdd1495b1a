/*
 * Drives the web playback endpoints over HTTP against the program's own web server, which is
 * started on a free port. The sign-in test posts JSON credentials and keeps the returned token. It
 * sends that token in the X-Playback-Session header on every later call and walks cameras, days,
 * records, open, init and segment in that order, because init and segment need the run id that
 * open returns. A second test reads the dashboard page from the configured home address. Both need
 * RecordedCamera to have recorded today, and the first test removes the user and marker file it
 * created in its finally block.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Common;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Playback
{
    /// <summary>
    /// Tests in the "Program" collection share one ProgramFixture and xUnit runs them one at a
    /// time. This matters here because the web server settings and the signed-in user live on
    /// shared Instance objects.
    /// </summary>
    [Collection("Program")]
    public class BrowserPlaybackJobTests
    {
        /// <summary>
        /// The fixture is requested only so xUnit sets up the shared program before these tests
        /// run; the constructor does not keep it.
        /// </summary>
        public BrowserPlaybackJobTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// A user with the web playback permission signs in on the program's web server
        /// (the built-in admin password is refused), lists the recorded camera, its day and record
        /// through the real adapters, opens the run and gets its init and first segment; deleting
        /// the user ends the session.
        /// </summary>
        [Fact]
        public void BrowserSignsInAndStreamsTheRecordedDay()
        {
            var camera = RecordedCamera.Get();
            string server = PlaybackJobTests.StartWebServerOnFreePort();
            // The catalog looks for the year's record database beside the executable, where the
            // program keeps it; the tests keep theirs in a temporary folder.
            string marker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "record-data-" + DateTime.Today.Year + ".db");
            // Remembered so that the finally block deletes the marker only when this test created
            // it, leaving an existing database file in place.
            bool madeMarker = !File.Exists(marker);
            if (madeMarker)
            {
                // An empty file is written, so the test supplies only the file's presence and no
                // records.
                File.WriteAllBytes(marker, new byte[0]);
            }
            // A session is set up first, unless an earlier test already left one, because the user
            // is inserted below through the settings view model.
            if (!LoginViewModel.Instance.IsLogged)
            {
                // signed in as the login screen signs in
                LoginViewModel.Instance.CurrentUserLogin = LoginViewModel.Instance.LoginProc("admin", "admin");
            }
            // The viewer gets only the web playback permission, so the successful login below
            // shows that this permission is enough.
            var viewer = new User { Name = "Viewer", Username = "viewer", Password = "v1ewer", Permission = APPLICATION_PERMISSIONS.PLAYBACK };
            UserAndSecuritySettingViewModel.Instance.InsertUser(viewer);
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                try
                {
                    // The HTML page is fetched without any session header.
                    Assert.Contains("<html", client.GetStringAsync(server + "/playback").Result);
                    Func<string, string, HttpResponseMessage> login = (user, password) =>
                        client.PostAsync(server + "/playback/api/login", new StringContent(new JObject { ["username"] = user, ["password"] = password }.ToString(), Encoding.UTF8, "application/json")).Result;
                    Assert.Equal(HttpStatusCode.Unauthorized, login("viewer", "wrong").StatusCode);
                    // The built-in admin account is refused even with its right password, so web
                    // access needs a separate user that has the playback permission.
                    Assert.Equal(HttpStatusCode.Unauthorized, login("admin", "admin").StatusCode);
                    var signedIn = login("viewer", "v1ewer");
                    Assert.Equal(HttpStatusCode.OK, signedIn.StatusCode);
                    // The token from the JSON body is read once and reused by every call that goes
                    // through send.
                    string token = JObject.Parse(signedIn.Content.ReadAsStringAsync().Result).Value<string>("token");

                    // Every API call goes through send, which adds the session header, and
                    // blocking on Result keeps the test synchronous.
                    Func<string, HttpMethod, HttpResponseMessage> send = (path, method) =>
                    {
                        var request = new HttpRequestMessage(method, server + "/playback/api/" + path);
                        request.Headers.Add("X-Playback-Session", token);
                        return client.SendAsync(request).Result;
                    };
                    // get parses the body as JSON without checking the status code, so an error
                    // response fails at parsing or in the assertion that follows.
                    Func<string, JToken> get = path => JToken.Parse(send(path, HttpMethod.Get).Content.ReadAsStringAsync().Result);

                    Assert.Contains(get("cameras"), c => c.Value<int>("Id") == camera.Id && c.Value<string>("Name") == camera.CameraName);
                    // days takes the camera id and the year and returns yyyy-MM-dd strings, and
                    // today must be among them.
                    Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd"), get("days?camId=" + camera.Id + "&year=" + DateTime.Today.Year).ToObject<string[]>());
                    // Exactly one record is expected for today, under the records key of the
                    // response.
                    var record = Assert.Single(get("records?camId=" + camera.Id + "&date=" + DateTime.Today.ToString("yyyy-MM-dd"))["records"]);
                    // Contains is used because only the HH:mm:ss form of the start has to appear
                    // inside the start field.
                    Assert.Contains(RecordedCamera.Record.TimeStart.ToString("HH:mm:ss"), record.Value<string>("start"));

                    // The requested window is the whole minute that holds the record start, so a
                    // start of 10:23:47 gives from 10:23:00 and to 10:24:00.
                    var minute = RecordedCamera.Record.TimeStart.AddSeconds(-RecordedCamera.Record.TimeStart.Second);
                    var open = send("open?camId=" + camera.Id + "&from=" + minute.ToString("yyyy-MM-ddTHH:mm:ss") + "&to=" + minute.AddMinutes(1).ToString("yyyy-MM-ddTHH:mm:ss"), HttpMethod.Post);
                    Assert.Equal(HttpStatusCode.OK, open.StatusCode);
                    var run = JObject.Parse(open.Content.ReadAsStringAsync().Result);
                    // firstWallSec must equal RecordedCamera.StartSecond, the same start second
                    // the playback screen test checks on its timeline.
                    Assert.Equal(RecordedCamera.StartSecond, run.Value<int>("firstWallSec"));
                    Assert.NotEmpty(run["segments"]);

                    // The run id from open names the run for both init and segment, and each of
                    // them asks for quality=orig.
                    var init = send("init?run=" + run.Value<string>("run") + "&quality=orig", HttpMethod.Get);
                    Assert.Equal(HttpStatusCode.OK, init.StatusCode);
                    Assert.NotEmpty(init.Content.ReadAsByteArrayAsync().Result);
                    // Index 0 is the first entry of the segments list that was asserted non-empty
                    // above.
                    var segment = send("segment?run=" + run.Value<string>("run") + "&index=0&quality=orig", HttpMethod.Get);
                    Assert.Equal(HttpStatusCode.OK, segment.StatusCode);
                    Assert.NotEmpty(segment.Content.ReadAsByteArrayAsync().Result);

                    // The user is deleted while its token is still held, and the same token then
                    // gets Unauthorized, so the session ends with the user.
                    UserAndSecuritySettingViewModel.Instance.DeleteUser(viewer.Id);
                    Assert.Equal(HttpStatusCode.Unauthorized, send("cameras", HttpMethod.Get).StatusCode);
                }
                finally
                {
                    // The try block may already have deleted the user, so the user is removed here
                    // only if it is still found.
                    if (UserAndSecuritySettingViewModel.Instance.FindUserById(viewer.Id) != null)
                    {
                        UserAndSecuritySettingViewModel.Instance.DeleteUser(viewer.Id);
                    }
                    if (madeMarker)
                    {
                        File.Delete(marker);
                    }
                }
            }
        }

        /// <summary>
        /// The dashboard address the history screen opens is served by the running web server
        /// with the configured cameras.
        /// </summary>
        [Fact]
        public void DashboardListsTheCameras()
        {
            var camera = RecordedCamera.Get();
            PlaybackJobTests.StartWebServerOnFreePort();
            // The address comes from the settings rather than from the start call, so the test
            // checks the URL that the history screen opens.
            string home = APIAndServerSettingViewModel.Instance.GetWebServerHomeUrl();
            Assert.False(string.IsNullOrEmpty(home));
            using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                // TrimEnd keeps a home address that ends in a slash from producing a double slash.
                string page = client.GetStringAsync(home.TrimEnd('/') + "/dashboard").Result;
                Assert.Contains(camera.CameraName, page);
            }
        }
    }
}
