// Stand-in for the media profile model of the ONVIF client library ONVIF.Model, filled by
// OnvifUtils.ProcessConnect. See README "Stand-ins".
namespace ONVIF.Model
{
    public class Profile
    {
        public string Token { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The stream URI (RTSP) of the profile.
        /// </summary>
        public string Url { get; set; }

        public VideoEncoderConfig VideoEncoderConfig { get; set; }

        public PtzConfig PtzConfig { get; set; }
    }

    public class VideoEncoderConfig
    {
        /// <summary>
        /// As the device names it, for example "H264".
        /// </summary>
        public string Encoding { get; set; }

        /// <summary>
        /// "WxH", for example "1920x1080".
        /// </summary>
        public string Resolution { get; set; }
    }

    public class PtzConfig
    {
        public string Name { get; set; }

        public string Token { get; set; }
    }
}
