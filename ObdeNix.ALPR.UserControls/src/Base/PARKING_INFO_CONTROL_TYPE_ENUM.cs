/*
 * Info control kinds in numbered bands: NONE, LABEL and ICON at 0 to 2, plain fields from 100, IN_
 * fields from 300, actions from 500.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_INFO_CONTROL_TYPE_ENUM
    {
        NONE,
        LABEL,
        ICON,
        USER_NAME = 100,
        USER_CODE,
        USER_TYPE,
        AUTH_TYPE,
        PLATE_NUMBER,
        PLATE_IMAGE,
        TIME,
        FARE,
        CARD_NUMBER,
        DEPARTMENT,
        POSITION,
        GENDER,
        /// <summary>
        /// Each IN_ member sits 200 above its plain twin, e.g. IN_TIME 306 versus TIME 106.
        /// </summary>
        IN_USER_NAME = 300,
        IN_USER_CODE,
        IN_USER_TYPE,
        IN_AUTH_TYPE,
        IN_PLATE_NUMBER,
        IN_PLATE_IMAGE,
        IN_TIME,
        IN_FARE,
        IN_CARD_NUMBER,
        IN_DEPARTMENT,
        IN_POSITION,
        IN_GENDER,
        EXECUTE_ACTION = 500,
        OPEN_LANE,
        PRINT_INVOICE,
    }
}
