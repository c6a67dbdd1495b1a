// Stand-in for the camera model of the ONVIF device library ObdeNix.ALPR.Onvif.Models: one camera
// found by a network search (SearchOnvifCameras). See README "Stand-ins".
namespace ObdeNix.ALPR.Onvif.Models
{
    public class SearchOnvifCameraInfo
    {
        public bool Selected { get; set; } = true;

        public int Index { get; set; }

        public string Name { get; set; }

        public string IpAddress { get; set; }

        public int OnvifPort { get; set; } = 80;

        public string MAC { get; set; }

        public bool IsDVR { get; set; }

        public bool IsSupportPTZ { get; set; }

        /// <summary>
        /// Shown in the search grid's PTZ column.
        /// </summary>
        public string IsSupportPTZText
        {
            get { return IsSupportPTZ ? "PTZ" : ""; }
        }

        /// <summary>
        /// Non-null when the camera is not set up yet, so the grid offers to add it.
        /// </summary>
        public string AddNewText { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string OldUserName { get; set; }

        public string OldPassword { get; set; }

        public bool IsChangedUserName { get; set; }

        public bool IsChangedPassWord { get; set; }

        public int DevicePort { get; set; }
    }
}
