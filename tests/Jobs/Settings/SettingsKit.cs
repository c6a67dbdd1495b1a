using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Forms;

namespace Tests.Jobs.Settings
{
    /// <summary>
    /// What the settings job tests share: answering the modal dialogs the program opens, reading
    /// its notifications, finding designer controls by name, and a free port.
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
    }
}
