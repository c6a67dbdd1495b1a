/*
 * Holds static switches shared across the program, plus two entry points for live-view log lines.
 * The first entry point takes the source file name as a native null-terminated string, and the
 * second takes it as a managed string. Both pass the message, file and line unchanged to
 * QueueLiveViewLog.
 */
using GlobalUlti;
using System;
using System.Collections.Generic;
using System.Threading;

namespace GlobalUlti
{
    public partial class UltiFunctions
    {
        /// <summary>
        /// Lock object for the live-view log state below.
        /// </summary>
        static private object liveViewLogLock = new object();
        static private List<string> pendingLiveViewLogs = new List<string>();
        /// <summary>
        /// Created unsignaled, so a thread waiting on it blocks until Set is called; each Set
        /// releases one waiter and then resets by itself.
        /// </summary>
        static private AutoResetEvent logWriteSignal = new AutoResetEvent(false);
        /// <summary>
        /// Null until a writer thread is assigned.
        /// </summary>
        static private Thread logWriterThread = null;

        public static Int64 CSWrapperFuntion = 0;
        public static bool IsWriteDebugLog = true;
        public static bool UseGPU = true;
        public static bool IsPauseRender = false;
        public static bool IsPauseLiveViewRender = false;
        public static bool IsInitLibSuccessful = false;
        public static bool IsEnableDebugLPRPlayback = false;

        /// <summary>
        /// cFile must be a null-terminated sbyte string; it is converted to a managed string before
        /// queuing.
        /// </summary>
        public static unsafe void WriteLiveViewLog(string msg, sbyte* cFile, int line)
        {
            // Copies the native bytes up to the first zero into a new managed string before
            // queuing, so the queued entry does not depend on the caller's buffer.
            QueueLiveViewLog(msg, new string(cFile), line);
        }

        /// <summary>
        /// Line defaults to 0 for callers that have no line number.
        /// </summary>
        public static void WriteLiveViewLog2(string msg, string mFile, int line = 0)
        {
            QueueLiveViewLog(msg, mFile, line);
        }
    }
}
