// Stand-in for the licence information types of the licence service ObdeNix.LicenseKey.Core.
// Nothing outside tests/ creates them: LicenseKeyCore.GetLicenseKeyInfo always returns null.
// See README "Stand-ins".
using ObdeNix.LicenseKey.Core.Model;

namespace ObdeNix.LicenseKey.Core
{
    /// <summary>
    /// The licence as stored on the machine.
    /// </summary>
    public class RegeditLicenseKeyInfo
    {
        public LicenseKeyInfo LicenseKeyInfo { get; set; }

        /// <summary>
        /// End of a time-limited licence, as ddMMyyyy.
        /// </summary>
        public string ExperimentDateExpires { get; set; }
    }

    public enum ALPR_FEATURE_SUPPORT_ENUM
    {
        VMS,
        YoloV4LicensePlateRecognitionChina,
        NoRecord,
        NoPTZ,
        PLAYBACK,
        MOTION_RECORD,
        JAPANESE_LPR
    }

    /// <summary>
    /// The callers spell the countries in several ways; each spelling is an alias of one value.
    /// </summary>
    public enum ALPR_COUNTRY_ENUM
    {
        None = 0,
        Vietnam = 1,
        VIETNAM = Vietnam,
        VN = Vietnam,
        Japanese = 2,
        JAPAN = Japanese,
        JP = Japanese,
        Philippies = 3,
        PHILIPINES = Philippies,
        PHL = Philippies
    }

    public enum LICENSE_USED_TIME_ENUM
    {
        FOREVER,
        EXPERIMENT
    }
}

namespace ObdeNix.LicenseKey.Core.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// What a licence allows.
    /// </summary>
    public class LicenseKeyInfo
    {
        public ALPR_COUNTRY_ENUM ALPRCountryCode { get; set; }

        public int NumOfCameraSupport { get; set; }

        public LICENSE_USED_TIME_ENUM LicenseUsedTime { get; set; }

        public List<ALPR_FEATURE_SUPPORT_ENUM> ALPRFeatureSupports { get; set; } = new List<ALPR_FEATURE_SUPPORT_ENUM>();

        public bool HasALPRFeatureSupport(ALPR_FEATURE_SUPPORT_ENUM feature)
        {
            return ALPRFeatureSupports != null && ALPRFeatureSupports.Contains(feature);
        }
    }
}
