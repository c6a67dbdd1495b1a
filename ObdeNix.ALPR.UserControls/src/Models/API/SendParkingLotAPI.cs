/*
 * Builds a parking-lot event payload stamped with local time. When confidence is below a given
 * threshold, the plate and its parts are blanked, but the confidence, status and image are still
 * reported.
 */
using System;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Models.API
{
    public class SendParkingLotAPI
    {
        public string parkingLotName { get; set; }
        public string cameraName { get; set; }
        public string licensePlate { get; set; }
        public string transacionId { get; set; }
        public float confidence { get; set; }
        public string licensePlateParts { get; set; } = string.Empty;
        public DateTime time { get; set; }
        public PARKING_LOT_STATUS_ENUM status { get; set; }
        public string img { get; set; }

        public SendParkingLotAPI(float minConf,
            string parkingLotName,
            string cameraName,
            string licensePlate,
            string areaPlate,
            float confidence,
            string transacionId,
            PARKING_LOT_STATUS_ENUM status,
            string img)
        {
            this.parkingLotName = parkingLotName;
            this.cameraName = cameraName;
            // The comparison is strict: with minConf 60, confidence 59.9 blanks the plate and 60
            // keeps it.
            this.licensePlate = confidence < minConf ? string.Empty : licensePlate;
            this.status = status;
            this.transacionId = transacionId;
            this.licensePlateParts = confidence < minConf ? string.Empty : areaPlate;
            this.confidence = confidence;
            this.img = img;
            // Time is taken at construction, so it records when the payload was built.
            this.time = DateTime.Now;
        }
    }
}
