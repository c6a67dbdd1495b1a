/*
 * Builds a detection payload that extends the visitor-customer payload with a detection type
 * string and a customer code. The first constructor passes plate recognition results to the base
 * constructor and adds only the type. The second fills the inherited fields itself from an
 * image-processing result. It looks up the camera name through the camera settings singleton and
 * takes the customer code and confidence from the recognized subject.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Models.API
{
    public class SendFaceDetectAPI : SendVisitCustAPI
    {
        public string type { get; set; }
        public string customerCode { get; set; }

        public SendFaceDetectAPI(string transactionId, string img, string otherImgs,
            LicensePlateRecognitionResult recognitionResult, 
            string[] licensePlatePartList, BEHAVIOR_ENUM behavior)
            : base(transactionId, img, otherImgs, recognitionResult, licensePlatePartList, null)
        {
            // customerCode is not assigned on this path.
            this.type = GetType(behavior);
        }

        public SendFaceDetectAPI(string transactionId, string img, 
            ImageProcessingResult recognitionResult, BEHAVIOR_ENUM behavior)
        {
            this.transactionId = transactionId;
            this.licensePlate = null;
            this.time = recognitionResult.DetectTime.ToString("yyyy-MM-dd HH:mm:ss");
            this.img = img;
            this.otherImgs = null;
            // Subject confidence is scaled by 100, so conf 0.87 gives 87; with no subject it is 0.
            this.confidence = recognitionResult.Subject != null ? recognitionResult.Subject.conf * 100 : 0;
            this.detectionId = 0;
            this.licensePlateParts = "";
            // A camera id that is not found leaves the name empty rather than failing.
            var camera = CameraSettingViewModel.Instance.FindCameraById(recognitionResult.CameraId);
            this.cameraName = camera != null ? camera.CameraName : string.Empty;
            this.type = GetType(behavior);
            this.customerCode = recognitionResult.Subject != null ? recognitionResult.Subject.subject : "";
        }

        /// <summary>
        /// FACE_RECOGNITION maps to face, LICENCE_PLATE_RECOGNITION to plate, and every other value
        /// to object.
        /// </summary>
        private string GetType(BEHAVIOR_ENUM behavior)
        {
            switch (behavior)
            {
                case BEHAVIOR_ENUM.FACE_RECOGNITION: return "face";
                case BEHAVIOR_ENUM.LICENCE_PLATE_RECOGNITION: return "plate";
                default: return "object";
            }
        }
    }
}
