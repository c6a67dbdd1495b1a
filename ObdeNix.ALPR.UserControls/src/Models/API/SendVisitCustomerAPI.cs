/*
 * Builds flat payload objects from recognition results. SendVisitCustAPI turns a license plate
 * result into strings: it formats the time as yyyy-MM-dd HH:mm:ss and joins the plate parts with
 * commas. It looks up the camera name through CameraSettingViewModel and leaves it empty when the
 * camera id is not found. SendFaceDetectAPI adds a type tag and a customer code, built either from
 * a plate result through the base constructor or from an ImageProcessingResult. SendParkingLotAPI
 * blanks the plate text when confidence falls below a threshold, and stamps the construction time.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Helpers;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using System;

namespace ObdeNix.ALPR.UserControls.Models.API
{
    public class SendVisitCustAPI
    {
        public string img { get; set; }
        public string transactionId { get; set; }
        public string licensePlate { get; set; }
        public string licensePlateParts { get; set; }
        public string time { get; set; }
        public string cameraName { get; set; }
        public string otherImgs { get; set; }
        public float confidence { get; set; }
        public int detectionId { get; set; }

        public SendVisitCustAPI()
        {
        }


        public SendVisitCustAPI(string transactionId, string img, string otherImgs, LicensePlateRecognitionResult recognitionResult, string[] licensePlatePartList, string plateColor)
        {
            this.transactionId = transactionId;
            this.licensePlate = recognitionResult.licensePlateNumber;
            // A null recognition time falls back to the current local time, in the same format.
            this.time = recognitionResult.time!= null ? ((DateTime)recognitionResult.time).ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.img = img;
            this.otherImgs = otherImgs;
            this.confidence = recognitionResult.confidence;
            this.detectionId = recognitionResult.detectedSessionId;
            // Parts {"51","F","12345"} become "51,F,12345". A null or empty array gives "".
            if (licensePlatePartList != null && licensePlatePartList.Length > 0)
                this.licensePlateParts =  string.Join(",", licensePlatePartList);
            else
                this.licensePlateParts = "";
            // An unknown camera id leaves cameraName as an empty string rather than null.
            var cameraSetting = CameraSettingViewModel.Instance.FindCameraById(recognitionResult.cameraId);
            this.cameraName = cameraSetting != null ? cameraSetting.CameraName : string.Empty;

        }
    }

    public class SendFaceDetectAPI : SendVisitCustAPI
    {
        public string type { get; set; }
        public string customerCode { get; set; }

        /// <summary>
        /// Reuses the plate constructor and only adds the type tag. customerCode stays null on this
        /// path.
        /// </summary>
        public SendFaceDetectAPI(string transactionId, string img, string otherImgs, LicensePlateRecognitionResult recognitionResult, string[] licensePlatePartList, BEHAVIOR_ENUM behavior) : base(transactionId, img, otherImgs, recognitionResult, licensePlatePartList, null)
        {

            type = this.GetType(behavior);
        }

        /// <summary>
        /// Runs the parameterless base constructor, then sets every base field itself, since an
        /// image result has no plate, extra images or detection session.
        /// </summary>
        public SendFaceDetectAPI(string transactionId, string img, ImageProcessingResult recognitionResult, BEHAVIOR_ENUM behavior)
        {
            this.transactionId = transactionId;
            this.licensePlate = null;

            this.time = recognitionResult.DetectTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.img = img;
            this.otherImgs = null;
            // Scales the subject confidence by 100, so 0.87 becomes 87. With no subject,
            // confidence is 0 and customerCode is "".
            this.confidence = recognitionResult.Subject != null ? (recognitionResult.Subject.conf * 100) : 0;
            this.detectionId = 0;
            this.licensePlateParts = "";
            var cameraSetting = CameraSettingViewModel.Instance.FindCameraById(recognitionResult.CameraId);
            this.cameraName = cameraSetting != null ? cameraSetting.CameraName : string.Empty;
            this.type = this.GetType(behavior);
            this.customerCode = recognitionResult.Subject != null ? recognitionResult.Subject.subject : "";
        }

        /// <summary>
        /// Overloads object.GetType() by parameter, so GetType(behavior) resolves here.
        /// AI_FACE_DETECT maps to "face", LICENSE_PLATE_DETECT to "plate", and every other value to
        /// "object".
        /// </summary>
        private string GetType(BEHAVIOR_ENUM behavior)
        {
            switch (behavior)
            {
                case BEHAVIOR_ENUM.AI_FACE_DETECT: return "face";
                case BEHAVIOR_ENUM.LICENSE_PLATE_DETECT: return "plate";
                default: return "object";
            }
        }

    }

    public class SendParkingLotAPI
    {
        public string parkingLotName { get; set; }
        public string cameraName { get; set; }
        public string licensePlate { get; set; }
        public string licensePlateParts { get; set; } = string.Empty;
        public string transacionId { get; set; }
        public float confidence { get; set; }
        public DateTime time { get; set; }
        public PARKING_LOT_STATUS_ENUM status { get; set; }
        public string img { get; set; }

        /// <summary>
        /// With minConf 0.8, a confidence of 0.75 empties licensePlate and licensePlateParts, while
        /// 0.8 keeps them. The confidence value is stored either way, and time is the moment of
        /// construction.
        /// </summary>
        public SendParkingLotAPI(float minConf, string parkingLotName, string cameraName, string licensePlate, String areaPlate, float confidence, string transacionId, PARKING_LOT_STATUS_ENUM status, String img)
        {
            this.parkingLotName = parkingLotName;
            this.cameraName = cameraName;
            this.licensePlate = confidence < minConf ? string.Empty : licensePlate;
            this.status = status;
            this.transacionId = transacionId;
            this.licensePlateParts = confidence < minConf ? string.Empty : areaPlate;
            this.confidence = confidence;
            this.img = img;
            this.time = DateTime.Now;
        }
    }
}
