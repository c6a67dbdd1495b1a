/// <summary>
/// Numeric codes for the image-processing input kind, the analytic behaviors and the camera view
/// modes. Each alias has the same value as an earlier member, so the two compare equal.
/// </summary>
public enum ADVANCED_IMG_TYPE_PROCESSING_ENUM : uint
{
    NONE = 0u,
    DIR = 1u,
    FILE = 2u,
}

public enum BEHAVIOR_ENUM : uint
{
    ENTER_AREA = 0u,
    LEAVE_AREA = 1u,
    PASSING_AREA = 2u,
    STAND_IN_AREA = 3u,
    CROWD = 4u,
    FACE_DETECTOR = 5u,
    PARKING_LOT = 6u,
    MAX_ENUM = 7u,
    AI_FACE_DETECT = FACE_DETECTOR,
    PARKED_VEHICLE = PARKING_LOT,
    DETECT = 8u,
    LICENSE_PLATE_DETECT = 9u,
    LICENSE_PLATE = LICENSE_PLATE_DETECT,
}

public enum CAMERA_VIEW_MODE_ENUM : uint
{
    LIVE = 1u,
    PLAYBACK = 2u,
    PLAY_BACK = PLAYBACK,
    ANALYTIC = 3u,
}
