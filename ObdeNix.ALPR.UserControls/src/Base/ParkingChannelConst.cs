/*
 * Holds fourteen string key constants for parking channel settings. Being const, their values are
 * copied into calling assemblies at compile time, so changing one needs those rebuilt.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public class ParkingChannelConst
    {
        public const string NAME_KEY = "NAME";
        public const string FLOW_KEY = "FLOW";
        /// <summary>
        /// Abbreviations differ between keys, DSP here and DISP in DISPLAY_TIME_KEY, so each must
        /// be spelled exactly as written.
        /// </summary>
        public const string DISPLAY_IMG_TIME_KEY = "DSP_IMG_TIME";
        public const string CAMERA_KEY = "CAMERA";
        public const string SNAPHOST_KEY = "SNAPHOST";
        public const string SNAPHOST_DISPLAY_CHANNEL_KEY = "SNAPHOST_DSP";
        public const string ROW_KEY = "ROW";
        public const string COL_KEY = "COL";
        public const string DISPLAY_TIME_KEY = "DISP_TIME";
        public const string HEIGHT_KEY = "HEI";
        public const string ALLOWED_USER_TYPE_KEY = "USERTYPE";
        public const string ALLOWED_VEHICLE_TYPE_KEY = "VEHITYPE";
        public const string CHARGE_MONEY_AT_KEY = "MONEY";
        public const string START_TRANSACTION_KEY = "STRANS";
    }
}
