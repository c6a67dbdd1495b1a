using System;

namespace ObdeNix.ALPR.Repository.Models
{
    /// <summary>
    /// One vehicle visit: the check-in and check-out of one transaction. Confidences are on the
    /// 0 to 1 scale of the recognition result.
    /// </summary>
    public class VisitCustomerModel
    {
        public int Id { get; set; }
        public string TransactionId { get; set; }
        public string LicensePlate { get; set; }
        public string CustomerName { get; set; }
        /// <summary>The int value of CUSTOMER_TYPE_ENUM.</summary>
        public int CustomerType { get; set; }
        public bool NotFoundPlate { get; set; }

        public bool HasIn { get; set; }
        public DateTime InTime { get; set; }
        public string InCameraName { get; set; }
        public float InConfidence { get; set; }
        public string InFullImgPath { get; set; }
        public string InPlateNumberImgPath { get; set; }
        public string InRecordFileName { get; set; }

        public bool HasOut { get; set; }
        public DateTime OutTime { get; set; }
        public string OutCameraName { get; set; }
        public float OutConfidence { get; set; }
        public string OutFullImgPath { get; set; }
        public string OutPlateNumberImgPath { get; set; }
        public string OutRecordFileName { get; set; }
    }
}
