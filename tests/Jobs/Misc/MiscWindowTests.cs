/*
 * Checks parts of the running program that show up in windows, in logs and as sound: where logs go
 * and the 30-day cleanup, the password-guarded debug window, the time check of the active-time
 * dialog, and speaking text fetched from a local HTTP server. Modal dialogs are answered by
 * WinForms timers on the same message loop, and results that appear later are awaited with
 * ProgramFixture.Pump. TodayLog is read throughout to see what the program logged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Misc
{
    /// <summary>
    /// Logs and their cleanup, the debug window behind the password prompt, the
    /// active-time dialog and PCM playback of spoken text, in the started program.
    /// </summary>
    [Collection("Program")]
    public class MiscWindowTests
    {
        private readonly ProgramFixture _program;

        public MiscWindowTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>
        /// Depth-first: each child is tested, then its own children, before the next sibling, and
        /// the first match in that order is returned. Returns null when nothing matches.
        /// </summary>
        private static T FindControl<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && (match == null || match(found))) return found;
                T inner = FindControl(child, match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>
        /// Closes the error notifications that the wrong inputs of a test showed.
        /// </summary>
        private static void CloseNotifications()
        {
            // ToList copies OpenForms first, because closing a form removes it from that
            // collection.
            foreach (Notification notification in Application.OpenForms.OfType<Notification>().ToList())
            {
                notification.Close();
            }
        }

        /// <summary>
        /// The day's log as far as written. Read with the file shared for writing, so that the
        /// program's log writer, which appends meanwhile, is neither refused nor refuses this read.
        /// </summary>
        internal static string TodayLog()
        {
            try
            {
                // Any IOException, a missing file included, gives an empty string, so callers that
                // wait for text simply keep waiting.
                using (var stream = new FileStream(GlobalUlti.UltiFunctions.LiveViewLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        [Fact]
        public void LogsGoToTheDayFolderAndFoldersOlderThan30DaysAreDeleted()
        {
            string marker = "misc log " + Guid.NewGuid();
            Global.WriteLog(marker);
            // The write may reach the file later, so the check is pumped.
            Assert.True(ProgramFixture.Pump(() => TodayLog().Contains(marker)));
            string logs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
            // Today's log folder is named from day, month and four-digit year joined by
            // underscores, with invariant digits, under logs beside the program.
            Assert.Equal(Path.Combine(logs, DateTime.Today.ToString("dd_MM_yyyy", CultureInfo.InvariantCulture)), Path.GetDirectoryName(GlobalUlti.UltiFunctions.LiveViewLogFile));

            // The boundary: a folder exactly 30 days old, with a file and a subfolder inside so
            // that only a recursive delete removes it, is expected to go. The folder 29 days old
            // must stay.
            string old = Path.Combine(logs, DateTime.Today.AddDays(-30).ToString("dd_MM_yyyy", CultureInfo.InvariantCulture));
            string recent = Path.Combine(logs, DateTime.Today.AddDays(-29).ToString("dd_MM_yyyy", CultureInfo.InvariantCulture));
            Directory.CreateDirectory(Path.Combine(old, "sub"));
            File.WriteAllText(Path.Combine(old, "LiveViewLog.txt"), "old");
            Directory.CreateDirectory(recent);
            try
            {
                StorageRecordSettingViewModel.Instance.DeleteOldLogs();
                // Pumped, because the delete may finish after DeleteOldLogs returns.
                Assert.True(ProgramFixture.Pump(() => !Directory.Exists(old)), "the 30-day-old log folder stays");
                Assert.True(Directory.Exists(recent));
                Assert.Contains(marker, TodayLog());
            }
            finally
            {
                // Removes the old folder only if the cleanup left it, so a failed test does not
                // leave it behind.
                if (Directory.Exists(old)) Directory.Delete(old, true);
                Directory.Delete(recent, true);
            }
        }

        [Fact]
        public void DebugWindowOpensOnlyAfterTheRightPasswordAndShowsTheLog()
        {
            string marker = "debug window " + Guid.NewGuid();
            Global.WriteLog(marker);
            Assert.True(ProgramFixture.Pump(() => TodayLog().Contains(marker)));

            // The prompt is modal: a timer of the same message loop answers it, first wrongly.
            int step = 0;
            bool stayedOpenAfterWrongPass = false;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Only a visible DialogForm that holds a PromptUserControl is answered; other
                // ticks do nothing.
                DialogForm dialog = Application.OpenForms.OfType<DialogForm>().FirstOrDefault(f => f.Visible && FindControl<PromptUserControl>(f) != null);
                if (dialog == null) return;
                TextBox box = FindControl<TextBox>(FindControl<PromptUserControl>(dialog));
                if (step == 0)
                {
                    box.Text = "wrong";
                    dialog.SaveClick();
                    step = 1;
                }
                else if (step == 1)
                {
                    // Read one tick after the wrong password was saved: the prompt must still be
                    // showing.
                    stayedOpenAfterWrongPass = dialog.IsShowing;
                    // The password is padded with spaces and is still expected to be accepted.
                    box.Text = " admin ";
                    dialog.SaveClick();
                    step = 2;
                }
                else if (step > 10)
                {
                    dialog.Close();
                }
                else
                {
                    step++;
                }
            };
            timer.Start();
            try
            {
                // Blocks in the modal prompt until the timer's answers close it.
                Global.ShowDebugForm();
            }
            finally
            {
                timer.Dispose();
            }

            Assert.True(stayedOpenAfterWrongPass);
            // A step of exactly 2 means the prompt was gone on every tick after the right
            // password.
            Assert.Equal(2, step);
            Assert.True(Global.IsDebugFormShowing);
            DebugForm debug = Global.DebugFrm;
            try
            {
                // The debug window's first TextBox is expected to come to hold the log, including
                // the marker written above.
                Assert.True(ProgramFixture.Pump(() => FindControl<TextBox>(debug)?.Text.Contains(marker) == true));
                Assert.True(debug.Visible);
            }
            finally
            {
                debug.Close();
                // Closes the notification raised for the wrong password.
                CloseNotifications();
            }
            Assert.False(Global.IsDebugFormShowing);
        }

        [Fact]
        public void ActiveTimeDialogReturnsTheWindowOnlyWhenFromIsBeforeTo()
        {
            // The dialog is shown modeless so the test can type and save directly.
            var content = new AddNewActiveTimeUserControl();
            using (var dialog = new DialogForm(content, "SAVE", true, false))
            {
                dialog.Show();
                TextBox from = FindControl<TextBox>(content, t => t.Name == "fromTimeTextBox");
                TextBox to = FindControl<TextBox>(content, t => t.Name == "toTimeTextBox");

                // 18:00 to 17:59 ends before it starts, so the save is refused. After a short pump
                // the dialog is still open, and the error notification is closed.
                from.Text = "18:00";
                to.Text = "17:59";
                dialog.SaveClick();
                ProgramFixture.Pump(() => false, 100);
                Assert.True(dialog.IsShowing);
                CloseNotifications();

                // The padded single digits " 8:5 " read as 08:05. With the to time equal to the
                // from time, the save goes through and the dialog closes.
                from.Text = " 8:5 ";
                to.Text = "08:05";
                dialog.SaveClick();
                Assert.True(ProgramFixture.Pump(() => !dialog.IsShowing));
                // From and to both hold hour 8 and minute 5.
                Assert.Equal(new[] { 8, 5, 8, 5 }, new[] { content.ActiveTime.FromHour, content.ActiveTime.FromMinute, content.ActiveTime.ToHour, content.ActiveTime.ToMinute });
            }
        }

        [Fact]
        public void SpokenTextFromTheSpeechServerPlaysThroughTheSoundDevice()
        {
            // 1.5 s of 16-bit stereo PCM at 8000 Hz: above the quarter-second prebuffer.
            byte[] pcm = new byte[8000 * 4 * 3 / 2];
            var wav = new MemoryStream();
            var w = new BinaryWriter(wav);
            // The RIFF size counts everything after its own 8 bytes: 36 header bytes plus the
            // data, so 36 + 48000 = 48036.
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + pcm.Length); w.Write(Encoding.ASCII.GetBytes("WAVE"));
            // The fmt chunk: size 16, format 1 (PCM), 2 channels, 8000 Hz, byte rate 32000, block
            // align 4, 16 bits per sample.
            w.Write(Encoding.ASCII.GetBytes("fmt ")); w.Write(16); w.Write((short)1); w.Write((short)2); w.Write(8000); w.Write(32000); w.Write((short)4); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(pcm.Length); w.Write(pcm);

            int portNumber = Settings.SettingsKit.FreePort();
            string request = null;
            using (var listener = new HttpListener())
            {
                // Listens on loopback only, at a port FreePort returned.
                listener.Prefixes.Add("http://127.0.0.1:" + portNumber + "/");
                listener.Start();
                // Only one request is answered: the callback stores the request body and replies
                // with the WAV bytes.
                listener.BeginGetContext(ar =>
                {
                    HttpListenerContext ctx = listener.EndGetContext(ar);
                    request = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    ctx.Response.ContentType = "audio/wav";
                    ctx.Response.OutputStream.Write(wav.ToArray(), 0, (int)wav.Length);
                    ctx.Response.Close();
                }, null);

                // Log length before speaking, so that only lines written afterwards are checked.
                int logStart = TodayLog().Length;
                bool completed = false;
                // completed is set by the callback passed to Speak; the pump below waits up to
                // 10000 for it.
                TTSService.Instance.Speak("plate 30A12345", "http://127.0.0.1:" + portNumber + "/", () => completed = true, 1, true, "misc", 1);
                Assert.True(ProgramFixture.Pump(() => completed, 10000));
                Assert.Contains("plate 30A12345", request);
                // Waits a little so that log lines written just after completion are already in
                // the file.
                Thread.Sleep(300);
                // Math.Min keeps Substring in range if the log has become shorter than logStart,
                // for example a new file.
                string logged = TodayLog().Substring(Math.Min(logStart, TodayLog().Length));
                // No new log line may name TTS, waveOut or winmm while the text is fetched and
                // played.
                Assert.DoesNotContain("TTS", logged);
                Assert.DoesNotContain("waveOut", logged);
                Assert.DoesNotContain("winmm", logged);
            }
        }
    }
}
