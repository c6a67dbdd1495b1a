/*
 * Holds eight string key constants for parking action fields: name and type, four IO control keys
 * and two camera keys, all short lower-case codes.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public class ParkingActionConst
    {
        public const string NAME_KEY = "name";
        public const string TYPE_KEY = "type";

        public const string IO_CONTROL_KEY = "ioctr";
        public const string IO_CONTROL_CONTACT_KEY = "iocont";
        public const string IO_CONTROL_CONTACT_STATUS_KEY = "status";
        public const string KEEP_CONTACT_TIME_KEY = "kcont";

        public const string CAMERA_KEY = "cam";
        public const string SCAN_TIME_KEY = "scant";
    }
}
