/*
 * Sends a subject's face changes to FaceRecognitionService from inside a dialog. FormOpening
 * starts RegisterAsync, which first deletes each face id and then adds each image, one call at a
 * time, each on a worker task. Both phases share one progress bar, whose maximum is the total
 * count, and one failure counter, which picks the final message. While _isRunning is set,
 * SaveClicked and IsCancel return false. Only after both loops finish is the Save button enabled
 * again and relabelled OK.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Views.ImageProcessing
{
    /// <summary>
    /// Dialog content that sends a subject's face changes to the face-recognition server: first
    /// the removed faces are deleted, then the new images are registered, one at a time, with a
    /// progress bar. The dialog's button stays disabled until the work has finished.
    /// </summary>
    public partial class RegisterFaceProgressUserControl : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
    {
        private readonly string _subjectId;
        private readonly string _subjectName;
        /// <summary>
        /// Only the keys are read here, as the face ids to delete, and the images are never used.
        /// The caller's dictionary is kept by reference, not copied.
        /// </summary>
        private readonly Dictionary<string, Image> _deleteFaceImageIds;
        private readonly List<byte[]> _imgs;
        private bool _isRunning;

        public RegisterFaceProgressUserControl(string subjectId, string subjectName, Dictionary<string, Image> deleteFaceImageIds, List<byte[]> imgs)
        {
            _subjectId = subjectId;
            _subjectName = subjectName;
            _deleteFaceImageIds = deleteFaceImageIds ?? new Dictionary<string, Image>();
            _imgs = imgs ?? new List<byte[]>();
            Dock = DockStyle.Fill;
            InitializeComponent();
            messageLabel.ForeColor = StyleManager.CurrentStyle.ControlForeColor;
        }

        /// <summary>
        /// Because this is async void, FormOpening gets no task to await and returns at the first
        /// await. When it is started on the UI thread, each await resumes there, so the label and
        /// progress bar can be updated between calls.
        /// </summary>
        private async void RegisterAsync()
        {
            _isRunning = true;
            Dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, false);
            // Example: 2 ids to delete and 3 images give Maximum 5, and the label counts from 1 of
            // 5 to 5 of 5. With both empty, Maximum is 0, no loop runs and the success text is
            // shown.
            progressBar.Maximum = _deleteFaceImageIds.Count + _imgs.Count;
            progressBar.Value = 0;
            int failed = 0;

            // The keys are first copied into a new list, so the loop never enumerates the
            // dictionary itself across the awaits.
            foreach (string faceId in new List<string>(_deleteFaceImageIds.Keys))
            {
                messageLabel.Text = StringResources.Find("DELETE_FACE_IMAGE", progressBar.Value + 1, progressBar.Maximum);
                if (!await Task.Run(() => FaceRecognitionService.Instance.DeleteFace(faceId)))
                {
                    failed++;
                }
                progressBar.Value++;
            }

            foreach (byte[] img in _imgs)
            {
                messageLabel.Text = StringResources.Find("REGISTER_FACE_IMAGE", progressBar.Value + 1, progressBar.Maximum);
                if (!await Task.Run(() => FaceRecognitionService.Instance.AddSubjectFace(_subjectId, _subjectName, img)))
                {
                    failed++;
                }
                progressBar.Value++;
            }

            // Each false result from either call counts once, so 1 failure out of 5 calls passes 1
            // and 5 to the failure text.
            messageLabel.Text = failed == 0 ? StringResources.Find("REGISTER_SUCCESSFUL") : StringResources.Find("REGISTER_FACE_FAILED", failed, progressBar.Maximum);
            _isRunning = false;
            Dialog.SetSaveButtonText(StringResources.Find("OK"));
            Dialog.SetEnableButton(DIALOG_BUTTON_ENUM.SAVE, true);
        }

        #region IDialogContentUserControl
        public string DialogTitle { get { return StringResources.Find("REGISTER_FACE"); } }

        public int DialogWidth { get { return 420; } }

        public int DialogHeight { get { return 200; } }

        public IDialog Dialog { get; set; }

        public void FormOpening()
        {
            RegisterAsync();
        }

        public void FormClosing()
        {
        }

        public UserControl GetSelfControl()
        {
            return this;
        }

        public bool SaveClicked()
        {
            return !_isRunning;
        }

        /// <summary>
        /// The dialog cannot be closed while the server is being updated.
        /// </summary>
        public bool IsCancel()
        {
            return !_isRunning;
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
        #endregion
    }
}
