/*
 * One plate read: its text, country code, confidence and a bounding rectangle.
 */
namespace LanbeRio
{
    public class LicensePlateRecognitionResult2
    {
        public string licensePlateNumber;
        public string countryCode;
        public float confidence;
        public int x;
        public int y;
        public int width;
        public int height;
    }
}
