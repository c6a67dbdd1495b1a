/*
 * Describes one camera: its identity, ONVIF connection details, stream URLs, PTZ support, and its
 * video-analysis and recording settings. Change detection is split by concern into connection, VA
 * settings and record settings, and IsChange combines these with the name and PTZ flag.
 * CopyInfoFrom reuses the connection test to decide whether to take the source's connection
 * fields. GetFullRtspUrl returns the main stream URL with credentials embedded, and GetIconText
 * gives a short label built from the Id.
 */
using ObdeNix.ALPR.UserControls.Globals;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class Camera
    {
        public int Id { get; set; } = -1;
        public int Index { get; set; }
        public string CameraName { get; set; }
        public string IpDomain { get; set; } = string.Empty;
        public int OnvifPort { get; set; } = 80;
        public string MainStreamUrl { get; set; } = string.Empty;
        public string SubStreamUrl { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string PassWord { get; set; } = string.Empty;
        public int ChannelIndex { get; set; } = -1;
        public int CameraType { get; set; } = -1;

        /// <summary>
        /// The setter is private, so the instance is created once and then updated in place through
        /// CopyFrom, and references held to it stay current.
        /// </summary>
        public VASetting VASetting
        {
            get; private set;
        } = new VASetting();

        public CameraProfileInfo MainProfileInfo { get; set; }

        public bool IsSupportPTZ { get; set; }
        public RecordSetting RecordSetting
        {
            get; private set;
        } = new RecordSetting();

        public bool IsChange(Camera cam)
        {
            return IsChangeConnection(cam) || IsChangeVASetting(cam) || IsChangeRecordSetting(cam) || CameraName != cam.CameraName || IsSupportPTZ != cam.IsSupportPTZ;
        }

        public bool IsChangePlateDetectVASetting(Camera cam)
        {
            return cam.VASetting.EnablePlateDetect != this.VASetting.EnablePlateDetect;
        }

        public bool IsChangeVASetting(Camera cam)
        {
            return this.VASetting.IsChanged(cam.VASetting);
        }

        public bool IsChangeRecordSetting(Camera cam)
        {
            return this.RecordSetting.IsChanged(cam.RecordSetting);
        }

        public bool IsChangeConnection(Camera cam)
        {
            // MainStreamUrl, SubStreamUrl and MainProfileInfo are not part of this test.
            return PassWord != cam.PassWord || UserName != cam.UserName || IpDomain != cam.IpDomain || OnvifPort != cam.OnvifPort || CameraType != cam.CameraType;
        }

        public void CopyInfoFrom(Camera cam)
        {
            this.CameraName = cam.CameraName;
            this.VASetting.CopyFrom(cam.VASetting);
            this.IsSupportPTZ = cam.IsSupportPTZ;
            this.RecordSetting.CopyFrom(cam.RecordSetting);
            // Connection fields, together with the stream URLs and profile, are copied only when
            // one of the compared connection values differs. If only a stream URL differs, this
            // instance keeps its own. Id, Index and ChannelIndex are never copied.
            if (!IsChangeConnection(cam))
            {
                return;
            }

            this.PassWord = cam.PassWord;
            this.UserName = cam.UserName;
            this.IpDomain = cam.IpDomain;
            this.OnvifPort = cam.OnvifPort;
            this.CameraType = cam.CameraType;
            this.MainStreamUrl = cam.MainStreamUrl;
            this.MainProfileInfo = cam.MainProfileInfo;
            this.SubStreamUrl = cam.SubStreamUrl;
        }

        public string GetFullRtspUrl()
        {
            if (string.IsNullOrEmpty(MainStreamUrl))
            {
                return null;
            }

            // Non-RTSP URLs are returned as stored, and so are RTSP URLs when both credentials are
            // empty. The prefix check is case-sensitive.
            if (!MainStreamUrl.StartsWith("rtsp://") || (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(PassWord)))
            {
                return MainStreamUrl;
            }

            var atIndex = MainStreamUrl.IndexOf("@");
            // The first ':' is the one in "rtsp:" at index 4, so this test is true whenever the
            // URL contains any '@'. Such a URL is returned unchanged, on the view that it already
            // holds credentials.
            var colonIndex = MainStreamUrl.IndexOf(":");
            if (atIndex != -1 && colonIndex != -1 && colonIndex < atIndex)
            {
                return MainStreamUrl;
            }

            if (string.IsNullOrEmpty(UserName))
            {
                return MainStreamUrl.Insert(7, ":" + PassWord + "@");
            }

            if (string.IsNullOrEmpty(PassWord))
            {
                return MainStreamUrl.Insert(7, UserName + ":@");
            }

            return MainStreamUrl.Insert(7, UserName + ":" + PassWord + "@");
        }

        public string GetIconText()
        {
            // The label is a letter followed by the Id: C by default, and R or F for the two
            // listed camera types. A camera still holding the default Id shows "C-1".
            var text = "C" + Id;
            switch (CameraType)
            {
                case (int)CAMERA_TYPE.REGISTERED:
                    text = "R" + Id;
                    break;
                case (int)CAMERA_TYPE.PLACE_PARKING_4_DIGIT:
                    text = "F" + Id;
                    break;
            }
            return text;
        }
    }
}
