/*
 * Shows a log file live in a read-only text box. Each refresh appends only the bytes added since
 * the last read. A timer drives the refresh once the form has been shown, and `ReadNewLines` is
 * the only code that touches the file. The file name is looked up again on every tick, so when it
 * changes the view clears and starts on the new file.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Styles;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Window that follows the program's log file (UltiFunctions.LiveViewLogFile), refreshed every
    /// second. Closing it clears Global.IsDebugFormShowing.
    /// </summary>
    public class DebugForm : Form
    {
        /// <summary>
        /// Once the box holds more than this many characters, it keeps only the newest half.
        /// </summary>
        private const int MaxShownChars = 200000;
        private readonly TextBox _logTextBox = new TextBox();
        private readonly Timer _refreshTimer = new Timer();
        private string _logFile;
        /// <summary>
        /// Byte offset in `_logFile` up to which text has already been shown. It resets to 0 on a
        /// new file or when the file shrinks.
        /// </summary>
        private long _readPosition = 0;

        public DebugForm()
        {
            IStyle style = StyleManager.CurrentStyle;
            Text = "Debug";
            Size = new Size(900, 500);
            StartPosition = FormStartPosition.CenterScreen;
            Font = new Font(FontFamily.GenericMonospace, style.FontSize);

            _logTextBox.Dock = DockStyle.Fill;
            _logTextBox.Multiline = true;
            _logTextBox.ReadOnly = true;
            _logTextBox.ScrollBars = ScrollBars.Both;
            _logTextBox.WordWrap = false;
            _logTextBox.BackColor = style.BgColor;
            _logTextBox.ForeColor = style.ControlForeColor;
            Controls.Add(_logTextBox);

            _refreshTimer.Interval = 1000;
            // A `Windows.Forms` timer ticks on the UI thread, so `ReadNewLines` can touch the text
            // box directly.
            _refreshTimer.Tick += (s, e) => ReadNewLines();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Reads once at once so the window isn't empty for the first second, then lets the
            // timer take over.
            ReadNewLines();
            _refreshTimer.Start();
        }

        private void ReadNewLines()
        {
            try
            {
                string newest = GlobalUlti.UltiFunctions.LiveViewLogFile;
                if (!File.Exists(newest))
                {
                    return;
                }
                // A different file name (including the first read, when `_logFile` is null) clears
                // the view and reads that file from its start.
                if (newest != _logFile)
                {
                    _logFile = newest;
                    _readPosition = 0;
                    _logTextBox.Clear();
                    Text = "Debug - " + Path.GetFileName(_logFile);
                }
                // Sharing `ReadWrite` and `Delete` lets the writing process keep appending to, or
                // removing, the file while it is open here.
                using (FileStream stream = new FileStream(_logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    // A file shorter than what was already read has been truncated or replaced, so
                    // it is shown again from the start.
                    if (stream.Length < _readPosition)
                    {
                        _readPosition = 0;
                        _logTextBox.Clear();
                    }
                    stream.Seek(_readPosition, SeekOrigin.Begin);
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string text = reader.ReadToEnd();
                        // The position is the stream length in bytes, not the text length in
                        // characters.
                        _readPosition = stream.Length;
                        if (text.Length > 0)
                        {
                            // `"\r\n"` is turned into `"\n"` first so that a CRLF does not become
                            // two line breaks when every `"\n"` is widened to
                            // `Environment.NewLine`.
                            _logTextBox.AppendText(text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
                            if (_logTextBox.TextLength > MaxShownChars)
                            {
                                // With 200,050 characters, `Substring(200050 - 100000)` keeps the
                                // last 100,000, leaving room for more appends before the next
                                // trim.
                                _logTextBox.Text = _logTextBox.Text.Substring(_logTextBox.TextLength - MaxShownChars / 2);
                                _logTextBox.SelectionStart = _logTextBox.TextLength;
                                _logTextBox.ScrollToCaret();
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                // The log is being rotated or written; the next tick tries again.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _refreshTimer.Stop();
            // The flag is cleared here and not in `Dispose`, so it follows the window closing.
            Global.IsDebugFormShowing = false;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
