/*
 * Runs the singleton MyHttpServer on a free local port with a callback that records each message
 * and returns the message name as its reply. Requests carry the username and password encrypted
 * with Crypt inside a JSON body. The constructor adds a test user to the shared user settings, and
 * Dispose removes it again after stopping the server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using ObdeNix.ALPR.WebServer;
using ObdeNix.ALPR.WebServer.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.Common.Base;
using Xunit;

namespace Tests.WebServer
{
    public class MyHttpServerTests : IDisposable
    {
        /// <summary>
        /// Written from the server's request handling through the callback, so writes take a lock
        /// on the list.
        /// </summary>
        private readonly List<KeyValuePair<WRAPPER_MESSAGE_ENUM, object>> _calls = new List<KeyValuePair<WRAPPER_MESSAGE_ENUM, object>>();
        private readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly User _operator = new User { Id = 9907, Name = "Operator", Username = "operator", Password = "secret" };

        /// <summary>the program's user store knows one more user, "operator"/"secret", while a test runs.</summary>
        public MyHttpServerTests()
        {
            UserAndSecuritySettingViewModel.Instance.Setting.Users.Add(_operator);
        }

        public void Dispose()
        {
            MyHttpServer.Instance.Stop();
            _client.Dispose();
            UserAndSecuritySettingViewModel.Instance.Setting.Users.Remove(_operator);
        }

        private APIResponse Callback(WRAPPER_MESSAGE_ENUM message, object obj)
        {
            lock (_calls)
            {
                _calls.Add(new KeyValuePair<WRAPPER_MESSAGE_ENUM, object>(message, obj));
            }

            // The reply echoes the message name, so a test can see which message a route produced.
            return new APIResponse(true, message.ToString());
        }

        private string StartServer()
        {
            int port = Tests.Jobs.Settings.SettingsKit.FreePort();
            MyHttpServer.Instance.Start(port, 0, Callback);
            return "http://127.0.0.1:" + port;
        }

        private HttpResponseMessage PostApi(string url, string username, string password)
        {
            // Each field is encrypted on its own before the body is serialized.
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
            // The cameras route produces GET_CONFIG_CAMERAS.
            Assert.Equal("GET_CONFIG_CAMERAS", reply.message.ToString());

            var records = PostApi(server + "/api/record-datas?camId=3&timeStart=2024-03-05%2010:00:00&timeEnd=2024-03-05%2011:00:00", "operator", "secret");
            Assert.True(JsonConvert.DeserializeObject<APIResponse>(records.Content.ReadAsStringAsync().Result).success);
            var handed = _calls.Find(c => c.Key == WRAPPER_MESSAGE_ENUM.GET_RECORD_CAMERAS);
            // The route passes the query string on as a JSON string of name/value pairs, with each
            // %20 decoded to a space.
            var query = JsonConvert.DeserializeObject<Dictionary<string, string>>((string)handed.Value);
            Assert.Equal("3", query["camId"]);
            Assert.Equal("2024-03-05 10:00:00", query["timeStart"]);
            Assert.Equal("2024-03-05 11:00:00", query["timeEnd"]);

            // Refused requests must not reach the callback; this count is compared at the end.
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
            // Port 0 lets the system pick a free port, which the listener keeps bound during the
            // test.
            var holder = new TcpListener(IPAddress.Loopback, 0);
            holder.Start();
            try
            {
                int port = ((IPEndPoint)holder.LocalEndpoint).Port;
                var error = Assert.ThrowsAny<Exception>(() => MyHttpServer.Instance.Start(port, 0, Callback));
                Assert.Contains(" already ", error.Message);
                Assert.Contains(" use ", error.Message);
                // After a failed start, the server reports an empty address.
                Assert.Equal(string.Empty, MyHttpServer.Instance.GetWebServerAddress());
            }
            finally
            {
                holder.Stop();
            }
        }
    }
}
