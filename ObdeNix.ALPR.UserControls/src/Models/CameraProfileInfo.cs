/*
 * Holds a stream profile's width, height and encoding name, which defaults to H264.
 */
namespace ObdeNix.ALPR.UserControls.Models
{
    public class CameraProfileInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public string Encoding { get; set; } = "H264";
    }
}
