/*
 * Builds a flat record of one plate recognition from a recognition result, the images and a
 * transaction id passed in. The recognition time, plate parts and camera are turned into strings.
 * The parameterless constructor leaves every field at its default. The full constructor fills all
 * fields and looks up the camera name through the camera setting singleton.
 */
using System;
using System.Linq;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;

namespace ObdeNix.ALPR.UserControls.Models.API
{
    public class SendVisitCustAPI
    {
        public string transactionId { get; set; }
        public string licensePlate { get; set; }
        public string licensePlateParts { get; set; }
        public string time { get; set; }
        public string cameraName { get; set; }
        public string img { get; set; }
        public string otherImgs { get; set; }
        public float confidence { get; set; }
        public int detectionId { get; set; }

        public SendVisitCustAPI()
        {

        }

        public SendVisitCustAPI(string transactionId, string img, string otherImgs, LicensePlateRecognitionResult recognitionResult, string[] licensePlatePartList)
        {
            this.transactionId = transactionId;
            this.licensePlate = recognitionResult.licensePlateNumber;
            // A missing recognition time falls back to the local current time, and both are
            // written with the same 24-hour "yyyy-MM-dd HH:mm:ss" pattern.
            this.time = recognitionResult.time != null ? recognitionResult.time.Value.ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.img = img;
            this.otherImgs = otherImgs;
            this.confidence = recognitionResult.confidence;
            this.detectionId = recognitionResult.detectedSessionId;

            // Parts {"A","B"} become "A,B"; a null or empty array gives "" rather than null.
            if (licensePlatePartList != null && licensePlatePartList.Length > 0)
            {
                this.licensePlateParts = String.Join(",", licensePlatePartList);
            }
            else
            {
                this.licensePlateParts = "";
            }
            // An id with no matching camera leaves cameraName empty instead of null.
            var camera = CameraSettingViewModel.Instance.FindCameraById(recognitionResult.cameraId);
            this.cameraName = camera != null ? camera.CameraName : string.Empty;
        }
    }
}
