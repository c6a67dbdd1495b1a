/*
 * Shows one recognized vehicle visit: plate text, recognition confidence, entry and exit times and
 * cameras, and car and plate pictures. The constructor stores the result and visit model and
 * applies the language-dependent captions right away. The visit details are filled on the first
 * Load and again on each UpdateInfo call. Images come in through DisplayImage and are released by
 * Clear. Double-clicking either picture opens it in a modal preview.
 */
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class VisitCustomerItem : UserControl
    {
        LicensePlateRecognitionResult _recognitionResult;
        ObdeNix.ALPR.Repository.Models.VisitCustomerModel _visitCust;
        Image _plateImage;
        Image _fullImage;
        public VisitCustomerModel VisitCust
        {
            get
            {
                return _visitCust;
            }
        }
        /// <summary>
        /// Both fields must be set before InitializeAll, because UpdateWhenLangChanged reads the
        /// confidence from _recognitionResult.
        /// </summary>
        public VisitCustomerItem(LicensePlateRecognitionResult recognitionResult, ObdeNix.ALPR.Repository.Models.VisitCustomerModel visitCust)
        {
            _recognitionResult = recognitionResult;
            _visitCust = visitCust;

            InitializeComponent();
            InitializeAll();
        }
        private void InitializeAll()
        {
            InitializeStyles();
            UpdateWhenLangChanged();

            AssignEventHandler();
        }
        private void AssignEventHandler()
        {
            carImage.MouseDoubleClick += PreviewImage_MouseClick; ;
            plateImage.MouseDoubleClick += PreviewImage_MouseClick; ;
            Load += VisitCustomerItem_Load;
        }

        private void VisitCustomerItem_Load(object sender, EventArgs e)
        {
            DisplayInfo();
            // The handler removes itself, so Load fills the details only once; later refreshes
            // come through UpdateInfo.
            this.Load -= VisitCustomerItem_Load;
        }

        private void InitializeStyles()
        {
            // Bold copy of the control's own font, so plate and camera values stand out from the
            // captions.
            plateNumerLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold, GraphicsUnit.Point,0);
            inOutCameraLabel.Font = new Font(Font.FontFamily, Font.Size, FontStyle.Bold, GraphicsUnit.Point, 0);
        }
        private void DisplayInfo()
        {
            // A result flagged notFoundPlate shows a localized placeholder instead of a plate
            // number.
            plateNumerLabel.Text= _recognitionResult.notFoundPlate ? StringResources.Find("NOT_DETECTED_PLATE"): _recognitionResult.licensePlateNumber;
            // Builds the time text with a leading space and puts exit on a second line. Example:
            // in at 08:05:30 and out at 09:10:00 gives " 08:05:30 / \n09:10:00"; with no exit it
            // is just " 08:05:30".
            string inOutTime = " "; if (_visitCust.HasIn){ inOutTime += _visitCust.InTime.ToString("HH:mm:ss"); } if (_visitCust.HasOut) { inOutTime += " / \n" + _visitCust.OutTime.ToString("HH:mm:ss"); }
            inOutTimeLabel.Text = inOutTime;
            // Same layout as the times: entry camera, then " / " and the exit camera on a new
            // line.
            string inOutCamera = " "; if (_visitCust.HasIn){ inOutCamera += _visitCust.InCameraName; } if (_visitCust.HasOut) { inOutCamera += " / \n" + _visitCust.OutCameraName; }
            inOutCameraLabel.Text = inOutCamera;
        }

        public void UpdateInfo(LicensePlateRecognitionResult recognitionResult, ObdeNix.ALPR.Repository.Models.VisitCustomerModel visitCust)
        {
            _recognitionResult = recognitionResult;
            _visitCust = visitCust;
            DisplayInfo();
            UpdateWhenLangChanged();
        }
        /// <summary>
        /// The images passed in on the previous call are disposed before the new ones are stored,
        /// so this control owns whatever it is given. A null argument leaves that PictureBox
        /// empty.
        /// </summary>
        public void DisplayImage(Image fullImg, Image plateImg)
        {
            if (_fullImage != null)
            {
                carImage.Image = null;
                _fullImage.Dispose();
            }
            if (_plateImage != null)
            {
                plateImage.Image = null;
                _plateImage.Dispose();
            }
            if (fullImg != null)
            {
                carImage.Image = fullImg;
            }
            if (plateImg != null)
            {
                plateImage.Image = plateImg;
            }
            _fullImage = fullImg;
            _plateImage = plateImg;
        }
        /// <summary>
        /// This disposes the tracked images and whatever the PictureBoxes hold, then sets the
        /// fields and the PictureBox.Image properties to null.
        /// </summary>
        public void Clear()
        {
            if (_fullImage != null)
            {
                _fullImage.Dispose();
            }
            if (_plateImage != null)
            {
                _plateImage.Dispose();
            }
            if (carImage.Image != null)
            {
                carImage.Image.Dispose();
            }
            if (plateImage.Image != null)
            {
                plateImage.Image.Dispose();
            }
            carImage.Image = null;
            plateImage.Image = null;
            _fullImage = null;
            _plateImage = null;
        }
        private void UpdateWhenLangChanged()
        {
            inTimeTitleLabel.Text = StringResources.Find("IN_OUT_TIME");
            inOutCameraTitleLabel.Text = StringResources.Find("IN_OUT_CAMERA");
            // Confidence is stored as a fraction. Example: 0.9876 becomes "98.76", and the label
            // reads the localized caption followed by ": 98.76%".
            string confidenceStr = (_recognitionResult.confidence * 100).ToString("0.00");
            confidenceLabel.Text = String.Format("{0}: {1}%", StringResources.Find("CONFIDENCE"), confidenceStr);
        }
        private void PreviewImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The sender is carImage or plateImage, the only controls wired to this handler.
            PictureBox thisControl = sender as PictureBox;

            if (thisControl.Image == null)
            {
                return;
            }

            // Falls back to "Image" as the caption when there is no recognition result; otherwise
            // it uses the plate number and the time in the localized display format.
            string imgInfo = "Image";
            if (_recognitionResult != null)
            {
                imgInfo = _recognitionResult.licensePlateNumber + " - " + _recognitionResult.time.ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"));
            }
           
            ObdeNix.ALPR.UserControls.Forms.PreviewImageForm form = new ObdeNix.ALPR.UserControls.Forms.PreviewImageForm(thisControl.Image, imgInfo);

            // Blocks until the preview closes, and then the form is disposed.
            form.ShowDialog();

            form.Dispose();
        }
    }
}
