// Stand-in for the camera brand list of the ONVIF device library ObdeNix.ALPR.Onvif.Common. The
// values match the program's CAMERA_TYPE_ENUM, which a brand is cast to. See README "Stand-ins".
namespace ObdeNix.ALPR.Onvif.Common
{
    public enum CamSettingBrand
    {
        ONVIF = 0
    }
}
