/*
 * Holds constants shared by the controls: a zero-padded, 24-hour date-time format pattern for API
 * values, a cap of three send attempts, and integer limits used for timing, masks and stored
 * results.
 */
namespace ObdeNix.ALPR.UserControls.Base
{
    public class Const
    {
        public const string API_DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Max attemps to send car in/out API.
        /// </summary>
        public const int MAX_API_SEND_TRY_TIMES = 3;

        public const int MIN_TIME_BETWEEN_TRANSACTION_SAM_DIRECTION   = 120;
        public const int MIN_TIME_BETWEEN_TRANSACTION_OPP_DIRECTION   = 60;

        public const int ARRIVED_TO_DAY_MINITES = 360;

        public const int WAIT_NEXT_RECOGNITION_VN_RESULT_TIMEOUT = 2000;
        public const int WAIT_NEXT_RECOGNITION_JP_RESULT_TIMEOUT = 1000;

        public const int NUM_OF_MASK_LINE_DRAW = 3;

        public const int MAX_STORAGE_RECOGNITION_RESULT = 100;
    }
}
