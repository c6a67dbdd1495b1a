/*
 * Holds one recognized subject: its confidence, subject value, name and track id.
 */
using Newtonsoft.Json;

namespace ObdeNix.ALPR.UserControls.Models.ImageProcessing
{
    public class SubjectModel
    {
        public float conf { get; set; }
        public string subject { get; set; }
        public string name { get; set; }
        public string track_id { get; set; }
    }
}
