/*
 * Holds an earlier plate reading with its per-part texts and confidences, and merges it with a new
 * reading part by part. For each of four parts, the stored text is kept only when its confidence
 * beats the new one by a set margin. Otherwise the new text is used, and the four chosen texts are
 * concatenated.
 */
using System;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class PrevLicensePlateInfo
    {
        public string SearchLicencePlate { get; set; }
        public string LicensePlate { get; set; }
        public float Confidence { get; set; }
        public string[] LicensePlateAreaPart { get; set; }
        public float[] ConfidenceAreaPart { get; set; }
        public DateTime Time { get; set; }

        public PrevLicensePlateInfo()
        {

        }

        public PrevLicensePlateInfo(string searchLicencePlate, string licencePlate, float conf, string[] licenseAreaPart, float[] confAreaPart, DateTime time)
        {
            this.SearchLicencePlate = searchLicencePlate;
            this.LicensePlate = licencePlate;
            this.Confidence = conf;
            this.LicensePlateAreaPart = licenseAreaPart;
            this.ConfidenceAreaPart = confAreaPart;
            this.Time = time;
        }

        /// <summary>
        /// Both argument arrays and the stored arrays need at least four entries, or indexing
        /// throws.
        /// </summary>
        public string CombineLicensePlate(string[] licenseAreaPart, float[] confAreaPart)
        {
            string licensePlate = "";
            // The first part needs a margin above 20: stored 95 against new 70 keeps the stored
            // text, while 85 against 70 takes the new one.
            if (this.ConfidenceAreaPart[0] - confAreaPart[0] > 20)
            {
                licensePlate = this.LicensePlateAreaPart[0];
            }
            else
            {
                licensePlate = licenseAreaPart[0];
            }

            // The second part keeps the stored text on a margin above 5. It also keeps it when the
            // new text has two characters, the stored one has three, and the new confidence
            // exceeds 70.
            if (this.ConfidenceAreaPart[1] - confAreaPart[1] > 5 
                || (licenseAreaPart[1].Length == 2 && this.LicensePlateAreaPart[1].Length == 3 && confAreaPart[1] > 70))
            {
                licensePlate += this.LicensePlateAreaPart[1];
            }
            else
            {
                licensePlate += licenseAreaPart[1];
            }

            if (this.ConfidenceAreaPart[2] - confAreaPart[2] > 5)
            {
                licensePlate += this.LicensePlateAreaPart[2];
            }
            else
            {
                licensePlate += licenseAreaPart[2];
            }

            if (this.ConfidenceAreaPart[3] - confAreaPart[3] > 5)
            {
                licensePlate += this.LicensePlateAreaPart[3];
            }
            else
            {
                licensePlate += licenseAreaPart[3];
            }

            return licensePlate;
        }
    }
}
