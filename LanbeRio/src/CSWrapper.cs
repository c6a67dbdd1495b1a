/*
 * Declares process-wide settings and plain data classes that carry plate recognition results,
 * detection parameters and per-channel zoom state between callers. Apart from field defaults, only
 * ChannelZoomParamCS has behaviour: its constructor and Reset write the same values.
 * GlobalProvider's statics are read and written with no locking, so callers on different threads
 * must coordinate access themselves.
 */
using GlobalUlti;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

/// <summary>
/// Process-wide settings and the single shared CameraProvider, all as mutable statics with no
/// synchronisation.
/// </summary>
public class GlobalProvider
{
	/// <summary>
	/// A single CameraProvider is built when GlobalProvider is first used, and every reader of this
	/// field shares that one instance.
	/// </summary>
	public static CameraProvider cameraProvider = new CameraProvider();
	public static bool IsAppExited = false;

	public static int VAProcessAreaTop = 100;
	/// <summary>
	/// Defaults below hold until overwritten at startup; the view size gives a 16:9 ratio (1024 x
	/// 576).
	/// </summary>
	public static int MaxCameraViewWidth = 2560;
	public static int CameraViewWidth = 1024;
	public static int CameraViewHeight = 576;
	public static bool DebugCamera = false;
	public static string DebugCameraIds = "";
	public static int NumOfImgRecognitionResultNeedSave = 1;
	public static bool IsSupportLPR = true;
	public static bool IsSupportImageProcessing = false;
	public static bool IsSupportRecord = true;
	public static bool IsPhilipinCountryCode = false;
    public static bool IsJapaneseCountryCode = false;
    public static bool IsVietnamCountryCode = false;
    public static bool IsDetectForceIsPlate = false;
	public static bool ForceGPU = false;
	public static bool IsParking = false;
    public static float CSF = 0.917857f;
    public static bool HasCudaInstalled = false;
    public static Int16 LogLevel = 0;
}

public class AnalyzeResultCS
{
	/// <summary>
	/// Both plate strings start as null, not empty, so readers must check for null before comparing
	/// or trimming them.
	/// </summary>
	public string licensePlateSearch = null;
	public string licensePlate = null;
	public float confidence = 0.0f;
	public int index = 0;
	public int sPlateIndex = 0;
	public int matIndex = 0;
	public int score = 0;
	public int score3 = 0;
	public int totalScore = 0;
	public int y = 0;
	public int x = 0;
	public bool isVN = false;
	public bool flagExImg = false;
    /// <summary>
    /// -1 means no detection index has been set.
    /// </summary>
    public int JPDetectionIndex = -1;
    public bool isHandFormat = false;
    public bool allowMergeResult = true;
}

public class ExAnalyzeResultCS
{
	public string licensePlateNumber = null;
	public string countryCode = null;
	public float confidence = 0.0f;
	/// <summary>
	/// Box coordinates are Int16, so values above 32767 cannot be stored.
	/// </summary>
	public Int16 x = 0;
	public Int16 y = 0;
	public Int16 width = 0;
	public Int16 height = 0;
}

public class ExAnalyzeResultsCS
{
	/// <summary>
	/// Starts as null rather than an empty array, so code that loops over the results must check
	/// for null first.
	/// </summary>
	public ExAnalyzeResultCS[] result =null;
}

public class DetectOtherServerVAParams
{
	public string imageData = null;
	public Int16 cameraId = 0;
	public Int16 plateIndex = 0;
	public int detectionIndex = 0;
	public int detectionSessionId = 0;
	/// <summary>
	/// Typed as ValueType, so any struct stored here is boxed and must be cast back to its exact
	/// struct type when read.
	/// </summary>
	public ValueType rect = null;
	public int matIndex = 0;
	public bool isNeedIgnore = false;
}

public class ExAnalyzeResultData
{
	/// <summary>
	/// Holds a boxed value like rect above, and hasResult stays false until a caller sets it; w, h
	/// and step1 are unsigned, so they cannot be negative.
	/// </summary>
	public ValueType ptr = null;
	public uint w = 0;
	public uint h = 0;
	public uint step1 = 0;
    public bool hasResult = false;
}

public class CSWrapperReturnResult
{
	public bool boolValue = false;
	public bool boolValue2 = false;
}

public class JPLiscensePlateResult
{
	/// <summary>
	/// The parts array and the confidence array are separate fields, and nothing here forces their
	/// lengths to match.
	/// </summary>
	public string[] liscensePlateParts = null;
	public float[] liscensePlatePartConfs = null;
	public bool isOwnerServer = false;
	public Int16 width = 0;
	public  Int16 height = 0;
	public  float conf = 0.0f;
}

public class LicensePlateRecognitionResult
{
	public string licensePlateNumber = null;
	public string licensePlateNumberSearch = null;
	public string fullImgPath = null;
	public string plateImgPath = null;
	public string attrImgPath = null;
    public string fullImgPathEx = null;
	/// <summary>
	/// Null by default rather than an empty list, so adding a result requires creating the list
	/// first.
	/// </summary>
	public List<AnalyzeResultCS> analyzeResults = null;
	public bool notFoundPlate = false;
	public float confidence = 0.0f;
	/// <summary>
	/// -1 means the result is not yet tied to a camera.
	/// </summary>
	public int cameraId = -1;
	/// <summary>
	/// Nullable, so null means no time was recorded; timeSeconds is a separate field that is not
	/// derived from it.
	/// </summary>
	public DateTime? time;
	public bool inDirection = true;
	public ulong timeSeconds = 0;
	public int detectedSessionId = 0;
	public int bestIndex = 0;
	public int numOfCandidateResult = 0;
	public int distanceY = 0;
	public bool hasDirection = false;
    public bool isWaitNextDetectionResult = false;
	public bool useOtherServerVA = false;
    public float standStillConf = 0.0f;
	public Int16 numOfMove = 0;
	public bool priorityEnter = true;
    public JPLiscensePlateResult jpLP = null;
}

/// <summary>
/// The defaults mean no zoom: origin 0,0 and factor 1. Reset restores the same values as the
/// constructor.
/// </summary>
public class ChannelZoomParamCS
{
    public ChannelZoomParamCS()
    {
        X = 0;
        Y = 0;
        ZoomFactor = 1;
    }
    /// <summary>
    /// Changes this instance in place, so every holder of the same reference sees the reset values
    /// at once.
    /// </summary>
    public void Reset()
    {
        X = 0;
        Y = 0;
        ZoomFactor = 1;
    }
    public int X;
    public int Y;
    public float ZoomFactor;

};
