/// <summary>
/// Shared static sizes and limits. The six size fields start at 0 until assigned. The channel,
/// analysis-result, plate-index and camera limits and the OpenCV data folder name have fixed
/// defaults.
/// </summary>
public class COMMON_COST
{
    
    public static int sizeAVPacket = 0;
    public static int sizeAVFrame = 0;
    public static int sizeAVCodecParameters = 0;
    public static int sizeOfInt = 0;
    public static int sizeOfUInt16 = 0;
    public static int sizeOfUInt64 = 0;


    public static int maxChannelSupport = 100;
    public static int maxAnalyzeResults = 40; // chi so cao nhat
    public static int plateIndexSupport = 6; 
    public static int maxCameraVASupport = 12;
    public static string OpenCVDataDirName = "OpenCVData";

}
