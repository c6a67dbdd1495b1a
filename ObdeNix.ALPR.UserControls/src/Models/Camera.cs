/*
 * Holds one camera's connection details, stream URLs, ONVIF profiles and nested analytics,
 * recording and API settings, and compares or merges them against another Camera. IsChange reports
 * a difference by calling IsChangeConnection and the nested settings' own comparison methods, then
 * checking the name and three flags. CopyInfoFrom merges another camera into this instance: it
 * always copies the name, flags and nested settings, but copies connection data only when
 * IsChangeConnection finds a difference. GetFullRtspUrl builds a playable URL by inserting the
 * stored credentials into the main stream URL.
 */
using ObdeNix.ALPR.UserControls.Base;
using System.Collections.Generic;
namespace ObdeNix.ALPR.UserControls.Models
{
    public class Camera
    {
        public int Index { get; set; }

        public string CameraName { get; set; }

        public int Id { get; set; } = -1;

        public string IpDomain { get; set; } = string.Empty;

        public int OnvifPort { get; set; } = 80;

        public string MainStreamUrl { get; set; } = string.Empty;

        public string SubStreamUrl { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string PassWord { get; set; } = string.Empty;

        public int ChannelIndex { get; set; } = -1;

        public CAMERA_TYPE_ENUM CameraType { get; set; } = (CAMERA_TYPE_ENUM)(-1);

        public CAMERA_RESOLUTION_ENUM CameraResolution { get; set; } = CAMERA_RESOLUTION_ENUM.FULL_HD;

        /// <summary>
        /// The setter is private. CopyInfoFrom copies into this existing instance, so references
        /// already held to it stay valid.
        /// </summary>
        public VASetting VASetting { get; private set; } = new VASetting();

        public RecordSetting RecordSetting { get; private set; } = new RecordSetting();

        /// <summary>
        /// Unlike VASetting and RecordSetting, this setter is public, so assigning it replaces the
        /// instance, while CopyInfoFrom copies into the existing one.
        /// </summary>
        public APIAndServerSetting ApiSetting { get; set; } = new APIAndServerSetting();

        /// <summary>
        /// Neither IsChange nor CopyInfoFrom reads this list, so profile differences are neither
        /// detected nor merged.
        /// </summary>
        public List<OnvifProfile> OnvifProfiles { get; set; } = new List<OnvifProfile>();


        /// <summary>
        /// Connection fields are checked first. Index, Id, ChannelIndex, MainStreamUrl,
        /// SubStreamUrl and OnvifProfiles are not compared.
        /// </summary>
        public bool IsChange(Camera cam)
        {
            // Every check returns true on its first difference, so the order only decides how much
            // work runs before the answer, not the answer itself.
            if (IsChangeConnection(cam))
            {
                return true;
            }

            if (IsChangeVASetting(cam))
            {
                return true;
            }

            if (IsChangeRecordSetting(cam))
            {
                return true;
            }

            if (IsChangeApiSetting(cam))
            {
                return true;
            }

            if (this.CameraName != cam.CameraName)
            {
                return true;
            }

            if (this.IsSupportPTZ != cam.IsSupportPTZ)
            {
                return true;
            }

            if (this.IsEnableSendCameraApi != cam.IsEnableSendCameraApi)
            {
                return true;
            }

            if (this.EnableAudio != cam.EnableAudio)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This compares only EnablePlateDetect, a narrower test than IsChangeVASetting, which
        /// compares the whole VASetting object.
        /// </summary>
        public bool IsChangePlateDetectVASetting(Camera cam)
        {
            if (cam.VASetting.EnablePlateDetect != this.VASetting.EnablePlateDetect)
            {
                return true;
            }

            return false;
        }

        public bool IsChangeVASetting(Camera cam)
        {
            return this.VASetting.IsChanged(cam.VASetting);
        }

        public bool IsChangeRecordSetting(Camera cam)
        {
            return this.RecordSetting.IsChanged(cam.RecordSetting);
        }

        public bool IsChangeApiSetting(Camera cam)
        {
            return this.ApiSetting.IsAPIChanged(cam.ApiSetting);
        }

        /// <summary>
        /// Stream URLs and MainProfileInfo are not compared, so a difference only there is not
        /// treated as a connection change.
        /// </summary>
        public bool IsChangeConnection(Camera cam)
        {
            // String inequality in C# is ordinal and case-sensitive, so "Admin" against "admin",
            // or null against an empty string, counts as a change.
            if (PassWord != cam.PassWord)
            {
                return true;
            }

            if (UserName != cam.UserName)
            {
                return true;
            }

            if (IpDomain != cam.IpDomain)
            {
                return true;
            }

            if (OnvifPort != cam.OnvifPort)
            {
                return true;
            }
            if (CameraType != cam.CameraType)
            {
                return true;
            }

            if (this.CameraResolution != cam.CameraResolution)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// The parameter must not be null, because the first line reads cam.CameraName and throws
        /// NullReferenceException on a null camera.
        /// </summary>
        public void CopyInfoFrom(Camera cam)
        {
            this.CameraName = cam.CameraName;

            // The nested settings are copied into the objects this camera already holds rather
            // than replaced, matching the private setters.
            this.VASetting.CopyFrom(cam.VASetting);

            this.IsSupportPTZ = cam.IsSupportPTZ;
            this.IsEnableSendCameraApi = cam.IsEnableSendCameraApi;
            this.EnableAudio = cam.EnableAudio;

            this.RecordSetting.CopyFrom(cam.RecordSetting);

            this.ApiSetting.CopyAPISetting(cam.ApiSetting);

            // The connection fields, including the stream URLs and MainProfileInfo, are copied
            // only when one of the fields compared by IsChangeConnection differs.
            if (!IsChangeConnection(cam))
            {
                return;
            }

            PassWord = cam.PassWord;
            UserName = cam.UserName;
            IpDomain = cam.IpDomain;
            OnvifPort = cam.OnvifPort;
            CameraType = cam.CameraType;
            // These fields are copied together with the compared ones; a camera that differs only
            // in MainStreamUrl therefore keeps its old URL.
            MainStreamUrl = cam.MainStreamUrl;
            MainProfileInfo = cam.MainProfileInfo;
            SubStreamUrl = cam.SubStreamUrl;
            this.CameraResolution = cam.CameraResolution;
        }

        public string GetFullRtspUrl()
        {
            // An empty or null main URL gives null rather than an empty string, so callers must
            // handle null.
            if (string.IsNullOrEmpty(MainStreamUrl))
            {
                return null;
            }

            // Non-RTSP URLs, and cameras with neither a user name nor a password, get the URL back
            // unchanged.
            if (!MainStreamUrl.StartsWith("rtsp://") || (string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(PassWord)))
            {
                return MainStreamUrl;
            }

            var firstDotIndex = MainStreamUrl.IndexOf("@");

            var lastDotIndex = MainStreamUrl.IndexOf(":");

            if (firstDotIndex != -1 && lastDotIndex != -1 && lastDotIndex < firstDotIndex)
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

        public CameraProfileInfo MainProfileInfo { get; set; }

        public bool IsSupportPTZ { get; set; }

        public bool IsEnableSendCameraApi { get; set; }

        public bool EnableAudio { get; set; } = false;

        /// <summary>
        /// The prefix comes from CameraType: 1 gives "R", 2 gives "F" and anything else "C",
        /// followed by Id. The default Id of -1 gives "C-1".
        /// </summary>
        public string GetIconText()
        {
            string result = "C";
            switch (CameraType)
            {
                case CAMERA_TYPE_ENUM.RTSP:
                    result = "R" + Id.ToString();
                    break;

                case CAMERA_TYPE_ENUM.FILE:
                    result = "F" + Id.ToString();
                    break;

                default:
                    result = "C" + Id.ToString();
                    break;
            }
            return result;
        }

    }

    /// <summary>
    /// Camera.MainProfileInfo holds this type; it is copied with the connection fields but never
    /// compared, and Encoding is "H264" until it is set.
    /// </summary>
    public class CameraProfileInfo
    {
        public int Width { get; set; }

        public int Height { get; set; }

        public string Encoding { get; set; } = "H264";
    }

    /// <summary>
    /// All four strings stay null until they are assigned, since none of them has a default.
    /// </summary>
    public class OnvifProfile
    {
        public string Url { get; set; }

        public string Name { get; set; }

        public string Resolution { get; set; }

        public string Encoding { get; set; }
    }
}
