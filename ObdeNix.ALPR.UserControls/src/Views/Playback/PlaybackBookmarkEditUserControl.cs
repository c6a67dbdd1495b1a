/*
 * Edits the text content of one playback bookmark inside a dialog. The constructor keeps the given
 * bookmark and copies its content into the multiline text box. SaveClicked runs Save, which
 * validates the trimmed text, puts it on a clone and passes the clone to the view model. IsSaved
 * turns true only after the view model reports success.
 */
using System;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.Playback;
using ObdeNix.ALPR.UserControls.ViewModels.Playback;
using ObdeNix.Common.Internationalization;

namespace ObdeNix.ALPR.UserControls.Views.Playback
{
    public partial class PlaybackBookmarkEditUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        /// <summary>
        /// Original bookmark. Edits go to a clone, so this keeps the old content that Save compares
        /// against.
        /// </summary>
        private PlaybackBookmarkModel _bookmark;
        private IDialog _dialog;

        public PlaybackBookmarkEditUserControl(PlaybackBookmarkModel bookmark)
        {
            Dock = DockStyle.Fill;
            _bookmark = bookmark;

            // Must run before InitializeAll, because SetInfoToControls writes to contentTextBox,
            // which is created here.
            InitializeComponent();
            InitializeAll();
        }

        private void InitializeAll()
        {
            SetInfoToControls();
        }

        private void SetInfoToControls()
        {
            contentTextBox.Text = _bookmark.Content;
        }

        private PlaybackBookmarkModel GetInfoFromControls()
        {
            // Whitespace-only text counts as empty. It shows an error and returns null, which Save
            // treats as failure.
            if (string.IsNullOrEmpty(contentTextBox.Text.Trim()))
            {
                Notification.Error(StringResources.Find("BOOKMARK_CONTENT_EMPTY"), 5000);
                return null;
            }
            PlaybackBookmarkModel retVal = _bookmark.Clone();
            retVal.Content = contentTextBox.Text.Trim();
            return retVal;
        }


        private bool Save()
        {
            try
            {
                PlaybackBookmarkModel frmInfo = GetInfoFromControls();
                if (frmInfo == null)
                    return false;

                // Unchanged content returns true without saving and leaves IsSaved false. For
                // example, stored "Gate A" and typed "  Gate A " trim to equal values.
                if (frmInfo.Content == _bookmark.Content)
                    return true;

                // A false result from SaveBookmark falls through to return false.
                if (PlaybackBookmarkViewModel.Instance.SaveBookmark(frmInfo))
                {
                    IsSaved = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown, and Save returns false.
                Global.WriteLog(ex, 60, "Save");
                Notification.ErrorInvoke(ex, 5000);
            }
            return false;
        }

        #region IDialogContentUserControl
        public string DialogTitle
        {
            get { return StringResources.Find("EDIT_BOOKMARK"); }
        }
        public int DialogWidth
        {
            get { return 450; }
        }
        public int DialogHeight
        {
            get { return 220; }
        }
        public IDialog Dialog
        {
            get{return _dialog;}
            set{_dialog = value;}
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
        }
        public void FormOpening()
        {
            // Runs after the 100 delay passed to Global.AsyncThread and puts the caret at the end
            // of the existing text.
            Global.AsyncThread((Control)this, () =>
            {
                contentTextBox.Focus();
                contentTextBox.SelectionStart = contentTextBox.Text.Length;
            },100);
        }
        public UserControl GetSelfControl()
        {
            return this;
        }
        public bool IsCancel()
        {
            return true;
        }
        public bool SaveClicked()
        {
            return Save();
        }
        #endregion
        #region ISettingFooterToolbarAction
        /// <summary>
        /// Set only by Save after a successful SaveBookmark.
        /// </summary>
        public bool IsSaved
        {
            get;
            private set;
        }
        #endregion
    }
}
