/*
 * Follows one plate through a FILE camera. The engine reads a dropped image with its plate text,
 * and the program posts a check-in to the camera's API, saves the visit, stores its images and
 * shows it in the live view's sidebar. A second image of the same plate then checks it out under
 * the same transaction. PlateApiListener is the local HTTP server shared by all the plate tests:
 * it records each request on a worker thread, and WaitFor hands recorded requests out by path
 * while pumping the UI loop. DropImage and All are helpers reused by the other test files.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.Repository.Base;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.ViewModels.VisitCustomer;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.WebServer.Helpers;
using ObdeNix.Common.Base;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// A FILE camera with plate detection in the live
    /// view; the engine stand-in reads an image with its .txt plate and the program makes a visit
    /// of it: check-in, then check-out, saved, images stored, posted to the camera's APIs and
    /// shown in the sidebar.
    /// </summary>
    [Collection("Program")]
    public class PlateVisitTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own GUID-named folder, created in the constructor and
        /// deleted in Dispose.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "plates-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// One listener per test instance, closed in Dispose.
        /// </summary>
        private readonly PlateApiListener _api = new PlateApiListener();

        public PlateVisitTests(ProgramFixture program)
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            _api.Dispose();
            // An IOException, such as one from a file still held open, is swallowed, leaving the
            // folder behind rather than failing the test.
            try
            {
                Directory.Delete(_dir, true);
            }
            catch (IOException)
            {
            }
        }

        internal static void SaveImage(string path, Color color)
        {
            // A 64 by 48 bitmap filled with one colour, so images of different colours differ in
            // their bytes.
            using (Bitmap bitmap = new Bitmap(64, 48))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(color);
                }
                bitmap.Save(path, ImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Puts a complete detection into a watched camera folder: the plate text first, then the
        /// image moved in whole, so the engine stand-in never reads half an image or an image
        /// without its text. Returns the image path.
        /// </summary>
        internal static string DropImage(string source, string name, Color color, string plateText)
        {
            string image = Path.Combine(source, name + ".jpg");
            // The text is written first, so it already exists when the image appears.
            File.WriteAllText(Path.Combine(source, name + ".txt"), plateText);
            // Saving under .part and then moving makes the .jpg appear whole in one step.
            SaveImage(image + ".part", color);
            File.Move(image + ".part", image);
            return image;
        }

        [Fact]
        public void APlateCheckedInAndOutIsSavedStoredPostedAndShown()
        {
            // The live view builds its sidebar a moment after it is shown.
            Assert.True(ProgramFixture.Pump(() => All((Control)Global.mainForm).OfType<VisitCustomerUserControl>().Any(c => c.GetType() == typeof(VisitCustomerUserControl)), 10000), "sidebar");
            string source = Path.Combine(_dir, "cam");
            Directory.CreateDirectory(source);
            // Both confidence minimums of 50 are met by the dropped plates' 0.9 and 0.8, and
            // SendCheckInImageBase64 puts the image into the check-in post's img field.
            var camera = new Camera
            {
                CameraName = "plates-cam",
                CameraType = CAMERA_TYPE_ENUM.FILE,
                IpDomain = source,
                IsEnableSendCameraApi = true,
                ApiSetting = new APIAndServerSetting
                {
                    CheckInAPIs = _api.Url + "checkin",
                    CheckOutAPIs = _api.Url + "checkout",
                    MinConfidenceCheckInAPI = 50,
                    MinConfidenceCheckOutAPI = 50,
                    SendCheckInImageBase64 = true
                }
            };
            camera.VASetting.EnablePlateDetect = true;
            // Inserting assigns camera.Id, which the check-out URL below embeds in brackets.
            CameraSettingViewModel.Instance.InsertCamera(camera);
            // The check-out URL is the camera's own, though a space stands before the comma after it.
            camera.ApiSetting.CheckOutAPIs = _api.Url + "checkout[" + camera.Id + "] ," + _api.Url + "elsewhere[99]";
            var view = ALPRViewModel.Instance.GetViewUserControl();
            // hidden is built here but inserted only late in the test; finally deletes its Id in
            // either case.
            var hidden = new Camera { CameraName = "hidden-cam", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = Path.Combine(_dir, "hidden"), IsEnableSendCameraApi = true, ApiSetting = new APIAndServerSetting { CheckInAPIs = _api.Url + "hidden", MinConfidenceCheckInAPI = 50 } };
            try
            {
                // Adding the camera to the view starts it reading its folder, so images are
                // dropped only after this.
                view.AddCamera(camera.Id);
                // The text's lines give the plate, the confidence and the direction: 51A12345 at
                // 0.9, checking in.
                string inImage = DropImage(source, "1", Color.Red, "51A12345\n0.9\nin\n");

                // Check-in: posted with the image as base64, as the camera's API setting asks.
                var checkIn = _api.WaitFor("/checkin");
                Assert.NotNull(checkIn);
                var payload = JObject.Parse(checkIn);
                Assert.Equal("51A12345", (string)payload["licensePlate"]);
                Assert.Equal("plates-cam", (string)payload["cameraName"]);
                Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(inImage)), (string)payload["img"]);
                // The transaction id from the post is the key that the search, the sidebar and the
                // check-out are matched on.
                string transactionId = (string)payload["transactionId"];

                // Saved and found by search, images stored under images\<day>\<camera>\i<txn>.
                var page = VisitCustomerViewModel.Instance.Search(new SearchVisitCustHistoryParams
                {
                    FromTime = DateTime.Now.AddHours(-1),
                    ToTime = DateTime.Now.AddHours(1),
                    LicensePlate = "51A12345",
                    Direction = DIRECTION_ENUM.ALL,
                    DetectedResult = DETECTED_RESULT_ENUM.ALL
                }, 0, 10);
                // The search spans one hour either side of now over all directions and results, so
                // only the plate filters, and exactly one visit must match.
                Assert.Equal(1, page.TotalItems);
                var visit = page.Items[0].VisitCust;
                Assert.Equal(transactionId, visit.TransactionId);
                Assert.True(visit.HasIn);
                Assert.False(visit.HasOut);
                string storedIn = WebServerHelper.GetAbsoluteFilePath(visit.InFullImgPath);
                // The stored in-image is named i plus the transaction id and lies in a folder
                // named by the camera's Id.
                Assert.Equal("i" + transactionId + ".jpg", Path.GetFileName(storedIn));
                Assert.Equal(camera.Id.ToString(), Path.GetFileName(Path.GetDirectoryName(storedIn)));
                // The stored bytes equal the dropped image's bytes.
                Assert.Equal(File.ReadAllBytes(inImage), File.ReadAllBytes(storedIn));
                Assert.True(File.Exists(WebServerHelper.GetAbsoluteFilePath(visit.InPlateNumberImgPath)));

                // The sidebar shows the visit.
                VisitCustomerItem item = null;
                // Pumps for up to 5 s, since the sidebar item is added on the UI loop after the
                // visit is saved.
                Assert.True(ProgramFixture.Pump(() => (item = FindSidebarItem(transactionId)) != null, 5000));

                // Check-out of the same plate closes the same transaction.
                DropImage(source, "2", Color.Blue, "51A12345\n0.8\nout\n");
                var checkOut = _api.WaitFor("/checkout");
                Assert.NotNull(checkOut);
                // The second image's plate matches the open visit, so the check-out carries the
                // same transaction id.
                Assert.Equal(transactionId, (string)JObject.Parse(checkOut)["transactionId"]);
                // The visit is updated right after the post.
                VisitCustomerModel closed = null;
                // Polls the saved visit until HasOut is set, because it is updated after the post.
                Assert.True(ProgramFixture.Pump(() => (closed = VisitCustomerViewModel.Instance.FindVisitCustomerByTransactionId(transactionId)).HasOut, 5000));
                Assert.True(closed.HasIn);
                // The confidence 0.8 from the text file is compared to three decimal places.
                Assert.Equal(0.8f, closed.OutConfidence, 3);
                // The out-image name begins with o plus the transaction id.
                Assert.StartsWith("o" + transactionId, Path.GetFileName(WebServerHelper.GetAbsoluteFilePath(closed.OutFullImgPath)));
                // The sidebar item found earlier must also show the check-out within 5 s.
                Assert.True(ProgramFixture.Pump(() => item.VisitCust.HasOut, 5000));

                // A camera added with plate detection checks its plates in without being shown.
                Directory.CreateDirectory(hidden.IpDomain);
                hidden.VASetting.EnablePlateDetect = true;
                // Only inserted, never added to the view, yet the check below expects its plate to
                // be posted.
                CameraSettingViewModel.Instance.InsertCamera(hidden);
                DropImage(hidden.IpDomain, "3", Color.Green, "30H67890\n0.9\nin\n");
                // The ?? "{}" turns a timeout into a null licensePlate, so the test fails on the
                // value rather than on parsing null.
                Assert.Equal("30H67890", (string)JObject.Parse(_api.WaitFor("/hidden") ?? "{}")["licensePlate"]);
                Assert.False(view.HasCamera(hidden.Id));
            }
            finally
            {
                CameraSettingViewModel.Instance.DeleteCamera(hidden.Id);
                view.RemoveCamera(camera.Id);
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                // Pumps for 300 ms so the view finishes removing the camera before the next test.
                ProgramFixture.Pump(() => false, 300);
            }
        }

        /// <summary>
        /// Returns the item for the transaction whose direct parent is exactly a
        /// VisitCustomerUserControl, so items inside subclasses are skipped; returns null when none
        /// is found or when the main form is not a Control.
        /// </summary>
        private static VisitCustomerItem FindSidebarItem(string transactionId)
        {
            foreach (Control control in Global.mainForm is Control root ? All(root) : Enumerable.Empty<Control>())
            {
                if (control is VisitCustomerItem item && item.VisitCust != null && item.VisitCust.TransactionId == transactionId
                    && item.Parent != null && item.Parent.GetType() == typeof(VisitCustomerUserControl))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Yields every descendant depth-first, each control before its children; parent itself is
        /// not included.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }
    }

    /// <summary>
    /// An HTTP listener on 127.0.0.1, on a free port unless the test names its address, that keeps
    /// each request's path and body.
    /// </summary>
    internal sealed class PlateApiListener : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Carries (absolute path, body) from Serve to WaitFor; each request taken from it moves
        /// into _seen.
        /// </summary>
        private readonly BlockingCollection<Tuple<string, string>> _requests = new BlockingCollection<Tuple<string, string>>();
        /// <summary>
        /// Keeps the requests already taken, so a later WaitFor for a path that an earlier call
        /// passed over still finds it.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<string, string>> _seen = new ConcurrentQueue<Tuple<string, string>>();
        /// <summary>
        /// Keeps every request with its method and path plus query, in arrival order, for Requests.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<string, string>> _all = new ConcurrentQueue<Tuple<string, string>>();

        public string Url { get; }

        /// <summary>
        /// The default reply is an empty JSON object; a null result is sent as an empty body.
        /// </summary>
        public Func<HttpListenerRequest, string> Reply { get; set; } = request => "{}";

        /// <summary>
        /// When set, this takes precedence over Reply, for answers that are not text, such as
        /// audio.
        /// </summary>
        public Func<HttpListenerRequest, byte[]> ReplyBytes { get; set; }

        /// <summary>
        /// Every request so far as ("METHOD path?query", body), in arrival order.
        /// </summary>
        public IEnumerable<Tuple<string, string>> Requests => _all;

        public PlateApiListener(string url = null)
        {
            Url = url ?? "http://127.0.0.1:" + Settings.SettingsKit.FreePort() + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            // Serve runs on a pool thread for as long as the listener lives.
            Task.Run(() => Serve());
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives and throws once the listener is
                    // closed, which ends the loop.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                // The request is recorded in _all before its reply is built.
                _all.Enqueue(Tuple.Create(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery, body));
                byte[] reply = ReplyBytes != null ? ReplyBytes(context.Request) : Encoding.UTF8.GetBytes(Reply(context.Request) ?? "");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
                // The request is handed to WaitFor only after the response is closed, so when
                // WaitFor returns a body, the client has already been answered.
                _requests.Add(Tuple.Create(context.Request.Url.AbsolutePath, body));
            }
        }

        /// <summary>
        /// The body of the first request to the path, waiting up to 10 s; null if none came.
        /// </summary>
        public string WaitFor(string path, int timeoutMS = 10000)
        {
            // Checks requests that were already taken first; for example, a WaitFor("/checkin")
            // that passed over /checkout lets a later WaitFor("/checkout") return at once.
            var found = _seen.FirstOrDefault(r => r.Item1 == path);
            if (found != null)
            {
                return found.Item2;
            }
            // Each pass pumps the UI loop and waits at most 50 ms for a request, until the
            // deadline.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMS);
            while (DateTime.Now < end)
            {
                // DoEvents lets UI-thread work that sends the request run while the test thread
                // waits.
                Application.DoEvents();
                if (_requests.TryTake(out var request, 50))
                {
                    // Every taken request is kept in _seen, whether it matches or not.
                    _seen.Enqueue(request);
                    if (request.Item1 == path)
                    {
                        return request.Item2;
                    }
                }
            }
            // After the timeout the result is null, which the callers' NotNull asserts turn into a
            // failure.
            return null;
        }

        public void Dispose()
        {
            // Closing makes the pending GetContext throw, so Serve returns.
            _listener.Close();
        }
    }
}
