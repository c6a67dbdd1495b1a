using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Setting;
using Tests.Jobs.Live;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// What the settings job tests share: answering the modal dialogs the program opens, reading
    /// its notifications, finding designer controls by name, the camera page of the settings
    /// dialog, a free port and an ONVIF device.
    /// </summary>
    internal static class SettingsKit
    {
        /// <summary>
        /// Acts once on the first open form that matches, from a timer on the UI thread, so that a
        /// modal ShowDialog called next by the program gets its answer. Gives up after 10 s.
        /// </summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            var timer = new Timer { Interval = 100 };
            var end = DateTime.Now.AddSeconds(10);
            Form seen = null;
            timer.Tick += (s, e) =>
            {
                // Acts on the second tick that finds the form, once its Load has run.
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if ((form == null || form != seen) && DateTime.Now < end)
                {
                    seen = form;
                    return;
                }
                timer.Stop();
                timer.Dispose();
                if (form != null)
                {
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Opens the settings dialog as the main window does, goes to the camera page, selects
        /// the camera when one is given and runs body inside the dialog; the dialog is closed
        /// afterwards if the body left it open.
        /// </summary>
        public static void OnCameraPage(int? cameraId, Action<DialogForm, CameraSettingUserControl> body)
        {
            Exception error = null;
            WhenShown(f => f is DialogForm && Find<SettingUserControl>(f) != null, f =>
            {
                var dialog = (DialogForm)f;
                try
                {
                    var settings = Find<SettingUserControl>(f);
                    LiveCameras.Field<HierarchyControl>(settings, "_settingPageHierarchyControl").SetSelectedItem((object)(int)SETTING_PAGE_ENUM.CAMERA);
                    CameraSettingUserControl page = null;
                    Assert.True(ProgramFixture.Pump(() => (page = Find<CameraSettingUserControl>(settings)) != null, 5000));
                    if (cameraId != null)
                    {
                        LiveCameras.Field<CustomTreeViewUserControl>(page, "_cameraTreeView").TreeView.SetSelectedItem((object)cameraId.Value);
                    }
                    body(dialog, page);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    if (dialog.IsShowing)
                    {
                        ((ObdeNix.ALPR.UserControls.Interfaces.IDialog)dialog).Close();
                    }
                }
            });
            SettingViewModel.Instance.Open();
            ProgramFixture.Pump(() => Global.ViewMode != VIEW_MODE_ENUM.SETTING, 5000);
            TakeNotifications();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Fills the named text box of the dialog that hosts content of type T and presses Save.
        /// </summary>
        public static void AnswerDialog<T>(string textBoxName, string text) where T : Control
        {
            WhenShown(f => f is DialogForm && Find<T>(f) != null, f =>
            {
                Find<Control>(Find<T>(f), textBoxName).Text = text;
                ((DialogForm)f).SaveClick();
            });
        }

        /// <summary>
        /// Answers the next message box (Mono shows it as a form of its own).
        /// </summary>
        public static void AnswerMessageBox(DialogResult result)
        {
            WhenShown(f => f.GetType().Name.Contains("MessageBox"), f => f.DialogResult = result);
        }

        public static T Find<T>(Control parent) where T : Control
        {
            if (parent is T self)
            {
                return self;
            }
            foreach (Control child in parent.Controls)
            {
                var found = Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The texts of the notifications on screen, closing them.
        /// </summary>
        public static string TakeNotifications()
        {
            var notifications = Application.OpenForms.OfType<Notification>().ToList();
            var text = string.Join("\n", notifications.SelectMany(n => n.Controls.Cast<Control>()).Select(c => c.Text));
            notifications.ForEach(n => n.Close());
            return text;
        }

        /// <summary>
        /// Raises the control's Click the way a mouse click does.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Puts the stand-ins for the Windows programs the code starts (stubs/programs) on the
        /// PATH, as build-and-test.sh does, for runs that do not come through it.
        /// </summary>
        public static void UseProgramStandIns()
        {
            var dir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "programs"));
            var path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            if (!path.Split(Path.PathSeparator).Contains(dir))
            {
                Environment.SetEnvironmentVariable("PATH", dir + Path.PathSeparator + path);
            }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// An ONVIF device on the listener answering GetCapabilities (its media service named at
        /// another host, as cameras behind NAT do), GetProfiles with the profiles the test gives
        /// at the time of the request, and GetStreamUri at the media path with the profile's own
        /// stream; keeps the user names it was sent when users is given.
        /// </summary>
        public static Task RunOnvifDevice(HttpListener listener, int port, Func<(string Token, int Width, int Height)[]> profiles, List<string> users = null)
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
                    if (users != null && userStart >= 0)
                    {
                        users.Add(body.Substring(userStart + 9, body.IndexOf('<', userStart) - userStart - 9));
                    }
                    string answer;
                    if (body.Contains("GetCapabilities"))
                        answer = "<tds:GetCapabilitiesResponse><tds:Capabilities><tt:Media><tt:XAddr>http://10.0.0.9/onvif/media</tt:XAddr></tt:Media></tds:Capabilities></tds:GetCapabilitiesResponse>";
                    else if (body.Contains("GetProfiles"))
                        answer = "<trt:GetProfilesResponse>" + string.Concat(profiles().Select(p =>
                            "<trt:Profiles token=\"" + p.Token + "\"><tt:Name>" + p.Token + "</tt:Name><tt:VideoEncoderConfiguration><tt:Encoding>H264</tt:Encoding><tt:Resolution><tt:Width>" + p.Width + "</tt:Width><tt:Height>" + p.Height + "</tt:Height></tt:Resolution></tt:VideoEncoderConfiguration></trt:Profiles>"))
                            + "</trt:GetProfilesResponse>";
                    else if (body.Contains("GetStreamUri") && context.Request.Url.AbsolutePath == "/onvif/media")
                        answer = "<trt:GetStreamUriResponse><trt:MediaUri><tt:Uri>rtsp://127.0.0.1:" + port + "/" + profiles().Select(p => p.Token).First(token => body.Contains(">" + token + "<")) + "</tt:Uri></trt:MediaUri></trt:GetStreamUriResponse>";
                    else
                        answer = "<s:Fault><s:Reason><s:Text>not supported</s:Text></s:Reason></s:Fault>";
                    byte[] bytes = Encoding.UTF8.GetBytes(string.Format(env, answer));
                    context.Response.ContentType = "application/soap+xml";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }
    }
}
