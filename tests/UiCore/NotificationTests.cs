/*
 * Checks that Notification.ErrorInvoke called on a worker thread ends up as a visible notification
 * owned by the UI thread. The test shows a main window, starts the worker, and then pumps messages
 * for up to five seconds until a notification with the test label appears.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Forms;
using Xunit;

namespace Tests.UiCore
{
    public class NotificationTests
    {
        [Fact]
        public void NotificationFromAWorkerThreadShowsOnTheUIThread()
        {
            using (var mainWindow = new Form())
            {
                mainWindow.Show();
                var worker = new Thread(() => Notification.ErrorInvoke("WORKER_FAILED_TEST", 5000));
                worker.Start();

                Notification shown = null;
                DateTime end = DateTime.Now.AddSeconds(5);
                while (shown == null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                    // Notifications left by earlier tests may still be open: take this one.
                    shown = Application.OpenForms.OfType<Notification>().FirstOrDefault(n => n.Controls.OfType<Label>().Any(l => l.Text == "WORKER_FAILED_TEST"));
                }
                // The worker has finished before the asserts, so its thread cannot own the form
                // checked below.
                worker.Join();

                Assert.NotNull(shown);
                // Created by the UI thread, not by the worker (which has ended by now).
                Assert.False(shown.InvokeRequired);
                Assert.True(shown.Visible);
                Assert.Contains(shown.Controls.OfType<Label>(), l => l.Text == "WORKER_FAILED_TEST");
                // Closed here so that later tests searching the open forms do not find it.
                shown.Close();
            }
        }
    }
}
