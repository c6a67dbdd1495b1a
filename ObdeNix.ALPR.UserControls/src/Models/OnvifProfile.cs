/*
 * Holds the URL, name, resolution and encoding of one stream profile, all as plain strings.
 */
using System.Text;

namespace ObdeNix.ALPR.UserControls.Models
{
    /// <summary>
    /// In class onvif
    /// </summary>
    public class OnvifProfile
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string Resolution { get; set; }
        public string Encoding { get; set; }
    }
}
