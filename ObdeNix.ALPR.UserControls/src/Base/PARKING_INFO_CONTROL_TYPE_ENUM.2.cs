/*
 * Defines info control kinds in numbered blocks: generic ones from 0, fields at 100, IN_ fields at
 * 300, and actions at 500.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public enum PARKING_INFO_CONTROL_TYPE_ENUM
    {
        NONE = 0,       
        LABEL = 1,
        ICON = 2,
        USER_NAME = 100,
        USER_CODE = 101,
        USER_TYPE = 102,
        AUTH_TYPE = 103,
        PLATE_NUMBER = 104,
        PLATE_IMAGE = 105,
        TIME = 106,
        FARE = 107,
        CARD_NUMBER = 108,
        DEPARTMENT = 109,
        POSITION = 110,
        GENDER = 111,
        /// <summary>
        /// Each IN_ member is its plain counterpart plus 200, e.g. FARE is 107 and IN_FARE is 307.
        /// </summary>
        IN_USER_NAME = 300,
        IN_USER_CODE = 301,
        IN_USER_TYPE = 302,
        IN_AUTH_TYPE = 303,
        IN_PLATE_NUMBER = 304,
        IN_PLATE_IMAGE = 305,
        IN_TIME = 306,
        IN_FARE = 307,
        IN_CARD_NUMBER = 308,
        IN_DEPARTMENT = 309,
        IN_POSITION = 310,
        IN_GENDER = 311,
        EXECUTE_ACTION = 500,
        OPEN_LANE = 501,
        PRINT_INVOICE = 502
    }
}
