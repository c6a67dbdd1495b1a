/*
 * Drives the settings dialog's camera page through its controls, inside the shared Program
 * collection. Each test inserts a temporary camera: a FILE camera on a temp folder, or an ONVIF
 * camera answered by a loopback HttpListener. It opens that camera's page with
 * SettingsKit.OnCameraPage and registers WhenShown handlers before the click that opens a nested
 * dialog. It then checks camera.cfg through Saved and the engine's copy through GlobalProvider.
 * Private controls and handlers are reached by reflection, and mouse input is replayed by calling
 * Control's protected handlers. The finally blocks delete each camera so no test leaves cameras
 * behind.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.DataGridViews;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.Common.Internationalization;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using ObdeNix.ALPR.UserControls.Views.Common;
using ObdeNix.ALPR.UserControls.Views.Setting;
using Tests.Jobs.Plates;
using Tests.Jobs.Settings;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Cameras
{
    /// <summary>
    /// The camera page of the settings
    /// dialog — re-read ONVIF profiles, draw zones on the preview, the per-camera API, direction and
    /// LPR dialogs, and the ONVIF camera search.
    /// </summary>
    [Collection("Program")]
    public class CameraPageJobTests
    {
        /// <summary>
        /// The ProgramFixture is requested but not stored; the tests use its static Pump.
        /// </summary>
        public CameraPageJobTests(ProgramFixture program)
        {
        }

        /// <summary>
        /// Raises a protected mouse handler (OnMouseDown, OnMouseMove …) the way the mouse does.
        /// </summary>
        private static void Mouse(Control control, string handler, int x, int y, int clicks = 1, int delta = 0)
        {
            // GetMethod on Control finds the protected virtual handler, and Invoke runs the
            // override of the real control type. The button is always left; clicks and delta
            // change only for double clicks and the wheel.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, x, y, delta) });
        }

        private static Camera Saved(int id)
        {
            // Reads camera.cfg unencrypted on every call, so it shows what was written to disk,
            // not the page's edits. A missing file gives an empty list, and Find then returns
            // null.
            var cameras = LocalConfigurationHelper.LoadConfigurationData<List<Camera>>(LocalConfigurationHelper.CameraConfigFileName, false) ?? new List<Camera>();
            return cameras.Find(x => x.Id == id);
        }

        /// <summary>
        /// The preview has connected the camera (the drawing layer lies over it) and the dialog's
        /// Save button, held off while a camera connects, is enabled again.
        /// </summary>
        private static void WaitForPreview(DialogForm dialog, CameraSettingUserControl page)
        {
            var draw = LiveCameras.Field<VAShapeDrawControl>(page, "_vashapeDrawControl");
            // Pump keeps the UI message loop running until the condition holds or 10 s pass.
            Assert.True(ProgramFixture.Pump(() => draw.Visible && draw.Width > 0 && LiveCameras.Field<Button>(dialog, "_saveButton").Enabled, 10000));
        }

        private static Camera AddFileCamera(string folder)
        {
            Directory.CreateDirectory(folder);
            var camera = new Camera { CameraName = "Page FILE", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = folder };
            // Inserted through the view model so the page can open it; the tests use camera.Id
            // afterwards.
            CameraSettingViewModel.Instance.InsertCamera(camera);
            return camera;
        }

        [Fact]
        public void PerCameraApiDirectionAndLprDialogsAreKeptUntilTheCameraIsSaved()
        {
            var folder = Path.Combine(Path.GetTempPath(), "cam-page-" + Guid.NewGuid().ToString("N"));
            var camera = AddFileCamera(folder);
            try
            {
                // Everything in this handler runs while the dialog is open; the final SaveClick
                // closes it.
                SettingsKit.OnCameraPage(camera.Id, (dialog, page) =>
                {
                    WaitForPreview(dialog, page);

                    // The check-in API list, images and confidence.
                    SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<ApiListSettingUserControl>(f) != null, f =>
                    {
                        var api = SettingsKit.Find<ApiListSettingUserControl>(f);
                        SettingsKit.Find<Control>(api, "checkInApiListTextBox").Text = "http://127.0.0.1:9/in";
                        SettingsKit.Find<Control>(api, "checkInNumOfImgSendToApiTextBox").Text = "2";
                        // This control's Text carries the minimum confidence, saved as 70.
                        SettingsKit.Find<Control>(api, "checkInMinConfCheckbox").Text = "70";
                        ((DialogForm)f).SaveClick();
                    });
                    SettingsKit.Click(SettingsKit.Find<Control>(page, "cameraApiSettingButton"));

                    // Drag the camera icon from x 157 to 184, tilt it two notches, and
                    // drop "priority enter".
                    SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<SettingDirectionUserControl>(f) != null, f =>
                    {
                        var direction = SettingsKit.Find<SettingDirectionUserControl>(f);
                        // PreviewLabel is not reachable by a public type, so it is found by its
                        // type name.
                        var preview = SettingsKit.Find<Control>(direction, "panel2").Controls.Cast<Control>().Single(c => c.GetType().Name == "PreviewLabel");
                        // Two wheel notches of delta 120 tilt the icon, saved as Steep 10. The
                        // 30-pixel drag moves the saved position from 157 to 184.
                        Mouse(preview, "OnMouseMove", 170, 310);
                        Mouse(preview, "OnMouseWheel", 170, 310, 0, 120);
                        Mouse(preview, "OnMouseWheel", 170, 310, 0, 120);
                        Mouse(preview, "OnMouseDown", 170, 310);
                        Mouse(preview, "OnMouseMove", 200, 310);
                        Mouse(preview, "OnMouseUp", 200, 310);
                        SettingsKit.Find<CheckBox>(direction, "priorityEnterCheckbox").Checked = false;
                        ((DialogForm)f).SaveClick();
                    });
                    SettingsKit.Click(LiveCameras.Field<Control>(page, "_settingDirectionIconButton"));

                    // The tuning icon is shown only with a Japanese licence; its dialog is
                    // reached through the icon's click. Min/max results and the plate size.
                    var detectPlate = SettingsKit.Find<CheckBoxIcon>(page, "enableDetectPlateCheckBox");
                    var icon = SettingsKit.Find<IconButton>(detectPlate);
                    // The icon stays hidden in this run, yet clicking it below still opens the LPR
                    // dialog.
                    Assert.False(icon.Visible);
                    SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<SettingLPRUserControl>(f) != null, f =>
                    {
                        var lpr = SettingsKit.Find<SettingLPRUserControl>(f);
                        SettingsKit.Find<CheckBox>(lpr, "enableDetectSizeCheckbox").Checked = true;
                        SettingsKit.Find<Control>(lpr, "detectWidthSizeTextBox").Text = "800";
                        SettingsKit.Find<Control>(lpr, "minNumResultTextBox").Text = "3";
                        SettingsKit.Find<Control>(lpr, "maxNumResultTextBox").Text = "12";
                        SettingsKit.Find<CheckBox>(lpr, "verifyBadPlateCheckbox").Checked = true;
                        ((DialogForm)f).SaveClick();
                    });
                    SettingsKit.Click(icon);

                    // Held in the page until Save: camera.cfg is still as before.
                    var before = Saved(camera.Id);
                    // 157 is the position from before the drag; the direction dialog's own Save
                    // did not write camera.cfg.
                    Assert.Equal(157, before.VASetting.CameraPosition);
                    Assert.True(string.IsNullOrEmpty(before.ApiSetting.CheckInAPIs));

                    // A camera without a name is refused, and the dialog stays open with the edits.
                    var name = LiveCameras.Field<CustomValidTextBox>(page, "cameraNameTextBox");
                    string cameraName = name.Text;
                    // Clearing the name makes the next Save fail validation.
                    name.Text = "";
                    dialog.SaveClick();
                    Assert.True(dialog.IsShowing);
                    // TakeNotifications collects the notifications shown so far; the missing-name
                    // message must be among them.
                    Assert.Contains(StringResources.Find("PLEASE_ENTER_CAM_NAME"), SettingsKit.TakeNotifications());
                    name.Text = cameraName;

                    // With the name restored, Save closes the dialog and writes every held edit.
                    dialog.SaveClick();
                    Assert.False(dialog.IsShowing);
                });

                var saved = Saved(camera.Id);
                Assert.Equal("http://127.0.0.1:9/in", saved.ApiSetting.CheckInAPIs);
                Assert.Equal(2, saved.ApiSetting.NumOfImgSendToCheckInAPI);
                Assert.Equal(70, saved.ApiSetting.MinConfidenceCheckInAPI);
                Assert.Equal(184, saved.VASetting.CameraPosition);
                // Steep 10 comes from the two wheel notches.
                Assert.Equal(10, saved.VASetting.Steep);
                Assert.False(saved.VASetting.PriorityEnter);
                Assert.True(saved.VASetting.EnableDtPSize);
                Assert.Equal(800, saved.VASetting.DtPWidth);
                Assert.Equal(3, saved.VASetting.minNRes);
                Assert.Equal(12, saved.VASetting.maxNRes);
                Assert.True(saved.VASetting.VerifyBadPlate);

                // The engine's copy of the camera's VA setting got the same values.
                var engine = GlobalProvider.cameraProvider.GetVASetting(camera.Id);
                Assert.Equal(184, engine.CameraPosition);
                Assert.Equal(10, engine.Steep);
                Assert.Equal(12, engine.maxNRes);
            }
            finally
            {
                // Runs even when an assertion failed, so camera.cfg does not keep the test camera.
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ZonesDrawnOnThePreviewAreSavedInTheCamerasVASetting()
        {
            var folder = Path.Combine(Path.GetTempPath(), "cam-zone-" + Guid.NewGuid().ToString("N"));
            var camera = AddFileCamera(folder);
            // A 64x48 picture: the preview fits it to its 4:3 shape.
            PlateVisitTests.SaveImage(Path.Combine(folder, "1.jpg"), Color.Black);
            try
            {
                SettingsKit.OnCameraPage(camera.Id, (dialog, page) =>
                {
                    WaitForPreview(dialog, page);
                    var draw = LiveCameras.Field<VAShapeDrawControl>(page, "_vashapeDrawControl");
                    // The drawing layer lies over the fitted picture, inside the preview.
                    Assert.True(draw.Parent.ClientRectangle.Contains(draw.Bounds), draw.Bounds + " in " + draw.Parent.ClientSize);
                    // The 4:3 check: at 400 wide and 300 high, 1200 - 1200 = 0. The tolerance of
                    // 10 allows a few pixels of rounding.
                    Assert.InRange(draw.Width * 3 - draw.Height * 4, -10, 10);

                    // A rectangle: its button, then a drag on the preview; saved at once.
                    var rectangleButton = LiveCameras.Field<VAShapeButton>(page, "_vaRectangleButton");
                    SettingsKit.Click(rectangleButton);
                    Assert.True(rectangleButton.IsActived);
                    // A drag from the corner to half the width and a quarter of the height, saved
                    // as WidthPercent 50 and HeightPercent 25.
                    Mouse(draw, "OnMouseDown", 0, 0);
                    Mouse(draw, "OnMouseMove", draw.Width / 2, draw.Height / 4);
                    Mouse(draw, "OnMouseUp", draw.Width / 2, draw.Height / 4);
                    // The button turns off after one shape, and the shape is saved without the
                    // dialog's Save.
                    Assert.False(rectangleButton.IsActived);
                    Assert.Single(Saved(camera.Id).VASetting.VaShapes);
                    // A screenshot of the preview shows the zone's right edge.
                    ProgramFixture.Pump(() => false, 300);
                    using (var shot = new Bitmap(draw.Parent.Width, draw.Parent.Height))
                    {
                        using (var g = Graphics.FromImage(shot))
                            g.CopyFromScreen(draw.Parent.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                        // Three pixels around the rectangle's right edge at half the width, taken
                        // at an eighth of the height, the middle of the quarter-height rectangle.
                        var edge = Enumerable.Range(-1, 3).Select(d => shot.GetPixel(draw.Left + draw.Width / 2 + d, draw.Top + draw.Height / 8));
                        // At least one of them must be mostly green.
                        Assert.Contains(edge, c => c.G > 150 && c.R < 100 && c.B < 100);
                    }

                    // A polygon: three clicks and a double click.
                    SettingsKit.Click(LiveCameras.Field<VAShapeButton>(page, "_vaPolygonButton"));
                    // The first point lies at half the width, saved as XPercent 50.
                    Mouse(draw, "OnMouseDown", draw.Width / 2, draw.Height / 2);
                    Mouse(draw, "OnMouseDown", draw.Width - 1, draw.Height / 2);
                    Mouse(draw, "OnMouseDown", draw.Width - 1, draw.Height - 1);
                    // The double click ends the polygon; the test expects three points, not four.
                    Mouse(draw, "OnMouseDoubleClick", draw.Width - 1, draw.Height - 1, 2);
                });

                var shapes = Saved(camera.Id).VASetting.VaShapes;
                // Shapes are saved in the order they were drawn.
                Assert.Equal(new[] { VA_SHAPE_TYPE_ENUM.RECTANGLE, VA_SHAPE_TYPE_ENUM.POLYGON }, shapes.Select(s => s.ShapeType).ToArray());
                Assert.Equal(50, shapes[0].WidthPercent, 0);
                Assert.Equal(25, shapes[0].HeightPercent, 0);
                Assert.Equal(3, shapes[1].Points.Count);
                Assert.Equal(50, shapes[1].Points[0].XPercent, 0);
                // The engine's setting holds both shapes too.
                Assert.Equal(2, GlobalProvider.cameraProvider.GetVASetting(camera.Id).VaShapes.Count);
            }
            finally
            {
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The camera page's ONVIF search dialog searches when it opens; its Search
        /// button stops the search or starts another, and the dialog stays open.
        /// </summary>
        [Fact]
        public void OnvifSearchDialogStaysOpenWhileItsButtonSearchesAndStops()
        {
            var folder = Path.Combine(Path.GetTempPath(), "cam-search-" + Guid.NewGuid().ToString("N"));
            var camera = AddFileCamera(folder);
            var texts = new List<string>();
            bool open = false;
            try
            {
                SettingsKit.OnCameraPage(camera.Id, (dialog, page) =>
                {
                    SettingsKit.WhenShown(f => SettingsKit.Find<SearchOnvifCameraUserControl>(f) != null, f =>
                    {
                        var search = (DialogForm)f;
                        // Gives the search started when the dialog opened 800 ms to run.
                        ProgramFixture.Pump(() => false, 800);
                        // The first press stops the running search and the second starts another;
                        // the button's text is recorded after each.
                        for (int i = 0; i < 2; i++)
                        {
                            search.SaveClick();
                            ProgramFixture.Pump(() => false, 300);
                            texts.Add(LiveCameras.Field<Button>(search, "_saveButton").Text);
                        }
                        // Checked before Close, so it shows whether the presses left the dialog
                        // open.
                        open = search.IsShowing && search.Visible;
                        ((ObdeNix.ALPR.UserControls.Interfaces.IDialog)search).Close();
                    });
                    // Calls the page's private handler directly, opening the search dialog as the
                    // button would.
                    page.GetType().GetMethod("SearchOnvifCameraButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
                });
                Assert.True(open);
                // The button's texts come from the string table.
                Assert.Empty(texts.Intersect(new[] { "SEARCH", "SEARCHING" }));
            }
            finally
            {
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UpdateOnvifReReadsTheDevicesProfilesIntoTheResolutionListAndCameraCfg()
        {
            int port = SettingsKit.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The lambda below reads this variable on each request, so reassigning it changes what
            // the device reports.
            var profiles = new[] { "first", "second" };
            // The device's profile list, which the test changes between requests.
            SettingsKit.RunOnvifDevice(listener, port, () => profiles.Select(p => (p, 1920, 1080)).ToArray());
            var camera = new Camera { CameraName = "Page ONVIF", CameraType = CAMERA_TYPE_ENUM.ONVIF, IpDomain = "127.0.0.1", OnvifPort = port };
            // As the page's add mode builds it, so that the page finds nothing changed.
            camera.VASetting.MotionDirection = MOTION_DIRECTION_ENUM.IN;
            camera.VASetting.VaShapes = new List<VAShape>();
            camera.RecordSetting.RecordToMinute = 0;
            try
            {
                CameraSettingViewModel.Instance.InsertCamera(camera);
                // Inserting the camera reads the device's two profiles into camera.cfg.
                Assert.Equal(2, Saved(camera.Id).OnvifProfiles.Count);

                // The device now offers another stream first.
                profiles = new[] { "third", "first", "second" };
                SettingsKit.OnCameraPage(camera.Id, (dialog, page) =>
                {
                    var update = SettingsKit.Find<Control>(page, "updateOnvifCameraButton");
                    // The update button appears only once the page has loaded the ONVIF camera.
                    Assert.True(ProgramFixture.Pump(() => update.Visible, 5000));
                    SettingsKit.Click(update);

                    // The resolution list: the fixed entries, then one per device profile.
                    var resolutions = (List<ComboboxItem<CAMERA_RESOLUTION_ENUM>>)SettingsKit.Find<CustomCombobox>(page, "cameraResolutionCombobox").DataSource;
                    // The first nine entries are fixed; the device's profiles follow in the
                    // device's order.
                    Assert.Equal(new[] { "third", "first", "second" }, resolutions.Skip(9).Select(x => x.Text));
                });

                var saved = Saved(camera.Id);
                Assert.Equal(new[] { "third", "first", "second" }, saved.OnvifProfiles.Select(p => p.Name));
                // The main stream takes the first profile, /third, on the device's port.
                Assert.Equal("rtsp://127.0.0.1:" + port + "/third", saved.MainStreamUrl);
            }
            finally
            {
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                listener.Close();
            }
        }

        /// <summary>
        /// ONVIF devices on this machine as WS-Discovery finds them: joined to the discovery group
        /// on the loopback interface, it answers each Probe with one ProbeMatch per device, named
        /// "Cam &lt;port&gt;" with its XAddrs at 127.0.0.1:port.
        /// </summary>
        private static Task RunDiscoveryResponder(UdpClient udp, params int[] ports)
        {
            // ReuseAddress lets the responder bind port 3702 even when another socket here already
            // uses it.
            udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            udp.Client.Bind(new IPEndPoint(IPAddress.Any, 3702));
            udp.JoinMulticastGroup(IPAddress.Parse("239.255.255.250"), IPAddress.Loopback);
            return Task.Run(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    string probe;
                    try
                    {
                        // Receive throws once the UdpClient is disposed, which ends the task.
                        probe = Encoding.UTF8.GetString(udp.Receive(ref from));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // The probe's MessageID is copied into RelatesTo so the searcher can match the
                    // reply to its probe.
                    string id = Regex.Match(probe, "MessageID>([^<]+)<").Groups[1].Value;
                    // Only probes asking for NetworkVideoTransmitter are answered.
                    foreach (int port in probe.Contains("NetworkVideoTransmitter") ? ports : new int[0])
                    {
                        byte[] match = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\" xmlns:d=\"http://schemas.xmlsoap.org/ws/2005/04/discovery\"><s:Header><a:RelatesTo>" + id
                            + "</a:RelatesTo></s:Header><s:Body><d:ProbeMatches><d:ProbeMatch><a:EndpointReference><a:Address>urn:uuid:cam-" + port + "</a:Address></a:EndpointReference>"
                            + "<d:Scopes>onvif://www.onvif.org/type/video_encoder onvif://www.onvif.org/name/Cam%20" + port + "</d:Scopes><d:XAddrs>http://127.0.0.1:" + port + "/onvif/device_service</d:XAddrs></d:ProbeMatch></d:ProbeMatches></s:Body></s:Envelope>");
                        // Each match is sent straight back to the probe's sender.
                        udp.Send(match, match.Length, from);
                    }
                }
            });
        }

        [Fact]
        public void OnvifSearchListsTheDevicesThatAnswerAndAddsOneToTheCameraForm()
        {
            int port = SettingsKit.FreePort();
            // No HTTP listener serves this second port; that device is still listed from discovery
            // alone.
            int other = SettingsKit.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            SettingsKit.RunOnvifDevice(listener, port, () => new[] { ("main", 1920, 1080) });
            var folder = Path.Combine(Path.GetTempPath(), "cam-search-" + Guid.NewGuid().ToString("N"));
            var camera = AddFileCamera(folder);
            try
            {
                SettingsKit.OnCameraPage(camera.Id, (dialog, page) =>
                {
                    // Apply in add mode opens the search dialog, which searches at once; act gets
                    // the dialog and its list once the search has completed.
                    Action<Action<DialogForm, SearchOnvifCameraUserControl, List<ObdeNix.ALPR.UserControls.Models.Common.SearchOnvifCameraInfo>>> search = act =>
                    {
                        // Any exception from the dialog handler is kept here and rethrown after
                        // the page call returns, once finally has closed the dialog.
                        Exception failure = null;
                        SettingsKit.WhenShown(f => f is DialogForm && SettingsKit.Find<SearchOnvifCameraUserControl>(f) != null, f =>
                        {
                            try
                            {
                                var content = SettingsKit.Find<SearchOnvifCameraUserControl>(f);
                                // Waits up to 2 s for the search to start, ignoring the result,
                                // then up to 10 s for it to finish.
                                ProgramFixture.Pump(() => LiveCameras.Field<bool>(content, "_inSearching"), 2000);
                                Assert.True(ProgramFixture.Pump(() => !LiveCameras.Field<bool>(content, "_inSearching"), 10000));
                                // The dialog's private _foundCameras list is handed to act.
                                act((DialogForm)f, content, LiveCameras.Field<List<ObdeNix.ALPR.UserControls.Models.Common.SearchOnvifCameraInfo>>(content, "_foundCameras"));
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            finally
                            {
                                ((ObdeNix.ALPR.UserControls.Interfaces.IDialog)f).Close();
                            }
                        });
                        // Add mode is entered through the page's private method; Apply in that
                        // mode opens the search dialog.
                        typeof(CameraSettingUserControl).GetMethod("EnterAddCameraMode", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
                        page.ApplyButtonClicked();
                        if (failure != null)
                        {
                            // Capture rethrows with the original stack trace.
                            ExceptionDispatchInfo.Capture(failure).Throw();
                        }
                    };

                    // Nothing answers: the search completes with an empty list.
                    search((f, content, found) => Assert.Empty(found));

                    // Two devices answer: both are listed; the first is added (no password:
                    // confirmed).
                    using (var udp = new UdpClient())
                    {
                        // The task is not awaited; disposing udp at the end of the using ends it.
                        RunDiscoveryResponder(udp, port, other);
                        search((f, content, found) =>
                        {
                            // Names come from the "Cam%20<port>" scope, decoded to "Cam <port>",
                            // in the order the matches were sent.
                            Assert.Equal(new[] { "Cam " + port, "Cam " + other }, found.Select(c => c.Name));
                            Assert.Equal(new[] { port, other }, found.Select(c => c.OnvifPort));
                            Assert.All(found, c => Assert.Equal("127.0.0.1", c.IpAddress));
                            // Adding a camera without a password asks for confirmation, so Yes is
                            // queued before the click.
                            SettingsKit.AnswerMessageBox(DialogResult.Yes);
                            // Calls the grid's private cell-click handler with SAVE for the first
                            // listed device.
                            typeof(SearchOnvifCameraUserControl).GetMethod("_foundCamerasDataGridView_CustomCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                                .Invoke(content, new object[] { found[0].Action, DataGridViewMultiLinkCell.DG_ACTION_TYPE_ENUM.SAVE });
                        });
                    }

                    // The added camera is shown in the form with the device's address and port.
                    Assert.True(ProgramFixture.Pump(() => SettingsKit.Find<Control>(page, "onvifPortTextBox").Text == port.ToString(), 5000));
                    Assert.Equal("127.0.0.1", SettingsKit.Find<CustomValidTextBox>(page, "ipDomainTextBox").Text);
                });
                // The camera found at the device's address and port is named after the discovered
                // device.
                Assert.Equal("Cam " + port, CameraSettingViewModel.Instance.FindCameraByAddress("127.0.0.1", port).CameraName);
            }
            finally
            {
                // The added camera is known only by address and port, so it is looked up again
                // before deletion.
                var added = CameraSettingViewModel.Instance.FindCameraByAddress("127.0.0.1", port);
                if (added != null)
                {
                    CameraSettingViewModel.Instance.DeleteCamera(added.Id);
                }
                CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                listener.Close();
                Directory.Delete(folder, true);
            }
        }
    }
}
