/*
 * User control that shows one visit: plate number, confidence, entry and exit times and cameras,
 * next to a vehicle image and a plate image. Texts are first filled when the control loads, and
 * UpdateInfo refreshes them right away afterwards. Images arrive through DisplayImage. The control
 * disposes the images it was given when they are replaced or cleared. Double-clicking either image
 * opens a modal preview.
 */
using ObdeNix.ALPR.Repository;
using ObdeNix.ALPR.Repository.Models;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.Common.Internationalization;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public partial class VisitCustomerItem : UserControl
    {
        /// <summary>
        /// DisplayInfo and UpdateWhenLangChanged read this without a null check, so it must be
        /// non-null for them; only the preview handler allows null.
        /// </summary>
        private LicensePlateRecognitionResult _recognitionResult;
        private VisitCustomerModel _visitCust;
        /// <summary>
        /// The images last passed to DisplayImage. The control disposes them on the next
        /// DisplayImage or Clear, so callers hand over ownership.
        /// </summary>
        private Image _plateImage;
        private Image _fullImage;

        public VisitCustomerModel VisitCust => _visitCust;


        public VisitCustomerItem(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCust)
        {
            this._recognitionResult = recognitionResult;
            this._visitCust = visitCust;
            InitializeComponent();
            // The confidence and title texts are set here, but plate and time texts wait for Load.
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
            this.carImage.MouseDoubleClick += PreviewImage_MouseClick;
            this.plateImage.MouseDoubleClick += PreviewImage_MouseClick;
            this.Load += VisitCustomerItem_Load;
        }

        private void VisitCustomerItem_Load(object sender, EventArgs e)
        {
            DisplayInfo();
            // Detaching makes the initial fill run only once; later changes must go through
            // UpdateInfo.
            this.Load -= VisitCustomerItem_Load;
        }

        private void InitializeStyles()
        {
            // Bold copies of the control's own font family and size.
            this.plateNumerLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.inOutCameraLabel.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }

        private void DisplayInfo()
        {
            this.plateNumerLabel.Text = _recognitionResult.notFoundPlate ? StringResources.Find("NOT_DETECTED_PLATE") : _recognitionResult.licensePlateNumber;

            // Times are built with a leading space. In 08:15:00 and out 09:30:05 gives " 08:15:00
            // / \n09:30:05", with the exit on a second line. An exit alone gives " / \n09:30:05".
            string txt = " ";
            if (_visitCust.HasIn)
            {
                txt += _visitCust.InTime.ToString("HH:mm:ss");
            }
            if (_visitCust.HasOut)
            {
                txt += " / \n" + _visitCust.OutTime.ToString("HH:mm:ss");
            }

            this.inOutTimeLabel.Text = txt;

            // Camera names follow the same in / out layout as the times.
            txt = " ";
            if (_visitCust.HasIn)
            {
                txt += _visitCust.InCameraName;
            }
            if (_visitCust.HasOut)
            {
                txt += " / \n" + _visitCust.OutCameraName;
            }

            this.inOutCameraLabel.Text = txt;
        }

        public void UpdateInfo(LicensePlateRecognitionResult recognitionResult, VisitCustomerModel visitCust)
        {
            this._recognitionResult = recognitionResult;
            this._visitCust = visitCust;
            DisplayInfo();
            UpdateWhenLangChanged();
        }

        public void DisplayImage(Image fullImg, Image plateImg)
        {
            if (this._fullImage != null)
            {
                this._fullImage.Dispose();
            }

            if (this._plateImage != null)
            {
                this._plateImage.Dispose();
            }

            if (fullImg != null)
            {
                carImage.Image = fullImg;
            }
            else
            {
                carImage.Image = null;
            }
            if (plateImg != null)
            {
                plateImage.Image = plateImg;
            }
            else
            {
                plateImage.Image = null;
            }

            this._fullImage = fullImg;
            this._plateImage = plateImg;
        }

        /// <summary>
        /// Disposes both tracked images and whatever the picture boxes currently hold, then nulls
        /// all four references.
        /// </summary>
        public void Clear()
        {
            if (this._fullImage != null)
            {
                this._fullImage.Dispose();
            }

            if (this._plateImage != null)
            {
                this._plateImage.Dispose();
            }

            if (this.carImage.Image != null)
            {
                this.carImage.Image.Dispose();
            }

            if (this.plateImage.Image != null)
            {
                this.plateImage.Image.Dispose();
            }

            this.carImage.Image = null;
            this.plateImage.Image = null;
            this._fullImage = null;
            this._plateImage = null;
        }

        private void UpdateWhenLangChanged()
        {
            inTimeTitleLabel.Text = StringResources.Find("IN_OUT_TIME");
            inOutCameraTitleLabel.Text = StringResources.Find("IN_OUT_CAMERA");
            // The confidence is scaled from a fraction to a percentage: 0.9876 becomes "98.76".
            string confidence = (_recognitionResult.confidence * 100).ToString("0.00");
            confidenceLabel.Text = $"{StringResources.Find("CONFIDENCE")}: {confidence}%";
        }

        private void PreviewImage_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The sender is carImage or plateImage, the only boxes wired to this handler.
            PictureBox sourceImgBox = (sender as PictureBox);
            if (sourceImgBox.Image == null)
            {
                return;
            }

            sourceImgBox.Focus();

            string title = "Image";
            if (_recognitionResult != null)
            {
                // The time is formatted with the localized DISPLAY_DATETIME_FORMAT pattern.
                title = _recognitionResult.licensePlateNumber + " - " + ((DateTime)_recognitionResult.time).ToString(StringResources.Find("DISPLAY_DATETIME_FORMAT"));
            }

            PreviewImageForm previewImageForm = new PreviewImageForm(sourceImgBox.Image, title);
            // Shown modally, and the form is disposed once the dialog closes.
            previewImageForm.ShowDialog();

            previewImageForm.Dispose();
        }
    }
}
