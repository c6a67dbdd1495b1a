/*
 * Shows one video file inside a dialog through an embedded Windows Media Player control and
 * supplies the title and fixed size the dialog host reads from it. The constructor stores the file
 * name and title and attaches a one-shot Enter handler; that handler resolves the file name
 * through WebServerHelper and sets it as the player URL, and autoStart makes playback begin once
 * the URL is set. FormClosing closes and disposes the player, so it cannot play again after that
 * call.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.ALPR.UserControls.Interfaces;
using System.Windows.Forms;
using System;
using ObdeNix.ALPR.WebServer.Helpers;

namespace ObdeNix.ALPR.UserControls.Views.VisitCustomer
{
    public partial class VideoPlayerUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private string _title = string.Empty;
        private string _videoFileName = string.Empty;
        public VideoPlayerUserControl(string videoFileName, string title)
        {
            _videoFileName = videoFileName;
            Dock = DockStyle.Fill;
            // InitializeComponent creates axWindowsMediaPlayer1, so it must run before the player
            // is configured on the following lines.
            InitializeComponent();

            axWindowsMediaPlayer1.Dock = DockStyle.Fill;
            axWindowsMediaPlayer1.settings.autoStart = true;
            // Loading is deferred to the player's Enter event, so nothing is fetched until the
            // control receives focus. The URL is assigned only on the first Enter.
            axWindowsMediaPlayer1.Enter += AxWindowsMediaPlayer1_Enter;
            _title = title;
        }

        private void AxWindowsMediaPlayer1_Enter(object sender, EventArgs e)
        {
            // Unsubscribing first means later focus changes keep the current playback rather than
            // setting the URL again and restarting it.
            axWindowsMediaPlayer1.Enter -= AxWindowsMediaPlayer1_Enter;
            axWindowsMediaPlayer1.URL = WebServerHelper.GetAbsoluteFilePath(_videoFileName);
        }

        public string DialogTitle
        {
            get { return _title; }
        }

        public int DialogWidth
        {
            get
            {
                // The dialog is 990 by 540 regardless of the designer's 703 by 418 layout, since
                // Dock Fill stretches the control to the dialog.
                return 990;
            }
        }

        public int DialogHeight
        {
            get
            {
                return 540;
            }
        }

        private IDialog _dialog;
        public IDialog Dialog
        {
            get
            {
                return _dialog;
            }
            set
            {
                _dialog = value;
            }
        }

        public void ApplyButtonClicked()
        {
        }

        public void CancelClicked()
        {
        }

        public void CloseClicked()
        {
        }

        public void FormClosing()
        {
            axWindowsMediaPlayer1.close();
            axWindowsMediaPlayer1.Dispose();
        }

        public void FormOpening()
        {

        }

        /// <summary>
        /// IsCancel and SaveClicked both return true unconditionally, because the player holds no
        /// edits to check or store.
        /// </summary>
        public bool IsCancel()
        {
            return true;
        }

        public bool SaveClicked()
        {
            return true;
        }

        public UserControl GetSelfControl()
        {
            return this;
        }
    }
}
