/*
 * Exercises three shared helpers against real resources: the string table's lookup, formatting and
 * language fallback, the encrypted local configuration file's save and load round trip, and the
 * HTTP controller's POST, GET, error and timeout results. The HTTP test runs a loopback
 * HttpListener whose accept loop (Serve) runs on a background thread and hands each request to its
 * own thread (Answer), so the slow request never holds up the others. Closing the listener in
 * finally makes the pending GetContext throw, which ends the loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Internationalization;
using Xunit;

namespace Tests.Common
{
    public class CommonTests
    {
        [Fact]
        public void StringResourcesFindsFormatsAndReturnsUnknownKeys()
        {
            // SetLanguage sets a static current language that every test in the process shares, so
            // the method sets English again at its end.
            StringResources.SetLanguage(LANGUAGE_ENUM.ENGLISH, "Internationalization");
            // An unknown key comes back unchanged, not as null or an exception.
            Assert.Equal("NO_SUCH_KEY", StringResources.Find("NO_SUCH_KEY"));
            // The string extension performs the same lookup as StringResources.Find.
            Assert.Equal("Width", "Width".Find());
            // Extra arguments fill the entry's placeholders in order, so 1, 10 and 25 give "1 - 10
            // of 25".
            Assert.Equal("1 - 10 of 25", StringResources.Find("PAGINATION_SIZE", 1, 10, 25));

            // A language without its own table falls back to English.
            StringResources.SetLanguage(LANGUAGE_ENUM.PORTUGUESE, "Internationalization");
            // CurLang reports the language that was asked for, even though the lookups below fall
            // back to English.
            Assert.Equal(LANGUAGE_ENUM.PORTUGUESE, StringResources.CurLang);
            Assert.Equal("Saturday", StringResources.Find("SATDAY"));
            // Puts back English so the shared language state is what later tests expect.
            StringResources.SetLanguage(LANGUAGE_ENUM.ENGLISH, "Internationalization");
        }

        [Fact]
        public void EncryptedConfigFileRoundTrips()
        {
            const string fileName = "common_test.cfg";
            // A non-ASCII value checks that the round trip keeps Unicode text intact.
            var data = new Dictionary<string, string> { { "user", "admin" }, { "name", "Đông 東京" } };
            // The helper takes only a file name, so the test builds the full path under the base
            // directory's Configurations folder to read and later delete the file.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configurations", fileName);
            try
            {
                // True selects the encrypted form, so the raw file must not contain the plain
                // value "admin".
                LocalConfigurationHelper.SaveConfigurationData(data, fileName, true);
                string stored = File.ReadAllText(path);
                Assert.DoesNotContain("admin", stored);

                // Loading with the same flag gives back a dictionary equal to the one saved.
                var loaded = LocalConfigurationHelper.LoadConfigurationData<Dictionary<string, string>>(fileName, true);
                Assert.Equal(data, loaded);
            }
            finally
            {
                // Runs even when an assertion failed, so the next run starts without a stale file.
                File.Delete(path);
            }
        }

        [Fact]
        public void HttpControllerPostsGetsAndTimesOut()
        {
            int port = Tests.Jobs.Settings.SettingsKit.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread, so the accept loop never keeps the test process alive.
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();
            string url = "http://127.0.0.1:" + port;
            try
            {
                // The anonymous object is sent as JSON. The echo endpoint replies with method,
                // content type and body, so the expected string checks all three.
                FQResult post = HttpController.SendPostRequest(url + "/echo", new { plate = "51F12345" }, timeOut: 5000, useProxy: false);
                Assert.Equal(RESULT_ENUM.SUCCESS, post.Result);
                Assert.Equal("POST application/json; charset=utf-8 {\"plate\":\"51F12345\"}", post.Data);

                // A GET has no content type, so the echo shows the Authorization header instead:
                // "tok" arrives as "Bearer tok", and the empty body leaves the trailing space.
                FQResult get = HttpController.SendGetRequest(url + "/echo", null, "tok", 5000, null, null, true);
                Assert.Equal(RESULT_ENUM.SUCCESS, get.Result);
                Assert.Equal("GET Bearer tok ", get.Data);

                // A 404 maps to FAILURE, with the response body kept in Data.
                FQResult error = HttpController.SendGetRequest(url + "/missing");
                Assert.Equal(RESULT_ENUM.FAILURE, error.Result);
                Assert.Equal("not found", error.Data);

                // The 500 ms timeout is well below the endpoint's 3000 ms sleep, so the call
                // reports TIMEOUT instead of the late reply.
                FQResult slow = HttpController.SendGetRequest(url + "/slow", null, null, 500, null, null, false);
                Assert.Equal(RESULT_ENUM.TIMEOUT, slow.Result);
            }
            finally
            {
                // Stops the listener, which also ends the Serve thread.
                listener.Close();
            }
        }

        /// <summary>
        /// Runs until the listener stops. Each accepted request is answered on a new thread, so
        /// /slow delays only its own client.
        /// </summary>
        private static void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once the listener is closed, and returning there ends the
                // thread.
                try { context = listener.GetContext(); } catch { return; }
                new Thread(() => Answer(context)) { IsBackground = true }.Start();
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            try
            {
                string path = context.Request.Url.AbsolutePath;
                string text;
                if (path == "/echo")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // ContentType is null for a request without a body, so the Authorization
                    // header is echoed in its place. Both requests thus give a "method value body"
                    // string.
                    text = context.Request.HttpMethod + " " + (context.Request.ContentType ?? context.Request.Headers["Authorization"]) + " " + body;
                }
                else if (path == "/slow")
                {
                    // Longer than the 500 ms client timeout the test uses for this path.
                    Thread.Sleep(3000);
                    text = "late";
                }
                else
                {
                    // Any other path gets a 404 with a plain text body, which the client reports
                    // as FAILURE.
                    context.Response.StatusCode = 404;
                    text = "not found";
                }
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing completes the response so the client receives the written bytes.
                context.Response.Close();
            }
            catch { }
        }
    }
}
