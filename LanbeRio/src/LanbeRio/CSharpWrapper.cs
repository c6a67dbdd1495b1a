/*
 * Static entry points to the native library. InitAll records the integer sizes in COMMON_COST,
 * then starts the library once through CameraWrapper and stores whether that succeeded.
 * Recognition and Exit forward to native calls.
 */
namespace LanbeRio
{
    public class CSharpWrapper
    {
        public static void InitAll(bool isSupportLPR, bool isSupportImgProcessing, string renderDevice)
        {
            COMMON_COST.sizeOfInt = 4;
            COMMON_COST.sizeOfUInt16 = 2;
            COMMON_COST.sizeOfUInt64 = 8;
            // If startup fails, CameraWrapper keeps its flag false, so a later InitAll tries
            // again.
            GlobalUlti.UltiFunctions.IsInitLibSuccessful = CameraWrapper.InitializeLib(isSupportLPR, isSupportImgProcessing, renderDevice);
        }

        /// <summary>
        /// Reads the plates in an encoded image (JPEG, PNG, BMP) with the plate reader.
        /// </summary>
        public static unsafe System.Collections.Generic.List<LicensePlateRecognitionResult2> Recognition(byte[] image)
        {
            return NativeModule.SimpleLprRecognize(NativeModule.simpleLPR, image);
        }

        public static void Exit()
        {
            CameraWrapper.Exit();
        }
    }
}
