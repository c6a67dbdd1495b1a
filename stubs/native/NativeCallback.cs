// Stand-in for the native engine's message path back to the program (see NativeModule.cs): the
// program hands its callback to the native export SetCSWrapperFuntion; the C stand-in
// (ObdeNix.ALPR.Core.c) keeps the pointer and returns it from GetCSWrapperFuntion. Mono hands back
// the original delegate for a pointer it made from one, so managed parameters pass unchanged.
// With no library or no callback set yet, messages are dropped. While camera debugging is on for a
// camera (GlobalProvider.DebugCamera, DebugCameraIds "all" or a list of ids), what the engine does
// for it goes out as LOG_D lines. See README "Stand-ins".
using System;
using System.Runtime.InteropServices;

internal static partial class NativeModule
{
    private delegate void CSWrapperFuntionPointer(CS_MSG_ENUM msg, object p1, object p2, int p3, int p4);

    [DllImport("ObdeNix.ALPR.Core.dll", EntryPoint = "GetCSWrapperFuntion", CallingConvention = CallingConvention.StdCall)]
    private static extern IntPtr GetCSWrapperFuntion();

    private static bool isCoreLibraryMissing;

    /// <summary>
    /// The pointer kept in UltiFunctions.CSWrapperFuntion wins; otherwise the one the program
    /// handed to the native export.
    /// </summary>
    private static IntPtr GetCallbackPointer()
    {
        long kept = GlobalUlti.UltiFunctions.CSWrapperFuntion;
        if (kept != 0)
        {
            return new IntPtr(kept);
        }
        if (isCoreLibraryMissing)
        {
            return IntPtr.Zero;
        }
        try
        {
            return GetCSWrapperFuntion();
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
            isCoreLibraryMissing = true;
            return IntPtr.Zero;
        }
    }

    /// <summary>
    /// Calls the program's callback on the caller's thread. An exception in the program's handler
    /// is logged and does not reach the engine.
    /// </summary>
    internal static void SendMessage(CS_MSG_ENUM msg, object p1, object p2, int p3, int p4)
    {
        IntPtr pointer = GetCallbackPointer();
        if (pointer == IntPtr.Zero)
        {
            return;
        }
        try
        {
            Delegate callback = Marshal.GetDelegateForFunctionPointer(pointer, typeof(CSWrapperFuntionPointer));
            callback.DynamicInvoke(msg, p1, p2, p3, p4);
        }
        catch (Exception ex)
        {
            Exception inner = ex.InnerException ?? ex;
            GlobalUlti.UltiFunctions.WriteLiveViewLog2("message " + msg + " camera " + p3 + ": " + inner.Message, "NativeModule");
        }
    }

    /// <summary>
    /// A LOG_D line about the camera, while camera debugging is on for it.
    /// </summary>
    internal static void DebugLog(int cameraId, string text)
    {
        string ids = GlobalProvider.DebugCameraIds ?? "";
        if (GlobalProvider.DebugCamera && (ids == "all" || Array.IndexOf(ids.Split(',', ';', ' '), cameraId.ToString()) >= 0))
        {
            SendMessage(CS_MSG_ENUM.LOG_D, "camera " + cameraId + ": " + text, null, cameraId, 0);
        }
    }
}
