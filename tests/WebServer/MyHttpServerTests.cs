using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.WebServer;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.WebServer.Playback.Contracts;
using ObdeNix.ALPR.WebServer.Playback.Plugins;
using ObdeNix.Common.Base;
using Xunit;

namespace Tests.WebServer
{
    /// <summary>
    /// The user store the server finds through PluginLocator in these tests: one user
    /// "operator"/"secret" whose access can be withdrawn.
    /// </summary>
    [PluginPriority(1000)]
    public sealed class TestPlaybackAccounts : IPlaybackAccounts
    {
        public static bool Withdrawn;

        public PlaybackAccount Authenticate(string username, string password)
        {
            return username == "operator" && password == "secret" ? new PlaybackAccount { Id = 7, Name = "Operator", Username = username } : null;
        }

        public bool StillAllowed(PlaybackAccount account)
        {
            return account != null && !Withdrawn;
        }
    }

    /// <summary>one camera with one recorded span on 2024-03-05, 10:00:00 to 10:01:30, in a temporary folder.</summary>
    [PluginPriority(1000)]
    public sealed class TestPlaybackCatalog : IPlaybackCatalog
    {
        public static string RecordPath;
        public static readonly DateTime Day = new DateTime(2024, 3, 5);

        public IList<PlaybackCameraDto> GetCameras()
        {
            return new List<PlaybackCameraDto> { new PlaybackCameraDto { Id = 3, Name = "Gate" } };
        }

        public IList<DateTime> GetDaysWithRecords(int cameraId, int year)
        {
            return cameraId == 3 && year == 2024 ? new List<DateTime> { Day } : new List<DateTime>();
        }

        public IList<PlaybackTimeRecordDto> GetTimeRecords(int cameraId, DateTime from, DateTime to)
        {
            var start = Day.AddHours(10);
            var end = start.AddSeconds(90);
            return cameraId == 3 && start <= to && end >= from
                ? new List<PlaybackTimeRecordDto> { new PlaybackTimeRecordDto { Start = start, End = end, RecordPath = RecordPath } }
                : new List<PlaybackTimeRecordDto>();
        }

        public IList<PlaybackEventDto> GetEvents(int cameraId, DateTime from, DateTime to)
        {
            return new List<PlaybackEventDto>();
        }

        public int ServerUtcOffsetMinutes
        {
            get { return 0; }
        }
    }

    /// <summary>a media port whose init segment is the bytes of the first file of the run.</summary>
    [PluginPriority(1000)]
    public sealed class TestPlaybackMedia : IPlaybackMedia
    {
        public static IList<MediaRunFile> LastFiles;

        private sealed class Handle : IMediaRunHandle
        {
            public string FirstPath;

            public void Dispose()
            {
            }
        }

        public bool SupportsTranscode
        {
            get { return false; }
        }

        public MediaProbe Probe(string path)
        {
            return null;
        }

        public IMediaRunHandle OpenRun(IList<MediaRunFile> files, out MediaRun run)
        {
            LastFiles = files;
            run = new MediaRun { Codec = "h264", Width = 640, Height = 360, TickRate = 90000, FirstWallSec = files[0].WallStartSec, Segments = new List<MediaSegment> { new MediaSegment { Index = 0, DurationTicks = 90000 } } };
            return new Handle { FirstPath = files[0].Path };
        }

        public byte[] BuildInit(IMediaRunHandle handle, string quality)
        {
            return File.ReadAllBytes(((Handle)handle).FirstPath);
        }

        public byte[] BuildSegment(IMediaRunHandle handle, int segmentIndex, string quality)
        {
            return new byte[0];
        }
    }

    public class MyHttpServerTests : IDisposable
    {
        private readonly List<KeyValuePair<WRAPPER_MESSAGE_ENUM, object>> _calls = new List<KeyValuePair<WRAPPER_MESSAGE_ENUM, object>>();
        private readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly string _tempDir = Path.Combine(Path.GetTempPath(), "webserver-tests-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            MyHttpServer.Instance.Stop();
            _client.Dispose();
            if (Directory.Exists(_tempDir))
            {
                Directory.Delete(_tempDir, true);
            }
        }

        private APIResponse Callback(WRAPPER_MESSAGE_ENUM message, object obj)
        {
            lock (_calls)
            {
                _calls.Add(new KeyValuePair<WRAPPER_MESSAGE_ENUM, object>(message, obj));
            }

            return new APIResponse(true, message.ToString());
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private string StartServer()
        {
            int port = FreePort();
            MyHttpServer.Instance.Start(port, 0, Callback);
            return "http://127.0.0.1:" + port;
        }

        private HttpResponseMessage PostApi(string url, string username, string password)
        {
            var body = JsonConvert.SerializeObject(new { username = Crypt.Encrypt(username), password = Crypt.Encrypt(password) });
            return _client.PostAsync(url, new StringContent(body, Encoding.UTF8, "application/json")).Result;
        }

        [Fact]
        public void ApiRoutesAnswerAKnownUserAndRefuseAWrongPassword()
        {
            var server = StartServer();

            var cameras = PostApi(server + "/api/cameras", "operator", "secret");
            Assert.Equal(HttpStatusCode.OK, cameras.StatusCode);
            var reply = JsonConvert.DeserializeObject<APIResponse>(cameras.Content.ReadAsStringAsync().Result);
            Assert.True(reply.success);
            Assert.Equal("GET_CONFIG_CAMERAS", reply.message.ToString());

            var records = PostApi(server + "/api/record-datas?camId=3&timeStart=2024-03-05%2010:00:00&timeEnd=2024-03-05%2011:00:00", "operator", "secret");
            Assert.True(JsonConvert.DeserializeObject<APIResponse>(records.Content.ReadAsStringAsync().Result).success);
            var handed = _calls.Find(c => c.Key == WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERAS);
            var query = JsonConvert.DeserializeObject<Dictionary<string, string>>((string)handed.Value);
            Assert.Equal("3", query["camId"]);
            Assert.Equal("2024-03-05 10:00:00", query["timeStart"]);
            Assert.Equal("2024-03-05 11:00:00", query["timeEnd"]);

            int callsBefore = _calls.Count;
            var refused = PostApi(server + "/api/cameras", "operator", "wrong");
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
            Assert.False(JsonConvert.DeserializeObject<APIResponse>(refused.Content.ReadAsStringAsync().Result).success);
            // credentials that were never encrypted are refused too
            var plain = _client.PostAsync(server + "/api/cameras", new StringContent("{\"username\":\"operator\",\"password\":\"secret\"}")).Result;
            Assert.Equal(HttpStatusCode.Unauthorized, plain.StatusCode);
            Assert.Equal(callsBefore, _calls.Count);
        }

        [Fact]
        public void StartOnATakenPortThrowsAlreadyInUse()
        {
            var holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            try
            {
                int port = ((IPEndPoint)holder.LocalEndpoint).Port;
                var error = Assert.ThrowsAny<Exception>(() => MyHttpServer.Instance.Start(port, 0, Callback));
                Assert.Contains(" already ", error.Message);
                Assert.Contains(" use ", error.Message);
                Assert.Equal(string.Empty, MyHttpServer.Instance.GetWebServerAddress());
            }
            finally
            {
                holder.Stop();
            }
        }

        [Fact]
        public void PlaybackSignsInListsADayAndServesTheInitSegment()
        {
            TestPlaybackAccounts.Withdrawn = false;
            TestPlaybackCatalog.RecordPath = Path.Combine(_tempDir, "05_03_2024", "3");
            Directory.CreateDirectory(Path.Combine(TestPlaybackCatalog.RecordPath, "10"));
            File.WriteAllBytes(Path.Combine(TestPlaybackCatalog.RecordPath, "10", "vid_0.nit"), new byte[] { 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(TestPlaybackCatalog.RecordPath, "10", "vid_1.nit"), new byte[] { 4 });
            Assert.IsType<TestPlaybackAccounts>(PluginLocator.Resolve<IPlaybackAccounts>());
            var server = StartServer();

            var refused = _client.PostAsync(server + "/playback/api/login", new StringContent("{\"username\":\"operator\",\"password\":\"nope\"}")).Result;
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);

            var login = _client.PostAsync(server + "/playback/api/login", new StringContent("{\"username\":\"operator\",\"password\":\"secret\"}")).Result;
            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
            var token = JObject.Parse(login.Content.ReadAsStringAsync().Result).Value<string>("token");

            Func<string, HttpMethod, HttpResponseMessage> send = (path, method) =>
            {
                var request = new HttpRequestMessage(method, server + "/playback/api/" + path);
                request.Headers.Add("X-Playback-Session", token);
                return _client.SendAsync(request).Result;
            };

            var days = JArray.Parse(send("days?camId=3&year=2024", HttpMethod.Get).Content.ReadAsStringAsync().Result);
            Assert.Equal(new[] { "2024-03-05" }, days.ToObject<string[]>());

            var open = send("open?camId=3&from=2024-03-05T10:00:00&to=2024-03-05T10:01:30", HttpMethod.Post);
            Assert.Equal(HttpStatusCode.OK, open.StatusCode);
            var run = JObject.Parse(open.Content.ReadAsStringAsync().Result);
            Assert.Equal(36000, run.Value<int>("firstWallSec"));
            Assert.Equal(new[] { 36000, 36060 }, TestPlaybackMedia.LastFiles.Select(f => f.WallStartSec).ToArray());

            var init = send("init?run=" + run.Value<string>("run") + "&quality=orig", HttpMethod.Get);
            Assert.Equal(HttpStatusCode.OK, init.StatusCode);
            Assert.Equal(new byte[] { 1, 2, 3 }, init.Content.ReadAsByteArrayAsync().Result);

            // withdrawn access ends the session at the next call
            TestPlaybackAccounts.Withdrawn = true;
            Assert.Equal(HttpStatusCode.Unauthorized, send("cameras", HttpMethod.Get).StatusCode);
            TestPlaybackAccounts.Withdrawn = false;
            Assert.Equal(HttpStatusCode.Unauthorized, send("cameras", HttpMethod.Get).StatusCode);
        }
    }
}
