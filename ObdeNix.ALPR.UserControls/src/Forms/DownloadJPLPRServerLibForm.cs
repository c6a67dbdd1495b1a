/*
 * Downloads the models that are still missing into the folder of the required file, one file after
 * another, while a label and a bar show progress. OnShown runs the attempt loop and DownloadModels
 * makes one full pass. A pass either finishes and writes the marker file, or throws. Closing the
 * window sets the cancel flag and cancels the active WebClient, so the pending await fails and the
 * loop stops. Complete is reached both from OnShown and from OnFormClosed, and its flag lets only
 * the first call through.
 */
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Modeless window that downloads the missing Japanese plate-reader models
    /// (JPLPRServerViewModel.GetModelNotYet) into the folder of the required marker file, writes
    /// that marker when every model is there, and then hands over to
    /// JPLPRServerViewModel.DownloadComplete. With retryDownload a failed download is tried again
    /// a few times before it gives up.
    /// </summary>
    public class DownloadJPLPRServerLibForm : Form
    {
        /// <summary>
        /// Counts all attempts, the first one included, so three in all. With retry off, only one
        /// attempt is made.
        /// </summary>
        private const int MaxRetryTimes = 3;
        /// <summary>
        /// Pause between two attempts, during which the label shows the last error.
        /// </summary>
        private const int RetryDelayMilisecond = 5000;

        private readonly string _requiredFile;
        private readonly bool _retryDownload;
        private readonly Label _messageLabel = new Label();
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly CustomButton _cancelButton = new CustomButton();
        /// <summary>
        /// Set while a file downloads, so OnFormClosing can cancel that transfer.
        /// </summary>
        private WebClient _webClient;
        /// <summary>
        /// Set when the window closes; it ends both the file loop and the attempt loop.
        /// </summary>
        private bool _isCancelled = false;
        /// <summary>
        /// Guards Complete so the view model is told only once.
        /// </summary>
        private bool _isCompleted = false;

        public DownloadJPLPRServerLibForm(string requiredFile, bool retryDownload)
        {
            _requiredFile = requiredFile;
            _retryDownload = retryDownload;

            IStyle style = StyleManager.CurrentStyle;
            Text = StringResources.Find("JP_LPR_SERVER_DOWNLOADING");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 120);
            BackColor = style.DialogContentColor;
            ForeColor = style.DialogContentForeColor;
            Font = new Font(style.FontFamily, style.FontSize);

            _messageLabel.SetBounds(12, 12, 436, 40);
            _messageLabel.Text = StringResources.Find("JP_LPR_SERVER_DOWNLOADING");
            _progressBar.SetBounds(12, 56, 436, 18);
            _cancelButton.SetBounds(358, 82, 90, 30);
            _cancelButton.Text = "CANCEL";
            _cancelButton.ForeColor = style.ControlForeColor;
            // Cancel only closes the window; the download is stopped in OnFormClosing.
            _cancelButton.Click += (s, e) => Close();

            Controls.Add(_messageLabel);
            Controls.Add(_progressBar);
            Controls.Add(_cancelButton);
        }

        /// <summary>
        /// Example with retry on: attempts 1 and 2 fail, and each shows its error and waits 5 s;
        /// attempt 3 fails, shows the error notification and leaves the loop.
        /// </summary>
        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            bool isSuccess = false;
            for (int attempt = 1; !_isCancelled; attempt++)
            {
                try
                {
                    await DownloadModels();
                    isSuccess = true;
                    break;
                }
                catch (Exception ex)
                {
                    // A cancelled transfer also lands here as an exception, so the cancel flag is
                    // checked first and no error is shown for it.
                    if (_isCancelled)
                    {
                        break;
                    }
                    if (!_retryDownload || attempt >= MaxRetryTimes)
                    {
                        Notification.Error(StringResources.Find("JP_LPR_SERVER_NOT_DOWNLOADED") + ": " + ex.Message, 5000);
                        break;
                    }
                    _messageLabel.Text = ex.Message;
                    await Task.Delay(RetryDelayMilisecond);
                }
            }

            // Close below ends in OnFormClosed, which calls Complete again; the guard makes that
            // second call do nothing.
            Complete();
            if (isSuccess)
            {
                Notification.Success(StringResources.Find("SUCCESS"), 5000);
            }
            // If the user closed the window during a wait, it is already disposed and must not be
            // closed again.
            if (!IsDisposed)
            {
                Close();
            }
        }

        private async Task DownloadModels()
        {
            string libFolder = Path.GetDirectoryName(_requiredFile);
            Directory.CreateDirectory(libFolder);
            // The list is fetched again on every attempt. Item1 is the URL and Item2 is the file
            // name inside the folder.
            List<Tuple<string, string>> models = JPLPRServerViewModel.Instance.GetModelNotYet();
            for (int i = 0; i < models.Count && !_isCancelled; i++)
            {
                string url = models[i].Item1;
                string targetFile = Path.Combine(libFolder, models[i].Item2);
                string tempFile = targetFile + ".download";
                _messageLabel.Text = string.Format("{0} ({1}/{2})", models[i].Item2, i + 1, models.Count);
                // The bar restarts for each file; the handler below fills it as bytes arrive.
                _progressBar.Value = 0;
                using (_webClient = new WebClient())
                {
                    _webClient.DownloadProgressChanged += WebClient_DownloadProgressChanged;
                    await _webClient.DownloadFileTaskAsync(new Uri(url), tempFile);
                }
                _webClient = null;
                // A finished file only gets its real name, so an interrupted one is fetched again.
                if (File.Exists(targetFile))
                {
                    // File.Move throws if the target already exists, so an older copy is removed
                    // first.
                    File.Delete(targetFile);
                }
                File.Move(tempFile, targetFile);
            }
            // A cancel between files leaves the loop without an exception; throwing here keeps the
            // marker from being written.
            if (_isCancelled)
            {
                throw new OperationCanceledException();
            }
            // The marker is written only after every listed file has been moved into place. Its
            // content is its own name without the extension.
            File.WriteAllText(_requiredFile, Path.GetFileNameWithoutExtension(_requiredFile));
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (!IsDisposed)
            {
                // ProgressBar.Value throws outside its 0–100 range, so the percentage is clamped
                // first.
                _progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            }
        }

        /// <summary>
        /// Runs once, whether the download ended, failed or was cancelled: the view model checks
        /// what is installed and starts the server when it can.
        /// </summary>
        private void Complete()
        {
            if (_isCompleted)
            {
                return;
            }
            _isCompleted = true;
            JPLPRServerViewModel.Instance.DownloadComplete();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _isCancelled = true;
            // Makes the pending DownloadFileTaskAsync fail, which ends the current attempt in
            // OnShown.
            _webClient?.CancelAsync();
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Covers a window closed while OnShown is still waiting, so the view model is always
            // told.
            Complete();
        }
    }
}
