using System;
using System.IO;
using System.Threading;

namespace GlobalUlti
{
    public partial class UltiFunctions
    {
        /// <summary>
        /// The live view log of the day, logs\dd_MM_yyyy\LiveViewLog.txt beside the executable: the
        /// dated folders that the old-log cleanup (StorageRecordSettingViewModel.DeleteOldLogs) removes.
        /// </summary>
        public static string LiveViewLogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", DateTime.Now.ToString("dd_MM_yyyy"), "LiveViewLog.txt"); }
        }

        /// <summary>
        /// Adds one line to the pending list and wakes the writer thread, which is started on first use
        /// and appends the pending lines to LiveViewLogFile.
        /// </summary>
        private static void QueueLiveViewLog(string msg, string file, int line)
        {
            lock (liveViewLogLock)
            {
                pendingLiveViewLogs.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}:{2}] {3}", DateTime.Now, Path.GetFileName(file ?? ""), line, msg));
                if (logWriterThread == null)
                {
                    logWriterThread = new Thread(WriteLiveViewLogs) { IsBackground = true, Name = "LiveViewLog" };
                    logWriterThread.Start();
                }
            }
            logWriteSignal.Set();
        }

        private static void WriteLiveViewLogs()
        {
            while (true)
            {
                logWriteSignal.WaitOne();
                string[] lines;
                lock (liveViewLogLock)
                {
                    lines = pendingLiveViewLogs.ToArray();
                    pendingLiveViewLogs.Clear();
                }
                try
                {
                    string logFile = LiveViewLogFile;
                    Directory.CreateDirectory(Path.GetDirectoryName(logFile));
                    File.AppendAllLines(logFile, lines);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
