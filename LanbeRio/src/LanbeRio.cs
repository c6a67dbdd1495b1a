/// <summary>
/// Defines unsigned-integer code sets: message identifiers exchanged with the program's views,
/// motion directions, parking-lot entry states and shapes for video-analysis regions. Several
/// members are aliases that share a value with another member. Because of this, a switch cannot
/// list an original and its alias as separate cases, and ToString on such a value may give either
/// name.
/// </summary>
public enum CS_MSG_ENUM : uint
{
    NEW_LICENSE_PLATE_DETECTED = 0,
    CAMERA_CONNECTED = 1,
    CAMERA_LOST_CONNECTION = 2,
    NEW_FRAME = 3,
    RESTART_CAMERA = 4,
    DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA = 5,
    CAMERA_MOTIONING = 6,
    UPDATE_CAMERA_RESOLUTION = 7,
    UPDATE_PLAYBACK_TIME = 8,
    GOTO_NEXT_PLAYBACK_MIN = 9,
    RESET_PLAYBACK = 10,
    RESET_CHANNEL_HANDLE = 11,
    ANALYZE_FROM_MAT = 12,
    GET_ANALYZE_RESULT = 13,
    LOAD_PLAYBACK_DATA = 14,
    GET_ENABLE_PLATE_DETECT = 15,
    LOG_D = 16,
    RESTART_APP = 17,
    DETECT_FACE = 18,
    FACE_DETECTING = 19,
    DETECT_LICENSE_PLATE_BY_OTHER_SERVER_VA_SYNC = 20,
    PARKING_LOT = 21,
    PARKING_LOT_LISTEN_CHECKOUT_CAMERA = 22,
    CAMERA_SUPPORT_AUDIO = 23,
    GET_ENABLE_AUDIO = 24,
    UPDATE_CAMERA_VA_INDEX = 25,
    /// <summary>
    /// Numbering jumps from 25 to 100 here, so casting any number from 26 to 99 gives a value with
    /// no name.
    /// </summary>
    DOWNLOAD_ADVANCE_IMAGE_PROCESSING_LIB = 100,
    EXPORT_PROCESS = 101,
    MERGE_JP_DETECTION_RESULT = 102,
    IMAGE_PROCESSING_DETECT_RESULT = 103,
    DETECT_PLATE_BY_LPR_SERVER = 104,
    START_ADVANCED_IMG_PROCESSING_SERVER = 105,
    ADVANCED_IMG_PROCESSING_SERVER_MES = 106,
    DOWNLOAD_PARKING_LOT_MODEL = 107,

    /// <summary>
    /// The names the program's views use: aliases where they mean a native message, and codes
    /// from 200 onward for the messages the program posts to itself.
    /// </summary>
    CONNECTED = CAMERA_CONNECTED,
    LOST_CONNECT = CAMERA_LOST_CONNECTION,
    CAMERA_DISCONNECTED = CAMERA_LOST_CONNECTION,
    ON_CAMERA_RESOLUTION_CHANGED = UPDATE_CAMERA_RESOLUTION,
    CAMERA_USE_AUDIO = CAMERA_SUPPORT_AUDIO,
    FACE_MOTIONING = FACE_DETECTING,
    /// <summary>
    /// The "none" code is 200, not 0. An unset field of this type holds 0, which reads as
    /// NEW_LICENSE_PLATE_DETECTED.
    /// </summary>
    CS_MSG_NONE = 200,
    MSG_ADD_VISIT_CUSTOMER = 201,
    MSG_ADD_FACE_RECOGNITION_RESULT = 202,
    CS_PROCESS_DEBUG = 203,
    CS_PROCESS_DONE = 204,
}

public enum MOTION_DIRECTION_ENUM : uint
{
    NONE = 0,
    TOP_DOWN = 1,
    DOWN_TOP = 2,
    /// <summary>
    /// IN equals 1 and OUT equals 2, so a direction read back may print under either name.
    /// </summary>
    IN = TOP_DOWN,
    OUT = DOWN_TOP,
}

public enum PARKING_LOT_STATUS_ENUM : uint
{
    NONE = 0,
    ENTER = 1,
    LEAVE = 2,
}

public enum VA_SHAPE_TYPE_ENUM : uint
{
    NONE = 0,
    RECTANGLE = 1,
    MASK = 2,
    POLYGON = 3,
    CROSS_LINE = 4,
    SQUARE = 5,
    COUNTING_SHAPE = 6,
    FACE_TARGET_RECT_SHAPE = 7,
    IMAGE_SELECTION = 8,
    /// <summary>
    /// Vector and Line both equal CROSS_LINE (4), so they compare equal to each other.
    /// </summary>
    None = NONE,
    Rectangle = RECTANGLE,
    Square = SQUARE,
    Polygon = POLYGON,
    Vector = CROSS_LINE,
    Line = CROSS_LINE,
}
